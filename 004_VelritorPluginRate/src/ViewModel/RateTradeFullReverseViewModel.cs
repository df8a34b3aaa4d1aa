/*
 * Screen for a full reverse trade on a selected rate derivative trade: it takes the trade from
 * navigation, shows its detail, cash flows and currency, and collects the new trade's quote mode,
 * fee amount, fee direction and delay days. The constructor loads the business date and option
 * lists; SetItemParam supplies the trade; ViewLoaded fills the panel and then the defaults. The
 * fee amount is re-formatted each time it changes. Submitting validates, builds a request copied
 * from the selected trade, and then either submits it directly or hands it to the risk warning
 * flow, depending on the group's SmBsnInd flag.
 */
namespace Velritor.Plugin.Rate.ViewModel
{
    using Velritor.Frame.CommonControl;
    using Velritor.Plugin.Rate.Bll.Business;
    using Velritor.Plugin.Rate.Model;
    using Allemex.Common.StaticData;
    using Allemex.Common.UIFrame;
    using Allemex.Common.UIFrame.Flow;
    using Allemex.Common.UIFrame.TabPanel;
    using Allemex.Communication.VO.P1.P1030C005;
    using Allemex.Core.Extension;
    using Allemex.Core.Global;
    using GalaSoft.MvvmLight.Command;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using GalaSoft.MvvmLight.Messaging;

    /// <summary>
    /// 利率衍生品-全面反向交易
    /// </summary>
    public class RateTradeFullReverseViewModel : BasePanelItemViewModel
    {
        #region Private Fields
        /// <summary>
        /// Service used for the business date, currency lookup, amount formatting, export and the
        /// final submission.
        /// </summary>
        RateTradeBiz RateTradeBiz;
        /// <summary>
        /// Currency of the selected trade, set in ShowCurTradeInfoData; the formatting and amount
        /// validation both read it, so they need the trade to be loaded first.
        /// </summary>
        CurrencyInfoModel CurCurrencyInfo;
        ParamHandler handler = ParamHandler.Instance;
        string FileName;
        /// <summary>
        /// Business date read once in the constructor; it becomes the request's EntrstStDt.
        /// </summary>
        DateTime CurBusinessDate;
        /// <summary>
        /// Composite format such as "{0:N2}", built from the currency's AgrmRsrvSnBit, for the
        /// initial fee amount.
        /// </summary>
        string CcyFormat;
        /// <summary>
        /// 正则: 大于0的整数
        /// </summary>
        Regex DlayDysRegex = new Regex("^\\+?[1-9][0-9]*$");
        /// <summary>
        /// 金额输入框验证正则
        /// </summary>
        string AmtRegex = @"^\d{0,13}(\.\d{1,RsrvSnBit})?$";
        /// <summary>
        /// Used when the currency has no RsrvSnBit decimal places: up to 13 digits and no decimal
        /// point.
        /// </summary>
        string AmtBit0Regex = @"^\d{0,13}$";
        #endregion

