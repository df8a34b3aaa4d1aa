/*
 * Drives a paged search screen for distribution agreement records and offers download and detail
 * views for the selected row. When the view loads, the filter option lists are filled from
 * parameter tables and the tender date range is set to the last seven days. A search runs the rule
 * set named by searchRule. It then builds an A0541H038 request from the text, date and
 * multi-select filters and asks the injected service for one page of rows. Each returned row is
 * given display names from parameter lookups before it replaces ListData. The download and detail
 * commands both need ChoiceItem to be set and copy that row's identifiers into their own requests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewModel;
using Allemex.Common.Env;
using Allemex.Common.FnmktParam;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Utils;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H036;
using Allemex.Communication.VO.P8.A0541H037;
using Allemex.Communication.VO.P8.A0541H038;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame;
using Allemex.Communication.VO.P8.A0541H018;
using IssueIns = Allemex.Communication.VO.P8.A0541H018.IssueIns;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class SalesProtocolManagerViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Key that ties the rule set defined in SetValidtionRule to the Validate call in
        /// OnSeachcommand; both must use the same string or the search skips these rules.
        /// </summary>
        private readonly string searchRule = "searchRule";
        /// <summary>
        /// Rows requested per page; passed unchanged to the service together with CurrentPageSize
        /// as the page number.
        /// </summary>
        private int perPageSize = 23;
        private ObservableCollection<Param> bondTypeDataSource = new ObservableCollection<Param>();
        private ObservableCollection<Param> trusteeMarketDataSource = new ObservableCollection<Param>();
        private ObservableCollection<Param> protocolStateDataSource = new ObservableCollection<Param>();
        private ObservableCollection<DstrAgrmGrpVO> listData = new ObservableCollection<DstrAgrmGrpVO>();
        private ObservableCollection<DstrAgrmGrpVO> listItems = new ObservableCollection<DstrAgrmGrpVO>();
        /// <summary>
        /// Backing field for ChoiceItem; assigning it directly bypasses the setter, so Status is
        /// not recomputed and no change notice is raised.
        /// </summary>
        public DstrAgrmGrpVO choiceItem;
        private bool status;

        private Bll.Interface.ISalesProtocolBllService iSalesProtocolBllService { get; set; }

        private string bondCode;
        private string bondName; //债券名称
        private DateTime? invitationDate; //招标日期
        private DateTime? invitationDate1; //招标日期

        public ObservableCollection<Param> BondTypeDataSource
        {
            get { return bondTypeDataSource; }
            set { Set(() => BondTypeDataSource, ref bondTypeDataSource, value); }
        }

        public ObservableCollection<Param> TrusteeMarketDataSource
        {
            get { return trusteeMarketDataSource; }
            set { Set(() => TrusteeMarketDataSource, ref trusteeMarketDataSource, value); }
        }

        public ObservableCollection<Param> ProtocolStateDataSource
        {
            get { return protocolStateDataSource; }
            set { Set(() => ProtocolStateDataSource, ref protocolStateDataSource, value); }
        }

        public ObservableCollection<DstrAgrmGrpVO> ListData
        {
            get { return listData; }
            set { Set(() => ListData, ref listData, value); }
        }

        public ObservableCollection<DstrAgrmGrpVO> ListItems
        {
            get { return listItems; }
            set { Set(() => ListItems, ref listItems, value); }
        }

        public DstrAgrmGrpVO ChoiceItem
        {
            get { return choiceItem; }
            set
            {
                Set(() => ChoiceItem, ref choiceItem, value);
                // Status is recomputed on every selection change and is true only when a row is
                // selected and its WinBidCfmStInd is exactly "5"; clearing the selection sets it
                // to false.
                Status = ChoiceItem != null && "5".Equals(ChoiceItem.WinBidCfmStInd);
            }
        }

        public bool Status
        {
            get { return status; }
            set { Set(() => Status, ref status, value); }
        }

        public string BondCode
        {
            get { return bondCode; }
            set { Set(() => BondCode, ref bondCode, value); }
        }

        public string BondName
        {
            get { return bondName; }
            set { Set(() => BondName, ref bondName, value); }
        }

        public DateTime? InvitationDate
        {
            get { return invitationDate; }
            set { Set(() => InvitationDate, ref invitationDate, value); }
        }

        public DateTime? InvitationDate1
        {
            get { return invitationDate1; }
            set { Set(() => InvitationDate1, ref invitationDate1, value); }
        }

        private BondCodeSearchControlViewModel searchControlDataSource = new BondCodeSearchControlViewModel();

        public BondCodeSearchControlViewModel SearchControlDataSource
        {
            get { return searchControlDataSource; }
            set { Set(() => SearchControlDataSource, ref searchControlDataSource, value); }
        }

        private ObservableCollection<object> mktGrp = new ObservableCollection<object>();

        public ObservableCollection<object> MktGrp
        {
            get { return mktGrp; }
            set { Set(() => MktGrp, ref mktGrp, value); }
        }

        private ObservableCollection<object> bondTpGrp = new ObservableCollection<object>();

        public ObservableCollection<object> BondTpGrp
        {
            get { return bondTpGrp; }
            set { Set(() => BondTpGrp, ref bondTpGrp, value); }
        }

        private ObservableCollection<object> issuGrp = new ObservableCollection<object>();

        public ObservableCollection<object> IssuGrp
        {
            get { return issuGrp; }
            set { Set(() => IssuGrp, ref issuGrp, value); }
        }

        private ObservableCollection<object> retailGrp = new ObservableCollection<object>();

        public ObservableCollection<object> RetailGrp
        {
            get { return retailGrp; }
            set { Set(() => RetailGrp, ref retailGrp, value); }
        }

        private ObservableCollection<Param> retailDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> RetailDataSource
        {
            get { return retailDataSource; }
            set { Set(() => RetailDataSource, ref retailDataSource, value); }
        }

        private ObservableCollection<IssueIns> issuInstNmDataSource = new ObservableCollection<IssueIns>();

        public ObservableCollection<IssueIns> IssuInstNmDataSource
        {
            get { return issuInstNmDataSource; }
            set { Set(() => IssuInstNmDataSource, ref issuInstNmDataSource, value); }
        }

        private string issueTenorUp;

        public string IssueTenorUp
        {
            get { return issueTenorUp; }
            set { Set(() => IssueTenorUp, ref issueTenorUp, value); }
        }

        private string issueTenorLw;

        public string IssueTenorLw
        {
            get { return issueTenorLw; }
            set { Set(() => IssueTenorLw, ref issueTenorLw, value); }
        }

        /// <summary>
        /// Selects the status filter applied in OnSeachcommand: "1" adds no status condition, "2"
        /// requests WinBidCfmStInd "5" and "3" requests "4". Changing it triggers a fresh search
        /// from page one through PropertyChangedEx.
        /// </summary>
        private string enumStatusCode = "1";

        public string EnumStatusCode
        {
            get { return enumStatusCode; }
            set { Set(() => EnumStatusCode, ref enumStatusCode, value); }
        }


        private ICommand seachcommand;

        public ICommand SeachCommand
        {
            // Each command is created on first access and cached, so bindings always receive the
            // same instance.
            get { return seachcommand ?? (seachcommand = new RelayCommand(OnSeachcommand)); }
        }

        private ICommand resetcommand;

        public ICommand ResetCommand
        {
            get { return resetcommand ?? (resetcommand = new RelayCommand(OnResetCommand)); }
        }

        private ICommand downLoadCommand;

        public ICommand DownLoadCommand
        {
            get { return downLoadCommand ?? (downLoadCommand = new RelayCommand(OnDownLoadCommand)); }
        }

        private ICommand detailCommand;

        public ICommand DetailCommand
        {
            get { return detailCommand ?? (detailCommand = new RelayCommand(OnDetailCommand)); }
        }

        public SalesProtocolManagerViewModel(ISalesProtocolBllService service)
        {
            iSalesProtocolBllService = service;
        }

        /// <summary>
        /// Fills the filter lists and the default date range when the view appears; the search is
        /// not run automatically here.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            TaskQueryFactory.Instance.CreateTask()
                .QueryAction(() =>
                {
                    // The loads assign bound collections and properties, so they are marshalled to
                    // the UI thread with MvvmLight's dispatcher helper rather than run on whatever
                    // thread the query task uses.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        LoadBondType();
                        LoadProtocolStatus();
                        LoadTrusteeMarket();
                        LoadIssuIns();
                        LoadReatil();
                        // Default range runs from seven days before today's date up to today, both
                        // at midnight, which stays within the one-year limit enforced by
                        // CheckRange.
                        InvitationDate = DateTime.Now.Date.AddDays(-7);
                        InvitationDate1 = DateTime.Now.Date;
                    });
                });
        }

        private void LoadReatil()
        {
            // Unlike the other lists this one is built directly from the parameter list without
            // the clone helper; the same parameter id is used later to name each row's
            // DstrShowTpCd.
            RetailDataSource =
                new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId("324278"));
        }

        /// <summary>
        /// 加载债券类型
        /// </summary>
        private void LoadBondType()
        {
            List<Param> bondTypes = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Bond_TpCd);
            // The helper's second argument is passed as true for both this list and the trustee
            // market list.
            BondTypeDataSource = ParamHelper.ToObservableCollectionWithClone(bondTypes, true);
        }

        /// <summary>
        /// 加载协议状态
        /// </summary>
        private void LoadProtocolStatus()
        {
            var protocol =
                Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.WinBidCfmStInd);
            // The existing collection is cleared and refilled in place instead of being replaced,
            // so bindings keep the same instance and no change notice for the property itself is
            // raised.
            protocolStateDataSource.Clear();
            foreach (var param in protocol)
            {
                // Only the parameters whose value is "4" or "5" are offered, matching the two
                // codes that EnumStatusCode values "3" and "2" send in a search.
                if (param.ParVal == "4" || param.ParVal == "5")
                {
                    protocolStateDataSource.Add(param);
                }
            }
        }

        /// <summary>
        /// 加载托管场所
        /// </summary>
        private void LoadTrusteeMarket()
        {
            List<Param> trusteeMarket = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd);
            TrusteeMarketDataSource = ParamHelper.ToObservableCollectionWithClone(trusteeMarket, true);
        }


        private void LoadIssuIns()
        {
            IssuInstNmDataSource = new ObservableCollection<IssueIns>(BondParam.Instance.GetAllIssueIns());
        }


        /// <summary>
        /// 响应某个属性值变更事件
        /// </summary>
        /// <param name="propertyName">属性名字</param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Only four property names are handled here; changes to any other property do nothing
            // in this method.
            switch (propertyName)
            {
                case "CurrentPageSize":
                    // A page change re-runs the search with Types.Page, which keeps the new
                    // CurrentPageSize instead of resetting it to 1.
                    OnSeachcommand(Types.Page);
                    break;
                case "ChoiceItem":
                    if (ChoiceItem != null)
                        ChoiceItem.CheckedStatus = true;
                    break;
                case "BondTpGrp":
                    // Reacts only when the BondTpGrp collection is replaced; adding or removing
                    // items inside the same collection does not raise this property name.
                    OnBondTypeChanged();
                    break;
                case "EnumStatusCode":
                    OnSeachcommand(Types.Seach);
                    break;
                }
        }

        /// <summary>
        /// 债券类型改变事件处理
        /// </summary>
        private void OnBondTypeChanged()
        {
            // With at least one bond type selected, the issuer list is narrowed to those types;
            // with none selected or a null collection, the full issuer list is restored. The
            // previous IssuGrp selection is left as it was in both cases.
            if (BondTpGrp?.Count > 0)
            {
                List<string> bondTpCdList = new List<string>();
                foreach (var obj in BondTpGrp)
                {
                    // Every item in BondTpGrp must be a Param; any other type gives a null param
                    // and the next line throws.
                    var param = obj as Param;
                    bondTpCdList.Add(param.ParVal);
                }

                IssuInstNmDataSource = new ObservableCollection<IssueIns>(
                    BondParam.Instance.GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(bondTpCdList));
            }
            else
            {
                IssuInstNmDataSource =
                    new ObservableCollection<IssueIns>(BondParam.Instance.GetAllIssueIns());
            }
        }


        /// <summary>
        /// Parameterless overload bound to SeachCommand; a button press is treated as a new search
        /// that restarts at page one.
        /// </summary>
        private void OnSeachcommand()
        {
            OnSeachcommand(Types.Seach);
        }

        private void OnSeachcommand(Types type)
        {
            // The bond code comes from the search control's text each time, so any value typed
            // directly into BondCode is overwritten before validation.
            BondCode = SearchControlDataSource?.SearchText;
            // When any rule in the searchRule set fails, nothing is requested and ListData and
            // IsNodata keep their previous values.
            if (Validate(searchRule))
            {
                IsNodata = false;

                // Missing dates are sent as empty strings, and present ones are formatted as
                // yyyyMMdd. The user and company fields are read from the current environment at
                // call time.
                RequestA0541H038 request = new RequestA0541H038()
                {
                    BondCd = BondCode,
                    BondShrtNm = BondName,
                    DtRngStDt = InvitationDate != null ?
                        InvitationDate.Value.ToString("yyyyMMdd") : "",
                    DtRngEdDt = InvitationDate1 != null ?
                        InvitationDate1.Value.ToString("yyyyMMdd") : "",
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    CstNm = Environments.Instance.CurCompany.CompanyNm,
                    EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,
                    FnMkImtECD = SearchControlDataSource?.ID
                };

                // Status "1" deliberately sets no status code, so the request carries no
                // WinBidCfmStInd filter; any value other than "1", "2" or "3" also leaves it
                // unset.
                if (EnumStatusCode == "1")
                {

                }else if(EnumStatusCode == "2")
                {
                    request.WinBidCfmStInd = "5";
                }else if(EnumStatusCode == "3")
                {
                    request.WinBidCfmStInd = "4";
                }
                

                // Each multi-select filter is attached only when it has items; an empty or null
                // selection leaves that group unset on the request instead of sending an empty
                // list.
                if (MktGrp?.Count > 0)
                {
                    List<TsInstCdVO> mktGrpList = new List<TsInstCdVO>();
                    foreach (var obj in MktGrp)
                    {
                        // MktGrp, BondTpGrp and RetailGrp must hold Param items, and IssuGrp must
                        // hold IssueIns items; a wrong item type makes the cast yield null and the
                        // property access throw inside the loop.
                        mktGrpList.Add(new TsInstCdVO() { TsInstCd = (obj as Param).ParVal });
                    }

                    request.TsInstCdGrp = mktGrpList;
                }

                if (BondTpGrp?.Count > 0)
                {
                    List<BondTpCdVO> bondTpGrpList =
                        new List<BondTpCdVO>();
                    foreach (var obj in BondTpGrp)
                    {
                        bondTpGrpList.Add(new BondTpCdVO() { BondTpCd = (obj as Param).ParVal });
                    }

                    request.BondTpCdGrp = bondTpGrpList;
                }

                if (IssuGrp?.Count > 0)
                {
                    List<IssuInstVO> issuGrpList = new List<IssuInstVO>();
                    foreach (var obj in IssuGrp)
                    {
                        issuGrpList.Add(new IssuInstVO() { IssuInsID = (obj as IssueIns).IssuInsId });
                    }

                    request.IssuInstGrp = issuGrpList;
                }

                if (RetailGrp?.Count > 0)
                {
                    List<DstrShowTpVO> dstrShowTps =
                        new List<DstrShowTpVO>();
                    foreach (var obj in RetailGrp)
                    {
                        dstrShowTps.Add(new DstrShowTpVO() { DstrShowTpCd = (obj as Param).ParVal });
                    }

                    request.DstrShowTpcdGrp = dstrShowTps;
                }
                
                
                // The tenor bounds are sent as the raw strings the user typed; CheckRange2 and
                // CheckRange3 have already required both or neither, and a numeric lower bound
                // below the upper one.
                request.TrmUpLmVal = IssueTenorUp;
                request.TrmLwrLmtVal = IssueTenorLw;
                ResponseMsgBodyComb responseMsgBodyComb = new ResponseMsgBodyComb();
                try
                {
                    if (type == Types.Seach)
                    {
                        // A new search always starts from page one; a Types.Page call keeps the
                        // page number already set by the pager.
                        CurrentPageSize = 1;
                    }

                    // The service fills responseMsgBodyComb through the ref argument, and
                    // SetPageInfo reads paging details from it before the rows are shown.
                    List<DstrAgrmGrpVO> dataSource = iSalesProtocolBllService.SearchData(request, CurrentPageSize,
                        perPageSize, ref responseMsgBodyComb);
                    SetPageInfo(responseMsgBodyComb);
                    // Old rows are cleared before the result is checked, so an empty result leaves
                    // the grid empty and sets IsNodata instead of keeping the previous page.
                    ListData.Clear();
                    if (dataSource != null && dataSource.Count > 0)
                    {
                        foreach (var vo in dataSource)
                        {
                            vo.WinBidCfmStInd = vo.WinBidCfmStInd;
                            var statusName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.WinBidCfmStInd,
                                vo.WinBidCfmStInd);
                            // Falls back to the raw status code when the parameter table has no
                            // name for it, so the status column is never blank while a code
                            // exists.
                            vo.WinBidCfmStIndVal = string.IsNullOrWhiteSpace(statusName) ? vo.WinBidCfmStInd : statusName;
                            vo.TrmYr = vo.TrmYr;
                            var decimalValue = vo.DstrNum.ToNullableMillion();
                            // A value that ToNullableMillion cannot convert becomes an empty
                            // string instead of the original text.
                            vo.DstrNum = decimalValue.HasValue ? decimalValue.Value + "" : "";
                            // Turns dash separators into slashes for display, so a value shaped
                            // like yyyy-MM-dd becomes yyyy/MM/dd; a null date stays null.
                            vo.BidInvDt = vo.BidInvDt?.Replace("-", "/");
                            vo.BondTpCd = vo.BondTpCd;
                            vo.BondTpVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bond_TpCd, vo.BondTpCd);
                            vo.TsInstCd = vo.TsInstCd;
                            vo.TsInstCdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, vo.TsInstCd);
                            // Concatenating a null nullable decimal with an empty string yields an
                            // empty string, so an unconvertible issue amount also displays as
                            // blank.
                            vo.IssuNum = (vo.IssuNum.ToNullableMillion()) + "";
                            // The channel and merge-status names come from parameter tables looked
                            // up by fixed ids and may be null when a code has no entry.
                            vo.RetailSource = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", vo.DstrShowTpCd);
                            vo.MergeStatus = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324369", vo.DstrMrgStCd);
                        }

                        // The rows are edited in place above and then wrapped in a new collection,
                        // which raises ListData's change notice so the grid rebinds.
                        ListData = new ObservableCollection<DstrAgrmGrpVO>(dataSource);
                    }
                    else
                    {
                        IsNodata = true;
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the request, the paging update or the row mapping is reported
                    // through the exception manager with a data-fetch-failed message; rows already
                    // cleared stay cleared.
                    ExManager.ProcessException(e
                        , "数据获取失败"
                        , new Frame.CommonControl.ExceptonMessageWindow());
                }
            }
        }

        private void OnResetCommand()
        {
            SafeLoadOperation(() =>
            {
                BondCode = "";
                BondName = "";
                // Clear empties each collection in place, so the BondTpGrp branch in
                // PropertyChangedEx does not fire; LoadIssuIns below restores the full issuer list
                // explicitly.
                MktGrp?.Clear();
                IssuGrp?.Clear();
                RetailGrp?.Clear();
                BondTpGrp?.Clear();
                IssueTenorUp = "";
                IssueTenorLw = "";
                // Restores the same seven-day default range that ViewLoaded sets, and does not
                // start a new search.
                InvitationDate = DateTime.Now.Date.AddDays(-7);
                InvitationDate1 = DateTime.Now.Date;
                LoadIssuIns();
            });
            // Replacing the search control's view model clears its text and ID; the next search
            // then reads an empty bond code from it.
            SearchControlDataSource =  new BondCodeSearchControlViewModel();
        }

        private void OnDownLoadCommand()
        {
            // The selection is copied to a local before the dialog opens, so every request field
            // below comes from one row.
            DstrAgrmGrpVO item = ChoiceItem;
            if (item == null)
            {
                Frame.CommonControl.ConfirmMessageBox.Show("请选中数据后，再点击下载按钮！");
                return;
            }

            string direcotry = "";
            // The suggested file name is the bond's full name plus a fixed suffix, limited to
            // .docx files; an empty result from the dialog skips the download entirely.
            direcotry = SaveFileHelper.SaveFileDialog(ChoiceItem.BondFullNm + " 分销协议", "word文档*.docx|*.docx");

            if (!string.IsNullOrEmpty(direcotry))
            {
                RequestA0541H036 request = new RequestA0541H036();
                request.BondBidInvIssuInfID = item.BondBidInvIssuInfID;
                request.CstEntrstDstrDlRcrdID = item.CstEntrstDstrDlRcrdID;
                request.CstEntrstOrdrRcrdID = item.CstEntrstOrdrRcrdID;
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.FnMkImtECD = item.FnMkImtECD;
                request.TsInstCd = item.TsInstCd;
                request.CstNm = Environments.Instance.CurCompany.CompanyNm;
                request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                request.DstrShowTpCd = item.DstrShowTpCd;
                try
                {
                    // The request and the A0541H036 message code are passed to the common download
                    // service together with the chosen path.
                    Allemex.Common.Service.CommonService.Download(request,
                        "A0541H036", direcotry);
                }
                catch (Exception e)
                {
                    Allemex.Core.Ex.ExManager.ProcessException(e, "下载失败"
                        , new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// Fetches the full agreement details for the selected row and shows them in a modal
        /// window; with no selection a prompt is shown and no request is sent.
        /// </summary>
        private void OnDetailCommand()
        {
            DstrAgrmGrpVO choice = ChoiceItem;
            if (choice == null)
            {
                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("请选中数据后，再点击详情按钮！");
                return;
            }

            try
            {
                // Carries the same identifier and user fields as the download request, taken from
                // the selected row and the current environment.
                RequestA0541H037 request = new RequestA0541H037();
                request.BondBidInvIssuInfID = choice.BondBidInvIssuInfID;
                request.CstEntrstDstrDlRcrdID = choice.CstEntrstDstrDlRcrdID;
                request.CstEntrstOrdrRcrdID = choice.CstEntrstOrdrRcrdID;
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.FnMkImtECD = choice.FnMkImtECD;
                request.TsInstCd = choice.TsInstCd;
                request.CstNm = Environments.Instance.CurCompany.CompanyNm;
                request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                request.DstrShowTpCd = choice.DstrShowTpCd;
                ResponseMsgBodyComb responseMsgBodyComb = new ResponseMsgBodyComb();
                ResponseA0541H037 item = iSalesProtocolBllService.SearchDetail(request, responseMsgBodyComb);
                SalesProtocolDetailWindow window = new SalesProtocolDetailWindow();
                // The detail view model receives both the grid row and the fetched response, and
                // ShowDialog blocks until the user closes the window.
                SalesProtocolDetailViewModel viewModel = new SalesProtocolDetailViewModel(choice, item);

                window.DataContext = viewModel;
                window.ShowDialog();
            }
            catch (Exception e)
            {
                // Errors from the detail request or from building the window are reported through
                // the exception manager, and no window is left open.
                ExManager.ProcessException(e
                    , "分销协议要素获取失败"
                    , new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 设置验证规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Each predicate returns true in the case its paired message describes. The bond code
            // and tender date rules share one predicate, so one missing-input condition flags both
            // fields together.
            this.RuleSet(searchRule, () =>
            {
                RuleFor(() => BondCode).When(CheckValue).WithMessge("债券代码，招标日期必填其一");
                RuleFor(() => BondCode).When(CheckBondCode).WithMessge("债券代码至少传四位");
                RuleFor(() => InvitationDate).When(CheckValue).WithMessge("债券代码，招标日期必填其一");
                    
                RuleFor(() => InvitationDate).When(CheckRange).WithMessge("日期区间不得大于一年");
                RuleFor(() => IssueTenorUp).When(CheckRange2).WithMessge("请正确输入期限范围");
                RuleFor(() => IssueTenorUp).When(CheckRange3).WithMessge("请输入完整期限范围");
                
            });
        }

        /// <summary>
        /// Returns true for a tenor range whose bounds are both filled and either not numeric or
        /// not strictly increasing. For example, lower "1" and upper "3" return false, while "5"
        /// and "5", or "abc" with any upper bound, return true. When either bound is empty it
        /// returns false and leaves that case to CheckRange3.
        /// </summary>
        public bool CheckRange2()
        {
            if (!string.IsNullOrEmpty(IssueTenorLw) && !string.IsNullOrEmpty(IssueTenorUp))
            {
                decimal valLw = 0;
                decimal valUp = 0;
                if (decimal.TryParse(IssueTenorLw, out valLw) &&
                    decimal.TryParse(IssueTenorUp, out valUp))
                {
                    if (valUp > valLw)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns true only when exactly one tenor bound is filled. Both filled or both empty
        /// returns false, so a range can be left out completely but never given by halves.
        /// </summary>
        public bool CheckRange3()
        {
            if (!string.IsNullOrEmpty(IssueTenorLw) && !string.IsNullOrEmpty(IssueTenorUp))
            {
                return false;
            }

            if (string.IsNullOrEmpty(IssueTenorLw) && string.IsNullOrEmpty(IssueTenorUp))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns true for a non-empty bond code shorter than four characters, for example "abc";
        /// an empty code passes here and is handled by CheckValue.
        /// </summary>
        private bool CheckBondCode()
        {
            if (!string.IsNullOrEmpty(BondCode) && BondCode.Length < 4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the end date is later than the start date plus one year. An end
        /// exactly one year after the start passes, and one day later fails; a missing date on
        /// either side always passes.
        /// </summary>
        public bool CheckRange()
        {
            return InvitationDate.HasValue && InvitationDate1.HasValue &&
                   (InvitationDate1.Value > InvitationDate.Value.AddYears(1));
        }

        /// <summary>
        /// Returns true when the bond code is blank and no start date is given. Only InvitationDate
        /// is checked, so an end date alone does not satisfy the rule.
        /// </summary>
        private bool CheckValue()
        {
            if (string.IsNullOrWhiteSpace(BondCode))
            {
                return !InvitationDate.HasValue;
            }

            return false;
        }
    }
}
