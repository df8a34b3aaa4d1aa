/*
 * Row model for the interest-rate transaction query list, bound as an MvvmLight observable object.
 * Two selection flags raise change notifications; the transaction fields are plain string
 * auto-properties. Readable text reaches the view in two ways. Some Display properties are set
 * from outside along with their codes. The Desc properties are read-only and recompute on every
 * read from private helpers: fixed switch tables for trade status, transaction purpose and
 * currency, N2 formatting for the notional amount, and a pass-through for business category. Codes
 * raise no change notification, so a bound Desc refreshes only when the view reads it again.
 */
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 利率查询model
    /// </summary>
    public class RateQueryModel : ObservableObject
    {

        #region 检查状态

        /// <summary>
        /// Backing field for IsCheck.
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
                // Set raises PropertyChanged only when the value actually changes. IsCheck has no
                // JsonIgnore, so Newtonsoft serialises it with the row.
                Set(() => IsCheck, ref _ischeck, value);
            }
        }

        /// <summary>
        /// Backing field for CheckedStatus.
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
                // Same change-only notification. JsonIgnore keeps this checkbox flag out of
                // serialised JSON.
                Set(() => CheckedStatus, ref checkedStatus, value);
            }
        }
        #endregion

        #region 交易ID
        /// <summary>
        /// 交易ID
        /// </summary>
        public string FrCltFnMkTnARID { get; set; }
        #endregion

        #region 交易日期
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt { get; set; }
        #endregion

        #region 到期日期
        /// <summary>
        /// 到期日期
        /// </summary>
        public string ValDt { get; set; }
        #endregion

        #region 行使日期
        /// <summary>
        /// 行使日期
        /// </summary>
        public string CptlTxnExDat { get; set; }
        #endregion

        #region 企业客户ID
        /// <summary>
        /// 企业客户ID
        /// </summary>
        public string CstID { get; set; }
        #endregion

        #region 企业客户名称
        /// <summary>
        /// 企业客户名称
        /// </summary>
        public string CstNm { get; set; }
        #endregion

        #region 交易类型
        /// <summary>
        /// 交易类型
        /// </summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// Caller-set text for FnMkTnTpCd; nothing in the class fills it.
        /// </summary>
        public string FnMkTnTpDisplay { get; set; }
        #endregion

        #region 币种
        /// <summary>
        /// 币种
        /// </summary>
        public string NmlPnpCcyCd { get; set; }
        /// <summary>
        /// Set by the caller, whereas NmlPnpCcyDesc computes a name from NmlPnpCcyCd with the local
        /// switch, so the two can be filled from different sources.
        /// </summary>
        public string NmlPnpCcyDisplay { get; set; }
        #endregion

        #region 名义本金
        /// <summary>
        /// 名义本金
        /// </summary>
        public string BOPNmlPnAmt { get; set; }
        #endregion

        #region 交易期限
        /// <summary>
        /// 交易期限
        /// </summary>
        public string TxnTrmDys { get; set; }
        #endregion

        #region 交易状态
        /// <summary>
        /// Status code that FnMktDrtnStDesc translates through GetFnMktDrtnStDesc.
        /// </summary>
        public string FnMktDrtnStCd { get; set; }
        #endregion

        #region 交易类型
        public string TxnPpsCd { get; set; }
        /// <summary>
        /// Caller-set text; TxnPpsDesc computes its own label from TxnPpsCd.
        /// </summary>
        public string TxnPpsDisplay { get; set; }
        #endregion

        #region 业务分类
        /// <summary>
        /// Category code read by FnMktBsnCgyCdDesc.
        /// </summary>
        public string FnMktBsnCgyCd { get; set; }
        #endregion

        #region 彻底机构ID
        /// <summary>
        /// 彻底机构ID
        /// </summary>
        public string HdlInsID { get; set; }
        #endregion

        #region 交易对手名称
        /// <summary>
        /// 交易对手名称
        /// </summary>
        public string HdlInstNm { get; set; }
        #endregion

        #region 经办员号
        /// <summary>
        /// 经办员号
        /// </summary>
        public string EmpID { get; set; }
        #endregion

        #region 责任人
        /// <summary>
        /// 责任人
        /// </summary>
        public string RspbPsnNm { get; set; }
        #endregion

        #region 协议渠道
        /// <summary>
        /// Channel, modification-type and deposit-check codes are stored as received, and no
        /// description is computed for them here.
        /// </summary>
        public string FnMkTnChnlCd { get; set; }
        #endregion

        #region 交易修改类型
        public string FnMktClntEndTxnModCd { get; set; }
        #endregion

        #region 定期金额查询及进行账户验证选项
        public string WthrStcDepInd { get; set; }
        #endregion


        #region 彭博交易标识
        /// <summary>
        /// 彭博交易标识
        /// </summary>
        public string HBBnkTxnInd { get; set; }
        #endregion

        #region 交易令号
        /// <summary>
        /// 交易令号
        /// </summary>
        public string FnMktInsnID { get; set; }
        #endregion

        #region 交易大类
        /// <summary>
        /// 交易大类
        /// </summary>
        public string DrvtBsnTpCd { get; set; }
        /// <summary>
        /// Caller-set text for DrvtBsnTpCd.
        /// </summary>
        public string DrvtBsnTpDisplay { get; set; }
        #endregion

        #region 复核状态
        /// <summary>
        /// 复核状态
        /// </summary>
        public string FnMktAprvStCd { get; set; }
        /// <summary>
        /// Caller-set text for FnMktAprvStCd.
        /// </summary>
        public string FnMktAprvStDisplay { get; set; }
        #endregion

        #region 起息日期
        /// <summary>
        /// 起息日期
        /// </summary>
        public string IttDt { get; set; }
        #endregion

        #region 经办员
        /// <summary>
        /// 经办员
        /// </summary>
        public string EmpeNm { get; set; }
        #endregion

        #region 企业交易撮合状态
        /// <summary>
        /// 企业交易撮合状态
        /// </summary>
        public string FnMktClntECEntrstStCd { get; set; }
        /// <summary>
        /// Caller-set text for FnMktClntECEntrstStCd.
        /// </summary>
        public string FnMktClntECEntrstStDisplay { get; set; }
        #endregion

        #region 下一步复核柜员名称
        /// <summary>
        /// 下一步复核柜员名称
        /// </summary>
        public string NextAprvPsnNm { get; set; }
        #endregion

        #region 主管复核日期
        /// <summary>
        /// 主管复核日期
        /// </summary>
        public string SuprAprvDt { get; set; }
        #endregion

        #region 当前复核柜员
        /// <summary>
        /// 当前复核柜员
        /// </summary>
        public string AprvPsnNm { get; set; }
        #endregion

        #region 业务分类

        /// <summary>
        /// 业务分类
        /// </summary>
        public string FnMktBsnCgyCdDesc
        {
            get
            {
                // Passes FnMktBsnCgyCd through GetFnMktBsnCgyCdDesc on every read.
                return GetFnMktBsnCgyCdDesc(FnMktBsnCgyCd);
            }
        }
        


        /// <summary>
        /// 业务分类
        /// </summary>
        /// <param name="fnMktBsnCgyCd"></param>
        /// <returns></returns>
        private string GetFnMktBsnCgyCdDesc(string fnMktBsnCgyCd)
        {
            // Returns the code unchanged, so the description equals the code, and null stays null.
            return fnMktBsnCgyCd;
        }
        #endregion

        #region 交易状态
        /// <summary>
        /// 交易状态
        /// </summary>
        public string FnMktDrtnStDesc
        {
            get
            {
                // Recomputed from FnMktDrtnStCd on every read.
                return GetFnMktDrtnStDesc(FnMktDrtnStCd);
            }
        }
        #endregion

        #region 币种描述
        /// <summary>
        /// 币种描述
        /// </summary>
        public string NmlPnpCcyDesc
        {
            get
            {
                // Uses the local switch, so only its twelve listed codes get a Chinese name.
                return GetNmlPnpCcyDesc(NmlPnpCcyCd);
            }
        }
        #endregion

        #region 交易类型描述
        /// <summary>
        /// 交易类型描述
        /// </summary>
        public string TxnPpsDesc
        {
            get
            {
                // Recomputed from TxnPpsCd on every read.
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
                // Formats BOPNmlPnAmt on every read; the raw string stays untouched.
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
            // Starting empty means a null or whitespace amount yields an empty string.
            string desc = string.Empty;
            if (!string.IsNullOrWhiteSpace(bOPNmlPnAmt))
            {
                decimal amount;
                // Parsing follows the current culture. A parsed value is shown with group
                // separators and two rounded decimals, for example "1234567.5" as "1,234,567.50"
                // under comma grouping and a period decimal point. Unparseable text such as "abc"
                // comes back unchanged.
                desc = decimal.TryParse(bOPNmlPnAmt, out amount) ? string.Format("{0:N2}", amount) : bOPNmlPnAmt;
            }
            return desc;
        }


        /// <summary>
        /// Maps six transaction-purpose codes to Chinese labels by exact string match. Padding or
        /// dropped leading zeros, such as " 29" or "5", miss every case.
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
                        // Unknown codes are returned as they are, so the column shows the raw code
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
            // Blank input gives an empty string. Otherwise six status codes map to labels, and
            // "05" here means natural maturity, not the "05" of GetTxnPpsDesc, since each switch
            // is its own table.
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
                        // An unlisted status is returned unchanged.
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
            // names, for example "978" to 欧元 and "392" to 日元. The leading zero must be kept: "036"
            // matches, but "36" does not.
            string desc = string.Empty;
            if (!string.IsNullOrWhiteSpace(nmlPnpCcyCd))
            {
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
                        // Unlisted codes pass through as they are.
                        desc = nmlPnpCcyCd;
                        break;
                }
            }
            return desc;
        }
        #endregion
    }
}