        #region Observable Fields
        /// <summary>
        /// 右侧产品明细VM
        /// </summary>
        RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// 右侧产品明细VM
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM { get { return detailVM; } set { Set(() => DetailVM, ref detailVM, value); } }
        /// <summary>
        /// 选中的交易
        /// </summary>
        RateTradeInfoModel curTradeInfo;
        /// <summary>
        /// 选中的交易
        /// </summary>
        public RateTradeInfoModel CurTradeInfo { get { return curTradeInfo; } set { Set(() => CurTradeInfo, ref curTradeInfo, value); } }
        /// <summary>
        /// 是否大法人
        /// </summary>
        bool isSmBsn;
        /// <summary>
        /// 是否大法人
        /// </summary>
        public bool IsSmBsn { get { return isSmBsn; } set { Set(() => IsSmBsn, ref isSmBsn, value); } }
        /// <summary>
        /// Quote mode options; choosing one decides whether the validity option below can be
        /// edited.
        /// </summary>
        ObservableCollection<Param> fnMktClntEndTxnModCdLst;
        public ObservableCollection<Param> FnMktClntEndTxnModCdLst { get { return fnMktClntEndTxnModCdLst; } set { Set(() => FnMktClntEndTxnModCdLst, ref fnMktClntEndTxnModCdLst, value); } }
        Param fnMktClntEndTxnModCd;
        public Param FnMktClntEndTxnModCd { get { return fnMktClntEndTxnModCd; } set { Set(() => FnMktClntEndTxnModCd, ref fnMktClntEndTxnModCd, value); } }
        /// <summary>
        /// True only while the chosen quote mode has ParVal "02"; it also decides whether
        /// FnMktClntEdEBADtMtdCd goes into the request.
        /// </summary>
        bool isEnableFnMktClntEdEBADtMtdCd;
        public bool IsEnableFnMktClntEdEBADtMtdCd { get { return isEnableFnMktClntEdEBADtMtdCd; } set { Set(() => IsEnableFnMktClntEdEBADtMtdCd, ref isEnableFnMktClntEdEBADtMtdCd, value); } }
        ObservableCollection<Param> fnMktClntEdEBADtMtdCdLst;
        public ObservableCollection<Param> FnMktClntEdEBADtMtdCdLst { get { return fnMktClntEdEBADtMtdCdLst; } set { Set(() => FnMktClntEdEBADtMtdCdLst, ref fnMktClntEdEBADtMtdCdLst, value); } }
        Param fnMktClntEdEBADtMtdCd;
        public Param FnMktClntEdEBADtMtdCd { get { return fnMktClntEdEBADtMtdCd; } set { Set(() => FnMktClntEdEBADtMtdCd, ref fnMktClntEdEBADtMtdCd, value); } }
        string comboNmlPnpCcyCdName;
        public string ComboNmlPnpCcyCdName { get { return comboNmlPnpCcyCdName; } set { Set(() => ComboNmlPnpCcyCdName, ref comboNmlPnpCcyCdName, value); } }
        ObservableCollection<Param> costDrcCdLst;
        public ObservableCollection<Param> CostDrcCdLst { get { return costDrcCdLst; } set { Set(() => CostDrcCdLst, ref costDrcCdLst, value); } }
        Param costDrcCd;
        public Param CostDrcCd { get { return costDrcCd; } set { Set(() => CostDrcCd, ref costDrcCd, value); } }
        string epnsAmt;
        public string EpnsAmt { get { return epnsAmt; } set { Set(() => EpnsAmt, ref epnsAmt, value); } }
        string dlayDys;
        public string DlayDys { get { return dlayDys; } set { Set(() => DlayDys, ref dlayDys, value); } }
        string tradeDirectLeftStr;
        public string TradeDirectLeftStr { get { return tradeDirectLeftStr; } set { Set(() => TradeDirectLeftStr, ref tradeDirectLeftStr, value); } }
        string tradeDirectRightStr;
        public string TradeDirectRightStr { get { return tradeDirectRightStr; } set { Set(() => TradeDirectRightStr, ref tradeDirectRightStr, value); } }
        /// <summary>
        /// 右侧表格数据
        /// </summary>
        ObservableCollection<CashFlowModel> cashFlowLst;
        /// <summary>
        /// 右侧表格数据
        /// </summary>
        public ObservableCollection<CashFlowModel> CashFlowLst { get { return cashFlowLst; } set { Set(() => CashFlowLst, ref cashFlowLst, value); } }
        /// <summary>
        /// 是否可提交
        /// </summary>
        bool isCanSubmit;
        /// <summary>
        /// 是否可提交
        /// </summary>
        public bool IsCanSubmit { get { return isCanSubmit; } set { Set(() => IsCanSubmit, ref isCanSubmit, value); } }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RateTradeFullReverseViewModel()
        {
            // The service must exist before the business date query below.
            RateTradeBiz = new RateTradeBiz();
            CashFlowLst = new ObservableCollection<CashFlowModel>();
            #region 查询最新交易日
            var d = RateTradeBiz.GetCurBusinessDate();
            // Without a business date the page cannot be built: the constructor throws instead of
            // leaving CurBusinessDate at its default.
            if (d != null)
            {
                CurBusinessDate = d.Convert2DateTime();
            }
            else
            {
                throw new Exception("未获取到交易日!");
            }
            #endregion
            #region 初始化一些数据
            InitData();

            #endregion
        }
        #endregion

        #region InitData
        /// <summary>
        /// 设置导航页传过来的参数
        /// 1 选中的交易数据
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            // The base is called first, then only a RateTradeInfoModel is accepted; any other
            // parameter leaves CurTradeInfo as it was.
            base.SetItemParam(parameter);
            if (parameter != null && parameter is RateTradeInfoModel)
            {
                CurTradeInfo = (RateTradeInfoModel)parameter;
                //此类型页面，交易方向字段随调用方式变动
                CurTradeInfo.TxnPpsCd = "06";
                ShowCurTradeInfoData();
            }
        }

