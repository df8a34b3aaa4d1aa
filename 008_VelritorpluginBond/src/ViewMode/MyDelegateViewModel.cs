/*
 * Backs a list of the current company's bond bid orders: it queries one page at a time from the
 * injected bond-entrust service, formats the rows, and shows them through a status filter and an
 * additional-round switch applied on the client. The search inputs (issue dates, market, bond type
 * and issuer groups, code search) are read into a request only when Refresh runs. The status
 * filter and the additional-round switch re-filter the cached page without a new query.
 * PropertyChangedEx routes property changes by name, and it also sets the modify and recall button
 * states from the selected row's status and deadline. Detail, modify and recall open modal windows
 * or call the service, and then reload the page.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H018;
using Allemex.Communication.VO.P8.A0541H026;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using FnmktParamBond = Allemex.Common.FnmktParam.BondParam;
using Allemex.Core.Extension;
using Velritor.Plugin.Bond.ViewModel;
using Allemex.Common.Env;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class MyDelegateViewModel : BasePanelItemViewModel
    {
        private readonly string retriveRule = "retriveRule";
        /// <summary>
        /// Number of rows asked for per page; it is passed to the service together with
        /// CurrentPageSize, which this class treats as the page number (retrieve resets it to 1).
        /// </summary>
        private int perPageSize = 25;
        /// <summary>
        /// Holds the last fetched page as the service returned it, before any status or
        /// additional-round filtering. OnBidOrdrStCdFilterChanged always rebuilds the visible list
        /// from this field, so it must be replaced before that method runs.
        /// </summary>
        private List<BondEntrustVO> bondEntrustDataSourceCache = null;
        private IMyBondEntrustBllService myBondEntrustBllService = null;

        #region 精确查找控件属性

        private BondCodeSearchControlViewModel searchControlDataSource = new BondCodeSearchControlViewModel();
        public BondCodeSearchControlViewModel SearchControlDataSource
        {
            get { return this.searchControlDataSource; }
            set
            {
                Set<BondCodeSearchControlViewModel>(() => this.SearchControlDataSource, ref this.searchControlDataSource, value);
            }
        }

        #endregion

        #region 发行人日期控件属性

        /// <summary>
        /// Defaults to one year before the moment the view model is built. OnResetAction restores
        /// this default and the end-date default below.
        /// </summary>
        private DateTime? issuSartDateTime = DateTime.Now.AddYears(-1);
        public DateTime? IssuSartDateTime
        {
            get { return this.issuSartDateTime; }
            set
            {
                Set<DateTime?>(() => this.IssuSartDateTime, ref this.issuSartDateTime, value);
            }
        }


        private DateTime? issuEndDateTime = DateTime.Now;
        public DateTime? IssuEndDateTime
        {
            get { return this.issuEndDateTime; }
            set
            {
                Set<DateTime?>(() => this.IssuEndDateTime, ref this.issuEndDateTime, value);
            }
        }



        private string trmYr;
        public string TrmYr
        {
            get { return trmYr; }
            set
            {
                Set(() => this.TrmYr, ref this.trmYr, value);
            }
        }
        #endregion  发行人日期控件属性


        /// <summary>
        /// A value of "07" or a blank value disables the status filter, so every cached row is
        /// shown. Any other value is matched against each row's status in
        /// BidOrdrStCdFilterCondition.
        /// </summary>
        private string bidOrdrStCdFilter = "07";
        /// <summary>
        /// 投标状态代码过滤
        /// </summary>
        public string BidOrdrStCdFilter
        {
            get { return this.bidOrdrStCdFilter; }
            set
            {
                Set<string>(() => this.BidOrdrStCdFilter, ref this.bidOrdrStCdFilter, value);
            }
        }


        private BondEntrustVO selectedBondEntrust = null;

        /// <summary>
        /// 选中的委托
        /// </summary>
        public BondEntrustVO SelectedBondEntrust
        {

            get { return this.selectedBondEntrust; }
            set
            {
                // Assigning through Set raises the change that PropertyChangedEx turns into a
                // recalculation of ModifyEnabled and ReCallEnabled.
                Set<BondEntrustVO>(() => this.SelectedBondEntrust, ref this.selectedBondEntrust, value);
            }
        }


        private bool isAdl = false;
        /// <summary>
        ///追加场委托
        /// </summary>
        public bool IsAdl
        {
            get { return this.isAdl; }
            set
            {
                // Toggling this re-filters the cached page, keeping only rows whose AdlFldHpnInd
                // is "1". The server is not queried again.
                Set<bool>(() => this.IsAdl, ref this.isAdl, value);
            }
        }

        private ObservableCollection<BondEntrustVO> bondEntrustDataSource = new ObservableCollection<BondEntrustVO>();
        /// <summary>
        /// 委托列表数据源
        /// </summary>
        public ObservableCollection<BondEntrustVO> BondEntrustDataSource
        {
            get { return this.bondEntrustDataSource; }
            set
            {
                Set<ObservableCollection<BondEntrustVO>>(() => this.BondEntrustDataSource, ref this.bondEntrustDataSource, value);
            }
        }




        private ObservableCollection<Param> mktCdDataSource = new ObservableCollection<Param>();
        /// <summary>
        /// 发行市场代码列表数据
        /// </summary>
        public ObservableCollection<Param> MktCdDataSource
        {
            get { return this.mktCdDataSource; }
            set
            {
                Set<ObservableCollection<Param>>(() => this.MktCdDataSource, ref this.mktCdDataSource, value);
            }
        }


        private ObservableCollection<Param> bondTpCdDataSource = new ObservableCollection<Param>();
        /// <summary>
        /// 债券类型代码列表数据
        /// </summary>
        public ObservableCollection<Param> BondTpCdDataSource
        {
            get { return this.bondTpCdDataSource; }
            set
            {
                Set<ObservableCollection<Param>>(() => this.BondTpCdDataSource, ref this.bondTpCdDataSource, value);
            }
        }


        private ObservableCollection<IssueIns> issueInsPeopleDataSource = new ObservableCollection<IssueIns>();
        /// <summary>
        /// 发行人列表数据
        /// </summary>
        public ObservableCollection<IssueIns> IssueInsPeopleDataSource
        {
            get { return this.issueInsPeopleDataSource; }
            set
            {
                Set<ObservableCollection<IssueIns>>(() => this.IssueInsPeopleDataSource, ref this.issueInsPeopleDataSource, value);
            }
        }


        private bool reCallEnabled = false;
        /// <summary>
        /// 撤销按钮可用
        /// </summary>
        public bool ReCallEnabled
        {
            get { return this.reCallEnabled; }
            set
            {
                Set<bool>(() => this.ReCallEnabled, ref this.reCallEnabled, value);
            }
        }


        private bool modifyEnabled = false;
        /// <summary>
        /// 修改按钮可用
        /// </summary>
        public bool ModifyEnabled
        {

            get { return this.modifyEnabled; }
            set
            {
                Set<bool>(() => this.ModifyEnabled, ref this.modifyEnabled, value);
            }
        }


        #region 选择市场信息

        /// <summary>
        /// The selected items are cast to Param in CreateSeartchRequest, and each item's ParVal
        /// becomes a market code in the request. Issuer selections in IssuGrp are cast to IssueIns
        /// instead.
        /// </summary>
        private ObservableCollection<Object> mktGrp = new ObservableCollection<Object>();

        public ObservableCollection<Object> MktGrp
        {
            get { return mktGrp; }
            set
            {
                Set(() => this.MktGrp, ref this.mktGrp, value);
            }
        }

        #endregion  选择市场信息

        #region 选择债券品种市场信息

        /// <summary>
        /// Only assigning a new collection here refreshes the issuer list in PropertyChangedEx.
        /// Adding or removing items in place raises CollectionChanged, not the property change this
        /// class listens for.
        /// </summary>
        private ObservableCollection<Object> bondTpGrp = new ObservableCollection<Object>();

        public ObservableCollection<Object> BondTpGrp
        {
            get { return bondTpGrp; }
            set
            {
                Set(() => this.BondTpGrp, ref this.bondTpGrp, value);
            }
        }

        #endregion  选择债券种类信息

        #region 选择发行人信息

        private ObservableCollection<Object> issuGrp = new ObservableCollection<Object>();

        public ObservableCollection<Object> IssuGrp
        {
            get { return this.issuGrp; }
            set
            {
                Set(() => this.IssuGrp, ref this.issuGrp, value);
            }
        }

        #endregion

        #region 检索命令

        private ICommand retriveCommand = null;
        public ICommand RetriveCommand
        {
            get
            {
                // Each command is built on first access and then reused, so bindings always see
                // the same instance.
                return retriveCommand ?? (retriveCommand = new RelayCommand(OnRetrive));
            }
        }

        #endregion

        #region 重置命令

        private ICommand resetCommand = null;
        public ICommand ResetCommand
        {
            get
            {
                return resetCommand ?? (resetCommand = new RelayCommand(OnResetAction));
            }
        }

        #endregion

        #region 全部命令

        private ICommand allFilterCommand = null;
        public ICommand AllFilterCommand
        {
            get
            {
                return allFilterCommand ?? (allFilterCommand = new RelayCommand(OnAllFilterActon));
            }
        }

        #endregion

        #region 详情命令

        private ICommand detailCommand = null;
        public ICommand DetailCommand
        {
            get
            {
                return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction));
            }
        }

        #endregion

        #region 修改命令

        private ICommand modifyCommand = null;
        public ICommand ModifyCommand
        {
            get
            {
                return modifyCommand ?? (modifyCommand = new RelayCommand(OnModifyAction));
            }
        }

        #endregion

        #region 撤销命令

        private ICommand reCallCommand = null;
        public ICommand ReCallCommand
        {
            get
            {
                return reCallCommand ?? (reCallCommand = new RelayCommand(OnReCallAction));
            }
        }
        #endregion

        #region 双击修改命令

        private ICommand mouseDoubleDetailCommand = null;
        public ICommand MouseDoubleDetailCommand
        {
            get
            {
                return mouseDoubleDetailCommand ?? (mouseDoubleDetailCommand = new RelayCommand(OnMouseDoubleDetailAction));
            }
        }

        #endregion



        public MyDelegateViewModel(IMyBondEntrustBllService myBondEntrustBllService)
        {
            // The service is used both for the paged query in Refresh and for the recall call in
            // OnReCallAction.
            this.myBondEntrustBllService = myBondEntrustBllService;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The lookup lists for markets, bond types and issuers are filled first. The first
            // page is then queried in the background.
            this.SafeLoadOperation(() =>
            {
                this.InitMktCdInfo();
                this.InitBondTpCdInfo();
                this.InitIssueInsInfo();
            });
            Refresh();

        }

        private void InitMktCdInfo()
        {
            var marketList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Mkt_Cd);
            this.MktCdDataSource = new ObservableCollection<Param>(marketList);
        }

        private void InitBondTpCdInfo()
        {
            var bondTypeList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Bond_TpCd);
            this.BondTpCdDataSource = new ObservableCollection<Param>(bondTypeList);
        }

        private void InitIssueInsInfo()
        {
            var issuerList = FnmktParamBond.Instance.GetAllIssueIns();
            this.IssueInsPeopleDataSource = new ObservableCollection<IssueIns>(issuerList);
        }

        /// <summary>
        /// Dispatch is by property-name string, so renaming any of these properties silently stops
        /// its handler. BidOrdrStCdFilter and IsAdl only re-filter the cached page. CurrentPageSize
        /// fetches a new page from the server.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("BondTpGrp" == propertyName)
            {
                OnBondTypeChanged();
                return;
            }
            if ("BidOrdrStCdFilter" == propertyName)
            {
                OnBidOrdrStCdFilterChanged();
                return;
            }
            if ("SelectedBondEntrust" == propertyName)
            {
                OnSelectedBondEntrustChanged();
                return;
            }

            if ("CurrentPageSize" == propertyName)
            {
                Refresh();
                return;
            }
            if (propertyName == "IsAdl")
            {
                OnBidOrdrStCdFilterChanged();
            }
        }

        #region 控件属性值改变

        private void OnBondTypeChanged()
        {
            // Each selected bond type contributes its ParVal, and the issuer list is narrowed to
            // issuers of those types. With nothing selected, or a null group, every issuer is
            // loaded again.
            if (this.BondTpGrp?.Count > 0)
            {
                List<string> bondTypeList = new List<string>();
                foreach (var item in this.BondTpGrp)
                {
                    var bondTypeParam = item as Param;
                    bondTypeList.Add(bondTypeParam.ParVal);
                }
                this.IssueInsPeopleDataSource = new ObservableCollection<IssueIns>(FnmktParamBond.Instance.GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(bondTypeList));
            }
            else
            {
                this.IssueInsPeopleDataSource = new ObservableCollection<IssueIns>(FnmktParamBond.Instance.GetAllIssueIns());
            }
        }

        private void OnBidOrdrStCdFilterChanged()
        {
            // With no cached rows, the visible collection is emptied in place. With rows, a new
            // collection is built and assigned, so bindings receive a new source.
            if (this.bondEntrustDataSourceCache != null && bondEntrustDataSourceCache.Count > 0)
            {
                ObservableCollection<BondEntrustVO> bondEntrustList = new ObservableCollection<BondEntrustVO>();
                // Blank and "07" both mean no status filter. In that case only the
                // additional-round switch can remove rows.
                if (string.IsNullOrWhiteSpace(BidOrdrStCdFilter) || this.BidOrdrStCdFilter == "07")
                {
                    if (IsAdl)
                    {
                        foreach (var item in this.bondEntrustDataSourceCache)
                        {
                            if ("1" == item.AdlFldHpnInd)
                            {
                                bondEntrustList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in this.bondEntrustDataSourceCache)
                        {
                            bondEntrustList.Add(item);
                        }
                    }
                }
                else
                {
                    // The filter runs only over the single page held in the cache. For example,
                    // with 25 rows fetched and 3 of them matching, the grid shows 3 rows even if
                    // more matches exist on other pages.
                    var filterBondEntrustList = this.bondEntrustDataSourceCache.Where(p => BidOrdrStCdFilterCondition(p, BidOrdrStCdFilter));
                    if (filterBondEntrustList != null)
                    {
                        if (IsAdl)
                        {
                            foreach (var item in filterBondEntrustList)
                            {
                                if ("1" == item.AdlFldHpnInd)
                                {
                                    bondEntrustList.Add(item);
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in filterBondEntrustList)
                            {
                                bondEntrustList.Add(item);
                            }
                        }
                    }
                }
                this.BondEntrustDataSource = bondEntrustList;
            }
            else
            {
                this.BondEntrustDataSource.Clear();
            }
        }

        /// <summary>
        /// A row's effective status comes from CstBidOrdrStcd when AdlFldHpnInd is "0", and from
        /// AdlFldOrdrStcd for any other flag. A null row never matches.
        /// </summary>
        private bool BidOrdrStCdFilterCondition(BondEntrustVO bondEntrustVO, string filterStr)
        {
            if (bondEntrustVO == null)
            {
                return false;
            }
            string tmpStatusFlag = bondEntrustVO.AdlFldHpnInd == "0" ? bondEntrustVO.CstBidOrdrStcd : bondEntrustVO.AdlFldOrdrStcd; ;

            if (filterStr == "01")
            {
                // Filter "01" also accepts status "05"; GetBidOrdrStVal shows both codes with the
                // same label. For example, a row with status "05" appears under filter "01" but
                // not under filter "05"'s neighbours such as "02".
                return (tmpStatusFlag == "01" || tmpStatusFlag == "05") ? true : false;
            }
            else
            {
                return tmpStatusFlag == filterStr ? true : false;
            }
        }

        private void OnSelectedBondEntrustChanged()
        {
            if (this.SelectedBondEntrust != null)
            {
                string propertyValue = this.SelectedBondEntrust.AdlFldHpnInd == "0" ? this.SelectedBondEntrust.CstBidOrdrStcd : this.SelectedBondEntrust.AdlFldOrdrStcd;
                // The deadline is formed by joining the bid date (yyyyMMdd) and an end time
                // (HHmmss) into one yyyyMMddHHmmss string. The end time comes from BidEdTm for
                // first-round rows and from AddtIssuBidInvEdTm otherwise. A missing part gives a
                // string that does not parse, which leaves the deadline null and disables both
                // buttons.
                DateTime? endTime = (this.SelectedBondEntrust.BidInvDt + (this.SelectedBondEntrust.AdlFldHpnInd == "0" ? this.SelectedBondEntrust.BidEdTm : this.SelectedBondEntrust.AddtIssuBidInvEdTm)).ParseDateNullValue("yyyyMMddHHmmss");
                //设置修改按钮
                SetModifyEnable(propertyValue, endTime);
                //设置撤销按钮
                SetReCallEnable(propertyValue, endTime);
            }
            else
            {
                SetModifyEnable(null, null);
                SetReCallEnable(null, null);
            }
        }

        /// <summary>
        /// 设置修改按钮
        /// </summary>
        private void SetModifyEnable(string bidOrdrStCd, DateTime? time)
        {
            // Modify is allowed for any non-blank status except "06", and only while the deadline
            // is later than TimeUtil's current time. For example, status "03" with a future
            // deadline enables modify, but SetReCallEnable keeps recall disabled.
            if (!string.IsNullOrWhiteSpace(bidOrdrStCd) && bidOrdrStCd != "06")
            {
                if (time.HasValue && time.Value > Allemex.Common.Utils.TimeUtil.GetCurrentTime())
                {
                    this.ModifyEnabled = true;
                }
                else
                {
                    this.ModifyEnabled = false;
                }
            }
            else
            {
                this.ModifyEnabled = false;
            }
        }

        /// <summary>
        /// 设置撤销按钮
        /// </summary>
        private void SetReCallEnable(string bidOrdrStCd, DateTime? time)
        {
            // Recall is allowed only for status "01", "02" or "05", and only before the deadline.
            // A null status, which is used when nothing is selected, always disables it.
            if (bidOrdrStCd == "01" || bidOrdrStCd == "02" || bidOrdrStCd == "05")
            {
                if (time.HasValue && time.Value > Allemex.Common.Utils.TimeUtil.GetCurrentTime())
                {
                    this.ReCallEnabled = true;
                }
                else
                {
                    this.ReCallEnabled = false;
                }
            }
            else
            {
                this.ReCallEnabled = false;
            }
        }
        #endregion


        #region 刷新检索

        private void OnRetrive()
        {
            // The page number is reset to 1 before the explicit Refresh, so a new search starts
            // from the first page.
            if (this.CurrentPageSize != 1)
            {
                //触发同page change
                this.SafeLoadOperation(() => { this.CurrentPageSize = 1; });
            }
            Refresh();
        }

        /// <summary>
        /// Reloads the current page from the service and rebuilds the visible list. The query runs
        /// on a background task, and all UI-bound state is touched only inside the dispatcher
        /// callbacks. The cache is replaced inside the UI callback, so the client-side filter
        /// always works on the page just fetched.
        /// </summary>
        private void Refresh()
        {
            // IsNodata is cleared at the start. It is set again only when the fetched list is null
            // or empty.
            this.IsNodata = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    RequestA0541H026 request = CreateSeartchRequest();
                    ResponseMsgBodyComb pageParam = null;

                    // The service fills pageParam through the ref argument. SetPageInfo then
                    // applies it on the UI thread.
                    List<BondEntrustVO> fetchedList = myBondEntrustBllService.RetriveBondEntursts(request, this.CurrentPageSize, this.perPageSize, ref pageParam);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(pageParam);
                        bondEntrustDataSourceCache = fetchedList;
                        // Formatting must run before filtering, because it fills the BidOrdrStCd,
                        // BidOrdrStVal and display fields that the grid shows.
                        DealBondEntrustData(bondEntrustDataSourceCache);
                        this.OnBidOrdrStCdFilterChanged();
                        if (!(bondEntrustDataSourceCache?.Count > 0))
                        {
                            this.IsNodata = true;
                        }
                    });
                }
                catch (Exception ex)
                {
                    // If the query fails, the error is reported on the UI thread. The cache, the
                    // page info and the visible list keep their previous values.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Allemex.Core.Ex.ExManager.ProcessException(ex, "我的委托列表查询失败", new ExceptonMessageWindow());
                    });
                    return;
                }

            });
        }

        #endregion

        #region 构建查询条件

        private RequestA0541H026 CreateSeartchRequest()
        {
            string cstId = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            string cstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
            // The issue dates are sent as yyyyMMdd. A null date or DateTime.MinValue is sent as an
            // empty string. Status and additional-round flag are sent as null, because both are
            // filtered on the client after the page arrives.
            RequestA0541H026 request = new RequestA0541H026
            {
                IssuStdt = IssuSartDateTime is DateTime && (DateTime)IssuSartDateTime != DateTime.MinValue ? ((DateTime)IssuSartDateTime).ToString("yyyyMMdd") : string.Empty,
                IssuEddt = IssuEndDateTime is DateTime && (DateTime)IssuEndDateTime != DateTime.MinValue ? ((DateTime)IssuEndDateTime).ToString("yyyyMMdd") : string.Empty,
                AdlFldHpnInd = null,
                CstBidOrdrStCd = null,
                CstId = cstId,
                CstNm = cstNm,
                FnMkImtECD = this.SearchControlDataSource?.ID
            };
            // A group that is null or empty leaves the matching request field unset, so that
            // criterion is not applied.
            if (this.MktGrp?.Count > 0)
            {
                List<MktCdVO> bidList = new List<MktCdVO>();
                foreach (var item in this.MktGrp)
                {
                    bidList.Add(new MktCdVO { MktCd = (item as Param).ParVal });
                }
                request.MktCdGrp = bidList;
            }
            if (this.BondTpGrp?.Count > 0)
            {
                List<BondTpCdVO> bidList = new List<BondTpCdVO>();
                foreach (var item in this.BondTpGrp)
                {
                    bidList.Add(new BondTpCdVO { BondTpCd = (item as Param).ParVal });
                }
                request.BondTpCdGrp = bidList;
            }
            if (this.IssuGrp?.Count > 0)
            {
                List<IssuInstVO> bidList = new List<IssuInstVO>();
                foreach (var item in this.IssuGrp)
                {
                    bidList.Add(new IssuInstVO
                    {
                        IssuInsID = (item as Allemex.Communication.VO.P8.A0541H018.IssueIns).IssuInsId
                    });
                }
                request.IssuInstGrp = bidList;
            }
            return request;
        }
        #endregion

        #region 处理服务端数据

        /// <summary>
        /// Rows are rewritten in place. The raw IssuNum is replaced by its converted string, and
        /// the raw value is not kept. A null or empty list is left untouched.
        /// </summary>
        private void DealBondEntrustData(List<BondEntrustVO> bondEntrustList)
        {
            if (bondEntrustList != null && bondEntrustList.Count > 0)
            {
                foreach (var item in bondEntrustList)
                {
                    item.BidInvDtDisplay = item.BidInvDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                    item.BidTime = GetBidTime(item.BidStTm, item.BidEdTm);
                    // The bid-number display value comes from the first-round field for flag "0"
                    // and from the additional-round field for flag "1". For any other flag it is
                    // left as received.
                    if (item.AdlFldHpnInd == "0")
                    {
                        item.BidOrdrStCd = item.CstBidOrdrStcd;
                        item.BondInvtBsnPuBidNum = item.Bondinvtbsnplsubidnum.ToNullableMillion()?.ToString();
                    }
                    else if (item.AdlFldHpnInd == "1")
                    {
                        item.BidOrdrStCd = item.AdlFldOrdrStcd;
                        item.BondInvtBsnPuBidNum = item.Bondinvtbsnpaiubidnum.ToNullableMillion()?.ToString();
                    }
                    // This assignment covers every flag. Rows with a flag other than "0" take
                    // AdlFldOrdrStcd, which matches the choice made in BidOrdrStCdFilterCondition.
                    item.BidOrdrStCd = item.AdlFldHpnInd == "0" ? item.CstBidOrdrStcd : item.AdlFldOrdrStcd;
                    item.BidOrdrStVal = GetBidOrdrStVal(item.BidOrdrStCd);
                    item.IssuNum = item.IssuNum.ToNullableMillion()?.ToString();
                }
            }
        }

        private string GetBidTime(string bidStTm, string bidEdTm)
        {
            // Only when both times are blank is the result null. Otherwise both times are
            // formatted and joined with a hyphen; for example "093000" and "113000" give
            // "09:30:00-11:30:00".
            if (string.IsNullOrWhiteSpace(bidStTm) && string.IsNullOrWhiteSpace(bidEdTm))
            {
                return null;
            }
            string tmp1 = bidStTm.ParseTimeValueToStr("HHmmss", "HH:mm:ss");
            string tmp2 = bidEdTm.ParseTimeValueToStr("HHmmss", "HH:mm:ss");
            return $"{tmp1}-{tmp2}";
        }

        /// <summary>
        /// Known status codes are mapped to display labels, and "01" and "05" share one label. Any
        /// other code, including null, is returned unchanged.
        /// </summary>
        private string GetBidOrdrStVal(string bidOrdrStCd)
        {
            if (bidOrdrStCd == "00")
            {
                return "未提交";
            }
            else if (bidOrdrStCd == "01" || bidOrdrStCd == "05")
            {
                return "待处理";
            }
            else if (bidOrdrStCd == "02")
            {
                return "已接受";
            }
            else if (bidOrdrStCd == "03")
            {
                return "已退回";
            }
            else if (bidOrdrStCd == "04")
            {
                return "已撤回";
            }

            else if (bidOrdrStCd == "06")
            {
                return "已失效";
            }
            return bidOrdrStCd;
        }

        #endregion

        #region 按钮事件函数

        #region 重置

        private void OnResetAction()
        {
            // Clearing the groups in place does not raise the BondTpGrp property change, so the
            // full issuer list is reloaded explicitly. The reset does not re-query, and it leaves
            // TrmYr and the status filter as they are.
            this.SafeLoadOperation(() =>
            {
                this.IssuSartDateTime = DateTime.Now.AddYears(-1);
                this.IssuEndDateTime = DateTime.Now;
                this.MktGrp?.Clear();
                this.BondTpGrp?.Clear();
                this.IssuGrp?.Clear();
                InitIssueInsInfo();
            });
            this.SearchControlDataSource = new BondCodeSearchControlViewModel();
        }

        #endregion

        #region 全部命令

        private void OnAllFilterActon()
        {
            // Setting "07" goes through the property setter, and PropertyChangedEx then re-filters
            // the cached page to show every status.
            BidOrdrStCdFilter = "07";
        }

        #endregion

        #region 详情命令

        private void OnDetailAction()
        {
            if (this.SelectedBondEntrust == null)
            {
                ConfirmMessageBox.Show("请选中要查看项");
                return;
            }
            DetailInfo();
        }

        /// <summary>
        /// Double-click follows the same path as the detail button, including the selection check.
        /// </summary>
        private void OnMouseDoubleDetailAction()
        {
            if (this.SelectedBondEntrust == null)
            {
                ConfirmMessageBox.Show("请选中要查看项");
                return;
            }
            DetailInfo();
        }

        private void DetailInfo()
        {
            string adlFlag = this.SelectedBondEntrust.AdlFldHpnInd;
            // The flag selects the first-round or the additional-round detail window. The modal
            // ShowDialog blocks until the window closes, and the page is then refetched to pick up
            // any change made there. Unknown flags only show a message, with no reload.
            if (adlFlag == "0")
            {
                FirstDelegateDetailWindow w = new FirstDelegateDetailWindow();
                FirstDelegateDetailViewModel viewModel = new FirstDelegateDetailViewModel(this.SelectedBondEntrust.BondBidInvIssuInfId, this.SelectedBondEntrust.CstEntrstOrdrRcrdId, adlFlag);
                w.DataContext = viewModel;
                w.ShowDialog();
                this.Refresh();
            }
            else if (adlFlag == "1")
            {
                SecondDelegateDetailWindow w = new SecondDelegateDetailWindow();
                SecondDelegateDetailViewModel viewModel = new SecondDelegateDetailViewModel(this.SelectedBondEntrust.BondBidInvIssuInfId, this.SelectedBondEntrust.CstEntrstOrdrRcrdId, adlFlag);
                w.DataContext = viewModel;
                w.ShowDialog();
                this.Refresh();
            }
            else
            {
                ConfirmMessageBox.Show("追加场发生标志值数据异常");
            }
        }

        #endregion

        #region 修改命令

        private void OnModifyAction()
        {
            if (this.SelectedBondEntrust == null)
            {
                ConfirmMessageBox.Show("请选中要修改项");
                return;
            }

            string adlFlag = this.SelectedBondEntrust.AdlFldHpnInd;
            // Both tender windows are given the MyDelegate origin along with the record ids. A
            // flag other than "0" or "1" does nothing here and shows no message.
            if (adlFlag == "0")
            {
                var tender = new FirstTenderWindow
                {
                    DataContext = new FirstTenderViewModel(this.SelectedBondEntrust.BondBidInvIssuInfId, this.SelectedBondEntrust.CstEntrstOrdrRcrdId, adlFlag, From.MyDelegate)
                };
                tender.ShowDialog();
                this.Refresh();
            }
            else if (adlFlag == "1")
            {
                var tender = new SecondTenderWindow
                {
                    DataContext = new SecondTenderViewModel(this.SelectedBondEntrust.BondBidInvIssuInfId, this.SelectedBondEntrust.CstEntrstOrdrRcrdId, adlFlag, From.MyDelegate)
                };
                tender.ShowDialog();
                this.Refresh();
            }
        }

        #endregion

        #region 撤销命令

        private void OnReCallAction()
        {
            if (this.SelectedBondEntrust == null)
            {
                ConfirmMessageBox.Show("请选中要撤销项");
                return;
            }
            string adlFlag = this.selectedBondEntrust.AdlFldHpnInd;
            // The flag is checked before the confirmation prompt, so a row with an unexpected flag
            // never reaches the service.
            if (adlFlag != "0" && adlFlag != "1")
            {
                ConfirmMessageBox.Show("追加场发生标志值数据异常");
                return;
            }

            if (ConfirmMessageBox.ShowConfirm("是否撤销") == MessageBoxResult.OK)
            {
                try
                {
                    var BondBidInvIssuInfId = this.SelectedBondEntrust.BondBidInvIssuInfId;
                    var CstEntrstOrdrRcrdId = this.SelectedBondEntrust.CstEntrstOrdrRcrdId;
                    // The recall request always sends status "05" and indicator "0", together with
                    // the selected row's ids, tracking number and flag.
                    var bidOrdrStCd = "05";
                    var teltevanTotalBidInd = "0";
                    string ovrlsttnTrckNo = SelectedBondEntrust.OvrlsttnTrckNo;

                    // The service call runs on the calling thread. If it throws, the exception is
                    // reported and the page is not reloaded.
                    myBondEntrustBllService.ReCallBondEnturst(BondBidInvIssuInfId, CstEntrstOrdrRcrdId, bidOrdrStCd, teltevanTotalBidInd, ovrlsttnTrckNo, adlFlag);
                    ConfirmMessageBox.Show("撤销委托成功");
                    Refresh();
                }
                catch (Exception ex)
                {
                    Allemex.Core.Ex.ExManager.ProcessException(ex, "撤销委托失败", new ExceptonMessageWindow());
                }
            }
        }

        #endregion

        #endregion
        #region 校验
        /// <summary>
        /// No validation rules are registered for this view model.
        /// </summary>
        protected override void SetValidtionRule() { }
        /// <summary>
        /// Returns true only when both dates are set and the start is later than the end. It
        /// returns false if either date is null.
        /// </summary>
        private bool ValidateIssuDateTime()
        {
            if (IssuSartDateTime is DateTime && IssuEndDateTime is DateTime)
            {
                if ((DateTime)IssuSartDateTime > (DateTime)IssuEndDateTime)
                {
                    return true;
                }
            }
            return false;
        }


        #endregion
    }
}
