/*
 * Drives a paged, filterable list of the current company's bid results and lets the user open a
 * confirmation dialog for one of them. ViewLoaded fills the market and bond-type pick lists,
 * resets the filters and runs the first query. Refresh checks the term range, builds a request
 * from the filter properties in CreateRequest, queries on a background task, and copies the rows
 * into listData on the UI thread. The status code then filters listData on the client into
 * ListItems, so changing status never queries again. Page changes, the search command and a
 * confirmed dialog all go back through Refresh, and choosing bond types reloads the issuer list.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.UIFrame;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Model;
 
namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// CurrentPageSize, IsNodata, SetPageInfo, Validate, RuleSet and SafeLoadOperation come from
    /// the base panel class. They are used here for paging, the no-data flag, validation and the
    /// wrapped resets.
    /// </summary>
    public class BidConFirmationPageViewModel: Allemex.Common.UIFrame.TabPanel.BasePanelItemViewModel
    {
        //当前状态
        public string EnumStatusCode
        {
             get { return enumStatusCode; }
             set
            {
                 Set(() => EnumStatusCode, ref enumStatusCode,value);
                 // Re-filters the page that is already loaded, right after the new status is
                 // stored. It runs even when the same value is set again, and it never calls the
                 // service.
                 RefreshDateByStatus(enumStatusCode);
            }
        }

        //页面大小
        private int perPageSize = 27;
        //原数据源
        private ObservableCollection<Model.BidConFirm> listData = new ObservableCollection<Model.BidConFirm>();
        
        //待操作
        private string enumStatusCode = "01";

        //债券发行服务
        private IBondIssueBllService bondIssueBllService;
        //市场代码
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> _mktcdlist = null;
        /// <summary>
        /// Options for the market filter, loaded from the parameter cache in ViewLoaded.
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> MktCdList
        {
            get { return _mktcdlist; }
            set { Set(() => MktCdList, ref _mktcdlist, value); }
        }
        //债券类型代码
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> _bondtpcdlist = null;
        /// <summary>
        /// Options for the bond-type filter, loaded from the parameter cache in ViewLoaded.
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> BondTpCdList
        {
            get { return _bondtpcdlist; }
            set { Set(() => BondTpCdList, ref _bondtpcdlist, value); }
        }
        //发行机构
        private ObservableCollection<Allemex.Communication.VO.P8.A0541H018.IssueIns> _issuinstnmlist = null;
        public ObservableCollection<Allemex.Communication.VO.P8.A0541H018.IssueIns> IssuInstNmList
        {
            get
            {
                // Created on first read, so bindings get an empty list rather than null until
                // ViewLoaded or a bond-type change supplies one.
                if (_issuinstnmlist == null)
                {
                    _issuinstnmlist = new ObservableCollection<Allemex.Communication.VO.P8.A0541H018.IssueIns>();
                }

                return _issuinstnmlist;
            }

            set { Set(() => IssuInstNmList, ref _issuinstnmlist, value); }
        }

        /// <summary>
        /// Shown rows. Under status 01 this is the same collection instance as listData. Under
        /// other statuses it is a new filtered collection, so clearing one does not always clear
        /// the other.
        /// </summary>
        private ObservableCollection<Model.BidConFirm> listitems = new ObservableCollection<Model.BidConFirm>();
        /// <summary>
        /// 状态：待操作、已认定、未认定、已退款、全部
        /// </summary>
        public ObservableCollection<Model.BidConFirm> ListItems
        {
            get { return listitems; }
            set { Set(() => ListItems, ref listitems, value); }
        }

        private Model.BidConFirm _selectitem = null;
        public Model.BidConFirm SelectItem
        {
            get
            {
                // Never returns null. An empty BidConFirm is created and kept until a row is
                // chosen, so RefreshDateByStatus and ClearPathIsEnabledByWinBidNum can read its
                // fields without null checks.
                if (_selectitem == null)
                {
                    _selectitem = new Model.BidConFirm();
                }
                return _selectitem;
            }
            set
            {
                // Only a non-null, different instance is stored. Setting null or the current item
                // leaves the selection unchanged but still turns ClearPathIsEnabled off.
                if (value != null && _selectitem != value)
                {
                    _selectitem = value;
                    RaisePropertyChanged(() => SelectItem);
                    // Marks the newly chosen row as checked. The previous row's IsCheck is not
                    // touched here.
                    SelectItem.IsCheck = true;

                    // The clearing path becomes enabled only when the new row has a positive won
                    // amount.
                    ClearPathIsEnabledByWinBidNum();
                }
                else
                {
                    ClearPathIsEnabled = false;
                }
                 
            }
        }

        #region 查询条件
        //发行开始日
        private System.DateTime inputissuestartdate = System.DateTime.Today;
        public System.DateTime InputIssueStartDate
        {
            get { return inputissuestartdate; }
            set { Set(() => InputIssueStartDate, ref inputissuestartdate, value); }
        }

        //发行结束日
        private System.DateTime inputissueenddate = System.DateTime.Today;
        public System.DateTime InputIssueEndDate
        {
            get { return inputissueenddate; }
            set { Set(() => InputIssueEndDate,ref inputissueenddate,value); }
        }

        //期限范围开始年限
        private string _inputissueyearst = string.Empty;
        public string InputIssueYearSt
        {
            get { return _inputissueyearst; }
            set { Set(() => InputIssueYearSt, ref _inputissueyearst, value); }
        }
        //期限范围结束年限
        private string _inputissueyeared = string.Empty;
        public string InputIssueYearEd
        {
            get { return _inputissueyeared; }
            set { Set(() => InputIssueYearEd, ref _inputissueyeared, value); }
        }

        //清算路径是否可用
        private bool clearpathisenabled = false;
        public bool ClearPathIsEnabled
        {
            get { return clearpathisenabled; }
            set { Set(() => ClearPathIsEnabled, ref clearpathisenabled, value); }
        }

        //债券代码
        private ViewModel.BondCodeSearchControlViewModel searchControlDataSource = new ViewModel.BondCodeSearchControlViewModel();
        public ViewModel.BondCodeSearchControlViewModel SearchControlDataSource
        {
            get { return searchControlDataSource; }
            set { Set(() => SearchControlDataSource,ref searchControlDataSource,value); }
        }
        //市场
        private ObservableCollection<object> mktGrp = new ObservableCollection<object>();
        /// <summary>
        /// Selected markets held as plain objects. CreateRequest reads each one as a Param and
        /// sends its ParVal.
        /// </summary>
        public ObservableCollection<object> MktGrp
        {
            get { return mktGrp; }
            set { Set(() => MktGrp, ref mktGrp, value); }
        }

        //债券类型
        private ObservableCollection<object> bondTpGrp = new ObservableCollection<object>();
        public ObservableCollection<object> BondTpGrp
        {
            get { return bondTpGrp; }
            set { Set(() => BondTpGrp, ref bondTpGrp, value); }
        }

        //发行机构
        private ObservableCollection<object> issuGrp = new ObservableCollection<object>();
        public ObservableCollection<object> IssuGrp
        {
            get { return issuGrp; }
            set { Set(() => IssuGrp, ref issuGrp, value); }
        }
        #endregion

        public ICommand ResetCommand
        {
            get { return resetcommand ??(resetcommand = new RelayCommand(OnResetCommand)); }
        }
        private ICommand resetcommand = null;

        /// <summary>
        /// Confirm and double-click share one handler, so both open the same dialog behind the same
        /// guards.
        /// </summary>
        public ICommand ConfirmCommand
        {
            get{ return confirmcommand??(confirmcommand = new RelayCommand<Model.BidConFirm>(OnDoubleClickCommand)); }
        }
        private ICommand confirmcommand = null;

        public ICommand SeachCommand
        {
            get { return searchCommand??(searchCommand = new RelayCommand(OnSearchAction)); }
        }
        private ICommand searchCommand = null;

        public ICommand DoubleClickCommand
        {
            get
            {
                return doubleclickcommand??(doubleclickcommand = new RelayCommand<Model.BidConFirm>(OnDoubleClickCommand));
            }
        }
        private ICommand doubleclickcommand = null;

        /// <summary>
        /// Key of the rule set declared in SetValidtionRule and checked by Refresh. Both places
        /// must use this same key.
        /// </summary>
        private readonly string searchRule = "BidListSearchRule";

        public BidConFirmationPageViewModel()
        {
            // One service instance is created per view model and reused for every query.
            bondIssueBllService = new BondIssueBllService();
        }
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Bond-type and market choices come from the static parameter cache, looked up by
            // their ParamKeys entries.
            BondTpCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(
                Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Bond_TpCd));
            MktCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(
                Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Mkt_Cd));

            // Defaults must be set before the first Refresh because CreateRequest reads them. As a
            // result, the effective start date is one year back, not the today value from the
            // field initializer.
            InitParameter();
            Refresh();
        }
        protected override void PropertyChangedEx(string propertyName)
        {
            // CurrentPageSize is used as the page number: OnSearchAction sets it to 1 to return to
            // the first page, and Refresh passes it together with the page size. Any change to it
            // therefore runs the query again.
            if ("CurrentPageSize" == propertyName)
            {
                Refresh();
            }
            else if ("BondTpGrp" == propertyName)
            {
                // A new bond-type selection changes which issuers the issuer filter offers.
                OnBondTypeChanged();
            }
        }

        /// <summary>
        /// 债券类型选择事件
        /// </summary>
        private void OnBondTypeChanged()
        {
            // When at least one type is chosen, each selected item is read as a Param and its
            // ParVal is collected. For example, two selected types give a two-code list for
            // BondParam. With no selection, or a null group, the full issuer list is loaded.
            if (BondTpGrp?.Count > 0)
            {
                List<string> key = new List<string>();
                foreach (var _itm in BondTpGrp)
                {
                    Allemex.Communication.VO.P1.P1030C005.Param param = _itm as Allemex.Communication.VO.P1.P1030C005.Param;
                    key.Add(param.ParVal);
                }
                IssuInstNmList = new ObservableCollection<Allemex.Communication.VO.P8.A0541H018.IssueIns>(
                        Allemex.Common.FnmktParam.BondParam.Instance.GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(key));
            }
            else
            {
                IssuInstNmList = new ObservableCollection<Allemex.Communication.VO.P8.A0541H018.IssueIns>(
                        Allemex.Common.FnmktParam.BondParam.Instance.GetAllIssueIns());//全部
            }
        }

        private void InitParameter()
        {
            SafeLoadOperation(() => 
            {
                // The default issue-date window runs from one year before today up to today.
                InputIssueStartDate = System.DateTime.Today.AddYears(-1);
                InputIssueEndDate = System.DateTime.Today;
                InputIssueYearSt = string.Empty;
                InputIssueYearEd = string.Empty;
                MktGrp?.Clear();
                IssuGrp?.Clear();
                BondTpGrp?.Clear();
                // Selections are cleared first, and then the issuer list is rebuilt with every
                // issuer. This matches what OnBondTypeChanged does when no bond type is selected.
                IssuInstNmList = new ObservableCollection<Allemex.Communication.VO.P8.A0541H018.IssueIns>(
                        Allemex.Common.FnmktParam.BondParam.Instance.GetAllIssueIns());
            });

            // A new bond-code search control replaces the old one, so a bond code picked earlier
            // is no longer read by CreateRequest.
            SearchControlDataSource = new ViewModel.BondCodeSearchControlViewModel();
        }
         

        /// <summary>
        /// 双击事件
        /// </summary>
        private void OnDoubleClickCommand(Model.BidConFirm bidConFirm)
        {
            // Rows are ignored if they have no order record ID, or if their won amount is zero
            // after the division by 10,000 in Refresh. That includes amounts whose text failed to
            // parse.
            if (bidConFirm == null || string.IsNullOrEmpty(bidConFirm.CstEntrstOrdrRcrdID) || bidConFirm.OrdrTotWinBidNum == 0.0)
            {
                return;
            }

            var win = new View.BidResultConfirmWin();
            // The dialog receives four values from the row: the issue ID, the order record ID, the
            // current confirmation state and the confirmation mode code.
            win.DataContext = new BidResultConfirmViewMode(bidConFirm.BondBidInvIssuInfID, bidConFirm.CstEntrstOrdrRcrdID, 
                bidConFirm.WinBidCfmStInd, bidConFirm.DstrEpsRetMtdCd);
            // Only a true dialog result reloads the list. Cancelling or closing the dialog leaves
            // the current page as it is.
            if (win.ShowDialog() == true)
            {
                Refresh();
            }
        }
         
        /// <summary>
        /// 执行查询
        /// </summary>
        private void OnSearchAction()
        {
            //先回到第一页再查询
            if (CurrentPageSize != 1)
            {
                // The page is moved back to 1 inside SafeLoadOperation, the same wrapper
                // InitParameter uses for its resets. The Refresh below then queries the first
                // page.
                SafeLoadOperation(() => 
                {
                    CurrentPageSize = 1;
                });
            }
            Refresh();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void Refresh()
        {
            // When the term-range rules fail, nothing is queried and the list stays as it is.
            if (Validate(searchRule))
            {
                IsNodata = false;
                // Clearing both collections before the query leaves the grid empty while the
                // background task runs. The new blank SelectItem passes the setter's instance
                // check, so ClearPathIsEnabled is recomputed from it.
                listData?.Clear();
                ListItems?.Clear();
                SelectItem = new Model.BidConFirm();

                // The service call runs on a task from TaskQueryFactory. Everything that touches
                // bound properties is posted back to the UI through DispatcherHelper.
                TaskQueryFactory.Instance.CreateTask().QueryAction((() =>
                {
                    try
                    {
                        Allemex.Communication.VO.P8.A0541H034.RequestA0541H034 request = CreateRequest();
                        Allemex.Communication.Msg.ResponseMsgBodyComb pageParam = null;

                        // The service fills pageParam through ref, and SetPageInfo applies it. The
                        // page number and the fixed size of 27 rows select which slice of results
                        // comes back.
                        var _ret = bondIssueBllService.SeachBidConFirm(request, CurrentPageSize, perPageSize, ref pageParam);
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            SetPageInfo(pageParam);
                            // New rows are built in a separate collection and assigned to listData
                            // at the end, so the bound list is not changed one item at a time.
                            if (_ret != null && _ret.Count > 0)
                            { 
                                ObservableCollection<Model.BidConFirm> array = new ObservableCollection<Model.BidConFirm>();
                                var _ci = new System.Globalization.CultureInfo("zh-CN", true);
                                foreach (var _item in _ret)
                                {
                                    Model.BidConFirm model = new Model.BidConFirm();
                                    model.CstEntrstOrdrRcrdID = _item.CstEntrstOrdrRcrdID;
                                    model.BondBidInvIssuInfID = _item.BondBidInvIssuInfID;
                                    //债券名称
                                    model.BondFullNm = _item.BondFullNm;
                                    //简称
                                    model.BondShrtNm = _item.BondShrtNm;
                                    //期限
                                    model.TrmYr = _item.TrmYr;
                                    //发行量
                                    model.IssuNum = _item.IssuNum;
                                    //TSIMS产品代码
                                    model.TsInstCd = _item.TsInstCd;
                                    //中标量 ：份数除以1万
                                    double _winBidNum = 0.0;
                                    // The won amount arrives as text and is divided by 10,000, so
                                    // "250000" becomes 25.0. When parsing fails, TryParse leaves
                                    // 0, which later keeps the row from opening the confirmation
                                    // dialog.
                                    if (double.TryParse(_item.OrdrTotWinBidNum, out _winBidNum))
                                    {
                                        _winBidNum /= 10000.0;
                                    }
                                    model.OrdrTotWinBidNum = _winBidNum;
                                    model.DstrMtdCd = _item.DstrMtdCd;
                                    //发行人代码
                                    model.IssuInsID = _item.IssuInsID;
                                    //发行机构
                                    model.IssuInstNm = _item.IssuInstNm;
                                    //需要认定/不需要认定标志0-不需要认定，1-自行认定，2-申请机构协助认定
                                    model.DstrEpsRetMtdCd = _item.DstrEpsRetMtdCd;
                                    //认定结果
                                    model.WinBidCfmStInd = _item.WinBidCfmStInd;
                                    //投资人申请量
                                    double _donum = 0.0;
                                    // The applied amount gets the same conversion: "30000" becomes
                                    // 3.0, and text that cannot be parsed becomes 0.
                                    if (double.TryParse(_item.BondInvtBsnPOrrBidNum, out _donum))
                                    {
                                        _donum /= 10000.0;
                                    }
                                    model.BondInvtBsnPOrrBidNum = _donum;
                                    // The bid date is reformatted as year/month/day with slashes
                                    // for display.
                                    model.BidInvDt = Allemex.Core.Extension.DateTimeExtension.ParseExactValueToStr(_item.BidInvDt, null, "yyyy/MM/dd");
                                    array.Add(model);
                                } 

                                listData = array; 
                            }
                            else
                            {
                                // With no rows, listData keeps the empty collection cleared
                                // earlier, and the no-data flag is raised.
                                IsNodata = true;
                            }

                            // The status filter is applied after every completed query, so the
                            // shown rows match EnumStatusCode.
                            RefreshDateByStatus(EnumStatusCode);
                        });

                    }
                    catch (System.Exception ex)
                    {
                        // Failures are reported on the UI thread. The list stays empty and
                        // IsNodata stays false.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            Allemex.Core.Ex.ExManager.ProcessException(ex, "查询中标结果失败", new Frame.CommonControl.ExceptonMessageWindow());
                        });
                    }
                }));
            }
        }
        
        /// <summary>
        /// 重置事件
        /// </summary>
        private void OnResetCommand()
        {
            // Reset only restores the filter defaults; it does not call Refresh itself.
            InitParameter();
        }
         
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="status"></param>
        private void RefreshDateByStatus(string status)
        {
            // Status 01 shows the whole page without filtering.
            if ("01".Equals(status))
            {
                ListItems = listData;
                //设置默认选中
                var rtnObj = ListItems.FirstOrDefault(a => a.BondBidInvIssuInfID == SelectItem.BondBidInvIssuInfID);
                // When a loaded row has the same issue ID as the current selection, it is checked
                // again and clearing-path availability is recomputed.
                if(rtnObj != null)
                {
                    rtnObj.IsCheck = true;
                    ClearPathIsEnabledByWinBidNum();
                }
            }
            else
            {
                lock (status)
                {
                    // With a null or empty page, ListItems is not reassigned and keeps what it
                    // held. After Refresh, that is the cleared collection.
                    if (listData != null && listData.Count > 0)
                    {
                        ObservableCollection<Model.BidConFirm> array = new ObservableCollection<Model.BidConFirm>();
                        foreach (var _item in listData)
                        {
                            if ("02".Equals(status))
                            {
                                // Statuses map to confirmation states: 02 keeps "1", 03 keeps "0"
                                // or empty, 04 keeps "2", and 05 keeps "3". Any other code with a
                                // non-empty page produces an empty list.
                                if ("1".Equals(_item.WinBidCfmStInd))
                                {
                                        array.Add(_item);
                                }
                            }
                            else if ("03".Equals(status))
                            {
                                // A null or empty state counts the same as "0", so rows that have
                                // no state yet appear under 03.
                                if (_item.WinBidCfmStInd == "0" || string.IsNullOrEmpty(_item.WinBidCfmStInd))
                                {
                                    array.Add(_item);
                                }
                            }
                            else if ("04".Equals(status))
                            {
                                if ("2".Equals(_item.WinBidCfmStInd))
                                {
                                    array.Add(_item);
                                }
                            }
                            else if ("05" == status)
                            {
                                if ("3" == _item.WinBidCfmStInd)
                                {
                                    array.Add(_item);
                                }
                            }
                        }

                        ListItems = array; 
                    }
                }
            }
        }
        /// <summary>
        /// 清算路径解决
        /// </summary>
        private void ClearPathIsEnabledByWinBidNum()
        {
            // Enabled only for a positive won amount. The 0 produced from a missing or unparsable
            // amount disables it.
            if (SelectItem != null && SelectItem.OrdrTotWinBidNum>0.0)
            {
                ClearPathIsEnabled = true;
            }
            else
            {
                ClearPathIsEnabled = false;
            }
        }
        /// <summary>
        /// 生成查询请求
        /// </summary>
        /// <returns></returns>
        private Allemex.Communication.VO.P8.A0541H034.RequestA0541H034 CreateRequest()
        {
            Allemex.Communication.VO.P8.A0541H034.RequestA0541H034 request = new Allemex.Communication.VO.P8.A0541H034.RequestA0541H034();
            // Customer ID and name are taken from the current company in Environments, not from
            // any filter.
            request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
            // Dates are sent as eight digits: year, then month, then day.
            request.IssuStDt = InputIssueStartDate.ToString("yyyyMMdd");
            request.IssuEdDt = InputIssueEndDate.ToString("yyyyMMdd");
            // The template code is always sent empty.
            request.BondTplCd = string.Empty;
            // Term-range texts are sent as typed. By this point validation has required both
            // fields or neither, and a non-decreasing numeric pair when both are given.
            request.CtcStTm = InputIssueYearSt;
            request.CtcEdTm = InputIssueYearEd;
            //债券代码
            request.FnMkImtECD = SearchControlDataSource?.ID;
            //市场
            if (MktGrp?.Count > 0)
            {
                // Each group list is attached only when something is selected; an empty selection
                // leaves that request field unassigned. Entries are cast with as, so every entry
                // is expected to be a Param here.
                List<Allemex.Communication.VO.P8.A0541H034.MktCdVO> vlist = new List<Allemex.Communication.VO.P8.A0541H034.MktCdVO>();
                foreach (var _mktcd in MktGrp)
                {
                    vlist.Add(new Allemex.Communication.VO.P8.A0541H034.MktCdVO()
                    {
                        MktCd = (_mktcd as Allemex.Communication.VO.P1.P1030C005.Param).ParVal
                    });
                }
                request.MktCdGrp = vlist;
            }
            //债券类型
            if (BondTpGrp?.Count > 0)
            {
                List<Allemex.Communication.VO.P8.A0541H034.BondTpCdVO> vlist = new List<Allemex.Communication.VO.P8.A0541H034.BondTpCdVO>();
                foreach (var _btp in BondTpGrp)
                {
                    vlist.Add(new Allemex.Communication.VO.P8.A0541H034.BondTpCdVO()
                    {
                        BondTpCd = (_btp as Allemex.Communication.VO.P1.P1030C005.Param).ParVal
                    });
                }
                request.BondTpCdGrp = vlist;
            }
            //发行机构
            if (IssuGrp?.Count > 0)
            {
                List<Allemex.Communication.VO.P8.A0541H034.IssuInstVO> vlist = new List<Allemex.Communication.VO.P8.A0541H034.IssuInstVO>();
                foreach (var _isu in IssuGrp)
                {
                    vlist.Add(new Allemex.Communication.VO.P8.A0541H034.IssuInstVO()
                    {
                        IssuInsID = (_isu as Allemex.Communication.VO.P8.A0541H018.IssueIns).IssuInsId
                    });
                }
                // Issuer entries are read as IssueIns, unlike the two Param-based groups above,
                // and their IssuInsId becomes the filter.
                request.IssuInstGrp = vlist;
            }

            return request;
        }

        protected override void SetValidtionRule()
        {
            // Both rules are attached to InputIssueYearEd, so their messages appear on the end
            // field even when the start field is the one at fault.
            RuleSet(searchRule, () => 
            {
                RuleFor(() => InputIssueYearEd).When(()=>CheckRange2()).WithMessge("请正确输入期限范围");
                // This rule fires when exactly one of the two term fields is filled.
                RuleFor(() => InputIssueYearEd).When(() => CheckRange3()).WithMessge("请输入完整期限范围");
            });
        }

        /// <summary>
        /// 期限范围输入有误
        /// 输入时起始年限应小于等于终止年限
        /// </summary>
        /// <returns></returns>
        public bool CheckRange2()
        {
            // Checked only when both fields have text. The case where exactly one field is empty
            // belongs to CheckRange3.
            if (!string.IsNullOrEmpty(InputIssueYearSt) && !string.IsNullOrEmpty(InputIssueYearEd))
            {
                decimal val1 = 0, val2 = 0;
                if (decimal.TryParse(InputIssueYearSt, out val1) && decimal.TryParse(InputIssueYearEd, out val2))
                {
                    // The rule fires when this returns true. Here that happens when the end value
                    // is less than the start value. For example, 5 and 3 fail, while 3 and 3 pass,
                    // and so do 3 and 5.
                    return val2 >= val1 ? false : true;
                }
                // Text that is not a number in either field also fails; for example, "a" and "5"
                // returns true.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 期限范围输入有误
        /// 输入时两个文本不同时为空
        /// </summary>
        /// <returns></returns>
        public bool CheckRange3()
        {
            // Both filled passes here, because order and number format are left to CheckRange2.
            if (!string.IsNullOrEmpty(InputIssueYearSt) && !string.IsNullOrEmpty(InputIssueYearEd))
            {
                return false;
            }
            else if (string.IsNullOrEmpty(InputIssueYearSt) && string.IsNullOrEmpty(InputIssueYearEd))
            {
                // Both empty passes, so the term range can be left out of the query entirely.
                return false;
            }
            // Reached only when exactly one field is filled, for example "3" with an empty end
            // field, which fails the rule.
            return true;
        }
    }
}
