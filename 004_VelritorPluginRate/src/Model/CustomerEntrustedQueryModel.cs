/*
 * Row model for the enterprise-customer delegated query list, built as an MvvmLight observable
 * object so the two selection flags raise change notifications. The transaction fields are plain
 * string auto-properties. Readable text is computed on each read: three code fields are turned
 * into names through ParamHandler using a parameter key, and transaction purpose, currency and
 * notional amount go through private switch and format helpers in this class. None of the display
 * or description properties stores a value, so each always reflects the current code, but changing
 * a code raises no notification for it. ParamKeys alongside holds parameter key strings as named
 * constants.
 */
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight;
using System.Windows;
using Newtonsoft.Json;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 企业客户代办查询model
    /// </summary>
    public class CustomerEntrustedQueryModel: ObservableObject
    {
        #region 检查状态

        /// <summary>
        /// Backing field for IsCheck; within the class it is written only through Set in the
        /// setter.
        /// </summary>
        private bool _ischeck;
        public bool IsCheck
        {
            get
            {
                return _ischeck;
            }
            set
            {
                // MvvmLight's Set assigns the field and raises PropertyChanged only when the new
                // value differs, so setting the same value again is silent. Unlike CheckedStatus,
                // IsCheck has no JsonIgnore and is included when Newtonsoft serialises the row.
                Set(() => IsCheck, ref _ischeck, value);
            }
        }

        /// <summary>
        /// Backing field for CheckedStatus, the row's checkbox state.
        /// </summary>
        private bool checkedStatus;
        /// <summary>
        /// checkbox选状态
        /// </summary>
        [JsonIgnore]
        public bool CheckedStatus
        {
            get { return checkedStatus; }
            set
            {
                // Same change-only notification as IsCheck. The JsonIgnore above keeps this UI
                // flag out of JSON that Newtonsoft writes or reads.
                Set(() => CheckedStatus, ref checkedStatus, value);
            }
        }
        #endregion

        #region 交易标识

        /// <summary>
        /// 交易标识
        /// </summary>
        public string FnMktInsnID { get; set; }
        #endregion

        #region 被代理企业的行权方式

        /// <summary>
        /// Raw exercise-method code. As a plain auto-property it raises no change notification, so
        /// a bound view picks up new display text only when it re-reads FnMktClntEdEBADtMtdDisplay.
        /// </summary>
        public string FnMktClntEdEBADtMtdCd { get; set; }
        public string FnMktClntEdEBADtMtdDisplay
        {
            get
            {
                // A null, empty or whitespace-only code returns an empty string, and ParamHandler
                // is not called.
                if (!string.IsNullOrWhiteSpace(this.FnMktClntEdEBADtMtdCd))
                {
                    // The name comes from ParamHandler, keyed by the parameter entity id and the
                    // code. The result for an unknown code depends on ParamHandler.
                    string Display = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", this.FnMktClntEdEBADtMtdCd); return Display;
                }
                return "";
            }
        }
        #endregion

        #region 交易类型
        public string FnMkTnTpCd { get; set; }
        public string FnMkTnTpCdDisplay
        {
            get
            {
                // Uses the same blank-code guard: an empty string comes back without a
                // ParamHandler lookup.
                if (!string.IsNullOrWhiteSpace(this.FnMkTnTpCd))
                {
                    // Transaction-type name looked up through ParamHandler for this code.
                    string Display = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", this.FnMkTnTpCd); return Display;
                }
                return "";
            }
        }
        #endregion

        #region 交易类型描述
        /// <summary>
        /// 交易类型描述
        /// </summary>
        public string TxnPpsCd { get; set; }
        /// <summary>
        /// Parameter-table text for TxnPpsCd. TxnPpsDesc further down gives a second readable form
        /// from the fixed switch in GetTxnPpsDesc, so the two come from separate sources.
        /// </summary>
        public string TxnPpsCdDisplay
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.TxnPpsCd))
                {
                    string Display = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", this.TxnPpsCd); return Display;
                }
                return "";
            }
        }
        #endregion

        #region 币种
        /// <summary>
        /// Numeric currency code; NmlPnpCcyDesc turns it into a Chinese currency name.
        /// </summary>
        public string NmlPnpCcyCd { get; set; }
        public string NmlPnpCcyDesc
        {
            get
            {
                // Uses the local switch rather than ParamHandler, so only the twelve codes listed
                // in GetNmlPnpCcyDesc get a name. Any other code is shown as it is.
                return GetNmlPnpCcyDesc(NmlPnpCcyCd);
            }
        }
        #endregion

        #region 名义本金
        /// <summary>
        /// Notional amount kept as the received string; BOPNmlPnAmtDesc formats it for display.
        /// </summary>
        public string BOPNmlPnAmt { get; set; }
        #endregion

        #region 起息日
        /// <summary>
        /// The dates here are stored as strings, and this class never parses or formats them.
        /// </summary>
        public string IttDt { get; set; }
        #endregion

        #region 到期日
        public string ValDt { get; set; }
        #endregion

        #region 行权日
        public string CptlTxnExDat { get; set; }
        #endregion

        #region 被代理企业的撮合状态
        /// <summary>
        /// 被代理企业的撮合状态
        /// </summary>
        public string FnMktClntECEntrstStCd { get; set; }
        public string FnMktClntECEntrstStDisplay
        {
            get
            {
                // Same blank guard as the other lookups: no code gives an empty string.
                if (!string.IsNullOrWhiteSpace(this.FnMktClntECEntrstStCd))
                {
                    // Matching-status name looked up through ParamHandler for this code.
                    string Display = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156408", this.FnMktClntECEntrstStCd); return Display;
                }
                return "";
            }
        }
        #endregion

        #region 经办柜员号
        /// <summary>
        /// 经办柜员号
        /// </summary>
        public string EmpID { get; set; }
        #endregion

        #region 责任人
        /// <summary>
        /// 责任人
        /// </summary>
        public string RspbPsnNm { get; set; }
        #endregion

        #region 交易类型描述
        /// <summary>
        /// 交易类型描述
        /// </summary>
        public string TxnPpsDesc
        {
            get
            {
                // Recomputed from TxnPpsCd through GetTxnPpsDesc on every read.
                return GetTxnPpsDesc(TxnPpsCd);
            }
        }

        /// <summary>
        /// 名义本金总额
        /// </summary>
        public string BOPNmlPnAmtDesc
        {
            get
            {
                // Recomputed from BOPNmlPnAmt on every read, so it tracks the raw amount.
                return GetBOPNmlPnAmtDesc(BOPNmlPnAmt);
            }
        }

        /// <summary>
        /// 名义本金总额
        /// </summary>
        /// <param name="bOPNmlPnAmt"></param>
        /// <returns></returns>
        private string GetBOPNmlPnAmtDesc(string bOPNmlPnAmt)
        {
            // Starting empty means a null or whitespace amount yields an empty string rather than
            // null.
            string desc = string.Empty;
            if (!string.IsNullOrWhiteSpace(bOPNmlPnAmt))
            {
                decimal amount;
                // decimal.TryParse uses the current culture. On success, N2 adds group separators
                // and rounds to two decimals: in a culture with comma grouping and a period
                // decimal point, "1234567.5" becomes "1,234,567.50" and "1234.567" becomes
                // "1,234.57". Text that does not parse, such as "abc", is returned unchanged.
                desc = decimal.TryParse(bOPNmlPnAmt, out amount) ? string.Format("{0:N2}", amount) : bOPNmlPnAmt;
            }
            return desc;
        }


        /// <summary>
        /// Maps a transaction-purpose code to a fixed Chinese label by exact string match. Leading
        /// zeros matter: "05" gets its label, but "5" or " 05" falls to the default.
        /// </summary>
        private string GetTxnPpsDesc(string txnPpsCd)
        {
            string desc = string.Empty;
            if (!string.IsNullOrWhiteSpace(txnPpsCd))
            {
                switch (txnPpsCd)
                {
                    case "29":
                        desc = "新建交易";
                        break;
                    case "33":
                        desc = "交易行权";
                        break;
                    case "34":
                        desc = "强制反平";
                        break;
                    case "05":
                        desc = "部分反向平仓";
                        break;
                    case "06":
                        desc = "全额反向平仓";
                        break;
                    case "14":
                        desc = "交易修改";
                        break;
                    default:
                        // Unknown codes pass through unchanged, so the column shows the raw code
                        // instead of a blank.
                        desc = txnPpsCd;
                        break;
                }
            }
            return desc;
        }
        #endregion

        #region 交易状态描述
        /// <summary>
        /// 交易状态描述
        /// </summary>
        /// <param name="fnMktDrtnStCd"></param>
        /// <returns></returns>
        private string GetFnMktDrtnStDesc(string fnMktDrtnStCd)
        {
            // Blank input gives an empty string. Codes are matched exactly against six status
            // labels, and "05" means something different here than in GetTxnPpsDesc because each
            // switch is its own table.
            string desc = string.Empty;
            if (!string.IsNullOrWhiteSpace(fnMktDrtnStCd))
            {
                switch (fnMktDrtnStCd)
                {
                    case "01":
                        desc = "未到期";
                        break;
                    case "02":
                        desc = "已部分反平且未到期";
                        break;
                    case "09":
                        desc = "部分反平终止";
                        break;
                    case "05":
                        desc = "自然到期";
                        break;
                    case "08":
                        desc = "全部反平终止";
                        break;
                    case "10":
                        desc = "交易修改终止";
                        break;
                    default:
                        // An unlisted status code is returned as given.
                        desc = fnMktDrtnStCd;
                        break;
                }
            }
            return desc;
        }
        #endregion


        #region 币种描述
        /// <summary>
        /// 币种描述
        /// </summary>
        /// <param name="nmlPnpCcyCd"></param>
        /// <returns></returns>
        private string GetNmlPnpCcyDesc(string nmlPnpCcyCd)
        {
            // Blank input gives an empty string. Otherwise twelve numeric codes map to Chinese
            // names, for example "840" to 美元 and "156" to 人民币元.
            string desc = string.Empty;
            if (!string.IsNullOrWhiteSpace(nmlPnpCcyCd))
            {
                // Codes must keep their leading zero: "036" matches, while "36" falls to the
                // default and is returned as "36".
                switch (nmlPnpCcyCd)
                {
                    case "840":
                        desc = "美元";
                        break;
                    case "036":
                        desc = "澳大利亚元";
                        break;
                    case "826":
                        desc = "英镑";
                        break;
                    case "978":
                        desc = "欧元";
                        break;
                    case "124":
                        desc = "加拿大元";
                        break;
                    case "156":
                        desc = "人民币元";
                        break;
                    case "344":
                        desc = "香港元";
                        break;
                    case "392":
                        desc = "日元";
                        break;
                    case "410":
                        desc = "韩元";
                        break;
                    case "643":
                        desc = "俄罗斯卢布";
                        break;
                    case "702":
                        desc = "新加坡元";
                        break;
                    case "756":
                        desc = "瑞士法郎";
                        break;
                    default:
                        // Unlisted codes are returned as they are.
                        desc = nmlPnpCcyCd;
                        break;
                }
            }
            return desc;
        }
        #endregion


        #region 业务分类
        /// <summary>
        /// 业务分类
        /// </summary>
        /// <param name="fnMktBsnCgyCd"></param>
        /// <returns></returns>
        private string GetFnMktBsnCgyCdDesc(string fnMktBsnCgyCd)
        {
            // Returns the category code unchanged. Null stays null here, unlike the other helpers,
            // which turn blank input into an empty string.
            return fnMktBsnCgyCd;
        }
        #endregion


    }
    /// <summary>
    /// Holds parameter key strings as constants named after model fields, so a lookup can use a
    /// name instead of a literal key.
    /// </summary>
    public class ParamKeys
    {
        /// <summary>
        /// 业务大类
        /// 134162
        /// </summary>
        public const string DrvtBsnTpCd = "134162";
        /// <summary>
        /// 复核状态
        /// 106592
        /// </summary>
        public const string FnMktAprvStCd = "106592";
        /// <summary>
        /// 交易标识
        /// 106503
        /// </summary>
        public const string FnMktInsnID = " 106503";
        /// <summary>
        /// 交易类型
        /// 106764
        /// </summary>
        public const string FnMkTn_TpCd = " 106764";
        /// <summary>
        /// 起息日期
        /// 104828
        /// </summary>
        public const string IttDt = "104828";
        /// <summary>
        /// 到期日期
        /// 105740
        /// </summary>
        public const string ValDt = "105740";
        /// <summary>
        /// 行使日期
        /// 118915
        /// </summary>
        public const string CptlTxnExDat = " 118915";
        /// <summary>
        /// 名义本金币种
        /// 106784
        /// </summary>
        public const string NmlPnpCcyCd = " 106784";
        /// <summary>
        /// 名义本金
        /// 121093
        /// </summary>
        public const string BoPNmlPnAmt = " 121093";
        /// <summary>
        /// 牵头行名称
        /// 303801
        /// </summary>
        public const string EpEnm = " 303801";
        /// <summary>
        /// 内插天数计算方式
        /// 117000
        /// </summary>
        public const string IntIntArMtdCd = "117000";
        /// <summary>
        /// 复利计息频率
        /// 116906
        /// </summary>
        public const string CmpdIntFrqCd = "116906";
        /// <summary>
        /// 复利计结息方式
        /// 114331
        /// </summary>
        public const string CmpdIntClMtdCd = "114331";
        /// <summary>
        /// 利率重订日方向
        /// 158735
        /// </summary>
        public const string NewBsIRtRsetDrcCd = "158735";
        /// <summary>
        /// 延迟重订天数
        /// 157716
        /// </summary>
        public const string FnMktDlayMchsmCd = "157716";
        /// <summary>
        /// 起息日根据(日期)
        /// 125837
        /// </summary>
        public const string IntArRlCd = "125837";
        /// <summary>
        /// 工作日历-工作日历ID
        /// 124679
        /// </summary>
        public const string DrvtWkCldID = "124679";
    }
}
