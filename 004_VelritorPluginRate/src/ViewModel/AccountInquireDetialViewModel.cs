/*
 * Shows the detail page for one trade chosen from an account inquiry list, and starts the
 * follow-up flows for that trade. SetItemParam receives the list row and works out SmBsnInd from
 * the signing cache. SetButtonControl and BindingEnData then branch on SmBsnInd, loading the trade
 * through either the A0551R412 or the A0541K133 route into CurTradeInfo. Display strings, cost
 * fields, the cash-flow list and DetailVM are all derived from that one object. The commands then
 * act on CurTradeInfo: they export the confirmation document or the cash-flow file, or send a
 * panel message that opens the full-reverse, partial-reverse or amend flow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using EpsInsnGRP = Velritor.Plugin.Rate.Model.EpsInsnGRP;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K133;
using Allemex.Communication.VO.P8.A0541K653;
using Allemex.Communication.VO.P8.A0551R401;
using Allemex.Communication.VO.P8.A0551R412;
using Allemex.Communication.VO.P8.A0551R423;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;


namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Class    : AccountInquireDetialViewModel
    /// 类    名  : AccountInquireDetialViewModel
    /// 类 描 述 : 界面-账户查询明细ViewModel
    /// </summary>
    public class AccountInquireDetialViewModel : BasePanelItemViewModel
    {
        #region private

        /// <summary>
        /// Created in the constructor and used to fetch the trade detail, and in
        /// OnImportExeclAction to parse a cash-flow spreadsheet.
        /// </summary>
        private Velritor.Plugin.Rate.Bll.Business.RateTradeBiz rateTradeBiz;
        /// <summary>
        /// Injected through the constructor; it resolves file ids, downloads reports and answers
        /// the account query used by BindingData.
        /// </summary>
        private Velritor.Plugin.Rate.Bll.Service.IAccountInquireBllService iAccountInquireBllService;
        private Velritor.Plugin.Rate.Model.AccountInquireListModel CurAccountInquire;
        private ICommand exportCommand;
        private ICommand tranConfimCommand;
        private ICommand allAntiCommand;
        private ICommand parttialAntiCommand;
        private ICommand tranAmendCommand;

        /// <summary>
        /// Shared trade state: it is set by the two loaders, wrapped by DetailVM, and read by every
        /// command. It is null until a loader runs, and again if the service returns null.
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        private bool isCheckReadedWarning;
        private ObservableCollection<CashFlowModel> cashFlowLst;
        /// <summary>
        /// Rebuilt at the end of BindingEnData from CurTradeInfo. OnImportExeclAction reads its
        /// FtIRNmStr, so it must exist before any spreadsheet import.
        /// </summary>
        private RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// Starts collapsed.
        /// </summary>
        private Visibility isShowTranConfimControl = Visibility.Collapsed;
        /// <summary>
        /// 静态参数管理
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;

        #endregion

        #region 命令定义
        /// <summary>
        /// 按钮响应命令
        /// </summary>
        public ICommand ExportCommand
        {
            // Each command is created on first read and cached, so the view always binds the same
            // instance. No can-execute predicate is given, so the button state does not depend on
            // the command itself.
            get { return exportCommand ?? (exportCommand = new RelayCommand(OnExportAction)); }
        }
        /// <summary>
        /// 交易确认书导出命令
        /// </summary>
        public ICommand TranConfimCommand
        {
            // Bound to TranConfimAction, which saves the confirmation document through a different
            // file-id service depending on SmBsnInd.
            get { return tranConfimCommand ?? (tranConfimCommand = new RelayCommand(TranConfimAction)); }
        }
        /// <summary>
        /// 全部反平命令
        /// </summary>
        public ICommand AllAntiCommand
        {
            // The enabled state for this command's button comes from AllAntiEnabled, which
            // SetButtonControl computes; AllAntiAction repeats only its own checks.
            get { return allAntiCommand ?? (allAntiCommand = new RelayCommand(AllAntiAction)); }
        }
        /// <summary>
        /// Opens the partial-reverse flow after the same guards as the full-reverse command.
        /// </summary>
        public ICommand ParttialAntiCommand
        {
            get { return parttialAntiCommand ?? (parttialAntiCommand = new RelayCommand(ParttialAntiAction)); }
        }
        public ICommand TranAmendCommand
        {
            // Opens the amend flow for the current trade after the related-entrust and cash-flow
            // guards.
            get { return tranAmendCommand ?? (tranAmendCommand = new RelayCommand(TranAmendAction)); }
        }
        #endregion

        #region public
        /// <summary>
        /// 当前台账表明细
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set
            {
                // Assigned through the inherited Set helper, like every bindable property here, so
                // bound controls see the new trade object.
                Set(() => this.CurTradeInfo, ref curTradeInfo, value);
            }
        }
        /// <summary>
        /// 利率详情确认项
        /// </summary>
        public bool IsCheckReadedWarning
        {
            get { return isCheckReadedWarning; }
            set { Set(() => IsCheckReadedWarning, ref isCheckReadedWarning, value); }
        }
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get { return cashFlowLst; }
            set { Set(() => CashFlowLst, ref cashFlowLst, value); }
        }
        /// <summary>
        /// Receives CurTradeInfo at construction; replacing CurTradeInfo later does not update this
        /// view model, so BindingEnData must create it after the loader has run.
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get { return detailVM; }
            set { Set(() => DetailVM, ref detailVM, value); }
        }
        /// <summary>
        /// 是否展示交易确认控件
        /// </summary>
        public Visibility IsShowTranConfimControl
        {
            get { return isShowTranConfimControl; }
            set { Set(() => IsShowTranConfimControl, ref isShowTranConfimControl, value); }
        }
        /// <summary>
        /// 是否展示 交易条款控件
        /// </summary>
        private Visibility showRateControl;

        /// <summary>
        /// Visible for transaction purpose codes 33, 34, 06, 05 and 14, where a heading precedes
        /// the term section; collapsed otherwise.
        /// </summary>
        public Visibility ShowRateControl
        {
            get { return showRateControl; }
            set { Set(() => ShowRateControl, ref showRateControl, value); }
        }
        /// <summary>
        /// 是否展示当前交易条款
        /// </summary>
        private Visibility isNewCreat;

        /// <summary>
        /// The opposite of ShowRateControl for every code SetContentControl handles: visible for 29
        /// and unlisted codes.
        /// </summary>
        public Visibility IsNewCreat
        {
            get { return isNewCreat; }
            set { Set(() => IsNewCreat, ref isNewCreat, value); }
        }

        /// <summary>
        /// 是否展示委托方式
        /// </summary>
        private Visibility showEntrustMod;

        /// <summary>
        /// Visible only when SmBsnInd is "0"; set at the start of SetContentControl.
        /// </summary>
        public Visibility ShowEntrustMod
        {
            get { return showEntrustMod; }
            set { Set(() => ShowEntrustMod, ref showEntrustMod, value); }
        }
        private string fnMktInsnID;

        public string FnMktInsnID
        {
            get { return fnMktInsnID; }
            set { Set(() => FnMktInsnID, ref fnMktInsnID, value); }
        }
        private string tradeDirectLeftStr;

        public string TradeDirectLeftStr
        {
            get { return tradeDirectLeftStr; }
            set { Set(() => TradeDirectLeftStr, ref tradeDirectLeftStr, value); }
        }
        private string tradeDirectRightStr;

        public string TradeDirectRightStr
        {
            get { return tradeDirectRightStr; }
            set { Set(() => TradeDirectRightStr, ref tradeDirectRightStr, value); }
        }
        /// <summary>
        /// 头部信息
        /// </summary>
        private string titleDisplay;

        /// <summary>
        /// Only the 33/34/06, 05 and 14 cases assign a heading; other codes leave the previous
        /// value in place.
        /// </summary>
        public string TitleDisplay
        {
            get { return titleDisplay; }
            set { Set(() => TitleDisplay, ref titleDisplay, value); }
        }

        /// <summary>
        /// 费用币种
        /// </summary>
        private string costCcyDisplay;

        public string CostCcyDisplay
        {
            get { return costCcyDisplay; }
            set { Set(() => CostCcyDisplay, ref costCcyDisplay, value); }
        }
        /// <summary>
        /// 费用金额
        /// </summary>
        private string epnsAmt;

        /// <summary>
        /// Holds the first cost entry's amount as returned by MoneyFormatting.FormatMoney with a
        /// precision argument of 2.
        /// </summary>
        public string EpnsAmt
        {
            get { return epnsAmt; }
            set { Set(() => EpnsAmt, ref epnsAmt, value); }
        }
        /// <summary>
        /// 延迟天数
        /// </summary>
        private string dlayDys;

        /// <summary>
        /// Copied unchanged from the first cost entry.
        /// </summary>
        public string DlayDys
        {
            get { return dlayDys; }
            set { Set(() => DlayDys, ref dlayDys, value); }
        }

        private string dlayDysStr;

        /// <summary>
        /// Despite the name, holds the first cost entry's payment date. The enterprise path
        /// reformats it from yyyyMMdd to yyyy-MM-dd; the other path takes PymDtStr as given.
        /// </summary>
        public string DlayDysStr
        {
            get { return dlayDysStr; }
            set { Set(() => DlayDysStr, ref dlayDysStr, value); }
        }

        /// <summary>
        /// 同业业务标识
        /// </summary>
        private string smBsnInd;

        /// <summary>
        /// Drives nearly every branch in this class: "0" selects the enterprise path and "1" the
        /// other loader. SetItemParam guarantees it is non-blank, defaulting to "0".
        /// </summary>
        public string SmBsnInd
        {
            get { return smBsnInd; }
            set { Set(() => SmBsnInd, ref smBsnInd, value); }
        }

        private bool isSmBsn = false;

        /// <summary>
        /// Computed once in the constructor and true only when the first cached group entry has
        /// SmBsnInd "1". It is independent of the SmBsnInd property, which falls back to "0".
        /// </summary>
        public bool IsSmBsn
        {
            get { return isSmBsn; }
            set { Set(() => IsSmBsn, ref isSmBsn, value); }
        }


        /// <summary>
        /// 交易日期
        /// </summary>
        private string txnDt;

        public string TxnDt
        {
            get { return txnDt; }
            set { Set(() => TxnDt, ref txnDt, value); }
        }
        /// <summary>
        /// 产品类型
        /// </summary>
        private string productType;

        public string ProductType
        {
            get { return productType; }
            set { Set(() => ProductType, ref productType, value); }
        }

        private string selectTxnPpsDesc;

        public string SelectTxnPpsDesc
        {
            get { return selectTxnPpsDesc; }
            set { Set(() => SelectTxnPpsDesc, ref selectTxnPpsDesc, value); }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        private string fnMktDrtnStDisplay;

        public string FnMktDrtnStDisplay
        {
            get { return fnMktDrtnStDisplay; }
            set { Set(() => FnMktDrtnStDisplay, ref fnMktDrtnStDisplay, value); }
        }

        //客户方金融市场交易协议/交易合同注册编号.
        private string frCltFnMkTnARID;

        /// <summary>
        /// Starts as the list row's id and is passed to GetRateDetailInfo. Each loader overwrites
        /// it: the enterprise path with FnMktInsnID, the other path with the returned
        /// FrCltFnMkTnARID.
        /// </summary>
        public string FrCltFnMkTnARID
        {
            get { return frCltFnMkTnARID; }
            set { Set(() => FrCltFnMkTnARID, ref frCltFnMkTnARID, value); }
        }
        //卖方/机构向客户方金融市场交易协议/交易合同注册编号
        private string sfRnFnMkTnARID;

        public string SfRnFnMkTnARID
        {
            get { return sfRnFnMkTnARID; }
            set { Set(() => SfRnFnMkTnARID, ref sfRnFnMkTnARID, value); }
        }

        //原交易编号
        private string oriTxnID;

        public string OriTxnID
        {
            get { return oriTxnID; }
            set { Set(() => OriTxnID, ref oriTxnID, value); }
        }

        //金融市场交易查询方式代码
        private string fnMkTnEnqyMtdCd;

        public string FnMkTnEnqyMtdCd
        {
            // Set to "01" in SetItemParam and copied into CurTradeInfo by BindingData.
            get { return fnMkTnEnqyMtdCd; }
            set { Set(() => FnMkTnEnqyMtdCd, ref fnMkTnEnqyMtdCd, value); }
        }

        private string selectedPdId;

        public string SelectedPdId
        {
            get { return selectedPdId; }
            set { Set(() => SelectedPdId, ref selectedPdId, value); }
        }

        private string productTypeCode;

        public string ProductTypeCode
        {
            // Taken from the list row's FnMkTnTpCd; sent as the product type in the R412 detail
            // call, the R423 file-id request and SetQueryConditionR412.
            get { return productTypeCode; }
            set { Set(() => ProductTypeCode, ref productTypeCode, value); }
        }

        private string fileID;

        public string FileID
        {
            // The loaders write the backing field fileID directly, so this setter only runs from
            // BindingData. OnExportAction reads the field.
            get { return fileID; }
            set { Set(() => FileID, ref fileID, value); }
        }

        private string costDrcDisplay;

        public string CostDrcDisplay
        {
            get { return costDrcDisplay; }
            set { Set(() => CostDrcDisplay, ref costDrcDisplay, value); }
        }

        private string costDrcCd;

        /// <summary>
        /// Keeps the raw cost direction code next to CostDrcDisplay, which holds the looked-up
        /// name.
        /// </summary>
        public string CostDrcCd
        {
            get { return costDrcCd; }
            set { Set(() => CostDrcCd, ref costDrcCd, value); }
        }

        private string allAntiEnabled;

        /// <summary>
        /// A string, not a bool: SetButtonControl writes only "True" or "False".
        /// </summary>
        public string AllAntiEnabled
        {
            get { return allAntiEnabled; }
            set { Set(() => AllAntiEnabled, ref allAntiEnabled, value); }
        }
        #endregion

        #region 构造

        /// <summary>
        /// 构造方法
        /// </summary>
        public AccountInquireDetialViewModel(IAccountInquireBllService iAccountBllService)
        {
            // Each instance owns its own RateTradeBiz, while the bll service is supplied by the
            // caller.
            rateTradeBiz = new RateTradeBiz();
            iAccountInquireBllService = iAccountBllService;
            var rtGrpInfo = SignCache.Instance.GetRtGrpInfo();
            // Short-circuits, so a null or empty group list gives false rather than an index
            // error.
            IsSmBsn = rtGrpInfo != null && rtGrpInfo.Count > 0 && rtGrpInfo[0].SmBsnInd == "1";
        }
        #endregion

        #region ViewModel
        /// <summary>
        /// 页面加载执行方法
        /// </summary>
        public override void ViewLoaded()
        {
            // Base loading runs first; the flow type is then tagged as RateTradeDetial, and
            // SubFlowType is set to that enum member's name.
            base.ViewLoaded();

            base.FlowType = FlowType.RateTradeDetial;
            base.SubFlowType = FlowType.RateTradeDetial.ToString();

        }
        /// <summary>
        /// 设置传入参数
        /// </summary>
        /// <param name="parameter">参数</param>
        public override void SetItemParam(object parameter)
        {
            // The base call always runs. The rest is skipped unless the parameter is an
            // AccountInquireListModel, so any other type leaves the page unloaded.
            base.SetItemParam(parameter);

            if (parameter != null && parameter is Velritor.Plugin.Rate.Model.AccountInquireListModel)
            {
                AccountInquireListModel model = (AccountInquireListModel)parameter;
                this.ProductTypeCode = model.FnMkTnTpCd;
                this.FrCltFnMkTnARID = model.FrCltFnMkTnARID;
                this.SfRnFnMkTnARID = model.SfRnFnMkTnARID;
                this.CurAccountInquire = (Velritor.Plugin.Rate.Model.AccountInquireListModel)parameter;
                this.FnMkTnEnqyMtdCd = "01";//客户台账查询
                // Only the first cached group entry counts. With no entries, or a blank SmBsnInd,
                // the value falls back to "0", which selects the enterprise branches below.
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    this.SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                }
                else
                { 
                    this.SmBsnInd = "0";
                }
                if (string.IsNullOrWhiteSpace(this.SmBsnInd))
                {
                    this.SmBsnInd = "0";
                }
                 // Must run after SmBsnInd is settled, because the allowed statuses depend on it.
                 // It uses the list row's status code, not the freshly loaded trade's.
                 this.SetButtonControl(model.FnMktDrtnStCd);
                //加载页面数据
                BindingEnData();
            }
        }
        #endregion ViewModel

        #region private 
        /// <summary>
        /// 企业账户查询/同业账户查询
        /// </summary>
        private void BindingEnData()
        {
            // Always true after SetItemParam. A value other than "0" or "1" runs neither loader,
            // and DetailVM is then built from whatever CurTradeInfo already holds.
            if (!string.IsNullOrWhiteSpace(this.SmBsnInd))
            {
                switch (SmBsnInd)
                {
                    case "0":
                        SetEnterpriseInfo();
                        break;
                    case "1":
                        SetSameBusInfo();
                        break;
                }
                DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);

            }
        }
        /// <summary>
        /// 企业账户信息
        /// </summary>
        private void SetEnterpriseInfo()
        {
            // Reset before the call, so a thrown exception leaves an empty model rather than the
            // previous trade. A null reply from GetRateDetailInfo leaves CurTradeInfo null.
            CurTradeInfo = new RateTradeInfoModel();

            //得到台账信息
            try
            {
                //获取账户表
                this.SetQueryConditionR412();
                // The enterprise detail uses the A0551R412 route with the row's id and product
                // type code.
                CurTradeInfo = this.rateTradeBiz.GetRateDetailInfo(FrCltFnMkTnARID, "A0551R412", productTypeCode);
                if (CurTradeInfo != null)
                {
                    // SmBsnInd is already set here, so SetContentControl makes the entrust-mode
                    // section visible on this path.
                    this.SetContentControl(CurTradeInfo.TxnPpsCd);
                    this.FnMktInsnID = CurTradeInfo.FnMktInsnID;
                    TxnDt = CurTradeInfo.TxnDt;
                    ProductType = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", CurTradeInfo.FnMkTnTpCd);
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", CurTradeInfo.TxnPpsCd);
                    // Status code "13" is shown as a single space; every other code is looked up
                    // under 147049.
                    FnMktDrtnStDisplay = CurTradeInfo.FnMktDrtnStCd == "13" ? " " : ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("147049", CurTradeInfo.FnMktDrtnStCd);
                    FrCltFnMkTnARID = CurTradeInfo.FnMktInsnID;
                    OriTxnID = CurTradeInfo.OriFwdTxnInsnID;

                    CashFlowLst = new ObservableCollection<CashFlowModel>();
                    // An empty or null list from the trade still yields an empty, non-null
                    // collection for the grid.
                    if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        CashFlowLst.AddRange(CurTradeInfo.CashFlowLst);
                    }
                    // Only the first cost entry is shown; any further entries are ignored.
                    if (CurTradeInfo.EpsInsnGRP != null && CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        this.CostCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        this.EpnsAmt = MoneyFormatting.FormatMoney(CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt, 2);
                        this.DlayDys = CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                        // An eight-digit yyyyMMdd payment date is reformatted to the dashed
                        // yyyy-MM-dd form by ParseExactValueToStr.
                        this.DlayDysStr = CurTradeInfo.EpsInsnGRP.FirstOrDefault().PymDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                        this.CostDrcDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostDrcCd);
                        this.CostDrcCd = CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostDrcCd;
                    }

                    TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
                    TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
                    // Stores the clients-end file route that OnExportAction later downloads.
                    this.fileID = CurTradeInfo.FnMktClntEndFileRte;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the field mapping is reported through
                // ProcessException with an error window; the method then returns normally.
                ex.ProcessException("台账信息获取失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 同业账户信息
        /// </summary>
        private void SetSameBusInfo()
        {
            CurTradeInfo = new RateTradeInfoModel();

            //得到台账信息
            try
            {
                // The A0541K133 route is called with an empty product type, unlike the enterprise
                // path.
                CurTradeInfo = this.rateTradeBiz.GetRateDetailInfo(FrCltFnMkTnARID, "A0541K133", "");
                if (CurTradeInfo != null)
                {
                    // A blank purpose code is stored back as "29", so SetContentControl takes the
                    // new-trade layout: IsNewCreat visible and ShowRateControl collapsed.
                    CurTradeInfo.TxnPpsCd = string.IsNullOrWhiteSpace(CurTradeInfo.TxnPpsCd) ? "29" : CurTradeInfo.TxnPpsCd;
                    this.SetContentControl(CurTradeInfo.TxnPpsCd);
                    this.FnMktInsnID = CurTradeInfo.FnMktInsnID;
                    TxnDt = CurTradeInfo.TxnDt;
                    ProductType = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", CurTradeInfo.FnMkTnTpCd);
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", CurTradeInfo.TxnPpsCd);
                    // Unlike the enterprise path, status "13" gets no special handling here.
                    FnMktDrtnStDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("147049", CurTradeInfo.FnMktDrtnStCd);
                    FrCltFnMkTnARID = CurTradeInfo.FrCltFnMkTnARID;
                    OriTxnID = CurTradeInfo.OriTxnID;

                    CashFlowLst = new ObservableCollection<CashFlowModel>();
                    if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        CashFlowLst.AddRange(CurTradeInfo.CashFlowLst);
                    }
                    if (CurTradeInfo.EpsInsnGRP != null && CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        // The currency name comes from GetParamEnNmBySrcEntIdAndVal here, where
                        // the enterprise path uses GetParamNmBySrcEntIdAndVal.
                        this.CostCcyDisplay = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        this.EpnsAmt = MoneyFormatting.FormatMoney(CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt, 2);
                        this.DlayDys = CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                        // PymDtStr is used as delivered; no date reformatting is applied.
                        this.DlayDysStr = CurTradeInfo.EpsInsnGRP.FirstOrDefault().PymDtStr;
                        this.CostDrcDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostDrcCd);
                        this.CostDrcCd = CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostDrcCd;
                    }

                    TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
                    TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
                    this.fileID = CurTradeInfo.FnMktClntEndFileRte;
                }
            }
            catch (Exception ex)
            {
                ex.ProcessException("台账信息获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 根据交易性质控制显示内容
        /// </summary>
        /// <param name="txnPpsCd"></param>
        private void SetContentControl(string txnPpsCd)
        {
            if (SmBsnInd == "0")
            {
                this.ShowEntrustMod = Visibility.Visible;
            }
            else
            {
                this.ShowEntrustMod = Visibility.Collapsed;
            }
            // A blank code leaves IsNewCreat, ShowRateControl and TitleDisplay as they were.
            if (!string.IsNullOrWhiteSpace(txnPpsCd))
            {
                switch (txnPpsCd)
                {
                    // Code 29 and any unlisted code produce the same layout.
                    case "29":
                        this.IsNewCreat = Visibility.Visible;
                        this.ShowRateControl = Visibility.Collapsed;
                        break;
                    // Codes 33, 34 and 06 share the heading for the original terms.
                    case "33":
                    case "34"://设定观察日
                    case "06"://日期/期限/费用/担保品调整
                        this.TitleDisplay = "原交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;
                    // The heading for the remaining terms.
                    case "05"://部分反平
                        this.TitleDisplay = "剩余交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;
                    // The heading for the amended terms.
                    case "14"://全额修改
                        this.TitleDisplay = "修改后交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;
                    default:
                        this.IsNewCreat = Visibility.Visible;
                        this.ShowRateControl = Visibility.Collapsed;
                        break;
                }
            }
        }
        /// <summary>
        /// 根据交易状态控制按钮显示
        /// </summary>
        /// <param name="fnMktDrtnStCd"></param>
        private void SetButtonControl(string fnMktDrtnStCd)
        {
            // Example: status "03" enables the button when SmBsnInd is "0" but disables it
            // otherwise, while "17" does the reverse. Statuses "01" and "02" enable it in both
            // cases.
            if (SmBsnInd == "0")
            {
                if (fnMktDrtnStCd == "01" || fnMktDrtnStCd == "02" || fnMktDrtnStCd == "03")
                {
                    this.AllAntiEnabled = "True";
                }
                else
                {
                    this.AllAntiEnabled = "False";
                }
            }
            else
            {
                if (fnMktDrtnStCd == "01" || fnMktDrtnStCd == "02" || fnMktDrtnStCd == "17")
                {
                    this.AllAntiEnabled = "True";
                }
                else
                {
                    this.AllAntiEnabled = "False";
                }
            }
        }
        /// <summary>
        /// 交易确认书导出
        /// </summary>
        private void TranConfimAction()
        {
            try
            {
                // A cancelled dialog returns an empty path and ends the method before any service
                // call.
                string filePath = SaveFileHelper.SaveFileDialog("交易确认书", "word文档*.docx|*.docx|word文档*.doc|*.doc");
                string FileRteNm = string.Empty;
                if (string.IsNullOrEmpty(filePath)) return;
                // The two branches call different GetFileId overloads and read different response
                // fields, FileRteNm or AtchFileNm, into the same local.
                if (SmBsnInd == "0")//如果是企业账户
                {
                    RequestA0551R423 request = new RequestA0551R423();
                    request.CstID = Environments.Instance.CurCompany.CompanyId;
                    request.FnMkTnTpCd = this.productTypeCode;//产品类型
                    // Reads CurTradeInfo, so a null trade throws here; the catch below reports it
                    // as an export failure.
                    request.FrCltFnMkTnARID = this.CurTradeInfo.FrCltFnMkTnARID;
                    ResponseA0551R423 res = this.iAccountInquireBllService.GetFileId(request);
                    if (res != null)
                    {
                        FileRteNm = res.FileRteNm;
                    }

                }
                else
                {
                    RequestA0541K653 request = new RequestA0541K653();
                    request.FnMktBsnAnlTpCd = this.CurTradeInfo.FnMktBsnAnlTpCd;//产品类型
                    // The trade's FrCltFnMkTnARID is sent as the record id for this request.
                    request.TxnRcrdID = this.CurTradeInfo.FrCltFnMkTnARID;
                    ResponseA0541K653 res = this.iAccountInquireBllService.GetFileId(request);
                    if (res != null)
                    {
                        FileRteNm = res.AtchFileNm;
                    }
                }
                // A null response or a blank name ends in the "no file id" message instead of a
                // download.
                if (!string.IsNullOrWhiteSpace(FileRteNm))
                {
                    iAccountInquireBllService.DownloadReport(FileRteNm, filePath); ;

                    ConfirmMessageBox.Show("交易确认书导出成功.");
                }
                else
                {
                    ConfirmMessageBox.Show("未获取到文件id");
                }

            }
            catch (Exception ex)
            {
                ex.ProcessException("交易确认书导出失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 全部反平
        /// </summary>
        private void AllAntiAction()
        {
            // Checked first: a trade with an existing related entrust is stopped here even if its
            // cash flows are also missing. A null CurTradeInfo passes this check and is stopped by
            // the next one.
            if (!string.IsNullOrEmpty(CurTradeInfo?.RltvEntrstID))
            {
                ConfirmMessageBox.Show("提示", "已存在关联委托，委托编号：" + CurTradeInfo.RltvEntrstID);
                return;
            }
            // Reverse flows require cash flows, so an empty or missing list stops here with a
            // message.
            if (CurTradeInfo?.CashFlowLst == null || CurTradeInfo.CashFlowLst.Count == 0)
            {
                ConfirmMessageBox.Show("未获取到现金流信息！");
                return;
            }
            PanelMsgDefinition msg = new PanelMsgDefinition()
            {
                FlowType = FlowType.RateTradeFullReverse,
                ChnNm = "全部反平",
                EngNm = "RateTradeFullReverse",
                OriginalData = CurTradeInfo
            };
            // The opened panel receives the trade through OriginalData, sent on the shared
            // PanelMsgToken, and selects its flow by FlowType RateTradeFullReverse.
            base.MessengerInstance.Send<PanelMsgDefinition>(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
        }
        /// <summary>
        /// 部分反平
        /// </summary>
        private void ParttialAntiAction()
        {
            // Same guard order as AllAntiAction; only the message wording and the flow type
            // differ.
            if (!string.IsNullOrEmpty(CurTradeInfo?.RltvEntrstID))
            {
                ConfirmMessageBox.Show("提示", "已存在关联委托，编号：" + CurTradeInfo.RltvEntrstID);
                return;
            }
            if (CurTradeInfo?.CashFlowLst == null || CurTradeInfo.CashFlowLst.Count == 0)
            {
                ConfirmMessageBox.Show("未获取到现金流信息！");
                return;
            }
            PanelMsgDefinition msg = new PanelMsgDefinition()
            {
                FlowType = FlowType.RateTradePartReverse,
                ChnNm = "部分反平",
                EngNm = "RateTradePartReverse",
                OriginalData = CurTradeInfo
            };
            // FlowType RateTradePartReverse selects the partial-reverse panel.
            base.MessengerInstance.Send<PanelMsgDefinition>(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
        }
        /// <summary>
        /// 交易修改
        /// </summary>
        private void TranAmendAction()
        {
            // Amend uses the same two guards as the reverse actions, in the same order.
            if (!string.IsNullOrEmpty(CurTradeInfo?.RltvEntrstID))
            {
                ConfirmMessageBox.Show("提示", "已存在关联委托，编号：" + CurTradeInfo.RltvEntrstID);
                return;
            }
            if (CurTradeInfo?.CashFlowLst == null || CurTradeInfo.CashFlowLst.Count == 0)
            {
                ConfirmMessageBox.Show("未获取到现金流信息！");
                return;
            }
            PanelMsgDefinition msg = new PanelMsgDefinition()
            {
                FlowType = FlowType.RateTradeModify,
                ChnNm = "交易修改",
                EngNm = "RateTradeModify",
                OriginalData = CurTradeInfo
            };
            // FlowType RateTradeModify selects the amend panel.
            base.MessengerInstance.Send<PanelMsgDefinition>(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
        }

        #region Common
        /// <summary>
        /// 加载页面数据
        /// </summary>
        private void BindingData()
        {
            // Fills a new CurTradeInfo field by field from the account query reply, instead of the
            // detail call the loaders use. On failure the empty model remains.
            CurTradeInfo = new RateTradeInfoModel();
            try
            {
                //获取账户表
                var dataSrc = SetQueryConditionR412();
                // The request depends on CurTradeInfo.FrCltFnMkTnARID, which the fresh model above
                // supplies.
                var model = iAccountInquireBllService.GetAccountInfo(dataSrc);
                if (model != null)
                {

                    TxnDt = model.TxnDt;
                    ProductType = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", model.FnMkTnTpCd);
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", model.TxnPpsCd);
                    FnMktDrtnStDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("147049", model.FnMktDrtnStCd);
                    FrCltFnMkTnARID = model.FrCltFnMkTnARID;
                    OriTxnID = model.OriTxnID;
                    // The Convert calls throw on values they cannot parse; such failures fall into
                    // the catch below and stop the remaining mapping.
                    CurTradeInfo.BOPNmlPnAmt = Convert.ToDecimal(model.BOPNmlPnAmt);
                    CurTradeInfo.AmrzInd = model.AmrzInd;
                    CurTradeInfo.NmlPnpCcyCd = model.NmlPnpCcyCd;
                    CurTradeInfo.AmrzTpCd = model.AmrzTpCd;
                    CurTradeInfo.AmrzPnAmt = Convert.ToDecimal(model.AmrzPnAmt);
                    CurTradeInfo.ValDt = Convert.ToDateTime(model.ValDt);
                    CurTradeInfo.CptlTxnExDat = Convert.ToDateTime(model.CptlTxnExDat);
                    // Copies the inquiry mode set in SetItemParam, not a value from the reply.
                    CurTradeInfo.FnMkTnEnqyMtdCd = FnMkTnEnqyMtdCd;
                    CurTradeInfo.DrwSdIntRtTpCd = model.DrwSdIntRtTpCd;
                    CurTradeInfo.DrwSdFixIR = model.DrwSdFixIR;
                    CurTradeInfo.DrwSdAcMns = model.DrwSdAcMns;
                    CurTradeInfo.DrwSdFtIRFctrCeft = model.DrwSdFtIRFctrCeft;
                    CurTradeInfo.DrwSdFtIRNm = model.DrwSdFtIRNm;
                    CurTradeInfo.DrwSdRsetDrcCd = model.DrwSdRsetDrcCd;
                    CurTradeInfo.DrwSdRsetDlayDys = model.DrwSdRsetDlayDys;
                    CurTradeInfo.DrwSdRsetFrqCd = model.DrwSdRsetFrqCd;
                    CurTradeInfo.DrwSdIntArRlCd = model.DrwSdIntArRlCd;
                    CurTradeInfo.DrwSdIntArDyExDyAdjIn = model.DrwSdIntArDyExDyAdjIn;
                    CurTradeInfo.DrwSdIntClMtdCd = model.DrwSdIntClMtdCd;
                    CurTradeInfo.DrwSdIntPyFrqCd = model.DrwSdIntPyFrqCd;
                    CurTradeInfo.DrwSdPyHolRlCd = model.DrwSdPyHolRlCd;
                    // The pay-side fields mirror the draw-side block above them, one to one.
                    CurTradeInfo.PySdIntRtTpCd = model.PySdIntRtTpCd;
                    CurTradeInfo.PySdFixIR = model.PySdFixIR;
                    CurTradeInfo.PySdAcMns = model.PySdAcMns;
                    CurTradeInfo.PySdFtIRFctrCeft = model.PySdFtIRFctrCeft;
                    CurTradeInfo.PySdFtIRNm = model.PySdFtIRNm;
                    CurTradeInfo.PySdRsetDrcCd = model.PySdRsetDrcCd;
                    CurTradeInfo.PySdRsetDlayDys = model.PySdRsetDlayDys;
                    CurTradeInfo.PySdRsetFrqCd = model.PySdRsetFrqCd;
                    CurTradeInfo.PySdIntArRlCd = model.PySdIntArRlCd;
                    CurTradeInfo.PySdIntArDyExDyAdjIn = model.PySdIntArDyExDyAdjIn;
                    CurTradeInfo.PySdIntClMtdCd = model.PySdIntClMtdCd;
                    CurTradeInfo.PySdIntPyFrqCd = model.PySdIntPyFrqCd;
                    CurTradeInfo.PySdPyHolRlCd = model.PySdPyHolRlCd;


                    if (model.FrCltIntRtEpsGRP != null && model.FrCltIntRtEpsGRP.Count > 0)
                    {
                        EpsInsnGRP ep = new EpsInsnGRP();
                        ep.CostCcyCd = model.FrCltIntRtEpsGRP.FirstOrDefault().CostCcyCd;
                        ep.EpnsAmt = model.FrCltIntRtEpsGRP.FirstOrDefault().EpnsAmt;
                    }

                    // When a flow document is listed, the first one's file route becomes FileID
                    // and is handed to DownLoadFile, which loads cash flows from a local
                    // spreadsheet.
                    if (model.FrCltIntRtRateFlowDoc != null && model.FrCltIntRtRateFlowDoc.Count > 0)
                    {
                        model.FrCltIntRtRateFlowDoc.FirstOrDefault().FileRteNm = "zh.fmk_auth.2015 - 09 - 29.102001B011443498756159305";
                        this.FileID = model.FrCltIntRtRateFlowDoc.FirstOrDefault().FileRteNm;//交易笔单据
                        this.DownLoadFile(model.FrCltIntRtRateFlowDoc.FirstOrDefault().FileRteNm);
                    }
                    // The null-conditional makes a null group compare as false, so no rate-setting
                    // list is built. StubLoCd comes from the first entry only.
                    if (model.FrCltIntRtSetGRP?.Count > 0)
                    {
                        CurTradeInfo.StubLoCd = model.FrCltIntRtSetGRP.FirstOrDefault().StubLoCd;
                        CurTradeInfo.InSNDRVTINTSETGRP = new List<InSNDRVTINTSET>();
                        foreach (FrCltIntRtSetVO set in model.FrCltIntRtSetGRP)
                        {
                            CurTradeInfo.InSNDRVTINTSETGRP.Add(new InSNDRVTINTSET
                            {
                                ZonGrdTpCd = set.PySdDrwSdInd == "0" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00"),
                                CmpdIntFrqCd = set.CmpdIntFrqCd,
                                IntIntArMtdCd = set.IntIntArMtdCd,
                                CmpdIntClMtdCd = set.CmpdIntClMtdCd,
                                IntArRlCd = set.IntArRlCd,
                                PyDayDlayDys = set.PyDayDlayDys,
                                ObsvDlayDys = set.ObsvDlayDys,
                                FnMktDlayMchsmCd = set.FnMktDlayMchsmCd,
                                IntRtLockDys = set.IntRtLockDys,
                                IdxSpclPcsgRefDys = set.IdxSpclPcsgRefDys,
                                NewBsIRtRsetDrcCd = set.NewBsIRtRsetDrcCd,
                                IntDPNBt = set.IntDPNBt
                            });
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                ex.ProcessException("台账表查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Builds the R412 query from the current company, the product type code and
        /// CurTradeInfo.FrCltFnMkTnARID. CurTradeInfo must be non-null here, or this throws.
        /// </summary>
        private RequestA0551R412 SetQueryConditionR412()
        {
            return new RequestA0551R412
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                FnMkTnTpCd = productTypeCode,
                FrCltFnMkTnARID = CurTradeInfo.FrCltFnMkTnARID,
            };
        }
        /// <summary>
        /// Despite the name, it makes no network call: it looks for an existing local spreadsheet
        /// and imports it.
        /// </summary>
        private void DownLoadFile(string fileID)
        {
            if (string.IsNullOrWhiteSpace(fileID))
            {
                return;
            }
            // The temp folder sits beside the running executable and is created on first use, even
            // when no file will be found.
            string folder = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "temp");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            // Example: fileID "abc" resolves to <exe folder>\temp\abc.xls. If that file is absent
            // the method returns silently and the cash-flow list is unchanged.
            folder = System.IO.Path.Combine(folder, fileID + ".xls");
            if (!File.Exists(folder))
            {
                return;
            }

            OnImportExeclAction(folder);
        }
        #endregion
        /// <summary>
        /// EXECL文档导入功能
        /// </summary>
        /// <param name="filePath"></param>
        private void OnImportExeclAction(string filePath)
        {
            // Parsing uses DetailVM.FtIRNmStr, so DetailVM must already exist when this runs.
            List<CashFlowModel> cashflowLst = rateTradeBiz.ImportCashFlowFromExcel(filePath, DetailVM.FtIRNmStr);
            if (cashflowLst != null)
            {
                // Replaces the whole collection rather than adding rows, so the grid shows only
                // the imported rows.
                this.CashFlowLst = new ObservableCollection<CashFlowModel>(cashflowLst);
            }
            else
            {
                ConfirmMessageBox.Show("导入数据失败！");
            }
        }
        /// <summary>
        /// 交易细节EXCEL导出功能
        /// </summary>
        private void OnExportAction()
        {
            try
            {
                // The suggested name is the cash-flow prefix followed by a 14-digit local
                // timestamp; only .xls is offered.
                string filePath = SaveFileHelper.SaveFileDialog("现金流信息_" + DateTime.Now.ToString("yyyyMMddHHmmss"), "excel文档*.xls|*.xls");
                if (!string.IsNullOrEmpty(filePath))
                {

                    // Reads the backing field that the loaders set, so the export works only after
                    // a loader found a file route.
                    if (!string.IsNullOrWhiteSpace(this.fileID))
                    {
                        iAccountInquireBllService.DownloadReport(this.fileID, filePath);
                        ConfirmMessageBox.Show("现金流信息导出成功");
                    }
                    else
                    {
                        ConfirmMessageBox.Show("未获取到文件id");
                    }
                }
            }
            catch (Exception ex)
            {

                // Dialog, download and message failures are all reported through the same handler
                // with an error window.
                ex.ProcessException("现金流信息导出失败", new ExceptonMessageWindow());

            }
        }
        #endregion
    }
}
