/*
 * Drives the screen for changing an existing interest-rate trade, from loading its terms to
 * submitting the change request. The constructor reads the business date and fills the option
 * lists. SetItemParam then receives the trade, which must happen before ViewLoaded, because
 * ShowCurTradeInfoData reads CurTradeInfo throughout and sets CurCurrencyInfo and CcyFormat for
 * SetInitValue. After loading, PropertyChangedEx reacts to edits: it reformats the fee amount and
 * regenerates the cash-flow table through CreateModifyTradeInfo. On submit, CreateModifyTradeInfo
 * copies the trade, overlays the screen state, and either sends the result straight to the
 * business layer or forwards it to a risk-warning panel by messenger.
 */
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Communication;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Utils.Json;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Most calculation inputs come in left/right pairs of selections. Which side of the trade (pay
    /// or draw) each slot stands for is decided per trade in ShowCurTradeInfoData and mapped back
    /// in CreateModifyTradeInfo.
    /// </summary>
    public class RateTradeModifyViewModel : Allemex.Common.UIFrame.TabPanel.BasePanelItemViewModel
    {

        #region 变量和集合
        /// <summary>
        /// Created in the constructor and used for the business date, currency lookup, amount
        /// formatting, Excel export and the direct submit path.
        /// </summary>
        private RateTradeBiz RateTradeBiz = null;
        ParamHandler handler = ParamHandler.Instance;
        /// <summary>
        /// Keyed by floating-rate index name. Each value is a JSON object string with positional
        /// keys "#1" to "#8", filled in InitAssemblyRules and read back in OnFtIRNmChangeAction.
        /// </summary>
        Dictionary<string, string> AssemblyRuleDic = new Dictionary<string, string>();//从其他地方搬过来的
        Dictionary<string, string> CcyDic = new Dictionary<string, string>();//从其他地方搬过来的
        /// <summary>
        /// 当前交易的币种信息
        /// </summary>
        private CurrencyInfoModel CurCurrencyInfo = null;
        /// <summary>
        /// Holds the path chosen in the last export dialog; it is overwritten on each successful
        /// dialog.
        /// </summary>
        string FileName = "";
        /// <summary>
        /// Set once in the constructor and sent as the yyyyMMdd trade date in every request built
        /// by CreateModifyTradeInfo.
        /// </summary>
        DateTime CurBusinessDate;
        /// <summary>
        /// A composite format such as "{0:N2}" built from the currency's AgrmRsrvSnBit in
        /// ShowCurTradeInfoData. SetInitValue uses it, so it is only valid after that method has
        /// run.
        /// </summary>
        string CcyFormat;
        /// <summary>
        /// Both settings models are picked from the trade's InSNDRVTINTSETGRP in
        /// ShowCurTradeInfoData and handed to the rate-setting dialogs. Either stays null when the
        /// trade has no matching entry.
        /// </summary>
        private InSNDRVTINTSET FixedRateSettingMdl = null;
        private InSNDRVTINTSET FloatRateSettingMdl = null;
        #endregion
        #region 公有属性
        /// <summary>
        /// Replaced with a new detail view model for each trade shown. Its FtIRNmStr is read by the
        /// reset-delay validation rule.
        /// </summary>
        private RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// 成交详情
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get { return detailVM; }
            // The MVVM Light Set helper stores the value and raises PropertyChanged for the named
            // property. The other properties here follow the same pattern, and their names are
            // matched as strings in PropertyChangedEx.
            set { Set(() => DetailVM, ref detailVM, value); }
        }
        /// <summary>
        /// Assigned from the panel parameter in SetItemParam. It is the source of every initial
        /// screen value and the base object that CreateModifyTradeInfo maps before overlaying
        /// edits.
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        /// <summary>
        /// 当前aging申请信息
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set { Set(() => CurTradeInfo, ref curTradeInfo, value); }
        }
        /// <summary>
        /// 是否是小企业
        /// </summary>
        private bool isSmBsn;
        /// <summary>
        /// Set in InitData from the first route-group entry's SmBsnInd. The submit path re-reads
        /// the cache rather than this property.
        /// </summary>
        public bool IsSmBsn
        {
            get { return isSmBsn; }
            set { Set(() => IsSmBsn, ref isSmBsn, value); }
        }

        /// <summary>
        /// Quote-mode options loaded from parameter source "156406". The selected item decides
        /// whether the validity-method choice below is enabled.
        /// </summary>
        private ObservableCollection<Param> fnMktClntEndTxnModCdLst;
        public ObservableCollection<Param> FnMktClntEndTxnModCdLst
        {
            get { return fnMktClntEndTxnModCdLst; }
            set { Set(() => FnMktClntEndTxnModCdLst, ref fnMktClntEndTxnModCdLst, value); }
        }
        private Param fnMktClntEndTxnModCd;
        public Param FnMktClntEndTxnModCd
        {
            get { return fnMktClntEndTxnModCd; }
            set { Set(() => FnMktClntEndTxnModCd, ref fnMktClntEndTxnModCd, value); }
        }
        private bool isEnableFnMktClntEdEBADtMtdCd;
        /// <summary>
        /// True only while the selected quote mode has ParVal "02". When it is false,
        /// CreateModifyTradeInfo sends null for the validity method instead of the selection.
        /// </summary>
        public bool IsEnableFnMktClntEdEBADtMtdCd
        {
            get { return isEnableFnMktClntEdEBADtMtdCd; }
            set { Set(() => IsEnableFnMktClntEdEBADtMtdCd, ref isEnableFnMktClntEdEBADtMtdCd, value); }
        }
        private ObservableCollection<Param> fnMktClntEdEBADtMtdCdLst;
        public ObservableCollection<Param> FnMktClntEdEBADtMtdCdLst
        {
            get { return fnMktClntEdEBADtMtdCdLst; }
            set { Set(() => FnMktClntEdEBADtMtdCdLst, ref fnMktClntEdEBADtMtdCdLst, value); }
        }
        private Param fnMktClntEdEBADtMtdCd;
        public Param FnMktClntEdEBADtMtdCd
        {
            get { return fnMktClntEdEBADtMtdCd; }
            set { Set(() => FnMktClntEdEBADtMtdCd, ref fnMktClntEdEBADtMtdCd, value); }
        }
        private string comboNmlPnpCcyCdName;
        /// <summary>
        /// Holds the English parameter name of the trade's notional currency code, looked up in
        /// ShowCurTradeInfoData.
        /// </summary>
        public string ComboNmlPnpCcyCdName
        {
            get { return comboNmlPnpCcyCdName; }
            set { Set(() => ComboNmlPnpCcyCdName, ref comboNmlPnpCcyCdName, value); }
        }
        private ObservableCollection<Param> costDrcCdLst;
        /// <summary>
        /// Cost-direction options. SetInitValue keeps an existing selection and otherwise picks the
        /// entry named "本方支付".
        /// </summary>
        public ObservableCollection<Param> CostDrcCdLst
        {
            get { return costDrcCdLst; }
            set { Set(() => CostDrcCdLst, ref costDrcCdLst, value); }
        }
        private Param costDrcCd;
        public Param CostDrcCd
        {
            get { return costDrcCd; }
            set { Set(() => CostDrcCd, ref costDrcCd, value); }
        }
        private string epnsAmt;
        /// <summary>
        /// Fee amount kept as display text with thousands separators. Every change is re-validated
        /// and reformatted in PropertyChangedEx.
        /// </summary>
        public string EpnsAmt
        {
            get { return epnsAmt; }
            set { Set(() => EpnsAmt, ref epnsAmt, value); }
        }
        private string dlayDys;
        /// <summary>
        /// Payment delay days for the fee, defaulted to "2" on load. It is only checked against
        /// DlayDysRegex when EpnsAmt is non-empty.
        /// </summary>
        public string DlayDys
        {
            get { return dlayDys; }
            set { Set(() => DlayDys, ref dlayDys, value); }
        }
        private string tradeDirectLeftStr;
        /// <summary>
        /// Copied unchanged from the trade on load and never written back into the request.
        /// </summary>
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
        private ObservableCollection<Param> intArRlCdLst;
        /// <summary>
        /// Day-count options from parameter source "125837". The left and right selections are
        /// matched either by ParVal from the stored trade or by ParmNm from the index rule table.
        /// </summary>
        public ObservableCollection<Param> IntArRlCdLst
        {
            get { return intArRlCdLst; }
            set { Set(() => IntArRlCdLst, ref intArRlCdLst, value); }
        }
        private Param intArRlCdLeft;
        public Param IntArRlCdLeft
        {
            get { return intArRlCdLeft; }
            set { Set(() => IntArRlCdLeft, ref intArRlCdLeft, value); }
        }
        private Param intArRlCdRight;
        public Param IntArRlCdRight
        {
            get { return intArRlCdRight; }
            set { Set(() => IntArRlCdRight, ref intArRlCdRight, value); }
        }
        private ObservableCollection<Param> intArDyExDyAdjInLst;
        /// <summary>
        /// Holds the two fixed options built in InitData, ParVal "0" and "1". Stored trade codes
        /// other than these leave the selection null, which the full validation rule reports.
        /// </summary>
        public ObservableCollection<Param> IntArDyExDyAdjInLst
        {
            get { return intArDyExDyAdjInLst; }
            set { Set(() => IntArDyExDyAdjInLst, ref intArDyExDyAdjInLst, value); }
        }
        private Param intArDyExDyAdjInLeft;
        public Param IntArDyExDyAdjInLeft
        {
            get { return intArDyExDyAdjInLeft; }
            set { Set(() => IntArDyExDyAdjInLeft, ref intArDyExDyAdjInLeft, value); }
        }
        private Param intArDyExDyAdjInRight;
        public Param IntArDyExDyAdjInRight
        {
            get { return intArDyExDyAdjInRight; }
            set { Set(() => IntArDyExDyAdjInRight, ref intArDyExDyAdjInRight, value); }
        }
        private ObservableCollection<Param> intClMtdCdLst;
        public ObservableCollection<Param> IntClMtdCdLst
        {
            get { return intClMtdCdLst; }
            set { Set(() => IntClMtdCdLst, ref intClMtdCdLst, value); }
        }
        private Param intClMtdCdLeft;
        public Param IntClMtdCdLeft
        {
            get { return intClMtdCdLeft; }
            set { Set(() => IntClMtdCdLeft, ref intClMtdCdLeft, value); }
        }
        private Param intClMtdCdRight;
        public Param IntClMtdCdRight
        {
            get { return intClMtdCdRight; }
            set { Set(() => IntClMtdCdRight, ref intClMtdCdRight, value); }
        }
        private string rsetFrqName;
        /// <summary>
        /// Display text of the reset-frequency enum, chosen from the pay side's code when present
        /// and otherwise from the draw side's.
        /// </summary>
        public string RsetFrqName
        {
            get { return rsetFrqName; }
            set { Set(() => RsetFrqName, ref rsetFrqName, value); }
        }
        private string rsetDlayDys;
        /// <summary>
        /// Reset delay days as text. A change regenerates cash flows. On submit it must be one or
        /// two digits unless the index name is in Constants.NewIndexRateList.
        /// </summary>
        public string RsetDlayDys
        {
            get { return rsetDlayDys; }
            set { Set(() => RsetDlayDys, ref rsetDlayDys, value); }
        }
        private ObservableCollection<Param> pyFrqCdLst;
        /// <summary>
        /// Lists every value of the payment-frequency enum for the left slot, while the right slot
        /// uses the narrower PyFrqCdRightLst.
        /// </summary>
        public ObservableCollection<Param> PyFrqCdLst
        {
            get { return pyFrqCdLst; }
            set { Set(() => PyFrqCdLst, ref pyFrqCdLst, value); }
        }
        private Param pyFrqCdLeft;
        public Param PyFrqCdLeft
        {
            get { return pyFrqCdLeft; }
            set { Set(() => PyFrqCdLeft, ref pyFrqCdLeft, value); }
        }
        private ObservableCollection<Param> pyFrqCdRightLst;
        /// <summary>
        /// Rebuilt from the trade's reset frequency in OnResetFrqChangeAction. The right
        /// payment-frequency selection is looked up only in this list, so a stored code the list
        /// does not offer leaves PyFrqCdRight null.
        /// </summary>
        public ObservableCollection<Param> PyFrqCdRightLst
        {
            get { return pyFrqCdRightLst; }
            set { Set(() => PyFrqCdRightLst, ref pyFrqCdRightLst, value); }
        }
        private Param pyFrqCdRight;
        public Param PyFrqCdRight
        {
            get { return pyFrqCdRight; }
            set { Set(() => PyFrqCdRight, ref pyFrqCdRight, value); }
        }
        private ObservableCollection<Param> drvtWkCldIDLst;
        public ObservableCollection<Param> DrvtWkCldIDLst
        {
            get { return drvtWkCldIDLst; }
            set { Set(() => DrvtWkCldIDLst, ref drvtWkCldIDLst, value); }
        }
        private string drvtWkCldName;
        /// <summary>
        /// Read-only display of the trade's use-type "01" working calendars, joined with " ; ",
        /// built in ShowCurTradeInfoData.
        /// </summary>
        public string DrvtWkCldName
        {
            get { return drvtWkCldName; }
            set { Set(() => DrvtWkCldName, ref drvtWkCldName, value); }
        }

        /// <summary>
        /// Items are Param objects from the "124679" source; the string builder and
        /// CreateModifyTradeInfo both cast them back to Param. The collection starts non-null, so
        /// Clear and Add work before any trade is loaded.
        /// </summary>
        private ObservableCollection<object> selectedDrvtWkCldIDLst = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedDrvtWkCldIDLst
        {
            get { return selectedDrvtWkCldIDLst; }
            set { Set(() => SelectedDrvtWkCldIDLst, ref selectedDrvtWkCldIDLst, value); }
        }
        private string selectedDrvtWkCldIDLstStr;
        /// <summary>
        /// Holds the selected calendar names joined with " / ", rebuilt by
        /// OnSelectedDrvtWkCldIDLstChangeAction.
        /// </summary>
        public string SelectedDrvtWkCldIDLstStr
        {
            get { return selectedDrvtWkCldIDLstStr; }
            set { Set(() => SelectedDrvtWkCldIDLstStr, ref selectedDrvtWkCldIDLstStr, value); }
        }
        private ObservableCollection<Param> pyHolRlCdLst;
        public ObservableCollection<Param> PyHolRlCdLst
        {
            get { return pyHolRlCdLst; }
            set { Set(() => PyHolRlCdLst, ref pyHolRlCdLst, value); }
        }
        private Param pyHolRlCd;
        public Param PyHolRlCd
        {
            get { return pyHolRlCd; }
            set { Set(() => PyHolRlCd, ref pyHolRlCd, value); }
        }
        private bool isAutoCFGenMtd;
        /// <summary>
        /// True when the trade's CFGenMtdCd is "04". Only then does OnReLoadCashFlowLstAction
        /// regenerate the table and the payment-frequency rules demand a selection.
        /// </summary>
        public bool IsAutoCFGenMtd
        {
            get { return isAutoCFGenMtd; }
            set { Set(() => IsAutoCFGenMtd, ref isAutoCFGenMtd, value); }
        }
        private ObservableCollection<CashFlowModel> cashFlowLst;
        /// <summary>
        /// Bound cash-flow table. It is either replaced with the trade's stored list or cleared and
        /// refilled in place by regeneration.
        /// </summary>
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get { return cashFlowLst; }
            set { Set(() => CashFlowLst, ref cashFlowLst, value); }
        }

        /// <summary>
        /// Accepts "0" or a positive integer without leading zeros: "0" and "15" pass, while "07",
        /// "-1" and an empty string fail.
        /// </summary>
        private Regex DlayDysRegex = new Regex("^(0|[1-9][0-9]*)$");//付息延迟天数

        /// <summary>
        /// One or two digits, so 0 to 99; "05" passes and "100" fails.
        /// </summary>
        private Regex RsetDlayDysRegex = new Regex("^[0-9]{1,2}$");//利率重置延迟天数


        /// <summary>
        /// Template whose literal text RsrvSnBit is replaced by the currency's decimal count in
        /// LFValidateAmt. For RsrvSnBit "2" it becomes ^\d{0,13}(\.\d{1,2})?$, which accepts
        /// "1234567890123.45" and rejects "1.234".
        /// </summary>
        private string AmtRegex = @"^\d{0,13}(\.\d{1,RsrvSnBit})?$";

        /// <summary>
        /// Used when the currency has no decimal places: up to 13 digits and nothing else, so
        /// "100.5" fails. An empty string also matches.
        /// </summary>
        private string AmtBit0Regex = @"^\d{0,13}$";

        /// <summary>
        /// Names of the rule sets registered in SetValidtionRule and passed to Validate: the
        /// amount-only check runs on each fee edit, the full set on submit.
        /// </summary>
        private readonly string ValidationAmtRule = "ValidationAmtRule";
        private readonly string ValidationFullReverseRule = "ValidationFullReverseRule";

        private Visibility rateSetBtnVisibility;
        /// <summary>
        /// Visible only when the index name is in Constants.NewIndexRateList, set at the end of
        /// OnFtIRNmChangeAction.
        /// </summary>
        public Visibility RateSetBtnVisibility
        {
            get { return rateSetBtnVisibility; }
            set { Set(() => RateSetBtnVisibility, ref rateSetBtnVisibility, value); }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RateTradeModifyViewModel()
        {
            // The rule dictionary is filled before anything else, so later loading steps can look
            // index names up in it.
            InitAssemblyRules();

            this.RateTradeBiz = new RateTradeBiz();
            CashFlowLst = new ObservableCollection<CashFlowModel>();
            // A null result throws, so the panel cannot be constructed without a current business
            // date.
            var curBusinessDate = this.RateTradeBiz.GetCurBusinessDate();
            if (curBusinessDate != null)
            
            {
                CurBusinessDate = curBusinessDate.Convert2DateTime();
            }
            else
            {
                throw new Exception("未获取到交易日!");
            }
            // CurTradeInfo is not yet set at this point, so InitData only fills option lists and
            // reads cached sign-in data.
            this.InitData();
        }

        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            // Any other parameter type is ignored and leaves CurTradeInfo unset, yet ViewLoaded
            // depends on it being assigned here.
            if (parameter != null && parameter is RateTradeInfoModel)
            {
                CurTradeInfo = (RateTradeInfoModel)parameter;
                // The cast keeps the same reference, so this changes the caller's model object as
                // well. CreateModifyTradeInfo assigns the same value again.
                CurTradeInfo.TxnPpsCd = "14";//交易用途:代客,17变更
            }
        }

        private void InitData()
        {
            // Reads the first entry of the cached route-group list, so at least one entry is
            // expected.
            IsSmBsn = (SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1");
            FnMktClntEndTxnModCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156406"));
            // The default quote mode is found by display name, and the enable flag is then set by
            // the explicit call.
            FnMktClntEndTxnModCd = FnMktClntEndTxnModCdLst.FirstOrDefault(n => n.ParmNm == "询价交易");
            OnFnMktClntEndTxnModCdChangeAction();

            // Validity-method options from source "156407", with "当日有效" preselected by display
            // name.
            FnMktClntEdEBADtMtdCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156407"));
            FnMktClntEdEBADtMtdCd = FnMktClntEdEBADtMtdCdLst.FirstOrDefault(n => n.ParmNm == "当日有效");


            IntArRlCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("125837"));//计息惯例


            // The counter only matters for the enum loop below; the two fixed options carry
            // literal SeqNo values.
            int seq = 0;
            IntArDyExDyAdjInLst = new ObservableCollection<Param>();//计息期调整
            IntArDyExDyAdjInLst.Add(new Param { SeqNo = "1", ParVal = "0", ParmNm = "否" });
            IntArDyExDyAdjInLst.Add(new Param { SeqNo = "2", ParVal = "1", ParmNm = "是" });


            IntClMtdCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("121105"));//计息方式



            seq = 0;
            PyFrqCdLst = new ObservableCollection<Param>();
            // Enum.GetValues yields the values sorted by their numeric value. ParVal is that value
            // padded to two digits, so a value of 3 becomes "03", and SeqNo counts from 1.
            foreach (DrwSdIntPyFrqCdEnum item in Enum.GetValues(typeof(DrwSdIntPyFrqCdEnum)))
            {
                seq++;
                PyFrqCdLst.Add(new Param
                {
                    SeqNo = seq.ToString(),
                    ParVal = ((int)item).ToString("00"),
                    ParmNm = item.GetDescription(),
                    ParmEngNm = item.ToString()
                });
            }




            // Working-calendar options from source "124679"; the same source is used to turn
            // calendar IDs into names in ShowCurTradeInfoData.
            DrvtWkCldIDLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("124679"));//工作日


            // Adjustment-rule options from "125863" and cost-direction options from "114296".
            PyHolRlCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("125863"));//调整规则
            CostDrcCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("114296"));
        }

        /// <summary>
        /// Each rule is written through string.Format into a flat JSON object. Doubled braces in
        /// the format produce literal braces, so "USD 3M LIBOR" gives {"#1":"30/360
        /// ISDA","#2":"A/360 ISDA","#3":"2",…,"#8":"单利"}. Dictionary.Add throws on a repeated key,
        /// so every index name may appear only once. Values are inserted without escaping, so they
        /// must not contain quotes or backslashes.
        /// </summary>
        private void InitAssemblyRules()
        {
            var format = "{{\"#1\":\"{0}\",\"#2\":\"{1}\",\"#3\":\"{2}\",\"#4\":\"{3}\",\"#5\":\"{4}\",\"#6\":\"{5}\",\"#7\":\"{6}\",\"#8\":\"{7}\"}}";
            AssemblyRuleDic.Add("USD 1M LIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "伦敦", "月", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("USD 3M LIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "伦敦", "季", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("USD 6M LIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "伦敦", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("GBP 1M LIBOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "伦敦", "月", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("GBP 3M LIBOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "伦敦", "季", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("GBP 6M LIBOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "伦敦", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("CHF 1M LIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "伦敦", "月", "按年", "按半年", "单利"));
            AssemblyRuleDic.Add("CHF 3M LIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "伦敦", "季", "按年", "按半年", "单利"));
            AssemblyRuleDic.Add("CHF 6M LIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "伦敦", "半年", "按年", "按半年", "单利"));
            AssemblyRuleDic.Add("JPY 1M LIBOR", string.Format(format, "A/365F ISDA", "A/360 ISDA", "2", "伦敦", "月", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("JPY 3M LIBOR", string.Format(format, "A/365F ISDA", "A/360 ISDA", "2", "伦敦", "季", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("JPY 6M LIBOR", string.Format(format, "A/365F ISDA", "A/360 ISDA", "2", "伦敦", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("EUR 1M EURIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "TARGET", "月", "按年", "按半年", "单利"));
            AssemblyRuleDic.Add("EUR 3M EURIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "TARGET", "季", "按年", "按半年", "单利"));
            AssemblyRuleDic.Add("EUR 6M EURIBOR", string.Format(format, "30/360 ISDA", "A/360 ISDA", "2", "TARGET", "半年", "按年", "按半年", "单利"));
            AssemblyRuleDic.Add("HKD 1M HIBOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "香港", "月", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("HKD 3M HIBOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "香港", "季", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("HKD 6M HIBOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "香港", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("CNY 3M SHIBOR", string.Format(format, "A/360 NAFMII", "A/360 NAFMII", "1", "北京", "季", "按季", "按季", "单利"));
            AssemblyRuleDic.Add("CNY 7D REPO", string.Format(format, "A/365 NAFMII", "A/365 NAFMII", "1", "北京", "周", "按季", "按季", "复利"));
            AssemblyRuleDic.Add("CNY 12M LPR", string.Format(format, "A/365 NAFMII", "A/365 NAFMII", "1", "北京", "年", "按季", "按年", "单利"));
            AssemblyRuleDic.Add("AUD 1M BBSW ", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "悉尼", "月", "按季", "按季", "单利"));
            AssemblyRuleDic.Add("AUD 3M BBSW", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "悉尼", "季", "按季", "按季", "单利"));
            AssemblyRuleDic.Add("AUD 6M BBSW", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "悉尼", "半年", "按季", "按半年", "单利"));
            AssemblyRuleDic.Add("CAD 1M CDOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "多伦多", "月", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("CAD 3M CDOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "多伦多", "季", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("CAD 6M CDOR", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "多伦多", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("NZD 1M BKBM BID", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "月", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("NZD 3M BKBM BID", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "季", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("NZD 6M BKBM BID", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("NZD 1M BKBM FRA", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "月", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("NZD 3M BKBM FRA", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "季", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("NZD 6M BKBM FRA", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("NZD 1M BKBM OFFER", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "月", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("NZD 3M BKBM OFFER", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "季", "按半年", "按季", "单利"));
            AssemblyRuleDic.Add("NZD 6M BKBM OFFER", string.Format(format, "A/A ISDA", "A/A ISDA", "0", "惠灵顿", "半年", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("SGD 1M SOR", string.Format(format, "A/A ISDA", "A/A ISDA", "2", "新加坡、伦敦", "月", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("SGD 3M SOR", string.Format(format, "A/A ISDA", "A/A ISDA", "2", "新加坡、伦敦", "季", "按半年", "按半年", "单利"));
            AssemblyRuleDic.Add("SGD 6M SOR", string.Format(format, "A/A ISDA", "A/A ISDA", "2", "新加坡、伦敦", "半年", "按半年", "按半年", "单利"));

            format = "{{\"#1\":\"{0}\",\"#2\":\"{1}\",\"#3\":\"{2}\"}}";
            CcyDic.Add("CNY", string.Format(format, "北京", "CNY 7D REPO", "CNY 12M LPR"));
            CcyDic.Add("USD", string.Format(format, "北京,纽约", "USD 3M LIBOR", "USD 3M LIBOR"));
            CcyDic.Add("EUR", string.Format(format, "北京,TARGET", "EUR 6M EURIBOR", "EUR 3M EURIBOR"));
            CcyDic.Add("JPY", string.Format(format, "北京,东京", "JPY 6M LIBOR", "JPY 3M LIBOR"));
            CcyDic.Add("HKD", string.Format(format, "北京,香港", "HKD 3M HIBOR", "HKD 3M HIBOR"));
            CcyDic.Add("GBP", string.Format(format, "北京,伦敦", "GBP 6M LIBOR", "GBP 3M LIBOR"));
            CcyDic.Add("AUD", string.Format(format, "北京,悉尼", "AUD 3M BBSW", "AUD 3M BBSW"));
            CcyDic.Add("CAD", string.Format(format, "北京,多伦多", "CAD 3M CDOR", "CAD 3M CDOR"));
            CcyDic.Add("CHF", string.Format(format, "北京,苏黎世", "CHF 6M LIBOR", "CHF 6M LIBOR"));
            CcyDic.Add("SGD", string.Format(format, "北京,新加坡", "SGD 3M SOR", "SGD 3M SOR"));
            CcyDic.Add("NZD", string.Format(format, "北京,惠灵顿,奥克兰", "NZD 3M BKBM FRA", "NZD 3M BKBM FRA"));
        }

        #endregion

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The flow type and sub-flow name are set before the screen is filled.
            base.FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateTradeModify;
            base.SubFlowType = "交易变更";

            // ShowCurTradeInfoData must come first because it sets CurCurrencyInfo and CcyFormat,
            // both of which SetInitValue uses.
            this.ShowCurTradeInfoData();
            this.SetInitValue();
        }

        private void SetInitValue()
        {
            // The fee starts at zero formatted for the currency, for example "0.00" with CcyFormat
            // "{0:N2}". The assignment passes through the EpnsAmt branch of PropertyChangedEx like
            // a user edit.
            this.EpnsAmt = string.Format(this.CcyFormat, RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, 0));
            this.DlayDys = "2";
            // Re-selecting the defaults on each load also resets whatever quote mode and validity
            // method were chosen before.
            this.FnMktClntEndTxnModCd = this.FnMktClntEndTxnModCdLst.FirstOrDefault(n => n.ParmNm == "询价交易");
            this.FnMktClntEdEBADtMtdCd = this.FnMktClntEdEBADtMtdCdLst.FirstOrDefault(n => n.ParmNm == "当日有效");
            // The null-coalescing keeps an existing cost direction, so only the first load picks
            // the default.
            this.CostDrcCd = this.CostDrcCd ?? this.CostDrcCdLst.FirstOrDefault(n => n.ParmNm == "本方支付");
        }
        /// <summary>
        /// 显示交易信息
        /// </summary>
        private void ShowCurTradeInfoData()
        {
            // A new detail view model is built for the trade being shown.
            DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            // Set before the assignments below, because those can reach OnReLoadCashFlowLstAction,
            // which checks this flag.
            IsAutoCFGenMtd = (CurTradeInfo.CFGenMtdCd == "04");
            // Object2Int(0) turns an unparsable code into 0 before the enum cast; a code such as
            // "04" becomes 4, and its description is shown.
            this.RsetFrqName = string.IsNullOrEmpty(CurTradeInfo.PySdRsetFrqCd) ? ((DrwSdRsetFrqCdEnum)CurTradeInfo.DrwSdRsetFrqCd.Object2Int(0)).GetDescription() : ((DrwSdRsetFrqCdEnum)CurTradeInfo.PySdRsetFrqCd.Object2Int(0)).GetDescription();
            //重置频率数据
            this.OnResetFrqChangeAction();
            // Applies the index rule defaults. Every slot those defaults touch (day count,
            // frequencies, method, reset delay) is assigned again from the stored trade in the
            // branch below, so the stored values win and the rule call mainly decides
            // RateSetBtnVisibility.
            this.OnFtIRNmChangeAction();
            this.ComboNmlPnpCcyCdName = Allemex.Common.StaticData.ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", CurTradeInfo.NmlPnpCcyCd);
            // Currency details drive three things: AgrmRsrvSnBit sets the display decimals,
            // RsrvSnBit sets validation and cash-flow decimals, and CrBtModCd is passed to
            // cash-flow generation.
            CurCurrencyInfo = this.RateTradeBiz.GetSelectedCurrencyInfo(CurTradeInfo.NmlPnpCcyCd);
            CcyFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";

            this.TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
            this.TradeDirectRightStr = CurTradeInfo.TradeDirectRight;

            #region 根据固定与浮动判断计算要素应如何绑定

            // When the pay side has no index name, the left slots show the pay side and the right
            // slots show the draw side; otherwise the sides swap. The reset delay and adjustment
            // rule are read from the side opposite the one placed on the left.
            if (string.IsNullOrEmpty(CurTradeInfo.PySdFtIRNm))
            {
                //固定端利率为空，浮动端利率非空
                this.IntArRlCdLeft = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArRlCd);//计息惯例
                this.IntArRlCdRight = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArRlCd);//计息惯例
                this.IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArDyExDyAdjIn);//法定假日调整
                this.IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArDyExDyAdjIn);//法定假日调整
                this.IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntClMtdCd);//计息方式
                this.IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntClMtdCd);//计息方式
                this.RsetDlayDys = CurTradeInfo.DrwSdRsetDlayDys;
                this.PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntPyFrqCd);//付息频率
                // Looked up in the restricted right-hand list, which OnResetFrqChangeAction has
                // already rebuilt for this trade.
                this.PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntPyFrqCd);//付息频率
                this.PyHolRlCd = PyHolRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdPyHolRlCd);//调整规则
            }
            else
            {
                //固定端利率非空，浮动端利率为空
                this.IntArRlCdLeft = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArRlCd);//计息惯例
                this.IntArRlCdRight = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArRlCd);//计息惯例
                this.IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArDyExDyAdjIn);//法定假日调整
                this.IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArDyExDyAdjIn);//法定假日调整
                this.IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntClMtdCd);//计息方式
                this.IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntClMtdCd);//计息方式
                this.RsetDlayDys = CurTradeInfo.PySdRsetDlayDys;
                this.PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntPyFrqCd);//付息频率
                this.PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntPyFrqCd);//付息频率
                this.PyHolRlCd = PyHolRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdPyHolRlCd);//调整规则
            }
            #endregion
            #region +选择工作日

            // Use-type "01" entries are only displayed. Use-type "02" entries marked PySdDrwSdInd
            // "1" become the editable selection. Two "01" calendars named A and B display as "个 A
            // ; B (工作日)".
            if (CurTradeInfo.WkCldInsnGRP != null && CurTradeInfo.WkCldInsnGRP.Count > 0)
            {
                //清空工作日选择
                SelectedDrvtWkCldIDLst.Clear();
                string FtIRWkStr = "";
                CurTradeInfo.WkCldInsnGRP.FindAll(n => n.DrvtWkCldUseTpCd == "01").ForEach(p =>
                {
                    if (string.IsNullOrEmpty(FtIRWkStr))
                    {
                        FtIRWkStr = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", p.DrvtWkCldID);
                    }
                    else
                    {
                        FtIRWkStr = FtIRWkStr + " ; " + Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", p.DrvtWkCldID);
                    }
                });
                this.DrvtWkCldName = "个 " + FtIRWkStr + " (工作日)";

                CurTradeInfo.WkCldInsnGRP.FindAll(n => n.DrvtWkCldUseTpCd == "02" && n.PySdDrwSdInd == "1").ForEach(p =>
                {
                    this.SelectedDrvtWkCldIDLst.Add(Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntIdAndVal("124679", p.DrvtWkCldID));
                });
                // Adding items does not assign the property, so PropertyChangedEx never sees the
                // name and the summary string has to be rebuilt here.
                OnSelectedDrvtWkCldIDLstChangeAction();
            }


            #endregion
            #region + 现金流表格


            //现金流表格赋值
            if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
            {
                // Any table regenerated by property changes earlier in this method is replaced
                // here by the trade's stored list, or by an empty one.
                this.CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
            }
            else
            {
                this.CashFlowLst = new ObservableCollection<CashFlowModel>();
            }
            #endregion
            // With a null group the null-conditional Count is null, and the comparison is false,
            // so the block is skipped.
            if (CurTradeInfo?.InSNDRVTINTSETGRP?.Count > 0)
            {
                // The fixed model is the first entry with a blank reset direction, and the float
                // model is the first with a non-blank one.
                this.FixedRateSettingMdl = CurTradeInfo.InSNDRVTINTSETGRP.Where(p => string.IsNullOrWhiteSpace(p.NewBsIRtRsetDrcCd)).FirstOrDefault();
                this.FloatRateSettingMdl = CurTradeInfo.InSNDRVTINTSETGRP.Where(p => !string.IsNullOrWhiteSpace(p.NewBsIRtRsetDrcCd)).FirstOrDefault();
                if (FloatRateSettingMdl != null)
                {
                    // The float model takes the first use-type "01" calendar ID as its reset
                    // holiday, or null when there is none.
                    FloatRateSettingMdl.ResetHoliday = CurTradeInfo.WkCldInsnGRP?.Where(p => p.DrvtWkCldUseTpCd == "01")?.FirstOrDefault()?.DrvtWkCldID;
                }
            }
        }
        /// <summary>
        /// 重写属性改变方法
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Frequency and reset-delay changes only set a flag, so regeneration runs once at the
            // end, after any other handling for the same property.
            bool IsNeedLoadCashFlowData = false;
            if ("FnMktClntEndTxnModCd" == propertyName)
            {
                // Re-evaluates whether the validity-method choice is enabled for the newly
                // selected quote mode.
                OnFnMktClntEndTxnModCdChangedAction();
            }
            if ("PyFrqCdLeft" == propertyName)
            {
                IsNeedLoadCashFlowData = true;
            }
            if ("PyFrqCdRight" == propertyName)
            {
                IsNeedLoadCashFlowData = true;
            }
            if ("SelectedDrvtWkCldIDLst" == propertyName)
            {
                OnSelectedDrvtWkCldIDLstChangeAction();
            }
            if ("EpnsAmt" == propertyName)
            {
                // Text that fails the amount rule is left exactly as typed so the message can show
                // against it.
                if (!this.Validate(ValidationAmtRule)) return;

                decimal d = 0;
                // Example with AgrmRsrvSnBit 2: "1234.5" is reformatted as "1,234.50", assuming
                // the business formatter returns 1234.5. That assignment re-enters this method.
                // decimal.TryParse accepts thousands separators by default, so "1,234.50" formats
                // to the same text, and the loop stops.
                if (!string.IsNullOrEmpty(EpnsAmt) && decimal.TryParse(EpnsAmt, out d))
                {
                    decimal amt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, EpnsAmt.Object2Decimal(0));
                    string str = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", amt);
                    if (str != EpnsAmt)
                    {
                        EpnsAmt = str;
                    }
                }
            }
            if ("RsetDlayDys" == propertyName)
            {
                IsNeedLoadCashFlowData = true;
            }
            // Rebuilds the cash-flow table from the current screen values.
            if (IsNeedLoadCashFlowData)
            {
                OnReLoadCashFlowLstAction();
            }
        }
        /// <summary>
        /// 本方/对手方名称变化函数
        /// </summary>
        private void OnFtIRNmChangeAction()
        {
            // With no index name on either side, the method returns and RateSetBtnVisibility keeps
            // its current value. For a new instance that value is Visible, the zero value of the
            // enum.
            if (string.IsNullOrEmpty(CurTradeInfo.PySdFtIRNm) && string.IsNullOrEmpty(CurTradeInfo.DrwSdFtIRNm))
            {
                return;
            }
            // The pay side's index name is preferred when both sides have one.
            string ftIRNmMode = string.IsNullOrEmpty(CurTradeInfo.PySdFtIRNm) ? CurTradeInfo.DrwSdFtIRNm : CurTradeInfo.PySdFtIRNm;
            // The stored rule string is checked for null or empty before it is parsed.
            string modeVal = AssemblyRuleDic.GetDictionaryValue(ftIRNmMode);//浮动利率模型
            if (!string.IsNullOrEmpty(modeVal))
            {
                // Only keys #1, #2, #3, #6, #7 and #8 have cases; #4 and #5 are parsed but unused.
                // Matching is by display name, so for "USD 3M LIBOR" the left pay frequency
                // becomes the entry named "按半年", the right one "按季", and both methods "单利". A name
                // not present in a list yields a null selection.
                Dictionary<string, string> typeDic = JsonUtil.Deserialize<Dictionary<string, string>>(modeVal);
                foreach (var kv in typeDic)
                {
                    switch (kv.Key)
                    {
                        //本方计息基础
                        case "#1":
                            this.IntArRlCdLeft = this.IntArRlCdLst.FirstOrDefault(n => n.ParmNm == kv.Value);
                            break;//计息惯例
                        //对手方计息基础
                        case "#2":
                            this.IntArRlCdRight = this.IntArRlCdLst.FirstOrDefault(n => n.ParmNm == kv.Value);
                            break;//计息惯例
                        //利率重置天数
                        case "#3":
                            this.RsetDlayDys = kv.Value;
                            break;//重置延迟天数
                        //支付频率
                        case "#6":
                            this.PyFrqCdLeft = this.PyFrqCdLst.FirstOrDefault(n => n.ParmNm == kv.Value);
                            break;//计息频率
                        //支付频率
                        case "#7":
                            // Depends on PyFrqCdRightLst having been rebuilt for this trade
                            // beforehand, as ShowCurTradeInfoData does.
                            this.PyFrqCdRight = this.PyFrqCdRightLst.FirstOrDefault(n => n.ParmNm == kv.Value);
                            break;//计息频率
                        //定盘价规则
                        case "#8":
                            this.IntClMtdCdLeft = this.IntClMtdCdLst.FirstOrDefault(n => n.ParmNm == kv.Value);//计息方式
                            this.IntClMtdCdRight = this.IntClMtdCdLst.FirstOrDefault(n => n.ParmNm == kv.Value);//计息方式
                            break;//计息方式
                    }
                }
            }


            // A name missing from the rule table still reaches this line, so the visibility always
            // follows NewIndexRateList.
            RateSetBtnVisibility = Constants.NewIndexRateList.Contains(ftIRNmMode) ? Visibility.Visible : Visibility.Collapsed;

        }
        /// <summary>
        /// 刷新现金流命令
        /// </summary>
        private ICommand reLoadCashFlowLstCommand;
        /// <summary>
        /// Created on first access and then reused, so every binding shares one command instance.
        /// </summary>
        public ICommand ReLoadCashFlowLstCommand
        {
            get
            {
                if (reLoadCashFlowLstCommand == null)
                    reLoadCashFlowLstCommand = new RelayCommand(OnReLoadCashFlowLstAction);
                return reLoadCashFlowLstCommand;
            }
        }
        /// <summary>
        /// 刷新现金流回调函数
        /// </summary>
        private void OnReLoadCashFlowLstAction()
        {
            // When cash flows are not generated automatically, the table is left untouched.
            if (IsAutoCFGenMtd)
            {
                try
                {
                    // The bound collection is emptied in place so the grid keeps the same
                    // instance.
                    CashFlowLst.ObservableCollectionSafeClear();
                    RateTradeInfoModel mdl = new RateTradeInfoModel();

                    #region  组数据
                    // The request is built after clearing, so the cash-flow list it carries is
                    // empty.
                    mdl = this.CreateModifyTradeInfo();
                    #endregion
                    // These defaults apply when no currency information is loaded yet, as happens
                    // during the early steps of ShowCurTradeInfoData.
                    int rtrnNbYr = 2;//小数位数默认2
                    string crBtModCd = "01";//默认不收付现金流
                    if (CurCurrencyInfo != null)
                    {
                        rtrnNbYr = CurCurrencyInfo.RsrvSnBit.Object2Int(0);//小数位数
                        crBtModCd = CurCurrencyInfo.CrBtModCd;//是否收付现金流
                    }

                    CashFlowTableBiz biz = new CashFlowTableBiz();
                    // The generated rows are appended one by one into the same bound collection.
                    foreach (CashFlowModel item in biz.GetCashFlowLst(mdl, rtrnNbYr, crBtModCd))
                    {
                        CashFlowLst.Add(item);
                    }
                }
                catch (Exception)
                { }
            }
        }
        /// <summary>
        /// 报价方式改变命令
        /// </summary>
        private ICommand fnMktClntEndTxnModCdChangeCommond;
        public ICommand FnMktClntEndTxnModCdChangeCommond
        {
            get
            {
                if (fnMktClntEndTxnModCdChangeCommond == null)
                    fnMktClntEndTxnModCdChangeCommond = new RelayCommand(OnFnMktClntEndTxnModCdChangeAction);
                return fnMktClntEndTxnModCdChangeCommond;
            }
        }
        /// <summary>
        /// 报价方式改变
        /// </summary>
        private void OnFnMktClntEndTxnModCdChangeAction()
        {
            // Gives the same result as OnFnMktClntEndTxnModCdChangedAction; this one is reached
            // through the command, the other through PropertyChangedEx.
            this.IsEnableFnMktClntEdEBADtMtdCd = (FnMktClntEndTxnModCd.ParVal == "02");
        }
        /// <summary>
        /// 导出表格命令
        /// </summary>
        private ICommand exportExeclCommand;
        public ICommand ExportExeclCommand
        {
            get
            {
                if (exportExeclCommand == null)
                    exportExeclCommand = new RelayCommand(OnExportExeclAction);
                return exportExeclCommand;
            }
        }
        /// <summary>
        /// 导出表格回调函数
        /// </summary>
        private void OnExportExeclAction()
        {
            // The dialog suggests a 14-digit timestamped name (yyyyMMddHHmmss) in the Downloads
            // folder under the user profile, offering .xls and .xlsx filters.
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.FileName = string.Format("利率现金流{0}.xls", DateTime.Now.ToString("yyyyMMddHHmmss"));
            fileDialog.Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx";
            string downloadPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            fileDialog.InitialDirectory = downloadPath;
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog exits here.
            if (fileDialog.ShowDialog() != true)
            {
                return;
            }
            FileName = fileDialog.FileName;
            // Exports a snapshot of the table as it currently stands, and the returned flag
            // chooses between the success and failure message.
            if (RateTradeBiz.ExportCashFlowExcel(CashFlowLst.ToList(), FileName))
            {
                ConfirmMessageBox.Show("导出模板成功！");
            }
            else
            {
                ConfirmMessageBox.Show("导出模板失败！");
            }
        }

        /// <summary>
        /// 生成变更请求数据
        /// </summary>
        /// <returns></returns>
        private RateTradeInfoModel CreateModifyTradeInfo()
        {
            RateTradeInfoModel tradeInfo = new RateTradeInfoModel();
            tradeInfo.FnMkTnEnqyMtdCd = "03";//成交方式改为询价成交
            // The mapped copy of CurTradeInfo is the object that gets returned. Fields not
            // reassigned below keep the mapped values.
            tradeInfo = Mapper.Map<RateTradeInfoModel, RateTradeInfoModel>(CurTradeInfo);
            // Cleared so the request is not taken as an existing deal; the direct submit path
            // fills it from the returned ID.
            tradeInfo.FnMktInsnID = null;//改为批量成交后，此字段不为空，为了区分是否是成交，置为空
            #region 本方信息
            tradeInfo.FnMktClntEndTxnModCd = FnMktClntEndTxnModCd.ParVal;//报价方式 01-自动；02-询价
            tradeInfo.FnMktClntEdEBADtMtdCd = IsEnableFnMktClntEdEBADtMtdCd ? FnMktClntEdEBADtMtdCd.ParVal : null;//当报价方式为02时，报价方式有效期方式
            tradeInfo.FnMkTnEnqyMtdCd = "03";
            tradeInfo.TxnPpsCd = "14";
            // Links the change request to the trade being changed, through that trade's
            // FrCltFnMkTnARID.
            tradeInfo.OriTxnID = CurTradeInfo.FrCltFnMkTnARID;
            #endregion
            #region 交易双方通用信息
            // Trade date, customer and operator come from the current session rather than from the
            // stored trade.
            tradeInfo.EntrstStDt = this.CurBusinessDate.ToString("yyyyMMdd");//交易日期
            tradeInfo.CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;//客户名称
            tradeInfo.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;//客户代码

            // Both organisation fields read the first cached route-group entry.
            tradeInfo.HdlInsID = SignCache.Instance.GetRtGrpInfo()[0].HdlInsID;//经办机构
            tradeInfo.OrgInstRgonCd = SignCache.Instance.GetRtGrpInfo()[0].OrgInstRgonCd;//机构所在地区
            tradeInfo.AprvPsnID = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprId;//发起人
            tradeInfo.AprvPsnNm = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;//交易员姓名(发起)
            tradeInfo.WFEXTRPID = "1001";//企业外汇交易风险揭示流程ID
            tradeInfo.WFEXTRPSTNM = "";//流程产生状态

            #region 计算要素

            // Undoes the slot mapping from ShowCurTradeInfoData. If only PySdFtIRNm is set,
            // loading put the draw side on the left, and this branch writes left back to the draw
            // side. The reset delay follows the same side as on load, and the single adjustment
            // rule is written to both sides.
            if (string.IsNullOrEmpty(CurTradeInfo.DrwSdFtIRNm))
            {
                //固定端利率为空，浮动端利率非空
                tradeInfo.DrwSdIntArRlCd = IntArRlCdLeft.ParVal;//固定端计息惯例
                tradeInfo.DrwSdIntArDyExDyAdjIn = IntArDyExDyAdjInLeft.ParVal;//固定端法定假日调整
                tradeInfo.DrwSdIntClMtdCd = IntClMtdCdLeft.ParVal;//固定端计息方式
                tradeInfo.DrwSdIntPyFrqCd = PyFrqCdLeft?.ParVal;//固定端重置频率

                tradeInfo.DrwSdPyHolRlCd = PyHolRlCd.ParVal;//固定端调整规则
                tradeInfo.PySdIntArRlCd = IntArRlCdRight.ParVal;//浮动端计息惯例
                tradeInfo.PySdIntArDyExDyAdjIn = IntArDyExDyAdjInRight.ParVal;//浮动端利率法定假日调整
                tradeInfo.PySdIntClMtdCd = IntClMtdCdRight.ParVal;//浮动端计息方式
                tradeInfo.PySdRsetDlayDys = RsetDlayDys;//浮动端重置延迟天数
                tradeInfo.PySdIntPyFrqCd = PyFrqCdRight?.ParVal;//浮动端重置频率
                tradeInfo.PySdPyHolRlCd = PyHolRlCd.ParVal;//浮动端调整规则
            }
            else
            {
                tradeInfo.DrwSdIntArRlCd = IntArRlCdRight.ParVal;
                tradeInfo.DrwSdIntArDyExDyAdjIn = IntArDyExDyAdjInRight.ParVal;
                tradeInfo.DrwSdIntClMtdCd = IntClMtdCdRight.ParVal;
                tradeInfo.DrwSdRsetDlayDys = RsetDlayDys;//固定端重置延迟天数
                tradeInfo.DrwSdIntPyFrqCd = PyFrqCdRight?.ParVal;//固定端重置频率
                tradeInfo.DrwSdPyHolRlCd = PyHolRlCd.ParVal;//固定端调整规则
                tradeInfo.PySdIntArRlCd = IntArRlCdLeft.ParVal;//浮动端计息惯例
                tradeInfo.PySdIntArDyExDyAdjIn = IntArDyExDyAdjInLeft.ParVal;//浮动端利率法定假日调整
                tradeInfo.PySdIntClMtdCd = IntClMtdCdLeft.ParVal;//浮动端计息方式
                tradeInfo.PySdIntPyFrqCd = PyFrqCdLeft?.ParVal;//浮动端重置频率
                tradeInfo.PySdPyHolRlCd = PyHolRlCd.ParVal;//调整规则

            }
            #endregion
            #region 费用

            // The fee list is replaced, not merged, with exactly one entry of cost type "24" in
            // the notional currency.
            tradeInfo.EpsInsnGRP = new List<EpsInsnGRP>();
            EpsInsnGRP epsEpnsAmt = new EpsInsnGRP()
            {
                DlayDys = DlayDys,
                CostDrcCd = CostDrcCd.ParVal,
                CostCcyCd = CurTradeInfo.NmlPnpCcyCd,
                EpnsAmt = EpnsAmt,
                CostTpCd = "24",
            };
            tradeInfo.EpsInsnGRP.Add(epsEpnsAmt);

            #endregion
            #region 工作日

            // Only use-type "01" calendars survive from the mapped copy. Each selected calendar is
            // then added twice with use type "02", once with PySdDrwSdInd "0" and once with "1",
            // so two selections add four entries. Loading reads back only the "1" entries, which
            // restores the same selection.
            tradeInfo.WkCldInsnGRP = tradeInfo.WkCldInsnGRP ?? new List<Velritor.Plugin.Rate.Model.WkCldInsnGRP>();
            tradeInfo.WkCldInsnGRP.RemoveAll(n => n.DrvtWkCldUseTpCd != "01");//只保留浮动利率工作日
            if (SelectedDrvtWkCldIDLst != null && SelectedDrvtWkCldIDLst.Count > 0)
            {
                foreach (var item in SelectedDrvtWkCldIDLst)
                {//固定端工作日
                    var mdl = new Velritor.Plugin.Rate.Model.WkCldInsnGRP()
                    {
                        PySdDrwSdInd = "0",
                        DrvtWkCldID = (item as Param).ParVal,
                        DrvtWkCldUseTpCd = "02",
                    };
                    tradeInfo.WkCldInsnGRP.Add(mdl);

                    mdl = new Velritor.Plugin.Rate.Model.WkCldInsnGRP()
                    {
                        PySdDrwSdInd = "1",
                        DrvtWkCldID = (item as Param).ParVal,
                        DrvtWkCldUseTpCd = "02",
                    };
                    tradeInfo.WkCldInsnGRP.Add(mdl);
                }
            }
            #endregion
            #region 现金流表格


            // Takes a list snapshot of the table at the moment the request is built.
            tradeInfo.CashFlowLst = CashFlowLst.ToList();
            #endregion
            #endregion
            return tradeInfo;
        }


        /// <summary>
        /// 确认变更命令
        /// </summary>
        private ICommand submitTradeModifyCommand;
        public ICommand SubmitTradeModifyCommand
        {
            get
            {
                if (submitTradeModifyCommand == null)
                    submitTradeModifyCommand = new RelayCommand(OnSubmitTradeModifyAction);
                return submitTradeModifyCommand;
            }
        }
        /// <summary>
        /// 确认变更回调函数
        /// </summary>
        private void OnSubmitTradeModifyAction()
        {
            // The full rule set must pass before any request is built.
            if (!this.Validate(ValidationFullReverseRule)) return;

            RateTradeInfoModel tradeInfo = new RateTradeInfoModel();
            #region  组数据
            tradeInfo = CreateModifyTradeInfo();
            #endregion

            // The small-business flag is re-read from the cache here, and only that path sends the
            // change request directly.
            if (SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1")
            {
                string nmId = RateTradeBiz.TradeModify(tradeInfo);
                // An empty returned ID shows nothing; a non-empty one is shown to the user as the
                // trade number.
                if (!string.IsNullOrEmpty(nmId))//成交成功
                {
                    tradeInfo.FnMktInsnID = nmId;//成交成功返回内码ID
                    Dictionary<string, string> keyValue = new Dictionary<string, string>();
                    keyValue.Add("交易编号", tradeInfo.FnMktInsnID);
                    ConfirmMessageBox.ShowAttach("委托成功", "发起委托成功", keyValue, null, MessageBoxButton.OK);
                }
            }
            else
            {
                // The other path opens a risk-warning panel through the messenger, passing the
                // built request as OriginalData and using the application's panel message token.
                PanelMsgDefinition closeMsgDef = new PanelMsgDefinition()
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateRiskWarning,
                    ChnNm = "企业客户风险揭示",
                    EngNm = "RateRiskWarning",
                    OriginalData = tradeInfo,
                };
                base.MessengerInstance.Send<Allemex.Common.UIFrame.TabPanel.PanelMsgDefinition>(closeMsgDef, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
            }
        }

        private void OnSelectedDrvtWkCldIDLstChangeAction()
        {
            // Rebuilt from scratch each time, so two selections named A and B give "A / B", and no
            // selection gives an empty string.
            SelectedDrvtWkCldIDLstStr = "";
            if (SelectedDrvtWkCldIDLst != null && SelectedDrvtWkCldIDLst.Count > 0)
            {
                foreach (Param curWk in SelectedDrvtWkCldIDLst)
                {
                    if (string.IsNullOrEmpty(SelectedDrvtWkCldIDLstStr))
                    {
                        SelectedDrvtWkCldIDLstStr = curWk.ParmNm;
                    }
                    else
                    {
                        SelectedDrvtWkCldIDLstStr = SelectedDrvtWkCldIDLstStr + " / " + curWk.ParmNm;
                    }

                }
            }
        }


        /// <summary>
        /// 成交方式改变
        /// </summary>
        private void OnFnMktClntEndTxnModCdChangedAction()
        {
            this.IsEnableFnMktClntEdEBADtMtdCd = (FnMktClntEndTxnModCd.ParVal == "02");
        }

        /// <summary>
        /// 重置频率发生改变
        /// </summary>
        private void OnResetFrqChangeAction()
        {
            //清空频率数据
            this.PyFrqCdRightLst = new ObservableCollection<Param>();
            // The list is replaced before this check, so a trade with no reset frequency on either
            // side ends up with an empty list and no one-time option.
            if (string.IsNullOrEmpty(CurTradeInfo.DrwSdRsetFrqCd) && string.IsNullOrEmpty(CurTradeInfo.PySdRsetFrqCd))
            {
                return;
            }
            // The draw side's code is preferred here, while RsetFrqName prefers the pay side's.
            string RsetFrqCd = string.IsNullOrEmpty(CurTradeInfo.DrwSdRsetFrqCd) ? CurTradeInfo.PySdRsetFrqCd : CurTradeInfo.DrwSdRsetFrqCd;
            // Each case adds the payment frequencies allowed for that reset code. Codes with no
            // case get only the one-time entry appended below, so "02" gives Year plus one-time,
            // and "09" gives one-time alone.
            switch (RsetFrqCd)
            {
                case "01":
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    break;
                case "02":

                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });

                    break;
                case "04":

                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "3",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString()
                    });

                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "5",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString()
                    });
                    break;
                case "05":
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "3",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString()
                    });
                    break;
                case "06":
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "3",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString()
                    });

                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "5",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString()
                    });
                    break;
                case "07":
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "3",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString()
                    });

                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "5",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "7",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Week).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Week.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Week.ToString()
                    });
                    break;
                case "08":
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "3",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString()
                    });

                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "5",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "7",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Week).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Week.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Week.ToString()
                    });
                    break;
                case "13":
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "1",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString()
                    });
                    this.PyFrqCdRightLst.Add(new Param
                    {
                        SeqNo = "2",
                        ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"),
                        ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(),
                        ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString()
                    });
                    break;

            }
            // Appended after whichever case ran, so the one-time option is last whenever a reset
            // code exists.
            this.PyFrqCdRightLst.Add(new Param
            {
                SeqNo = "10",
                ParVal = ((int)DrwSdIntPyFrqCdEnum.OneTimesExDate).ToString("00"),
                ParmNm = DrwSdIntPyFrqCdEnum.OneTimesExDate.GetDescription(),
                ParmEngNm = DrwSdIntPyFrqCdEnum.OneTimesExDate.ToString()
            });
        }

        /// <summary>
        /// 固定利率设置命令
        /// </summary>
        private ICommand fixedRateSettingCommand;
        public ICommand FixedRateSettingCommand
        {
            get
            {
                if (fixedRateSettingCommand == null)
                    fixedRateSettingCommand = new RelayCommand(OnFixedRateSettingAction);
                return fixedRateSettingCommand;
            }
        }
        private void OnFixedRateSettingAction()
        {
            // Opens a modal dialog on the fixed-rate settings model, which may be null when the
            // trade has no matching entry.
            RateSettingShowWindow rateSettingView = new RateSettingShowWindow();
            var vm = new RateSettingShowViewModel(FixedRateSettingMdl);
            rateSettingView.DataContext = vm;
            rateSettingView.ShowDialog();
        }
        /// <summary>
        /// 浮动利率设置命令
        /// </summary>
        private ICommand floatRateSettingCommand;
        public ICommand FloatRateSettingCommand
        {
            get
            {
                if (floatRateSettingCommand == null)
                    floatRateSettingCommand = new RelayCommand(OnFloatRateSettingAction);
                return floatRateSettingCommand;
            }
        }
        private void OnFloatRateSettingAction()
        {
            // Same modal dialog as the fixed-rate command, but shown on the float-rate model,
            // whose ResetHoliday was filled on load.
            RateSettingShowWindow rateSettingView = new RateSettingShowWindow();
            var vm = new RateSettingShowViewModel(FloatRateSettingMdl);
            rateSettingView.DataContext = vm;
            rateSettingView.ShowDialog();
        }
        protected override void SetValidtionRule()
        {
            // Each When predicate returns true for the error case, as the helper methods below
            // show; the default set only checks the amount format.
            this.RuleSet(defaultRuleSetName, () =>
            {
                #region 撮合校验

                #region 前端费金额 整数位最多只可输入13位，小数位最多只可输入两位

                this.RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位");



                #endregion
                #endregion

            });
            // Used on every fee edit in PropertyChangedEx; it checks only the amount pattern.
            this.RuleSet(this.ValidationAmtRule, () =>
            {
                #region 撮合校验

                #region 前端费金额 整数位最多只可输入13位，小数位最多只可输入两位

                this.RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");



                #endregion
                #endregion

            });
            // Run on submit. It adds the sign, delay, reset-delay and required-selection checks to
            // the amount pattern.
            this.RuleSet(this.ValidationFullReverseRule, () =>
            {
                #region 撮合校验

                #region 前端费金额 整数位最多只可输入13位，小数位最多只可输入两位

                this.RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");

                #endregion

                // A fee that is empty or not numeric fails here, so submit needs a number of zero
                // or more.
                this.RuleFor(() => EpnsAmt).When(() => ValidateEpnsAmt(EpnsAmt)).WithMessge("前端费金额必须是大于等于0");
                this.RuleFor(() => DlayDys).When(() => ValidateDlayDys(DlayDys)).WithMessge("前端费金额非空时，必须是大于等于0的整数");
                // Reset delay is exempt for index names in Constants.NewIndexRateList; all others
                // need one or two digits.
                this.RuleFor(() => RsetDlayDys).When(() => !Constants.NewIndexRateList.Contains(DetailVM.FtIRNmStr) && !RsetDlayDysRegex.IsMatch(RsetDlayDys)).WithMessge("必须是0到99整数");

                #region 本方/交易对手


                this.RuleFor(() => IntArRlCdLeft).When(() => ValidateIntArRlCd(IntArRlCdLeft)).WithMessge("请选择计息惯例");
                this.RuleFor(() => IntArRlCdRight).When(() => ValidateIntArRlCd(IntArRlCdRight)).WithMessge("请选择计息惯例");

                this.RuleFor(() => IntArDyExDyAdjInLeft).When(() => ValidateIntArDyExDyAdjIn(IntArDyExDyAdjInLeft)).WithMessge("请选择计息期调整");
                this.RuleFor(() => IntArDyExDyAdjInRight).When(() => ValidateIntArDyExDyAdjIn(IntArDyExDyAdjInRight)).WithMessge("请选择计息期调整");

                this.RuleFor(() => IntClMtdCdLeft).When(() => ValidateIntClMtdCd(IntClMtdCdLeft)).WithMessge("请选择计息方式");
                this.RuleFor(() => IntClMtdCdRight).When(() => ValidateIntClMtdCd(IntClMtdCdRight)).WithMessge("请选择计息方式");

                this.RuleFor(() => PyFrqCdLeft).When(() => ValidatePyFrqCd(PyFrqCdLeft)).WithMessge("请选择固定利率支付频率");
                this.RuleFor(() => PyFrqCdRight).When(() => ValidatePyFrqCd(PyFrqCdRight)).WithMessge("请选择浮动利率支付频率");

                // At least one working calendar must be selected, whatever the cash-flow mode.
                this.RuleFor(() => SelectedDrvtWkCldIDLst).When(() => ValidateSelectedDrvtWkCldIDLst(SelectedDrvtWkCldIDLst)).WithMessge("请选择节假日");
                this.RuleFor(() => PyHolRlCd).When(() => ValidatePyHolRlCd(PyHolRlCd)).WithMessge("请选择调整规则");

                #endregion
                #endregion
            });
        }
        #region 校验方法

        /// <summary>
        /// 前端费金额输入校验
        /// </summary>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool LFValidateAmt(string amt)
        {
            // Empty text passes. Otherwise commas are removed first, so "1,500.5" is tested as
            // "1500.5". With RsrvSnBit "0" the integer-only pattern applies and that value is
            // reported; with RsrvSnBit "2" it passes.
            if (!string.IsNullOrEmpty(amt))//前端费金额非空时
            {
                //判空后执行金额校验
                var newAmt = amt.Replace(",", "");

                string regex = string.Empty;
                if (CurCurrencyInfo.RsrvSnBit.Object2Int(0) > 0)
                {
                    regex = AmtRegex.Replace("RsrvSnBit", CurCurrencyInfo.RsrvSnBit);
                }
                else
                {
                    regex = AmtBit0Regex;
                }

                return !Regex.IsMatch(newAmt, regex);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 前端费金额非法
        /// </summary>
        /// <param name="epnsAmt"></param>
        /// <returns></returns>
        private bool ValidateEpnsAmt(string epnsAmt)
        {

            decimal d = 0;
            // decimal.TryParse with default settings accepts thousands separators, so formatted
            // text such as "1,000.00" parses.
            if (decimal.TryParse(epnsAmt, out d))//用户输入前端费金额
            {
                if (d < 0)//前端费金额小于0
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 前端费金额非空时，支付天数为空
        /// </summary>
        /// <param name="dlayDys"></param>
        /// <returns></returns>
        private bool ValidateDlayDys(string dlayDys)
        {
            // Only checked when a fee is entered: with EpnsAmt "100.00", a DlayDys of "02" is
            // reported, while "2" passes.
            return !string.IsNullOrEmpty(EpnsAmt) && !DlayDysRegex.IsMatch(dlayDys);
        }

        /// <summary>
        /// 计算要素 校验
        /// </summary>
        /// <param name="PyFrqCd"></param>
        /// <returns></returns>
        private bool ValidatePyFrqCd(Param PyFrqCd)
        {
            // Payment frequencies are required only when cash flows are generated automatically.
            if (!this.IsAutoCFGenMtd)
            {
                return false;
            }
            if (PyFrqCd == null)
            {//固定支付频率为空
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算要素 校验
        /// </summary>
        /// <param name="IntArRlCd"></param>
        /// <returns></returns>
        private bool ValidateIntArRlCd(Param IntArRlCd)
        {
            if (IntArRlCd == null)
            {//固定计息惯例为空
                return true;
            }
            return false;
        }
        /// <summary>
        /// 计算要素 校验
        /// </summary>
        /// <param name="IntArDyExDyAdjIn"></param>
        /// <returns></returns>
        private bool ValidateIntArDyExDyAdjIn(Param IntArDyExDyAdjIn)
        {
            if (IntArDyExDyAdjIn == null)
            {//固定是否考虑调整为空
                return true;
            }
            return false;
        }
        /// <summary>
        /// 计算要素 校验
        /// </summary>
        /// <param name="IntClMtdCd"></param>
        /// <returns></returns>
        private bool ValidateIntClMtdCd(Param IntClMtdCd)
        {
            if (IntClMtdCd == null)
            {//固定计息方式为空
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算要素 校验
        /// </summary>
        /// <param name="SelectedDrvtWkCldIDLst"></param>
        /// <returns></returns>
        private bool ValidateSelectedDrvtWkCldIDLst(ObservableCollection<object> SelectedDrvtWkCldIDLst)
        {
            // Returns true (an error) for a null or empty selection.
            if (SelectedDrvtWkCldIDLst != null && SelectedDrvtWkCldIDLst.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算要素 校验
        /// </summary>
        /// <param name="PyHolRlCd"></param>
        /// <returns></returns>
        private bool ValidatePyHolRlCd(Param PyHolRlCd)
        {
            // One adjustment rule serves both sides, so a single null check covers the whole
            // trade.
            if (PyHolRlCd == null)
            {//调整规则为空
                return true;
            }
            return false;
        }

        #endregion


    }
}
