/*
 * Loads a rate trade instruction for review or approval and sends the operator's decision.
 * SetItemParam takes a RateQueryModel and picks review mode (state "03") or approval mode (state
 * "02"). For the corporate flag "0" it then loads the trade detail, display texts, cash flows, fee
 * and earlier approval records into bindable properties. PassageAction and ReAgreeAction go
 * through HandelRateInfo, which first asks the R419 service how the workflow continues and may
 * prompt for the next approver; the close, submit and return actions go straight through
 * HandelRateInfoCance with a code stored in fnMktMgTpCdEnums. Both paths post an R404 request
 * built from the current company, user and state through CancelTransaction, and set HasDo to
 * "False" on success.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using FrCltIntRtAprvInfGRP = Velritor.Plugin.Rate.Model.FrCltIntRtAprvInfGRP;
using Velritor.Plugin.Rate.View;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Communication.VO.P8.A0551R404;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Core.Extension;
using Allemex.Core.Ex;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Rate.Enums;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 汇率变更审批
    /// </summary>
    public class RateApprovalViewModel : BasePanelItemViewModel
    {
        private ParamHandler handler = ParamHandler.Instance;
        /// <summary>
        /// Loads the trade detail in SetEnterpriseInfo and parses imported cash-flow Excel files in
        /// OnImportExeclAction.
        /// </summary>
        private RateTradeBiz rateTradeBiz;
        /// <summary>
        /// Only this service is supplied by the caller; it fetches entrustment details in
        /// BindingData and downloads the cash-flow report in OnExportAction. The other three
        /// services are created in the constructor.
        /// </summary>
        private ICustomerEntrustedQueryBllService iCustomerEntrustedQueryBllService;
        /// <summary>
        /// Its CancelTransaction call posts the decision for every command, from both
        /// HandelRateInfo and HandelRateInfoCance.
        /// </summary>
        private ICustomerConfirmedPurchasePriceBllService customerConfirmedPurchasePriceBllService;
        /// <summary>
        /// Answers the R419 query in HandelRateInfo, whose reply says whether a message is sent and
        /// which workflow role acts next.
        /// </summary>
        private QueryApprovalInfoService queryApprovalInfoService;

        /// <summary>
        /// 复核工作流ID
        /// </summary>
        private const string WFEXTRPID = "1002";

        /// <summary>
        /// 复核工作流名称
        /// </summary>
        private const string WFEXTRPIDNAME = "复核";

        /// <summary>
        /// 审批工作流ID
        /// </summary>
        private const string APPROVAL = "1003";

        /// <summary>
        /// 审批工作流名称
        /// </summary>
        private const string APPROVALNAME = "授权";

        /// <summary>
        /// 外汇交易单号
        /// </summary>
        private string fnMktInsnID;

        private string blngLv1InsID;

        /// <summary>
        /// Validity flag copied into the R419 request. PassageAction sets "0" and ReAgreeAction
        /// sets "1" just before calling HandelRateInfo, so the field keeps whichever value was set
        /// last.
        /// </summary>
        private string vldInd = string.Empty;

        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards; every command property below follows this pattern.
                if (null == exportCommand)
                    exportCommand = new RelayCommand(OnExportAction);
                return exportCommand;
            }
        }

        private ICommand passageCommand;
        /// <summary>
        /// 复核通过
        /// </summary>
        public ICommand PassageCommand
        {
            get
            {
                if (null == passageCommand)
                    passageCommand = new RelayCommand(PassageAction);
                return passageCommand;
            }
        }

        private ICommand noPassageCommand;
        /// <summary>
        /// 复核不通过
        /// </summary>
        public ICommand NoPassageCommand
        {
            get
            {
                if (null == noPassageCommand)
                    noPassageCommand = new RelayCommand(NoPassageAction);
                return noPassageCommand;
            }
        }

        private ICommand agreeCommand;
        /// <summary>
        /// 审批同意
        /// </summary>
        public ICommand AgreeCommand
        {
            get
            {
                if (null == agreeCommand)
                    agreeCommand = new RelayCommand(AgreeAction);
                return agreeCommand;
            }
        }

        private ICommand reAgreeCommand;
        /// <summary>
        /// 审批拟同意
        /// </summary>
        public ICommand ReAgreeCommand
        {
            get
            {
                if (null == reAgreeCommand)
                    reAgreeCommand = new RelayCommand(ReAgreeAction);
                return reAgreeCommand;
            }
        }

        private ICommand noAgreeCommand;
        /// <summary>
        /// 审批不同意
        /// </summary>
        public ICommand NoAgreeCommand
        {
            get
            {
                if (null == noAgreeCommand)
                    noAgreeCommand = new RelayCommand(NoAgreeAction);
                return noAgreeCommand;
            }
        }

        private ICommand returnCommand;
        /// <summary>
        /// 退回
        /// </summary>
        public ICommand ReturnCommand
        {
            get
            {
                if (null == returnCommand)
                    returnCommand = new RelayCommand(returnAction);
                return returnCommand;
            }
        }

        /// <summary>
        /// 当前交易数据
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        /// <summary>
        /// Holds the detail loaded in SetEnterpriseInfo. SetConditionR419 and returnAction read its
        /// members, so both need a loaded trade.
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get
            {
                return curTradeInfo;
            }

            set
            {
                Set(() => CurTradeInfo, ref curTradeInfo, value);
            }
        }

        private bool isCheckReadedWarning;
        public bool IsCheckReadedWarning
        {
            get
            {
                return isCheckReadedWarning;
            }

            set
            {
                Set(() => IsCheckReadedWarning, ref isCheckReadedWarning, value);
            }
        }

        private ObservableCollection<CashFlowModel> cashFlowLst;
        /// <summary>
        /// Replaced with a new collection on each load or import rather than edited in place, so
        /// bindings see a property change each time.
        /// </summary>
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get
            {
                return cashFlowLst;
            }

            set
            {
                Set(() => CashFlowLst, ref cashFlowLst, value);
            }
        }

        private RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// 交易信息
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get
            {
                return detailVM;
            }

            set
            {
                Set(() => DetailVM, ref detailVM, value);
            }
        }

        /// <summary>
        /// 当前工作流可审批、复核用户列表
        /// </summary>
        private List<OprItem> oprItemIfnfo;

        /// <summary>
        /// Filled from the R419 response's operator list in HandelRateInfo and used as the item
        /// source of the authorizer dialog.
        /// </summary>
        public List<OprItem> OprItemIfnfo
        {
            get
            {
                return oprItemIfnfo;
            }

            set
            {
                Set(() => OprItemIfnfo, ref oprItemIfnfo, value);
            }
        }

        /// <summary>
        /// Visible by default from the constructor. SetItemParam collapses it for state "03" and
        /// shows it for state "02"; any other state leaves it as it was.
        /// </summary>
        private Visibility showApproval;
        /// <summary>
        /// 是否显示审批
        /// </summary>
        public Visibility ShowApproval
        {
            get
            {
                return showApproval;
            }

            set
            {
                Set(() => ShowApproval, ref showApproval, value);
            }
        }

        /// <summary>
        /// Collapsed by default; shown only when the incoming state is "03", which also hides the
        /// approval section.
        /// </summary>
        private Visibility showReview;
        /// <summary>
        /// 是否显示复核
        /// </summary>
        public Visibility ShowReview
        {
            get
            {
                return showReview;
            }

            set
            {
                Set(() => ShowReview, ref showReview, value);
            }
        }

        /// <summary>
        /// Visible for the status codes "33", "34", "06", "05" and "14" in SetContentControl, and
        /// collapsed for "29" and any other non-blank code.
        /// </summary>
        private Visibility showRateControl;
        public Visibility ShowRateControl
        {
            get
            {
                return showRateControl;
            }

            set
            {
                Set(() => ShowRateControl, ref showRateControl, value);
            }
        }

        /// <summary>
        /// The inverse of ShowRateControl for every non-blank status code handled in
        /// SetContentControl.
        /// </summary>
        private Visibility isNewCreat;
        /// <summary>
        /// 新建
        /// </summary>
        public Visibility IsNewCreat
        {
            get
            {
                return isNewCreat;
            }

            set
            {
                Set(() => IsNewCreat, ref isNewCreat, value);
            }
        }

        /// <summary>
        /// SetContentControl sets this from SmBsnInd, but SetEnterpriseInfo then overrides it from
        /// the settlement mode code, so that later check decides the final value.
        /// </summary>
        private Visibility showEntrustMod;
        /// <summary>
        /// 现汇、现钞隐藏
        /// </summary>
        public Visibility ShowEntrustMod
        {
            get
            {
                return showEntrustMod;
            }

            set
            {
                Set(() => ShowEntrustMod, ref showEntrustMod, value);
            }
        }

        /// <summary>
        /// A string flag rather than a bool: SetItemParam resets it to "True", a successful
        /// submission sets "False", and a failed one sets "True" again.
        /// </summary>
        private string hasDo;
        /// <summary>
        /// 是否已经操作过审批或复核
        /// </summary>
        public string HasDo
        {
            get
            {
                return hasDo;
            }

            set
            {
                Set(() => HasDo, ref hasDo, value);
            }
        }

        /// <summary>
        /// True only when the loaded trade's status code is "29"; returnAction sends the Return
        /// code in that same case and Close otherwise.
        /// </summary>
        private bool isCanReturn;
        /// <summary>
        /// 是否可以退回
        /// </summary>
        public bool IsCanReturn
        {
            get
            {
                return isCanReturn;
            }

            set
            {
                Set(() => IsCanReturn, ref isCanReturn, value);
            }
        }

        /// <summary>
        /// Set to the instruction ID returned by the detail query; SetQueryConditionR404 sends it
        /// as the instruction being decided.
        /// </summary>
        private string entrustmentNo;
        /// <summary>
        /// 委托书编号
        /// </summary>
        public string EntrustmentNo
        {
            get
            {
                return entrustmentNo;
            }

            set
            {
                Set(() => EntrustmentNo, ref entrustmentNo, value);
            }
        }

        private string selectTxnPpsDesc;
        /// <summary>
        /// 交易状态描述
        /// </summary>
        public string SelectTxnPpsDesc
        {
            get
            {
                return selectTxnPpsDesc;
            }

            set
            {
                Set(() => SelectTxnPpsDesc, ref selectTxnPpsDesc, value);
            }
        }

        private string submitter;
        /// <summary>
        /// 提出人
        /// </summary>
        public string Submitter
        {
            get
            {
                return submitter;
            }

            set
            {
                Set(() => Submitter, ref submitter, value);
            }
        }

        private string ittDt;
        /// <summary>
        /// 提出时间
        /// </summary>
        public string IttDt
        {
            get
            {
                return ittDt;
            }

            set
            {
                Set(() => IttDt, ref ittDt, value);
            }
        }

        private string fnMktClntEndTxnModDisplay;
        /// <summary>
        /// 现汇现钞
        /// </summary>
        public string FnMktClntEndTxnModDisplay
        {
            get
            {
                return fnMktClntEndTxnModDisplay;
            }

            set
            {
                Set(() => FnMktClntEndTxnModDisplay, ref fnMktClntEndTxnModDisplay, value);
            }
        }

        private string fnMktClntEdEBADtMtdDisplay;
        /// <summary>
        /// 交割方式
        /// </summary>
        public string FnMktClntEdEBADtMtdDisplay
        {
            get
            {
                return fnMktClntEdEBADtMtdDisplay;
            }

            set
            {
                Set(() => FnMktClntEdEBADtMtdDisplay, ref fnMktClntEdEBADtMtdDisplay, value);
            }
        }

        /// <summary>
        /// SetEnterpriseInfo writes the backing field fileID directly, which raises no change
        /// notification for this property. OnExportAction also reads the field rather than the
        /// property.
        /// </summary>
        private string fileID;
        /// <summary>
        /// 现金流文件ID
        /// </summary>
        public string FileID
        {
            get
            {
                return fileID;
            }

            set
            {
                Set(() => FileID, ref fileID, value);
            }
        }

        private string tradeDirectLeftStr;
        /// <summary>
        /// 自己方描述
        /// </summary>
        public string TradeDirectLeftStr
        {
            get
            {
                return tradeDirectLeftStr;
            }

            set
            {
                Set(() => TradeDirectLeftStr, ref tradeDirectLeftStr, value);
            }
        }

        private string tradeDirectRightStr;
        /// <summary>
        /// 交易对手方描述
        /// </summary>
        public string TradeDirectRightStr
        {
            get
            {
                return tradeDirectRightStr;
            }

            set
            {
                Set(() => TradeDirectRightStr, ref tradeDirectRightStr, value);
            }
        }

        /// <summary>
        /// Set only for the status codes that carry a heading in SetContentControl; other codes
        /// keep whatever heading was there before.
        /// </summary>
        private string titleDisplay;
        /// <summary>
        /// 标题
        /// </summary>
        public string TitleDisplay
        {
            get
            {
                return titleDisplay;
            }

            set
            {
                Set(() => TitleDisplay, ref titleDisplay, value);
            }
        }

        private string costCcyDisplay;
        /// <summary>
        /// 手续费币种
        /// </summary>
        public string CostCcyDisplay
        {
            get
            {
                return costCcyDisplay;
            }

            set
            {
                Set(() => CostCcyDisplay, ref costCcyDisplay, value);
            }
        }

        private string epnsAmt;
        /// <summary>
        /// 手续费金额
        /// </summary>
        public string EpnsAmt
        {
            get
            {
                return epnsAmt;
            }

            set
            {
                Set(() => EpnsAmt, ref epnsAmt, value);
            }
        }

        private string dlayDys;
        /// <summary>
        /// 延期天数
        /// </summary>
        public string DlayDys
        {
            get
            {
                return dlayDys;
            }

            set
            {
                Set(() => DlayDys, ref dlayDys, value);
            }
        }

        /// <summary>
        /// Read from the first SignCache group entry and forced to "0" when there is no entry or
        /// the value is blank, so BindingEnData always receives a non-blank flag.
        /// </summary>
        private string smBsnInd;
        /// <summary>
        /// 来源于小微标识，0是对公，1是小微
        /// </summary>
        public string SmBsnInd
        {
            get
            {
                return smBsnInd;
            }

            set
            {
                Set(() => SmBsnInd, ref smBsnInd, value);
            }
        }

        /// <summary>
        /// The state from the query model. "03" selects the review workflow and "02" the approval
        /// workflow in both request builders; other values send no workflow step.
        /// </summary>
        private string fnMktAprvStCd;
        /// <summary>
        /// 交易审批状态
        /// </summary>
        public string FnMktAprvStCd
        {
            get
            {
                return fnMktAprvStCd;
            }

            set
            {
                Set(() => FnMktAprvStCd, ref fnMktAprvStCd, value);
            }
        }

        /// <summary>
        /// The approver fields come from the approval record with state "02"; the reviewer fields
        /// below come from the record with state "03".
        /// </summary>
        private string aprvPsnNm;
        public string AprvPsnNm
        {
            get
            {
                return aprvPsnNm;
            }

            set
            {
                Set(() => AprvPsnNm, ref aprvPsnNm, value);
            }
        }

        private string rtfdDt;
        public string RtfdDt
        {
            get
            {
                return rtfdDt;
            }

            set
            {
                Set(() => RtfdDt, ref rtfdDt, value);
            }
        }

        private string chkOpin;
        public string ChkOpin
        {
            get
            {
                return chkOpin;
            }

            set
            {
                Set(() => ChkOpin, ref chkOpin, value);
            }
        }

        /// <summary>
        /// 复核人
        /// </summary>
        private string reviewPsnNm;
        public string ReviewPsnNm
        {
            get
            {
                return reviewPsnNm;
            }

            set
            {
                Set(() => ReviewPsnNm, ref reviewPsnNm, value);
            }
        }

        private string reviewDt;
        public string ReviewDt
        {
            get
            {
                return reviewDt;
            }

            set
            {
                Set(() => ReviewDt, ref reviewDt, value);
            }
        }

        private string reviewOpin;
        public string ReviewOpin
        {
            get
            {
                return reviewOpin;
            }

            set
            {
                Set(() => ReviewOpin, ref reviewOpin, value);
            }
        }

        /// <summary>
        /// Set to the review or approval heading in SetItemParam, matching the state that chose
        /// which section is visible.
        /// </summary>
        private string opinTitle;
        /// <summary>
        /// 审批、复核标记
        /// </summary>
        public string OpinTitle
        {
            get
            {
                return opinTitle;
            }

            set
            {
                Set(() => OpinTitle, ref opinTitle, value);
            }
        }

        /// <summary>
        /// Cleared for each new item in SetItemParam and sent as ChkOpin with every decision.
        /// </summary>
        private string opinion;
        /// <summary>
        /// 审批、复核输入的意见
        /// </summary>
        public string Opinion
        {
            get
            {
                return opinion;
            }

            set
            {
                Set(() => Opinion, ref opinion, value);
            }
        }

        /// <summary>
        /// Two-digit message type code. Each caller of HandelRateInfoCance stores it here just
        /// before the call, and HandelRateInfoCance reads it instead of taking a parameter.
        /// </summary>
        private string fnMktMgTpCdEnums = string.Empty;

        /// <summary>
        /// 构造方法
        /// </summary>
        public RateApprovalViewModel(ICustomerEntrustedQueryBllService iCustomerEntrustedQueryBllService)
        {
            // Business and service objects are built here, while the entrustment query service
            // comes from the caller. The view starts with the approval section shown and review
            // hidden until SetItemParam picks a state.
            this.rateTradeBiz = new RateTradeBiz();
            this.customerConfirmedPurchasePriceBllService = new CustomerConfirmedPurchasePriceBllService();
            this.queryApprovalInfoService = new QueryApprovalInfoService();
            this.iCustomerEntrustedQueryBllService = iCustomerEntrustedQueryBllService;

            ShowReview = Visibility.Collapsed;
            ShowApproval = Visibility.Visible;
        }

        /// <summary>
        /// 重写设置数据的方法
        /// </summary>
        /// <param name="parameter"></param>
        public override void SetItemParam(object parameter)
        {
            // These are reset before anything else, so each new item starts with an empty opinion
            // and HasDo "True", even when the parameter is not a RateQueryModel.
            Opinion = string.Empty;
            HasDo = "True";
            base.SetItemParam(parameter);
            if (parameter != null && parameter is RateQueryModel)
            {
                var curQueryModel = parameter as RateQueryModel;

                // This ID is only the lookup key; SetEnterpriseInfo replaces it with the ID from
                // the loaded detail.
                fnMktInsnID = curQueryModel.FnMktInsnID;
                FnMktAprvStCd = curQueryModel.FnMktAprvStCd;
                // Only "03" and "02" change the sections and title; any other state keeps the
                // previous visibility and heading.
                if (curQueryModel.FnMktAprvStCd == "03")
                {
                    ShowReview = Visibility.Visible;
                    ShowApproval = Visibility.Collapsed;
                    OpinTitle = "复核意见";
                }
                else if (curQueryModel.FnMktAprvStCd == "02")
                {
                    ShowReview = Visibility.Collapsed;
                    ShowApproval = Visibility.Visible;
                    OpinTitle = "审批意见";
                }

                // Only the first group entry's flag counts, and a null or empty list gives "0".
                // The check below also turns a blank flag from that entry into "0".
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                }
                else
                {
                    SmBsnInd = "0";
                }

                if (string.IsNullOrWhiteSpace(SmBsnInd))
                {
                    SmBsnInd = "0";
                }

                // Loading runs only when a RateQueryModel arrives; any other parameter leaves the
                // previous trade data in place.
                BindingEnData();
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Both flow properties are set to the rate bond detail flow, with the sub type given
            // as that enum member's name.
            this.FlowType = FlowType.RateBondDetail;
            this.SubFlowType = FlowType.RateBondDetail.ToString();
        }

        /// <summary>
        /// 绑定对公数据
        /// </summary>
        private void BindingEnData()
        {
            
            // Only flag "0" loads data. Any other non-blank flag skips the load, but DetailVM is
            // still rebuilt from whatever CurTradeInfo holds at that moment.
            if (!string.IsNullOrWhiteSpace(this.SmBsnInd))
            {
                switch (this.SmBsnInd)
                {
                    case "0":
                        SetEnterpriseInfo();
                        break;
                }
                // Built after the load so the detail view model receives the freshly fetched
                // trade; OnImportExeclAction later reads its FtIRNmStr.
                DetailVM = new RateTradeDetailNewViewModel(this.CurTradeInfo);
            }
            
        }

        /// <summary>
        /// 对公信息
        /// </summary>
        private void SetEnterpriseInfo()
        {
            // An empty model is assigned first and then replaced by the query result, which may be
            // null; the block below runs only for a non-null result.
            CurTradeInfo = new RateTradeInfoModel();
            try
            {
                // Queries with the instruction ID from SetItemParam and the A0551R015 transaction
                // code; any exception is caught below and shown in the message window.
                CurTradeInfo = this.rateTradeBiz.GetRateDetailInfo(this.fnMktInsnID, "A0551R015", "");
                if (CurTradeInfo != null)
                {
                    // Return is allowed only for status "29".
                    this.IsCanReturn = CurTradeInfo.TxnPpsCd == "29";
                    // This runs before the settlement mode check below, so the ShowEntrustMod
                    // value it sets is overwritten there.
                    SetContentControl(CurTradeInfo.TxnPpsCd);
                    fnMktInsnID = CurTradeInfo.FnMktInsnID;
                    EntrustmentNo = CurTradeInfo.FnMktInsnID;
                    // Each code is turned into display text by a ParamHandler lookup keyed by a
                    // parameter table ID and the code value.
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", CurTradeInfo.TxnPpsCd);
                    Submitter = CurTradeInfo.RspbPsnNm;
                    // Converts compact yyyyMMdd text into yyyy-MM-dd form for display.
                    IttDt = CurTradeInfo.AprvIttDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                    FnMktClntEndTxnModDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", CurTradeInfo.FnMktClntEndTxnModCd);
                    FnMktClntEdEBADtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", CurTradeInfo.FnMktClntEdEBADtMtdCd);
                    // Mode code "01" hides the mode section and any other value shows it,
                    // overriding the SmBsnInd-based choice made in SetContentControl.
                    if (CurTradeInfo.FnMktClntEndTxnModCd == "01")
                    {
                        ShowEntrustMod = Visibility.Collapsed;
                    }
                    else
                    {
                        ShowEntrustMod = Visibility.Visible;
                    }
                    // The file ID is kept only when cash flows came back. Otherwise fileID and
                    // the cash-flow list are cleared.
                    if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        // FnMktClntEndFileRte from the detail becomes the file ID that
                        // OnExportAction downloads.
                        CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
                        fileID = CurTradeInfo.FnMktClntEndFileRte;
                    }
                    else
                    {
                        CashFlowLst = new ObservableCollection<CashFlowModel>();
                        fileID = null;
                    }

                    // Only the first fee record is shown, and its amount is formatted with two
                    // decimal places.
                    if (CurTradeInfo.EpsInsnGRP != null && CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        CostCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        EpnsAmt = CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt.FormatMoney(2, "");
                        DlayDys = CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                    }

                    if (CurTradeInfo.FrCltIntRtAprvInfGRP != null && CurTradeInfo.FrCltIntRtAprvInfGRP.Count > 0)
                    {
                        var frCltIntRtAprvInfGRP = new FrCltIntRtAprvInfGRP();
                        // Picks the first record with state "02" for the approver fields; if none
                        // matches, those fields keep their earlier values.
                        frCltIntRtAprvInfGRP = CurTradeInfo.FrCltIntRtAprvInfGRP.Where(c => c.FnMktAprvStCd == "02").FirstOrDefault();
                        if (frCltIntRtAprvInfGRP != null)
                        {
                            AprvPsnNm = frCltIntRtAprvInfGRP.AprvPsnNm;
                            RtfdDt = frCltIntRtAprvInfGRP.RtfdDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                            ChkOpin = frCltIntRtAprvInfGRP.ChkOpin;
                        }
                        var fnrRtCltIntRt = new FrCltIntRtAprvInfGRP();
                        if (fnrRtCltIntRt != null)
                        {
                            // The first record with state "03" fills the reviewer fields; with no
                            // match they keep their earlier values.
                            fnrRtCltIntRt = CurTradeInfo.FrCltIntRtAprvInfGRP.Where(c => c.FnMktAprvStCd == "03").FirstOrDefault();
                            if (fnrRtCltIntRt != null)
                            {
                                ReviewPsnNm = fnrRtCltIntRt.AprvPsnNm;
                                ReviewDt = fnrRtCltIntRt.RtfdDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                                ReviewOpin = fnrRtCltIntRt.ChkOpin;
                            }
                        }
                    }

                    // Descriptions of the two sides of the trade are copied exactly as the detail
                    // model supplies them.
                    TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;

                    TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
                }
            }
            catch (Exception e)
            {
                // Failures show the load error in the message window. Properties set before the
                // failure keep their new values.
                e.ProcessException("客户委托信息获取失败", new ExceptonMessageWindow());
            }

        }


        /// <summary>
        /// Loads through the injected service: it copies the R015 response field by field onto a
        /// fresh CurTradeInfo and loads the cash-flow file from the local temp folder. DownLoadFile
        /// reaches OnImportExeclAction, which reads DetailVM, so DetailVM must exist before this
        /// runs.
        /// </summary>
        private void BindingData()
        {
            
            CurTradeInfo = new RateTradeInfoModel();
            try
            {
                RequestA0551R015 queryModel = SetQueryConditionR015();
                // Any failure, including an amount or date string that Convert cannot parse
                // further down, lands in the catch and shows the query failure message.
                var responseModel = iCustomerEntrustedQueryBllService.GetEntrustmentInfo(queryModel);

                if (responseModel != null)
                {
                    fnMktInsnID = responseModel.FnMktInsnID;
                    //委托交易状态
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", responseModel.TxnPpsCd);
                    //提出人
                    submitter = responseModel.RspbPsnNm;
                    //提出时间
                    IttDt = "2019-10-01";
                    //现汇现钞
                    FnMktClntEndTxnModDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", responseModel.FnMktClntEndTxnModCd);
                    //交割方式
                    FnMktClntEdEBADtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", responseModel.FnMktClntEndTxnModCd);

                    //汇率结算要素信息
                    CurTradeInfo.BOPNmlPnAmt = Convert.ToDecimal(responseModel.BOPNmlPnAmt);
                    CurTradeInfo.AmrzInd = responseModel.AmrzInd;
                    CurTradeInfo.NmlPnpCcyCd = responseModel.NmlPnpCcyCd;
                    CurTradeInfo.AmrzTpCd = responseModel.AmrzTpCd;
                    CurTradeInfo.AmrzPnAmt = Convert.ToDecimal(responseModel.AmrzPnAmt);
                    CurTradeInfo.ValDt = Convert.ToDateTime(responseModel.ValDt);
                    CurTradeInfo.CptlTxnExDat = Convert.ToDateTime(responseModel.CptlTxnExDat);

                    //汇率利率设置指令信息
                    if (responseModel.FrCltIntRtSetInsnGRP != null && responseModel.FrCltIntRtSetInsnGRP.Count > 0)
                    {
                        // Only the first setting record's stub location is taken.
                        CurTradeInfo.StubLoCd = responseModel.FrCltIntRtSetInsnGRP.FirstOrDefault().StubLoCd;
                    }
                    CurTradeInfo.FnMkTnEnqyMtdCd = responseModel.FnMkTnEnqyMtdCd;
                    CurTradeInfo.DrwSdIntRtTpCd = responseModel.DrwSdIntRtTpCd;
                    CurTradeInfo.DrwSdFixIR = responseModel.DrwSdFixIR;
                    CurTradeInfo.DrwSdAcMns = responseModel.DrwSdAcMns;
                    CurTradeInfo.DrwSdFtIRFctrCeft = responseModel.DrwSdFtIRFctrCeft;
                    CurTradeInfo.DrwSdFtIRNm = responseModel.DrwSdFtIRNm;
                    CurTradeInfo.DrwSdRsetDrcCd = responseModel.DrwSdRsetDrcCd;
                    CurTradeInfo.DrwSdRsetDlayDys = responseModel.DrwSdRsetDlayDys;
                    CurTradeInfo.DrwSdRsetFrqCd = responseModel.DrwSdRsetFrqCd;
                    CurTradeInfo.DrwSdIntArRlCd = responseModel.DrwSdIntArRlCd;
                    CurTradeInfo.DrwSdIntArDyExDyAdjIn = responseModel.DrwSdIntArDyExDyAdjIn;
                    CurTradeInfo.DrwSdIntClMtdCd = responseModel.DrwSdIntClMtdCd;
                    CurTradeInfo.DrwSdIntPyFrqCd = responseModel.DrwSdIntPyFrqCd;
                    CurTradeInfo.DrwSdPyHolRlCd = responseModel.DrwSdPyHolRlCd;
                    CurTradeInfo.PySdIntRtTpCd = responseModel.PySdIntRtTpCd;
                    CurTradeInfo.PySdFixIR = responseModel.PySdFixIR;
                    CurTradeInfo.PySdAcMns = responseModel.PySdAcMns;
                    CurTradeInfo.PySdFtIRFctrCeft = responseModel.PySdFtIRFctrCeft;
                    CurTradeInfo.PySdFtIRNm = responseModel.PySdFtIRNm;
                    CurTradeInfo.PySdRsetDrcCd = responseModel.PySdRsetDrcCd;
                    CurTradeInfo.PySdRsetDlayDys = responseModel.PySdRsetDlayDys;
                    CurTradeInfo.PySdRsetFrqCd = responseModel.PySdRsetFrqCd;
                    CurTradeInfo.PySdIntArRlCd = responseModel.PySdIntArRlCd;
                    CurTradeInfo.PySdIntArDyExDyAdjIn = responseModel.PySdIntArDyExDyAdjIn;
                    CurTradeInfo.PySdIntClMtdCd = responseModel.PySdIntClMtdCd;
                    CurTradeInfo.PySdIntPyFrqCd = responseModel.PySdIntPyFrqCd;
                    CurTradeInfo.PySdPyHolRlCd = responseModel.PySdPyHolRlCd;

                    //手续费信息
                    if (responseModel.FrCltIntRtEpsInsnGRP != null && responseModel.FrCltIntRtEpsInsnGRP.Count > 0)
                    {
                        var epsInsnGRP = new EpsInsnGRP();
                        epsInsnGRP.CostCcyCd = responseModel.FrCltIntRtEpsInsnGRP.FirstOrDefault().CostCcyCd;
                        epsInsnGRP.EpnsAmt = responseModel.FrCltIntRtEpsInsnGRP.FirstOrDefault().EpnsAmt;
                        epsInsnGRP.DlayDys = responseModel.FrCltIntRtEpsInsnGRP.FirstOrDefault().DlayDys;
                    }

                    //现金流文件ID
                    FileID = responseModel.FnMktClntEndFileRte;
                    // Loads cash flows only if a copy of this file already exists in the local
                    // temp folder; nothing is fetched from the server here.
                    DownLoadFile(FileID);

                    if (responseModel.FrCltIntRtEpsInsnGRP != null && responseModel.FrCltIntRtEpsInsnGRP.Count > 0)
                    {
                        var epsInsnGRP = new EpsInsnGRP();
                        epsInsnGRP.CostCcyCd = responseModel.FrCltIntRtEpsInsnGRP.FirstOrDefault().CostCcyCd;
                        epsInsnGRP.EpnsAmt = responseModel.FrCltIntRtEpsInsnGRP.FirstOrDefault().EpnsAmt;
                        epsInsnGRP.DlayDys = responseModel.FrCltIntRtEpsInsnGRP.FirstOrDefault().DlayDys;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ProcessException("委托详情查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 根据不同的交易类型选择展示界面
        /// </summary>
        /// <param name="txnPpsCd"></param>
        private void SetContentControl(string txnPpsCd)
        {
            // Sets ShowEntrustMod from SmBsnInd: "0" shows it and anything else hides it.
            if (this.SmBsnInd == "0")
            {
                ShowEntrustMod = Visibility.Visible;
            }
            else
            {
                ShowEntrustMod = Visibility.Collapsed;
            }
            // A blank status leaves IsNewCreat, ShowRateControl and TitleDisplay unchanged.
            if (!string.IsNullOrWhiteSpace(txnPpsCd))
            {
                switch (txnPpsCd)
                {
                    // Status "29" and any unlisted code show the new-trade section and hide the
                    // rate terms. The listed codes do the opposite and set a heading.
                    case "29":
                        {
                            IsNewCreat = Visibility.Visible;
                            ShowRateControl = Visibility.Collapsed;
                        }
                        break;
                    case "33":
                    case "34":
                    case "06":
                        {
                            TitleDisplay = "原交易条款如下：";
                            IsNewCreat = Visibility.Collapsed;
                            ShowRateControl = Visibility.Visible;
                        }
                        break;
                    case "05":
                        {
                            TitleDisplay = "剩余交易条款如下：";
                            IsNewCreat = Visibility.Collapsed;
                            ShowRateControl = Visibility.Visible;
                        }
                        break;
                    case "14":
                        {
                            TitleDisplay = "修改后交易条款如下：";
                            IsNewCreat = Visibility.Collapsed;
                            ShowRateControl = Visibility.Visible;
                        }
                        break;
                    default:
                        {
                            IsNewCreat = Visibility.Visible;
                            ShowRateControl = Visibility.Collapsed;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 查询条件设置
        /// </summary>
        /// <returns></returns>
        private RequestA0551R015 SetQueryConditionR015()
        {
            RequestA0551R015 conditionModel = new RequestA0551R015();
            // Only the instruction ID is filled, so this must be called after fnMktInsnID is set.
            conditionModel.FnMktInsnID = fnMktInsnID;
            return conditionModel;
        }

        /// <summary>
        /// 查询条件设置
        /// </summary>
        /// <returns></returns>
        private RequestA0551R404 SetQueryConditionR404()
        {
            RequestA0551R404 conditionModel = new RequestA0551R404();
            // Uses EntrustmentNo, which SetEnterpriseInfo sets from the loaded detail. The
            // customer and approver come from the current company and user in Environments.
            conditionModel.FnMktInsnID = EntrustmentNo;
            conditionModel.CstID = Environments.Instance.CurCompany.CompanyId;
            conditionModel.CstNm = Environments.Instance.CurCompany.CompanyNm;
            conditionModel.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            conditionModel.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            // State "03" sends the review step ("1002") and state "02" the approval step ("1003");
            // for any other state the workflow fields stay unset.
            if (FnMktAprvStCd == "03")
            {
                conditionModel.WFEXTRPID = RateApprovalViewModel.WFEXTRPID;
                conditionModel.WFEXTRPSTNM = RateApprovalViewModel.WFEXTRPIDNAME;

                // The limit group for the two listed codes is searched for the entry whose role ID
                // equals the step ID, and that entry's approval unit and argument value are
                // copied.
                if (EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == WFEXTRPID).FirstOrDefault() != null)
                {
                    // The entry for the role being read is checked above, so a missing entry
                    // leaves these fields unset.
                    conditionModel.AprsUnitID = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == WFEXTRPID).FirstOrDefault().AprsUnitID;
                    conditionModel.ArgNval = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == WFEXTRPID).FirstOrDefault().ArgNval;
                }

            }
            else if (FnMktAprvStCd == "02")
            {
                conditionModel.WFEXTRPID = RateApprovalViewModel.APPROVAL;
                conditionModel.WFEXTRPSTNM = RateApprovalViewModel.APPROVALNAME;

                // Same lookup as the review branch, keyed by the approval step ID.
                if (EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == APPROVAL).FirstOrDefault() != null)
                {
                    conditionModel.AprsUnitID = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == APPROVAL).FirstOrDefault().AprsUnitID;
                    conditionModel.ArgNval = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == APPROVAL).FirstOrDefault().ArgNval;
                }
            }
            return conditionModel;
        }

        private RequestA0551R419 SetConditionR419()
        {
            RequestA0551R419 conditionModel = new RequestA0551R419();
            // Reads CurTradeInfo, so the trade detail must already be loaded.
            conditionModel.FnMktInsnID = CurTradeInfo.FnMktInsnID;
            // The trade type code is the same for every request.
            conditionModel.FnMkTnTpCd = "00001008";

            conditionModel.CstID = Environments.Instance.CurCompany.CompanyId;
            conditionModel.CstNm = Environments.Instance.CurCompany.CompanyNm;
            conditionModel.NmlPnpCcyCd = CurTradeInfo.NmlPnpCcyCd;
            // The amount is sent as text, converted from the model's decimal BOPNmlPnAmt.
            conditionModel.BOPNmlPnAmt = CurTradeInfo.BOPNmlPnAmt.Convert2String("");

            conditionModel.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            conditionModel.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            // The workflow step and limit fields are chosen exactly as in SetQueryConditionR404.
            if (FnMktAprvStCd == "03")
            {
                conditionModel.WFEXTRPID = RateApprovalViewModel.WFEXTRPID;
                conditionModel.WFEXTRPSTNM = RateApprovalViewModel.WFEXTRPIDNAME;
                // Like the approval branch, AprsUnitID and ArgNval are read only when a matching
                // entry exists.
                if (EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == WFEXTRPID).FirstOrDefault() != null)
                {
                    conditionModel.AprsUnitID = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == WFEXTRPID).FirstOrDefault().AprsUnitID;
                    conditionModel.ArgNval = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == WFEXTRPID).FirstOrDefault().ArgNval;
                }
            }
            else if (FnMktAprvStCd == "02")
            {
                conditionModel.WFEXTRPID = RateApprovalViewModel.APPROVAL;
                conditionModel.WFEXTRPSTNM = RateApprovalViewModel.APPROVALNAME;
                
                if (EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == APPROVAL).FirstOrDefault() != null)
                {
                    conditionModel.AprsUnitID = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == APPROVAL).FirstOrDefault().AprsUnitID;
                    conditionModel.ArgNval = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").ToList().Where(a => a.OprRlID == APPROVAL).FirstOrDefault().ArgNval;
                }
            }
            return conditionModel;
        }

        /// <summary>
        /// 从本地临时目录读取现金流文件
        /// </summary>
        /// <param name="fileID"></param>
        private void DownLoadFile(string fileID)
        {
            // A blank ID stops here.
            if (string.IsNullOrWhiteSpace(fileID))
                return;
            // The temp folder sits beside the running executable and is created if missing; for
            // example, ID "ABC" maps to temp\ABC.xls there.
            string localFilePath = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "temp");
            if (!Directory.Exists(localFilePath))
            {
                Directory.CreateDirectory(localFilePath);
            }

            localFilePath = Path.Combine(localFilePath, fileID + ".xls");

            // A missing file returns quietly, with no message and CashFlowLst unchanged.
            if (!File.Exists(localFilePath))
            {
                return;
            }

            OnImportExeclAction(localFilePath);
        }

        /// <summary>
        /// 导入Excel
        /// </summary>
        /// <param name="filePath">文件路径</param>
        private void OnImportExeclAction(string filePath)
        {
            // Parses using the floating rate name from DetailVM, so DetailVM must be set. A null
            // result shows a failure message and keeps the current list.
            List<CashFlowModel> cashFlowMdlLst = rateTradeBiz.ImportCashFlowFromExcel(filePath, this.DetailVM.FtIRNmStr);
            if (cashFlowMdlLst != null)
            {
                CashFlowLst = new ObservableCollection<CashFlowModel>(cashFlowMdlLst);
            }
            else
            {
                ConfirmMessageBox.Show("导入数据失败！");
            }
        }

        /// <summary>
        /// 导出报告
        /// </summary>
        private void OnExportAction()
        {
            try
            {
                // The default file name is the cash-flow prefix plus a yyyyMMddHHmmss timestamp.
                // An empty path stops without any message.
                string savePath = SaveFileHelper.SaveFileDialog("现金流信息_" + DateTime.Now.ToString("yyyyMMddHHmmss"), "excel文档*.xls|*.xls");
                if (!string.IsNullOrEmpty(savePath))
                {
                    // Downloads by fileID, which SetEnterpriseInfo clears when no cash flows came
                    // back; that case shows the missing file ID message instead.
                    if (!string.IsNullOrWhiteSpace(fileID))
                    {
                        iCustomerEntrustedQueryBllService.DownloadReport(fileID, savePath);
                        ConfirmMessageBox.Show("现金流信息导出成功");
                    }
                    else
                    {
                        ConfirmMessageBox.Show("未获取到文件id");
                    }
                }
            }
            catch (Exception e)
            {
                e.ProcessException("现金流信息导出失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 复核 审批、授权通用方法
        /// </summary>
        /// <param name="messageTitle">提示标题</param>
        /// <param name="successMessage">成功提示语</param>
        /// <param name="errMessage">失败提示语</param>
        private void HandelRateInfo(string messageTitle, string successMessage, string errMessage)
        {
            // A two-stage send: the R419 query first says how the workflow continues, and then the
            // R404 request carries the decision through CancelTransaction. An early return at any
            // check sends nothing and leaves HasDo unchanged.
            try
            {
                var mgTpCdEnums = string.Empty;
                RequestA0551R419 queryModelR419 = SetConditionR419();
                // vldInd must be set by the caller before this method runs.
                queryModelR419.VldInd = vldInd;
                var responseModelR419 = queryApprovalInfoService.QueryApprovalInfo(queryModelR419);
                // A null R419 answer shows a process error and stops before any decision is sent.
                if (responseModelR419 == null)
                {
                    ConfirmMessageBox.Show("提示", "流程异常.");
                    return;
                }
                var queryModel = SetQueryConditionR404();

                // Send indicator "0" yields the Submit code; any other value yields Agree, and the
                // next role ID is then checked.
                if (responseModelR419.SndMsgRpInd == "0")
                {
                    mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Submit).ToString();
                }
                else
                {
                    mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Agree).ToString();
                    if (!string.IsNullOrWhiteSpace(responseModelR419.OprRlID))
                    {
                        // When the next role is approval, the user must pick the next approver
                        // from the returned list. An empty list, or a dialog closed without OK,
                        // stops the whole action.
                        if (responseModelR419.OprRlID == APPROVAL)
                        {
                            if (responseModelR419.OprList == null || responseModelR419.OprList.Count <= 0)
                            {
                                ConfirmMessageBox.Show("提示", "当前已无下级审批人员.");
                                return;
                            }
                            else
                            {
                                // Stored on the bindable property before the dialog opens, then
                                // set as the dialog list's item source.
                                this.OprItemIfnfo = responseModelR419.OprList;
                                AuthorizerWindow authorizerWindow = new AuthorizerWindow();
                                authorizerWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                authorizerWindow.AuthorizerList.ItemsSource = OprItemIfnfo;
                                var result = authorizerWindow.ShowDialog();
                                if (result.HasValue && result.Value)
                                {
                                    queryModel.NextAprvPsnID = authorizerWindow.SelectUserValue.EntpOprID;
                                    queryModel.NextAprvPsnNm = authorizerWindow.SelectUserValue.EntpOprNm;
                                    queryModel.NxtStepPcsgPsnPID = RateApprovalViewModel.APPROVAL;
                                    queryModel.NxtStepPcsgPsnPstNm = RateApprovalViewModel.APPROVALNAME;
                                    // The chosen approver's name is appended to the success
                                    // message shown after the send.
                                    successMessage += "审批人员:" + authorizerWindow.SelectUserValue.EntpOprNm;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        // When the next role is review, only the next step is set and no person is
                        // chosen.
                        if (responseModelR419.OprRlID == WFEXTRPID)
                        {

                            queryModel.NxtStepPcsgPsnPID = RateApprovalViewModel.WFEXTRPID;
                            queryModel.NxtStepPcsgPsnPstNm = RateApprovalViewModel.WFEXTRPIDNAME;
                        }
                    }
                }

                // Enum values are padded to two characters: a value of 3 becomes "3" and then
                // "03", while 12 stays "12".
                queryModel.FnMktMgTpCd = (mgTpCdEnums.Length == 1 ? ("0" + mgTpCdEnums) : mgTpCdEnums);
                queryModel.ChkOpin = Opinion;

                //调用400接口
                customerConfirmedPurchasePriceBllService.CancelTransaction(queryModel);
                // HasDo becomes "False" only after CancelTransaction returns without throwing; any
                // exception sets it back to "True" and shows errMessage.
                ConfirmMessageBox.Show(messageTitle, successMessage);
                this.HasDo = "False";
            }
            catch (Exception e)
            {
                this.HasDo = "True";
                e.ProcessException(errMessage, new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 取消通用方法操作
        /// </summary>
        /// <param name="messageTitle">提示标题</param>
        /// <param name="successMessage">成功提示消息</param>
        /// <param name="errMessage">异常提示消息</param>
        private void HandelRateInfoCance(string messageTitle, string successMessage, string errMessage)
        {
            // Skips the R419 workflow query entirely. The message type comes from
            // fnMktMgTpCdEnums, which the caller must set first, and errors go through the
            // ProcessException overload that takes a flag instead of a message window.
            try
            {
                var queryModel = SetQueryConditionR404();
                queryModel.FnMktMgTpCd = fnMktMgTpCdEnums;
                queryModel.ChkOpin = Opinion;
                customerConfirmedPurchasePriceBllService.CancelTransaction(queryModel);
                ConfirmMessageBox.Show(messageTitle, successMessage);
                this.HasDo = "False";
            }
            catch (Exception e)
            {
                this.HasDo = "True";
                e.ProcessException(errMessage, true);
            }
        }

        /// <summary>
        /// 复核通过
        /// </summary>
        private void PassageAction()
        {
            // A review pass goes through the workflow query with validity flag "0".
            vldInd = "0";
            HandelRateInfo(RateApprovalViewModel.WFEXTRPIDNAME, "复核通过成功", "复核通过失败");
        }

        /// <summary>
        /// 复核不通过
        /// </summary>
        private void NoPassageAction()
        {
            var mgTpCdEnums = string.Empty;
            // A review rejection sends the Close code directly, padded to two digits the same way
            // as in HandelRateInfo.
            mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Close).ToString();
            fnMktMgTpCdEnums = (mgTpCdEnums.Length == 1 ? ("0" + mgTpCdEnums) : mgTpCdEnums);
            HandelRateInfoCance(RateApprovalViewModel.WFEXTRPIDNAME, "复核不通过成功", "复核不通过失败");
        }

        /// <summary>
        /// 审批同意
        /// </summary>
        private void AgreeAction()
        {
            var mgTpCdEnums = string.Empty;
            // Approval agree sends Submit directly, without the workflow query or the approver
            // choice.
            mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Submit).ToString();
            fnMktMgTpCdEnums = (mgTpCdEnums.Length == 1 ? ("0" + mgTpCdEnums) : mgTpCdEnums);
            HandelRateInfoCance("审批", "审批同意成功", "审批同意失败");
        }

        /// <summary>
        /// 审批拟同意
        /// </summary>
        private void ReAgreeAction()
        {
            // Provisional agree uses the workflow query with flag "1", which may prompt for the
            // next approver.
            vldInd = "1";
            HandelRateInfo("审批", "审批拟同意成功", "审批拟同意失败");
        }

        /// <summary>
        /// 审批不同意
        /// </summary>
        private void NoAgreeAction()
        {
            var mgTpCdEnums = string.Empty;
            // Approval rejection sends the Close code, the same code as a failed review.
            mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Close).ToString();
            fnMktMgTpCdEnums = (mgTpCdEnums.Length == 1 ? ("0" + mgTpCdEnums) : mgTpCdEnums);
            HandelRateInfoCance("审批", "审批不同意成功", "审批不同意失败");
        }

        /// <summary>
        /// 退回
        /// </summary>
        private void returnAction()
        {
            var mgTpCdEnums = string.Empty;
            // Reads CurTradeInfo, so a trade must be loaded. Status "29" sends Return and every
            // other status sends Close, both through HandelRateInfoCance.
            if (CurTradeInfo.TxnPpsCd == "29")
            {
                mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Return).ToString();
            }
            else
            {
                mgTpCdEnums = Convert.ToInt32(FnMktMgTpCdEnums.Close).ToString();
            }
            fnMktMgTpCdEnums = (mgTpCdEnums.Length == 1 ? ("0" + mgTpCdEnums) : mgTpCdEnums);
            HandelRateInfoCance("审批", "审批退回发起人成功", "审批退回发起人失败");
        }

    }
}
