/*
 * Drives an order query panel. It loads filter choices and keeps the filter state: a date range,
 * counterparty, bond term type and order status. From that state it builds a RequestA0541H110 and
 * fetches one page of OrderDataEntity rows through INDCService. ViewLoaded fills the lookup lists,
 * resets the filters from the business date and runs the first query. After that, the query
 * command, a reported change of the status filter, or a change of CurrentPageSize each re-run the
 * query. The service call runs in a TaskQueryFactory task, and results are applied to
 * OrderDataList and the page info through DispatcherHelper on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;

using Velritor.Frame.CommonControl;
using Velritor.plugin.Smbsncd.Bll;
using Velritor.plugin.Smbsncd.Model;

using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H110;
using Allemex.Communication.VO.P8.A0541R008;
using Allemex.Core.Ex;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

namespace Velritor.plugin.Smbsncd.ViewModel
{
    public class OrderQueryViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Rows requested per page; passed to GetORDRGRP together with CurrentPageSize on each
        /// query.
        /// </summary>
        readonly int perPageSize = 25;

        INDCService service = new NDCService();

        ParamHandler paramhandler = ParamHandler.Instance;

        /// <summary>
        /// Written only by CheckDate, which sets it to false while the chosen range is longer than
        /// 366 days.
        /// </summary>
        private bool allowseach = true;

        private ObservableCollection<OrderDataEntity> orderDataList = new ObservableCollection<OrderDataEntity>();

        private OrderDataEntity selectNdcEntity = new OrderDataEntity();

        /// <summary>
        /// Defaults of today minus one year to today; they stay in place if InitParameter cannot
        /// parse the business date.
        /// </summary>
        DateTime issuestartdate = DateTime.Today.AddYears(-1);

        DateTime issueenddatetime = DateTime.Today;

        List<CntprGroup> fnMkTnOpntNmList = new List<CntprGroup>();

        string fnMkTnOpntID = string.Empty;

        ObservableCollection<Param> bondDdlnTpCdList = new ObservableCollection<Param>();

        string bondDdlnTpCd = string.Empty;

        ObservableCollection<Param> cstBidOrdrStatuslist = new ObservableCollection<Param>();

        /// <summary>
        /// "00" is the all-statuses choice, which CreateQueryH110Request sends as an empty status.
        /// </summary>
        string cstBidOrdrStCd = "00";

        private ICommand queryCommand;

        private ICommand reSetCommand;

        public bool AllowSeach
        {
            get
            {
                return allowseach;
            }
            set
            {
                Set(() => this.AllowSeach, ref this.allowseach, value);
            }
        }

        public ObservableCollection<OrderDataEntity> OrderDataList
        {
            get
            {
                // Recreates an empty collection if the list was set to null, so bindings and the
                // Clear call in QueryA0541H110 never see null.
                if (orderDataList == null)
                {
                    orderDataList = new ObservableCollection<OrderDataEntity>();
                }
                return orderDataList;
            }
            set
            {
                Set(() => this.OrderDataList, ref this.orderDataList, value);
            }
        }

        public OrderDataEntity SelectNdcEntity
        {
            get
            {
                return this.selectNdcEntity;
            }
            set
            {
                Set(() => this.SelectNdcEntity, ref this.selectNdcEntity, value);
            }
        }

        public DateTime IssuSartDateTime
        {
            get
            {
                return this.issuestartdate;
            }
            set
            {
                Set(() => this.IssuSartDateTime, ref this.issuestartdate, value);
            }
        }

        public DateTime IssuEndDateTime
        {
            get
            {
                return this.issueenddatetime;
            }
            set
            {
                Set(() => this.IssuEndDateTime, ref this.issueenddatetime, value);
            }
        }

        public List<CntprGroup> FnMkTnOpntNmList
        {
            get
            {
                return this.fnMkTnOpntNmList;
            }
            set
            {
                Set(() => this.FnMkTnOpntNmList, ref this.fnMkTnOpntNmList, value);
            }
        }

        public string FnMkTnOpntID
        {
            get
            {
                return this.fnMkTnOpntID;
            }
            set
            {
                Set(() => this.FnMkTnOpntID, ref this.fnMkTnOpntID, value);
            }
        }

        public ObservableCollection<Param> BondDdlnTpCdList
        {
            get
            {
                return this.bondDdlnTpCdList;
            }
            set
            {
                Set(() => this.BondDdlnTpCdList, ref this.bondDdlnTpCdList, value);
            }
        }

        public string BondDdlnTpCd
        {
            get
            {
                return this.bondDdlnTpCd;
            }
            set
            {
                Set(() => this.BondDdlnTpCd, ref this.bondDdlnTpCd, value);
            }
        }

        public ObservableCollection<Param> CstBidOrdrStatuslist
        {
            get
            {
                return this.cstBidOrdrStatuslist;
            }
            set
            {
                Set(() => this.CstBidOrdrStatuslist, ref this.cstBidOrdrStatuslist, value);
            }
        }

        public string CstBidOrdrStCd
        {
            get
            {
                return this.cstBidOrdrStCd;
            }
            set
            {
                // Null or empty is ignored, so clearing the status selector keeps the previous
                // status instead of blanking the filter.
                if (!string.IsNullOrEmpty(value))
                {
                    Set(() => this.CstBidOrdrStCd, ref this.cstBidOrdrStCd, value);
                }
            }
        }

        public ICommand QueryCommand
        {
            get
            {
                return queryCommand ?? (queryCommand = new RelayCommand(OnQuerytAction));
            }
        }

        public ICommand ReSetCommand
        {
            get
            {
                return reSetCommand ?? (reSetCommand = new RelayCommand(OnReSetAction));
            }
        }

        /// <summary>
        /// The order matters. The lookup lists come first so bound selectors have items, then the
        /// status reset and InitParameter, and the query last so the first request uses the
        /// initialized dates.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {
                CstBidOrdrStatuslist = new ObservableCollection<Param>(paramhandler.GetParamBySrcEntId(ParamKeys.KeyCstBidOrdrStCd));//成交状态
                BondDdlnTpCdList = new ObservableCollection<Param>(paramhandler.GetParamBySrcEntId(ParamKeys.KeyBondDdlnTpCd));//债券期限类型           
                FnMkTnOpntNmList = CntprGroupCache.Instance.GetCntprGroupList();//交易对手.           
                CstBidOrdrStCd = "00";//成交状态
                InitParameter();
                QueryA0541H110();//查询同业存单订单列表                
            });
        }

        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();

            RuleSet(defaultRuleSetName, () =>
            {
                // CheckDate returns true for a span over 366 days, and that result is the
                // condition for the one-year message. Each call also updates AllowSeach as a side
                // effect.
                RuleFor(() => IssuEndDateTime).When(() => CheckDate()).WithMessge("订单起止日期最大范围一年");
            });
        }

        bool CheckDate()
        {
            bool keybtn = true;
            // 366 rather than 365 lets a one-year span across a leap day pass; e.g. a start 367
            // days before the end is rejected and disables search.
            if ((IssuEndDateTime - IssuSartDateTime).TotalDays > 366)
            {
                keybtn = false;
            }
            AllowSeach = keybtn;
            // The return is inverted: AllowSeach holds validity, while the return value tells the
            // rule to fire.
            return !keybtn;
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // Only these two names re-query; the other filters take effect on the next explicit
            // query.
            if (propertyName == "CstBidOrdrStCd" || propertyName == "CurrentPageSize")
            {
                QueryA0541H110();//查询同业存单订单列表 
            }
        }

        private void OnQuerytAction()
        {
            SafeLoadOperation(() =>
            {
                // A new search starts from page 1; the guard skips the assignment when already on
                // page 1.
                if (CurrentPageSize != 1)
                {
                    CurrentPageSize = 1;
                }
            });
            QueryA0541H110();//查询同业存单订单列表 
        }

        private void OnReSetAction()
        {
            InitParameter();
        }

        private void InitParameter()
        {
            // The business date arrives as a yyyyMMdd string, with whitespace allowed. If it fails
            // to parse, the date range is left as it was, while the other filters are still reset.
            string strisstart = SmbsncdBusinessDateCache.Instance.GetBusnDateSmbsncd();

            DateTime targetdateTime = DateTime.MinValue;

            if (DateTime.TryParseExact(strisstart, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out targetdateTime))
            {
                IssuSartDateTime = targetdateTime.AddYears(-1);//前端交易起始日期  
                IssuEndDateTime = targetdateTime;//前端交易截至日期                   
            }

            FnMkTnOpntID = string.Empty;//交易对手
            BondDdlnTpCd = string.Empty;//债券期限类型
            CstBidOrdrStCd = "00";//成交状态          
            FnMkTnOpntID = "";
        }

        /// <summary>
        /// 查询同业存单订单列表
        /// </summary>
        private void QueryA0541H110()
        {
            // Cleared before the background work starts, so only this query's result can set the
            // no-data state again.
            IsNodata = false;

            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    RequestA0541H110 request = CreateQueryH110Request();

                    ResponseMsgBodyComb respagemodel = null;

                    // Runs off the UI thread; respagemodel is filled through the ref parameter
                    // with the paging data later handed to SetPageInfo.
                    List<OrderDataEntity> queryresult = service.GetORDRGRP(request, CurrentPageSize, perPageSize, ref respagemodel);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Everything that touches bound collections and paging runs on the UI
                        // thread. The list is cleared first, so a null or empty result leaves an
                        // empty grid and sets IsNodata.
                        OrderDataList.Clear();

                        if (queryresult != null && queryresult.Count > 0)
                        {
                            OrderDataList = new ObservableCollection<OrderDataEntity>(queryresult);
                        }
                        else
                        {
                            IsNodata = true;
                        }
                        SetPageInfo(respagemodel);
                    });
                }
                catch (Exception ex)
                {
                    // Failures are reported on the UI thread through ExManager with a message
                    // window; the list and paging are not touched in this path.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Allemex.Core.Ex.ExManager.ProcessException(ex, "同业存单列表查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// 构造请求对象
        /// </summary>
        /// <returns></returns>
        private RequestA0541H110 CreateQueryH110Request()
        {
            RequestA0541H110 requestmodel = new RequestA0541H110();

            // Nullable copies of non-nullable dates are never null, so only DateTime.MinValue
            // sends an empty date bound.
            DateTime? trandatetarat = IssuSartDateTime;

            DateTime? trandatetarat2 = IssuEndDateTime;

            requestmodel.TxnDtStrt = (trandatetarat != null && trandatetarat != DateTime.MinValue) ? trandatetarat.Value.ToString("yyyyMMdd") : string.Empty;

            requestmodel.TxnDtEnd = (trandatetarat2 != null && trandatetarat2 != DateTime.MinValue) ? trandatetarat2.Value.ToString("yyyyMMdd") : string.Empty;

            requestmodel.EnqrInd = "2";//查询类型hvtp110_enqr_ind   1-待确认  2-全部    

            requestmodel.CstBidOrdrStCd = CstBidOrdrStCd;//成交状态

            // "00" means all statuses and goes out as an empty string.
            if (CstBidOrdrStCd == "00")//全部
            {
                requestmodel.CstBidOrdrStCd = "";
            }

            QXGRP qxgrp = new QXGRP();

            qxgrp.BondDdlnTpCd = BondDdlnTpCd;

            List<QXGRP> qxgrplist = new List<QXGRP>();

            // The term-type group is attached only when a term is chosen; otherwise the request's
            // QXGRP is not assigned here.
            if (!string.IsNullOrEmpty(BondDdlnTpCd))
            {
                qxgrplist.Add(qxgrp);
                requestmodel.QXGRP = qxgrplist;//债券期限类型 
            }       

            requestmodel.FnMkTnOpntID = FnMkTnOpntID;//交易对手.

            // Every request is scoped to the current company from Environments.
            requestmodel.CstID = Environments.Instance.CurCompany.CompanyId;

            return requestmodel;
        }
    }
}
