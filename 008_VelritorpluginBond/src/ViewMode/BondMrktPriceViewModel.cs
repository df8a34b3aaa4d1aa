/*
 * Drives a bond market price list panel. ViewLoaded runs a first query and starts a one-minute
 * DispatcherTimer that refreshes the list, while QueryCommand and page changes rerun the query.
 * Every query clears the list and fetches only between 09:00 and 17:00 of the current day;
 * otherwise it just flags no data. A queryVersion counter lets only the latest query's answer fill
 * the list. Choosing a row loads its details through PropertyChangedEx, and picking a bond in
 * SearchCodeDataSource supplies both the ID that filters the list and BondShortName.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

using Allemex.Common.StaticData;
using Allemex.Core.Logger;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541G052;
using Allemex.Communication.VO.P8.A0541G053;


using Velritor.Plugin.Bond.Bll;
using Velritor.Plugin.Bond.Model;
using Velritor.Frame.CommonControl;


namespace Velritor.Plugin.Bond.ViewMode
{
    public class BondMrktPriceViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Rows requested per page, passed to the service together with the CurrentPageSize value.
        /// </summary>
        private readonly int perPageSize = 200;

        private IBondMrktPriceBllService bondMrktPriceBllService = new BondMrktPriceBllService();

        private BondMrktPriceInfo selectedBondMrktPrice;
        private BondMrktPrcCodeSearchCtrViewModel searchCodeDataSource;

        /// <summary>
        /// This first instance is replaced by SetDispatcherTimer in ViewLoaded, so the stop and
        /// start calls reach the ticking timer only after the view has loaded.
        /// </summary>
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();

        /// <summary>
        /// Raised by QueryBondMrkPrc and DispatcherTimerTick before each fetch.
        /// SearchBondMrkPrcDataSource captures the value and drops a response if another query has
        /// started since: a response for version 3 that arrives after a tick has raised the counter
        /// to 4 is ignored.
        /// </summary>
        private int queryVersion;

        private string bondShortName;
        private ObservableCollection<BondMrktPriceInfo> bondMrktPriceDataSource = new ObservableCollection<BondMrktPriceInfo>();
        private BondMrktPrcDetailInfo mrktPrcDetailInfo = new BondMrktPrcDetailInfo();

        /// <summary>
        /// 列表数据
        /// </summary>
        public ObservableCollection<BondMrktPriceInfo> BondMrktPriceDataSource
        {
            get
            {
                return this.bondMrktPriceDataSource;
            }
            set
            {
                this.Set(() => this.BondMrktPriceDataSource, ref this.bondMrktPriceDataSource, value);
            }
        }

        /// <summary>
        /// 选中的报价
        /// </summary>
        public BondMrktPriceInfo SelectedBondMrktPrice
        {
            get
            {
                return this.selectedBondMrktPrice;
            }
            set
            {
                this.Set(() => this.SelectedBondMrktPrice, ref this.selectedBondMrktPrice, value);
            }
        }

        /// <summary>
        /// 详细信息
        /// </summary>
        public BondMrktPrcDetailInfo MrktPrcDetailInfo
        {
            get
            {
                return this.mrktPrcDetailInfo;
            }
            set
            {
                this.Set(() => this.MrktPrcDetailInfo, ref this.mrktPrcDetailInfo, value);
            }
        }

        /// <summary>
        /// 简称搜索
        /// </summary>
        public BondMrktPrcCodeSearchCtrViewModel SearchCodeDataSource
        {
            get
            {
                return this.searchCodeDataSource;
            }
            set
            {
                this.Set(() => this.SearchCodeDataSource, ref this.searchCodeDataSource, value);
            }
        }

        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShortName
        {
            get
            {
                return this.bondShortName;
            }
            set
            {
                this.Set(() => this.BondShortName, ref this.bondShortName, value);
            }
        }


        private ICommand queryCommand;
        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                return this.queryCommand ?? (this.queryCommand = new RelayCommand(OnQueryAction));
            }
        }

        public BondMrktPriceViewModel()
        {
            this.searchCodeDataSource = new BondMrktPrcCodeSearchCtrViewModel();
            // Choosing a search result sets BondShortName through this callback; ViewUnLoaded
            // removes the handler.
            this.searchCodeDataSource.SelectedItemCallBackAction += this.OnMrBondCodeSelectedActoin;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // This first query reports failures in a message window; the timer refreshes started
            // next only log them.
            this.QueryBondMrkPrc();
            this.SetDispatcherTimer();
        }


        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();

            if (this.searchCodeDataSource != null)
            {
                // The delegate refers to this panel, so removing it ends the search view model's
                // reference to the panel once the view is gone.
                this.searchCodeDataSource.SelectedItemCallBackAction -= this.OnMrBondCodeSelectedActoin;
            }

            try
            {
                // Stopping the timer and detaching Tick ends the refreshes; an error here is
                // logged so unloading still completes.
                dispatcherTimer.Stop();
                dispatcherTimer.Tick -= DispatcherTimerTick;
            }
            catch(Exception ex)
            {
                LogHelper.Error(ex);
            }
        }


        /// <summary>
        /// 属性改变
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Every change of the selected row reloads or clears the detail panel, including the
            // reset to null at the start of each query.
            if (propertyName == nameof(SelectedBondMrktPrice))
            {
                this.OnSelectMerkPriceChanged();
            }
        }

        /// <summary>
        /// 设置定时器
        /// </summary>
        private void SetDispatcherTimer()
        {
            // Each call creates a fresh timer that ticks once a minute.
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Interval = TimeSpan.FromMinutes(1);
            dispatcherTimer.Tick += DispatcherTimerTick;
            dispatcherTimer.Start();
        }


        /// <summary>
        /// 选中债券做市报价改变
        /// </summary>
        private void OnSelectMerkPriceChanged()
        {
            // With no selected row, or an empty InsnRcrdID, the detail falls back to an empty
            // BondMrktPrcDetailInfo, so details of a row that has left the list do not stay on
            // screen.
            if (this.SelectedBondMrktPrice != null &&
                !string.IsNullOrEmpty(this.SelectedBondMrktPrice.InsnRcrdID))
            {
                //查询报价详情
                string insnRcrdID = this.SelectedBondMrktPrice.InsnRcrdID;

                try
                {
                    // This detail query runs on the caller's thread before the setter returns; a
                    // null response leaves the previous detail in place.
                    var respData = bondMrktPriceBllService.BondMrkPriceDetailInfo(insnRcrdID);
                    if (respData != null)
                    {
                        this.MrktPrcDetailInfo = this.Conveter2BondMrktPrcDetail(respData);
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "查询债券做市报价详情失败", new ExceptonMessageWindow());
                    this.MrktPrcDetailInfo = new BondMrktPrcDetailInfo();
                }
            }
            else
            {
                this.MrktPrcDetailInfo = new BondMrktPrcDetailInfo();
            }
        }


        private void OnMrBondCodeSelectedActoin(string bondShortName)
        {
            this.BondShortName = bondShortName;
        }



        protected override void OnCurrentPageAction(int currentPage)
        {
            // The timer is paused around the page change so the refresh interval counts again from
            // this query.
            dispatcherTimer.Stop();
            this.QueryBondMrkPrc();
            dispatcherTimer.Start();
        }


        #region 定时器

        /// <summary>
        /// 请求点击查询命令
        /// </summary>
        private void OnQueryAction()
        {
            // CurrentPageSize is the page value sent to the service, so a new query starts again
            // from 1 while perPageSize stays 200.
            if (this.CurrentPageSize != 1)
            {
                this.CurrentPageSize = 1;
            }

            dispatcherTimer.Stop();
            this.QueryBondMrkPrc();
            dispatcherTimer.Start();
        }

        private void QueryBondMrkPrc()
        {
            // Clearing the selection first also clears the detail panel through PropertyChangedEx.
            this.SelectedBondMrktPrice = null;
            this.IsNodata = false;
            // Raising the version before the list is cleared makes any query still in flight
            // discard its result.
            this.queryVersion++;
            this.BondMrktPriceDataSource.Clear();
            var now = TimeUtil.GetCurrentTime();
            var d = now.ToString("yyyyMMdd");
            // The window is built from today's date plus fixed times. At 16:59 the fetch runs; at
            // 17:01 IsNodata is set and the list stays empty. Both 09:00 and 17:00 count as
            // inside. If either bound fails to parse, the lifted comparison is false and the
            // no-data branch runs.
            var startTm = (d + "0900").ToNullableDateTime("yyyyMMddHHmm");
            var endTm = (d + "1700").ToNullableDateTime("yyyyMMddHHmm");
            if (now >= startTm && now <= endTm)
            {
                // The fetch runs in a task from TaskQueryFactory, and its result reaches the list
                // through CheckBeginInvokeOnUI. Passing true makes a failure show a message
                // window.
                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                {
                    this.SearchBondMrkPrcDataSource(true);
                });
            }
            else
            {
                this.IsNodata = true;
            }

        }


        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // Stopped while the refresh runs, so the next tick comes a full minute after this one
            // finishes.
            dispatcherTimer.Stop();

            this.IsNodata = false;

            // The selected ID is saved before the list is cleared so the same quote can be chosen
            // again after the refresh.
            string lastSelectInsnRcrdID = this.SelectedBondMrktPrice?.InsnRcrdID;
            this.queryVersion++;
            this.BondMrktPriceDataSource.Clear();
            var now = TimeUtil.GetCurrentTime();
            var d = now.ToString("yyyyMMdd");
            var startTm = (d + "0900").ToNullableDateTime("yyyyMMddHHmm");
            var endTm = (d + "1700").ToNullableDateTime("yyyyMMddHHmm");
            if (now >= startTm && now <= endTm)
            {
                // This call runs directly on the timer's UI thread, where CheckBeginInvokeOnUI
                // executes its action at once. The list is therefore filled before the reselection
                // below looks for the row. Passing false sends failures only to the log.
                this.SearchBondMrkPrcDataSource(false);

                if (this.BondMrktPriceDataSource?.Count > 0 && !string.IsNullOrEmpty(lastSelectInsnRcrdID))
                {
                    //按照旧的记录ID重新选择
                   this.SelectedBondMrktPrice = this.BondMrktPriceDataSource.FirstOrDefault(n => n.InsnRcrdID == lastSelectInsnRcrdID);
                }
            }
            else
            {
                this.IsNodata = true;
            }

            dispatcherTimer.Start();
        }


        //查询债券做市报价信息
        private void SearchBondMrkPrcDataSource(bool type)
        {           
            try
            {
                // Read before the service call so the UI callback can tell whether another query
                // started while this one waited.
                int version = this.queryVersion;
                ResponseMsgBodyComb pageParam = null;
                // ID stays null until a code is chosen in the search box, and every new search
                // text resets it, so the list is then requested without a bond filter value.
                string tdrID = this.SearchCodeDataSource?.ID;
                // The service fills pageParam through ref, and SetPageInfo applies it on the UI
                // thread.
                var respData = bondMrktPriceBllService.BondMrkPriceInfoGrp(tdrID, this.CurrentPageSize, this.perPageSize, ref pageParam);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Only the latest query fills the list, which its caller has cleared; an older
                    // query that answers later is dropped.
                    if (version != this.queryVersion)
                    {
                        return;
                    }
                    this.SetPageInfo(pageParam);
                    if (respData != null && respData.Count > 0)
                    {
                        // DisNo numbers the rows from 1 within each page.
                        int dispNo = 1;
                        foreach (var item in respData)
                        {
                            var info = this.Conveter2BondMrktPrice(item);
                            info.DisNo = dispNo++;
                            this.BondMrktPriceDataSource.Add(info);
                        }
                    }
                    else
                    {
                        // A null or empty response flags no data after the paging info has been
                        // applied.
                        this.IsNodata = true;
                    }
                });
            }
            catch (Exception ex)
            {
                // type is true when called from QueryBondMrkPrc, which shows the error in a
                // message window on the UI thread, and false for timer ticks, which only log it.
                if (type)
                {
                    //第一次
                    DispatcherHelper.CheckBeginInvokeOnUI(() => ExManager.ProcessException(ex, "查询债券做价报价列表失败", new ExceptonMessageWindow()));
                }
                else
                {
                    LogHelper.Error("查询债券做价报价列表失败", ex);
                }
            }

        }

        #endregion


        #region 通讯类转换 成 展示类
        /// <summary>
        /// Maps one list row to display text: codes become names through ParamHandler lookups,
        /// prices get four decimals and yields pass through ConvertPercentStr.
        /// </summary>
        private BondMrktPriceInfo Conveter2BondMrktPrice(MtmkOfrRltmInfGrpVO item)
        {
            var info = new BondMrktPriceInfo()
            {
                InsnRcrdID = item.InsnRcrdID,
                BondCd = item.BondCd,
                BondShrtNm = item.BondShrtNm,
                AncSt = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("323141", item.AncSt),

                BuyNetPrc = item.SellNetPrc.ToNumberStrFormat("N4"),
                BuyClSpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114676", item.SellClSpCd),
                BuyClrgTpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112494", item.SellClrgTpCd),
                BuyExpYldRto = this.ConvertPercentStr(item.SellExpYldRto, "N4"),

                SellNetPrc = item.BuyNetPrc.ToNumberStrFormat("N4"),
                SellClSpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114670", item.BuyClSpCd),
                SellClrgTpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112492", item.BuyClrgTpCd),
                SellExpYldRto = this.ConvertPercentStr(item.BuyExpYldRto, "N4"),

                StlMeDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112491", item.BuyStlMeCd),
                TrdrNm = item.TrdrNm,
            };

            var ofrVldTm = item.OfrVldTm;
            // A four-character time such as "0930" becomes "09:30"; any other value is shown
            // unchanged.
            if (!string.IsNullOrWhiteSpace(ofrVldTm) && ofrVldTm.Trim().Length == 4)
            {
                ofrVldTm = ofrVldTm.Insert(2, ":");
            }
            info.OfrVldTm = ofrVldTm;

            return info;
        }


        private BondMrktPrcDetailInfo Conveter2BondMrktPrcDetail(ResponseA0541G053 item)
        {
            int sc = 100;//收益率比例
            var info = new BondMrktPrcDetailInfo()
            {
                BondCd = item.BondCd,
                BondNm = item.BondNm,
                RsdTrm = item.RsdTrm,
                EstYldRto = this.ConvertPercentStr(item.EstYldRto, "N4"),
                FcIntRt = this.ConvertPercentStr(item.FcIntRt, "N4"),
                IssuInstCrRtgLvDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("301681", item.IssuInstCrRtgLvCd),

                BuyNetPrc = item.SellNetPrc.ToNumberStrFormat("N4"),
                BuyExpYldRto = this.ConvertPercentStr(item.SellExpYldRto, "N4"),
                BuyClSpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114676", item.SellClSpCd),
                BuyClrgTpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112494", item.SellClrgTpCd),

                BuyAcrInt = item.SellAcrInt.ToNumberStrFormat("N5"),
                BuyFullPrc = item.SellFullPrc.ToNumberStrFormat("N4"),

                SellNetPrc = item.BuyNetPrc.ToNumberStrFormat("N4"),
            };

            // Unlike ConvertPercentStr, a value that ToNullableDecimal cannot read leaves this
            // field null instead of keeping the raw text.
            info.SellExpYldRto = (item.BuyExpYldRto.ToNullableDecimal() * sc)?.ToString("N4");
            info.SellClSpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114670", item.BuyClSpCd);
            info.SellClrgTpDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112492", item.BuyClrgTpCd);

            info.SellAcrInt = item.BuyAcrInt.ToNumberStrFormat("N5");
            info.SellFullPrc = item.BuyFullPrc.ToNumberStrFormat("N4");

            info.BuyStlMeDsc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112491", item.BuyStlMeCd);


            info.EMAILADRCNTNT = item.EMAILADRCNTNT;

            // As in the list mapping, "1530" becomes "15:30" and other values pass through
            // unchanged.
            var ofrVldTm = item.OfrVldTm;
            if (!string.IsNullOrWhiteSpace(ofrVldTm) && ofrVldTm.Trim().Length == 4)
            {
                ofrVldTm = ofrVldTm.Insert(2, ":");
            }
            info.OfrVldTm = ofrVldTm;

            // Falls back to TrdrID when the trader name is blank: ID "T01" and phone "1234" give
            // "T01 1234".
            if (string.IsNullOrWhiteSpace(item.TrdrNm))
            {
                info.TrdrNmTel = item.TrdrID + " " + item.TELCTCMODWRKNO;                
            }
            else
            {
                info.TrdrNmTel = item.TrdrNm + " " + item.TELCTCMODWRKNO;
            }

            return info;
        }

        /// <summary>
        /// Scales a fraction to percent, so "0.0325" with format N4 gives "3.2500"; text that does
        /// not parse as a decimal is returned as it was.
        /// </summary>
        private string ConvertPercentStr(string target, string format)
        {
            string result = target;
            var d = target.ToNullableDecimal();
            if (d.HasValue)
            {
                result = (d.Value * 100).ToString(format);
            }
            return result;
        }

        #endregion
    }
}
