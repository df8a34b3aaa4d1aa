/*
 * Backs a bond search panel. ViewLoaded fills the drop-down sources through Init and runs a first
 * query. GetRequest turns the bound filter properties into a RequestA0541H090, which
 * firstHalfBllService sends on a background task. The rows returned are shown in RetailList, with
 * their codes replaced by display names. Every query and the export must first pass the SearchRule
 * set built in SetValidtionRule; ResetCommand restores the defaults, and the detail commands open
 * a purchase window for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.Env;
using Allemex.Common.FnmktParam;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8.A0541H090;
using Allemex.Core.Extension;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.View;
using Allemex.Communication.VO.P8.A0541H018;
using Velritor.Plugin.Bond.ViewModel;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.Msg;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class OneHalfViewModel : BasePanelItemViewModel
    {

        /// <summary>
        /// One service instance serves both the paged query and the report download in the export.
        /// </summary>
        private IFirstHalfBllService firstHalfBllService = new FirstHalfBllService();

        // 每页25条记录
        private int perPageSize = 25;

        /// <summary>
        /// 验证组
        /// </summary>
        private readonly string SearchRule = "SearchRule";

        /// <summary>
        /// The start defaults to one year before the panel is created and the end to the current
        /// time, so the first query covers the last year.
        /// </summary>
        private DateTime? sartDateTime = DateTime.Now.AddYears(-1);

        public DateTime? SartDateTime
        {
            get { return sartDateTime; }
            set { Set(() => SartDateTime, ref sartDateTime, value); }
        }

        private DateTime? endDateTime = DateTime.Now;

        public DateTime? EndDateTime
        {
            get { return endDateTime; }
            set { Set(() => EndDateTime, ref endDateTime, value); }
        }

        /// <summary>
        /// 债券类型
        /// </summary>
        private ObservableCollection<Param> bondTpCdDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> BondTpCdDataSource
        {
            get { return bondTpCdDataSource; }
            set { Set(() => BondTpCdDataSource, ref bondTpCdDataSource, value); }
        }

        /// <summary>
        /// 发行人
        /// </summary>
        private ObservableCollection<IssueIns> issueInsPeopleDataSource = new ObservableCollection<IssueIns>();

        public ObservableCollection<IssueIns> IssueInsPeopleDataSource
        {
            get { return issueInsPeopleDataSource; }
            set { Set(() => IssueInsPeopleDataSource, ref issueInsPeopleDataSource, value); }
        }

        /// <summary>
        /// 债券控件选中项
        /// </summary>
        private ObservableCollection<object> bondTpGrp = new ObservableCollection<object>();

        /// <summary>
        /// Holds the bond types picked in the view as Param objects; GetRequest and
        /// OnBondTypeChanged read ParVal from each item.
        /// </summary>
        public ObservableCollection<object> BondTpGrp
        {
            get { return bondTpGrp; }
            set { Set(() => BondTpGrp, ref bondTpGrp, value); }
        }
        /// <summary>
        /// Holds the picked issuers as IssueIns objects; GetRequest sends the IssuInsId of each.
        /// </summary>
        private ObservableCollection<object> issuGrp = new ObservableCollection<object>();

        public ObservableCollection<object> IssuGrp
        {
            get { return issuGrp; }
            set { Set(() => IssuGrp, ref issuGrp, value); }
        }
        /// <summary>
        /// Its ID is sent as FnMkImtECD; ResetCommand replaces the whole instance to clear it.
        /// </summary>
        private BondCodeSearchControlViewModel searchControlDataSource = new BondCodeSearchControlViewModel();

        public BondCodeSearchControlViewModel SearchControlDataSource
        {
            get { return searchControlDataSource; }
            set { Set(() => SearchControlDataSource, ref searchControlDataSource, value); }
        }

        /// <summary>
        /// Its ID is sent as BondShrtNm in the request.
        /// </summary>
        private BondShortNmSearchControlViewModel searchControlDataSource1 = new BondShortNmSearchControlViewModel();

        public BondShortNmSearchControlViewModel SearchControlDataSource1
        {
            get { return searchControlDataSource1; }
            set { Set(() => SearchControlDataSource1, ref searchControlDataSource1, value); }
        }


        private ObservableCollection<Param> retailDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> RetailDataSource
        {
            get { return retailDataSource; }
            set { Set(() => RetailDataSource, ref retailDataSource, value); }
        }

        private string bondName;

        /// <summary>
        /// Holds the ParVal chosen from RetailDataSource and is sent unchanged as DstrShowTpCd;
        /// empty means no filter on it.
        /// </summary>
        private string retail;
        public string Retail
        {
            get { return retail; }
            set { Set(() => Retail, ref retail, value); }
        }

        /// <summary>
        /// Rows of the current page; Select overwrites several code fields of each row with display
        /// text after loading.
        /// </summary>
        private ObservableCollection<CUSTOMERVo> retailList;

        public ObservableCollection<CUSTOMERVo> RetailList
        {
            get { return retailList; }
            set { Set(() => RetailList, ref retailList, value); }
        }

        /// <summary>
        /// The row chosen in the grid; both detail commands require it to be set.
        /// </summary>
        private CUSTOMERVo selectRetail;

        public CUSTOMERVo SelectRetail
        {
            get { return selectRetail; }
            set { Set(() => SelectRetail, ref selectRetail, value); }
        }


        public string BondName
        {
            get { return bondName; }
            set { Set(() => BondName, ref bondName, value); }
        }
        /// <summary>
        /// The term bounds are free text; CheckRange2 and CheckRange3 decide whether they are
        /// acceptable, and GetRequest sends them as typed.
        /// </summary>
        private string cycStDt;

        public string CycStDt
        {
            get { return cycStDt; }
            set { Set(() => CycStDt, ref cycStDt, value); }
        }

        private string cycTmDt;

        public string CycTmDt
        {
            get { return cycTmDt; }
            set { Set(() => CycTmDt, ref cycTmDt, value); }
        }


        private ObservableCollection<Param> trusteeMarketDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> TrusteeMarketDataSource
        {
            get { return trusteeMarketDataSource; }
            set { Set(() => TrusteeMarketDataSource, ref trusteeMarketDataSource, value); }
        }


        /// <summary>
        /// Holds the picked trading markets as Param objects; GetRequest sends each ParVal as a
        /// TsInstCd.
        /// </summary>
        private ObservableCollection<object> tmktGrp = new ObservableCollection<object>();

        public ObservableCollection<object> TMktGrp
        {
            get { return tmktGrp; }
            set { Set(() => TMktGrp, ref tmktGrp, value); }
        }

        /// <summary>
        /// Init must run before Select so that the drop-down sources exist when the first results
        /// arrive.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            Init();
            Select();
        }

        private void Init()
        {
            //债券类型
            List<Param> bs = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Bond_TpCd);
            BondTpCdDataSource = new ObservableCollection<Param>(bs);

            //发行人
            List<IssueIns> isueLst = BondParam.Instance.GetAllIssueIns();
            IssueInsPeopleDataSource = new ObservableCollection<IssueIns>(isueLst);

            // Only entries whose ParVal is "1" or "2" are offered as choices.
            List<Param> listRetail = ParamHandler.Instance.GetParamBySrcEntId("324278");
            listRetail = listRetail?.Where(o => o.ParVal == "1" || o.ParVal == "2")?.ToList();
            RetailDataSource = new ObservableCollection<Param>(listRetail);

            //交易市场
            List<Param> stockExchangeLst = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd);
            TrusteeMarketDataSource = new ObservableCollection<Param>(stockExchangeLst);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public ICommand ResetCommand { get { return resetcommand ?? (resetcommand = new RelayCommand(OnResetCommand)); } }

        private ICommand resetcommand;

        /// <summary>
        /// The filters go back to the same defaults the fields start with: the last year and every
        /// selection empty.
        /// </summary>
        private void OnResetCommand()
        {
            SafeLoadOperation(() =>
            {
                //发行开始日
                SartDateTime = DateTime.Now.AddYears(-1);
                //发行截至日
                EndDateTime = DateTime.Now;
                //债券简称
                BondName = "";
                //交易市场
                TMktGrp?.Clear();
                //发行人
                IssuGrp?.Clear();
                //分销方式
                Retail = "";
                //债券类型
                BondTpGrp?.Clear();
                //期限
                CycStDt = "";
                CycTmDt = "";
                // Init runs again because OnBondTypeChanged may have narrowed
                // IssueInsPeopleDataSource, and this restores the full issuer list.
                Init();
            });
            // Both search controls are replaced with fresh instances, so their IDs are empty on
            // the next GetRequest.
            SearchControlDataSource = new BondCodeSearchControlViewModel();
            SearchControlDataSource1 = new BondShortNmSearchControlViewModel();
        }
        /// <summary>
        /// 详情
        /// </summary>
        public ICommand DoubleMouseCommand { get { return doubleMouseCommand ?? (doubleMouseCommand = new RelayCommand(OnDetailAction)); } }

        private ICommand doubleMouseCommand;

        public ICommand DetailCommand { get { return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction)); } }
        private ICommand detailCommand;
        /// <summary>
        /// Reached from both DoubleMouseCommand and DetailCommand. It opens a modal purchase window
        /// for SelectRetail and shows a message when nothing is selected.
        /// </summary>
        private void OnDetailAction()
        {
            if (SelectRetail != null)
            {
                OneHalfPurchaseWindow window = new OneHalfPurchaseWindow();
                // After Select, DstrShowTpCd holds the display name rather than the code, so the
                // value is looked up by name in the same parameter set that Select used to
                // translate it.
                window.DataContext = new OneHalfPurchaseViewModel(SelectRetail.BondBidInvIssuInfID, new string[]{ SelectRetail.BondCd, SelectRetail.BondShrtNm, SelectRetail.BondFullNm, SelectRetail.TxnNumUnCd, null,
                    ParamHandler.Instance.GetParamVarBySrcEntIdAndNm("324278", SelectRetail.DstrShowTpCd) }, true);
                window.ShowDialog();
            }
            else
            {
                ConfirmMessageBox.Show("请选中要查看项");
            }
        }
        /// <summary>
        /// 导出结果
        /// </summary>
        #region ExportCommand
        public ICommand ExportCommand { get { return exportCommand ?? (exportCommand = new RelayCommand(OnExportAction)); } }

        private ICommand exportCommand;

        private void OnExportAction()
        {
            if (Validate(SearchRule))
            {
                try
                {
                    ResponseMsgBodyComb _tempPageParam = null;

                    // Runs the same query as Select, with DrivInd "1" instead of "0", for the
                    // current page number and page size.
                    ResponseA0541H090 result = firstHalfBllService.SelectA0541H090(GetRequest("1"), CurrentPageSize, perPageSize, ref _tempPageParam);

                    // A file is offered only when the response names an attachment; if the user
                    // cancels the save dialog, the returned name is empty and nothing is
                    // downloaded.
                    if (!string.IsNullOrEmpty(result?.AtchFileNm))
                    {
                        string fileName = SaveFileHelper.SaveFileDialog("分销历史查询", "*.xls|*.xls");
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            firstHalfBllService.DownloadReport(result?.AtchFileNm, fileName);
                        }
                    }
                }
                catch (Exception exc)
                {
                    ExManager.ProcessException(exc, "分销历史数据导出失败", new ExceptonMessageWindow());
                }
            }
        }

        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand { get { return searchCommand ?? (searchCommand = new RelayCommand(OnSearchAction)); } }

        private ICommand searchCommand;

        private void OnSearchAction()
        {
            // A new search starts from page one. PropertyChangedEx reacts to a change of
            // CurrentPageSize by calling Select, and Select is then called again below.
            if (CurrentPageSize != 1)
            {
                SafeLoadOperation(() =>
                {
                    CurrentPageSize = 1;
                });
            }
            Select();
        }

        /// <summary>
        /// Runs a query only when the SearchRule set validates. It clears the old rows and shows
        /// the new ones, or sets IsNodata when nothing comes back.
        /// </summary>
        private void Select()
        {
            if (Validate(SearchRule))
            {
                IsNodata = false;
                RetailList?.Clear();
                // The request is built on the calling thread before the task starts, so it
                // captures the filter values at the moment of the search.
                var request = GetRequest("0");
                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                {
                    ResponseA0541H090 response = null;
                    ResponseMsgBodyComb pageParam = null;
                    try
                    {
                        // On failure, response stays null, so after the error is shown the UI step
                        // below sets IsNodata to true.
                        response = firstHalfBllService.SelectA0541H090(request, CurrentPageSize, perPageSize, ref pageParam);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "查询失败", new ExceptonMessageWindow());
                        });
                    }
                    // Results are applied through the dispatcher because the query callback may
                    // run off the UI thread, and RetailList is bound to the view.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (response?.CUSTOMERORDER?.Count > 0)
                        {
                            RetailList = new ObservableCollection<CUSTOMERVo>(response?.CUSTOMERORDER);
                            // Paging info is updated only when rows came back; an empty result
                            // leaves the previous page info in place.
                            SetPageInfo(pageParam);
                            foreach (var item in RetailList)
                            {
                                // Each code is replaced in place by its display name from the
                                // matching parameter set, so after this point the rows no longer
                                // carry the raw codes.
                                item.TsInstCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, item.TsInstCd);

                                item.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, item.DstrEpsRetMtdCd);
                                item.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, item.DstrMtdCd);
                                item.DstrShowTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", item.DstrShowTpCd);
                                // Turns a date such as 20240105 into 2024/01/05.
                                item.BidInvDt = item.BidInvDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                                item.DstrMrgStCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324369", item.DstrMrgStCd);
                                item.BondTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bond_TpCd, item.BondTpCd);

                            }
                        }
                        else
                        {
                            IsNodata = true;
                        }
                    });
                });
            }
        }

        /// <summary>
        /// The argument becomes DrivInd; Select passes "0" and the export passes "1". The dates are
        /// formatted as yyyyMMdd, or left null when a picker is cleared.
        /// </summary>
        private RequestA0541H090 GetRequest(string str)
        {
            RequestA0541H090 request = new RequestA0541H090() { DrivInd = str };
            request.IssuStDt = SartDateTime?.ToString("yyyyMMdd");
            request.IssuEdDt = EndDateTime?.ToString("yyyyMMdd");
            // Each group is sent only when something is selected, so an empty selection leaves the
            // request property unset. Every item must be of the type it is cast to, or reading its
            // value throws.
            if (TMktGrp?.Count > 0)
            {
                List<TsInstCdVo> tsInstCdVos = new List<TsInstCdVo>();
                foreach (var item in TMktGrp)
                {
                    tsInstCdVos.Add(new TsInstCdVo() { TsInstCd = (item as Param).ParVal });
                }
                request.TsInstCdGrp = tsInstCdVos;
            }
            if (BondTpGrp?.Count > 0)
            {
                List<BondTpCdVo> bondTpCdVos = new List<BondTpCdVo>();
                foreach (var item in BondTpGrp)
                {
                    bondTpCdVos.Add(new BondTpCdVo() { BondTpCd = (item as Param).ParVal });
                }
                request.BondTpCdGrp = bondTpCdVos;
            }
            if (IssuGrp?.Count > 0)
            {
                List<IssuInstVo> issuInstVos = new List<IssuInstVo>();
                foreach (var item in IssuGrp)
                {
                    issuInstVos.Add(new IssuInstVo() { IssuInsID = (item as IssueIns).IssuInsId });
                }
                request.IssuInstGRP = issuInstVos;
            }

            request.CycStDt = CycStDt;
            request.CycTmDt = CycTmDt;
            request.BondShrtNm = SearchControlDataSource1?.ID;
            request.FnMkImtECD = SearchControlDataSource?.ID;

            request.DstrShowTpCd = Retail;
            // The company and user always come from the current environment, not from the view.
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            return request;
        }

        /// <summary>
        /// A change of page number re-runs the query. A change of the BondTpGrp property rebuilds
        /// the issuer choices.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if (propertyName == "CurrentPageSize")
            {
                Select();
            }
            else if (propertyName == "BondTpGrp")
            {
                OnBondTypeChanged();
            }
        }

        /// <summary>
        /// 改变债券类型同时发生变化
        /// </summary>
        private void OnBondTypeChanged()
        {
            //获取债券类型List<string>
            if (BondTpGrp?.Count > 0)
            {
                // Collects the ParVal of every selected bond type, so that only the issuers
                // matching those types are offered.
                List<string> bondTpCds = new List<string>();
                foreach (var item in BondTpGrp)
                {
                    Param param = item as Param;
                    bondTpCds.Add(param.ParVal);
                }
                IssueInsPeopleDataSource = new ObservableCollection<IssueIns>(BondParam.Instance.GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(bondTpCds));
            }
            else
            {
                // With no bond type selected, every issuer is offered again.
                IssueInsPeopleDataSource = new ObservableCollection<IssueIns>(BondParam.Instance.GetAllIssueIns());
            }
        }

        /// <summary>
        /// Each rule is broken when its When check returns true. Validate(SearchRule) in Select and
        /// the export evaluates all four rules.
        /// </summary>
        protected override void SetValidtionRule()
        {
            RuleSet(SearchRule, () =>
            {
                RuleFor(() => SartDateTime)
               .When(CheckDate)
               .WithMessge("日期需小于当前营业日");
                RuleFor(() => SartDateTime)
             .When(CheckRange)
             .WithMessge("日期区间不得大于一年");
                RuleFor(() => CycTmDt)
             .When(CheckRange2)
             .WithMessge("请正确输入期限范围");
                RuleFor(() => CycTmDt)
             .When(CheckRange3)
             .WithMessge("请输入完整期限范围");
            });
        }

        public bool CheckRange()
        {

            // Returns true when the range is too wide, which fails validation. Example: start
            // 2023/03/01 allows an end up to 2024/03/01; 2024/03/02 fails. A cleared date picker
            // leaves that bound unset, so the check is skipped.
            if (EndDateTime.HasValue && SartDateTime.HasValue && EndDateTime.Value > SartDateTime.Value.AddYears(1))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only applies when both term bounds are filled. It fails when either bound is not a
        /// decimal or when the end is not greater than the start. For example, "3" to "5" passes,
        /// while "5" to "3", "5" to "5" and "a" to "5" fail.
        /// </summary>
        public bool CheckRange2()
        {
            if (!string.IsNullOrEmpty(CycStDt) && !string.IsNullOrEmpty(CycTmDt))
            {
                var stDt = 0.0m;
                var tmDt = 0.0m;
                if (Decimal.TryParse(CycStDt, out stDt) && Decimal.TryParse(CycTmDt, out tmDt))
                {
                    if (tmDt <= stDt)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fails only when exactly one term bound is filled. Both filled or both empty pass, which
        /// leaves the full check to CheckRange2.
        /// </summary>
        public bool CheckRange3()
        {
            if (!string.IsNullOrEmpty(CycStDt) && !string.IsNullOrEmpty(CycTmDt))
            {
                return false;
            }
            else if (string.IsNullOrEmpty(CycStDt) && string.IsNullOrEmpty(CycTmDt))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Compares whole days only. An end date equal to the current day from TimeUtil passes, and
        /// any later day fails.
        /// </summary>
        public bool CheckDate()
        {

            if (EndDateTime.HasValue && EndDateTime.Value.Date > TimeUtil.GetCurrentTime().Date)
            {
                return true;
            }
            return false;
        }
    }
}