        void InitData()
        {
            // Reads the flag from the first group entry; only the value "1" counts as true.
            IsSmBsn = Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1";
            FnMktClntEndTxnModCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156406"));
            FnMktClntEdEBADtMtdCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156407"));
            CostDrcCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("114296"));
            // Submission is allowed from the start and is turned off only after a successful
            // direct submission.
            IsCanSubmit = true;
        }

        /// <summary>
        /// 页面初次展示
        /// </summary>
        public override void ViewLoaded()
        {
            // The flow type is set here, when the view loads.
            base.ViewLoaded();
            FlowType = FlowType.RateTradeFullReverse;
            SubFlowType = FlowType.RateTradeFullReverse.ToString();

            // The panel is filled again on load and must come before SetInitValue, which needs
            // CcyFormat and CurCurrencyInfo; both steps rely on CurTradeInfo having been set
            // through SetItemParam.
            ShowCurTradeInfoData();
            SetInitValue();
        }
        /// <summary>
        /// 处理初始化右侧面板数据
        /// </summary>
        private void ShowCurTradeInfoData()
        {
            // A new detail view model is created each time, so it always shows the current
            // CurTradeInfo.
            DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            //币种名称
            ComboNmlPnpCcyCdName = Allemex.Common.StaticData.ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", CurTradeInfo.NmlPnpCcyCd);
            //查询币种信息
            CurCurrencyInfo = RateTradeBiz.GetSelectedCurrencyInfo(CurTradeInfo.NmlPnpCcyCd);
            //金额格式化字符串
            CcyFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
            //交易方向
            TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
            TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
            //现金流
            if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
            {
                // The list is copied into a new collection so the grid and the export work on this
                // page's own list; a null or empty source gives an empty list.
                CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
            }
            else
            {
                CashFlowLst = new ObservableCollection<CashFlowModel>();
            }
        }

        /// <summary>
        /// 设置初始化值
        /// </summary>
        void SetInitValue()
        {
            // The fee starts at zero, formatted to the currency's AgrmRsrvSnBit places, e.g.
            // "0.00" for two places.
            EpnsAmt = string.Format(CcyFormat, RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, decimal.Zero));
            DlayDys = "2";
            // The defaults are matched by display name; a name missing from its list gives null.
            FnMktClntEndTxnModCd = FnMktClntEndTxnModCdLst.FirstOrDefault(n => n.ParmNm == "询价交易");//询价交易
            FnMktClntEdEBADtMtdCd = FnMktClntEdEBADtMtdCdLst.FirstOrDefault(n => n.ParmNm == "当日有效");//当日有效
            // A fee direction already chosen is kept on later loads; only a null one gets the
            // default.
            CostDrcCd = CostDrcCd ?? CostDrcCdLst.FirstOrDefault(n => n.ParmNm == "本方支付"); //付费方向
        }
        #endregion

        protected override void PropertyChangedEx(string propertyName)
        {
            // Changing the quote mode updates whether the validity option can be edited.
            if ("FnMktClntEndTxnModCd" == propertyName)
            {
                OnFnMktClntEndTxnModCdChangeAction();
            }
            if ("EpnsAmt" == propertyName)
            {
                // Invalid text stays as typed so that the validation message can show.
                if (!Validate(ValidationAmtRule)) { return; }
                decimal nmlPnAmt;
                if (!string.IsNullOrEmpty(EpnsAmt) && decimal.TryParse(EpnsAmt, out nmlPnAmt))
                {
                    // Example with AgrmRsrvSnBit 2: typing "1234.5" gives "{0:N2}" of the
                    // formatted value, "1,234.50".
                    nmlPnAmt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, EpnsAmt.Object2Decimal());
                    var tmp = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", nmlPnAmt);
                    // The value is only assigned when the text differs, because the assignment
                    // raises this handler again; "1,234.50" parses and formats to itself, which
                    // ends the loop.
                    if (tmp != EpnsAmt)
                    {
                        EpnsAmt = tmp;
                    }
                }
            }
        }

        /// <summary>
        /// 报价方式改变事件
        /// </summary>
        private void OnFnMktClntEndTxnModCdChangeAction()
        {
            // Only ParVal "02" enables it; other modes disable it and leave it out of the request.
            IsEnableFnMktClntEdEBADtMtdCd = FnMktClntEndTxnModCd.ParVal == "02";//Request报价
        }

        ICommand exportExeclCommand;
        public ICommand ExportExeclCommand => exportExeclCommand
            ?? (exportExeclCommand = new RelayCommand(OnExportExeclAction));
        /// <summary>
        /// 导出Execl:现金流
        /// </summary>
        private void OnExportExeclAction()
        {
            // The default file name carries a yyyyMMddHHmmss timestamp and the dialog opens in the
            // Downloads folder under the user profile.
            var filedialog = new Microsoft.Win32.SaveFileDialog();
            filedialog.FileName = string.Format("利率现金流{0}.xls", DateTime.Now.ToString("yyyyMMddHHmmss"));
            filedialog.Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx";
            string downloadspath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            filedialog.InitialDirectory = downloadspath;//显示该路径的文件
            if (filedialog.ShowDialog() == true)
            {
                FileName = filedialog.FileName;
                // A snapshot of the displayed cash flows is exported; the service's bool result
                // picks the success or failure message, and cancelling the dialog does nothing.
                if (RateTradeBiz.ExportCashFlowExcel(CashFlowLst.ToList(), FileName))
                {
                    ConfirmMessageBox.Show("导出模板成功！");
                }
                else
                {
                    ConfirmMessageBox.Show("导出模板失败！");
                }
            }
        }

        #region SubmitFullReverse
        RateTradeInfoModel CreateFullReverseTradeInfo()
        {
            RateTradeInfoModel req = new RateTradeInfoModel();
            // The request starts from a copy mapped from the selected trade, and the fields below
            // are then set for the new trade.
            req = Mapper.Map<RateTradeInfoModel, RateTradeInfoModel>(CurTradeInfo);
            // No trade number is sent; for a direct submission the number returned by the service
            // is filled in afterwards.
            req.FnMktInsnID = null;//交易编号，传空
            req.FnMktClntEndTxnModCd = FnMktClntEndTxnModCd.ParVal;
            req.FnMktClntEdEBADtMtdCd = IsEnableFnMktClntEdEBADtMtdCd ? FnMktClntEdEBADtMtdCd.ParVal : null;
            req.FnMkTnEnqyMtdCd = "03";//交易方式
            req.TxnPpsCd = "06";//交易目的
            // Links the new trade to the selected trade's front end trade number.
            req.OriTxnID = CurTradeInfo.FrCltFnMkTnARID;//原交易编号填入“前端系统交易编号”  
            req.EntrstStDt = CurBusinessDate.ToString("yyyyMMdd");//委托生效日期
            req.CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;//客户名称
            // Customer fields come from the current company, and the institution fields come from
            // the first group entry.
            req.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId; ;//客户账号
            req.HdlInsID = Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].HdlInsID;//代客交易机构号
            req.OrgInstRgonCd = Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].OrgInstRgonCd;//代客交易机构所在地区
            req.AprvPsnID = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprId;//授权人编号
            req.AprvPsnNm = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;//授权人名称
            req.WFEXTRPID = "1001";//工作流外部报表类型
            req.WFEXTRPSTNM = "";//工作流外部报表状态名称
            req.EpsInsnGRP = new List<EpsInsnGRP>();
            // A single fee entry is built from the page inputs in the trade's own currency;
            // EpnsAmt is sent as the formatted text, thousands separators included.
            var epsInsnGRP = new EpsInsnGRP() { DlayDys = DlayDys, CostDrcCd = CostDrcCd.ParVal, CostCcyCd = CurTradeInfo.NmlPnpCcyCd, EpnsAmt = EpnsAmt, CostTpCd = "24" };
            req.EpsInsnGRP.Add(epsInsnGRP);
            req.CashFlowLst = CashFlowLst.ToList();
            return req;
        }
        ICommand submitFullReverseCommand;
        public ICommand SubmitFullReverseCommand => submitFullReverseCommand
            ?? (submitFullReverseCommand = new RelayCommand(OnSubmitFullReverseAction));

        /// <summary>
        /// 发起交易
        /// </summary>
        void OnSubmitFullReverseAction()
        {
            #region 输入验证
            // The full reverse rule set adds the sign and delay day checks to the format check.
            if (!Validate(ValidationFullReverseRule))
            {
                return;
            }
            #endregion

            var req = CreateFullReverseTradeInfo();
            //获取是否大法人
            var isSmBsnInd = Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1";
            if (isSmBsnInd)
            {
                // An empty or null trade number leaves the page unchanged, with no message and
                // submission still enabled.
                string tradeID = RateTradeBiz.TradeFullReverse(req); //交易成功后返回交易号
                if (!string.IsNullOrEmpty(tradeID))//如果交易号非空
                {
                    req.FnMktInsnID = tradeID;
                    Dictionary<string, string> tradeId = new Dictionary<string, string>();
                    tradeId.Add("交易编号", req.FnMktInsnID);
                    ConfirmMessageBox.ShowAttach("委托成功", "发起委托成功", tradeId, null, MessageBoxButton.OK);
                    // Submission is turned off once a trade number has been returned.
                    IsCanSubmit = false;
                }
            }
            else
            {
                //非大法人报风险揭示工作流
                PanelMsgDefinition echoMsg = new PanelMsgDefinition()
                {
                    FlowType = FlowType.RateRiskWarning,
                    ChnNm = "企业客户风险揭示",
                    EngNm = "RateRiskWarning",
                    OriginalData = req,
                };
                // In this branch nothing is submitted here; the built request goes to the risk
                // warning flow as OriginalData, through the application's panel message token.
                MessengerInstance.Send<PanelMsgDefinition>(echoMsg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
            }
        }
        #endregion

        #region 校验
        /// <summary>
        /// 验证规则定义
        /// </summary>
        protected override void SetValidtionRule()
        {
            // The default and amount rule sets run the same format check; the amount set is the
            // one used while typing.
            base.RuleSet(defaultRuleSetName, new Action(() =>
            {
                //金额小数点后位数验证
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");

            }));
            base.RuleSet(ValidationAmtRule, new Action(() =>
            {
                //金额小数点后位数验证
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
            }));
            base.RuleSet(ValidationFullReverseRule, new Action(() =>
            {
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => EpnsAmt).When(() => ValidateEpnsAmt(EpnsAmt)).WithMessge("前端费金额必须是大于等于0");
                // Delay days are checked only when a fee amount is present: "2" and "+3" pass,
                // while "0", "" and "1.5" fail the regex.
                RuleFor(() => DlayDys).When(() => ValidateDlayDys(DlayDys)).WithMessge("前端费金额非空时，必须是大于等于0的整数");
            }));
        }
        /// <summary>
        /// 金额小数点后位数校验
        /// </summary>
        bool LFValidateAmt(string amt)
        {
            // Each helper here returns true for a value its rule message rejects; an empty amount
            // fails none of the format checks.
            if (string.IsNullOrEmpty(amt))
            {
                return false;
            }
            else
            {
                // Commas are removed first so that formatted text such as "1,234.50" is checked as
                // "1234.50".
                amt = amt.Replace(",", "");
                string regex;
                // RsrvSnBit, not the AgrmRsrvSnBit used for display, sets the allowed decimal
                // places. With "2" the pattern becomes ^\d{0,13}(\.\d{1,2})?$, which accepts
                // "1234.5" and rejects "1.234"; with "0" or no number, "12.5" is rejected.
                if (CurCurrencyInfo.RsrvSnBit.Object2Int(0) > 0)
                {
                    regex = AmtRegex.Replace("RsrvSnBit", CurCurrencyInfo.RsrvSnBit);
                }
                else
                {
                    regex = AmtBit0Regex;
                }

                return !Regex.IsMatch(amt, regex);
            }
        }
        bool ValidateEpnsAmt(string epnsAmt)
        {
            decimal result;
            // Text that does not parse counts as invalid, and so does any negative value; zero and
            // positive values pass.
            if (decimal.TryParse(epnsAmt, out result))
            {
                if (result < decimal.Zero)
                    return true;
                else
                    return false;
            }
            return true;
        }

        bool ValidateDlayDys(string dlayDys)
        {
            // DlayDysRegex requires an optional '+', then a digit from 1 to 9, then any digits.
            return !string.IsNullOrEmpty(EpnsAmt) && !DlayDysRegex.IsMatch(dlayDys);
        }

        /// <summary>
        /// Names of the rule sets that Validate takes; they must match the names registered in
        /// SetValidtionRule.
        /// </summary>
        readonly string ValidationAmtRule = "ValidationAmtRule";
        readonly string ValidationFullReverseRule = "ValidationFullReverseRule";
        #endregion
    }
}
