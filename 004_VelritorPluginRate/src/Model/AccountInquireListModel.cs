/*
 * Holds one row of the account enquiry list: raw string fields as received, two checkbox flags
 * that raise change notifications, and read-only display properties that turn codes into text.
 * Each display getter calls a private helper on every read, and the helper uses a ParamHandler
 * parameter lookup, a SignCache indicator, a decimal format or a fixed code mapping. The raw
 * fields are plain auto-properties, so changing them notifies no one, and a bound display property
 * refreshes only when it is read again.
 */
using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Velritor.Plugin.Rate.Model
{
    public class AccountInquireListModel : ObservableObject
    {
        #region 私有变量
        private bool _ischeck;
        /// <summary>
        /// Backs CheckedStatus and is kept apart from _ischeck, so the two flags can hold different
        /// values.
        /// </summary>
        private bool checkedStatus;
        #endregion

        #region 公有属性
        /// <summary>
        /// 列表checkbox
        /// </summary>
        public bool IsCheck
        {
            get { return _ischeck; }
            // Set raises PropertyChanged only when the value actually changes.
            set { Set(() => IsCheck, ref _ischeck, value); }
        }
        /// <summary>
        /// 列表checkbox
        /// </summary>
        [JsonIgnore]
        public bool CheckedStatus
        {
            get { return checkedStatus; }
            // Because of [JsonIgnore], Json.NET leaves this flag out when serializing and
            // deserializing, while IsCheck is included.
            set { Set(() => CheckedStatus, ref checkedStatus, value); }
        }

        /// <summary>
        /// 20150605界面显示的交易单号，查询交易使用的交易单号是FrCltFnMkTnARID
        /// </summary>
        public string ShowTradeID { get; set; }
        /// <summary>
        /// 20150604 因为20150605的“交易编号”改成了显示交易流水号，为了避免误操作又增加了该字段，用于查询使用
        /// </summary>
        public string FrCltFnMkTnARID { get; set; }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string SfRnFnMkTnARID { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt { get; set; }
        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDt { get; set; }
        /// <summary>
        /// 截止日
        /// </summary>
        public string CptlTxnExDat { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 债券代码
        /// </summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// 人民币币种
        /// </summary>
        public string NmlPnpCcyCd { get; set; }
        /// <summary>
        /// 本金
        /// </summary>
        public string BOPNmlPnAmt { get; set; }
        /// <summary>
        /// 远端期限
        /// </summary>
        public string TxnTrmDys { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        public string FnMktDrtnStCd { get; set; }
        /// <summary>
        /// 交易流程
        /// </summary>
        public string TxnPpsCd { get; set; }
        /// <summary>
        /// 交易品种
        /// </summary>
        public string FnMktBsnCgyCd { get; set; }
        /// <summary>
        /// 交易机构
        /// </summary>
        public string HdlInsID { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public string HdlInstNm { get; set; }
        /// <summary>
        /// 交易员ID
        /// </summary>
        public string EmpID { get; set; }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string RspbPsnNm { get; set; }
        /// <summary>
        /// 交易渠道
        /// </summary>
        public string FnMkTnChnlCd { get; set; }
        /// <summary>
        /// 划款方式
        /// </summary>
        public string FnMktClntEndTxnModCd { get; set; }
        /// <summary>
        /// 实票实货
        /// </summary>
        public string WthrStcDepInd { get; set; }
        /// <summary>
        /// 交易方向
        /// </summary>
        public string HBBnkTxnInd { get; set; }
        #endregion

        #region ReadOnly属性

        /// <summary>
        /// Computed on every read from FnMktBsnCgyCd; no change notice is raised for it.
        /// </summary>
        public string FnMktBsnCgyCdDesc
        {
            get
            {
                return GetFnMktBsnCgyCdDesc(FnMktBsnCgyCd);
            }
        }
        public string FnMktDrtnStDesc
        {
            get
            {
                return GetFnMktDrtnStDesc(FnMktDrtnStCd);
            }
        }
        public string NmlPnpCcyDesc
        {
            get
            {
                return GetNmlPnpCcyDesc(NmlPnpCcyCd);
            }
        }
        public string TxnPpsDesc
        {
            get
            {
                return GetTxnPpsDesc(TxnPpsCd);
            }
        }
        public string BOPNmlPnAmtDesc
        {
            get
            {
                return GetBOPNmlPnAmtDesc(this.BOPNmlPnAmt);
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// Null, empty or whitespace input gives an empty string. A parsable amount is formatted
        /// with two decimals and group separators, so "1234567.891" gives "1,234,567.89" under an
        /// en-US culture. Unparsable text comes back unchanged, so "N/A" stays "N/A".
        /// </summary>
        private string GetBOPNmlPnAmtDesc(string bOPNmlPnAmt)
        {
            string resultStr = string.Empty;
            if (!string.IsNullOrWhiteSpace(bOPNmlPnAmt))
            {
                decimal amount;
                // TryParse reads the text with the current culture, so decimal and group
                // separators are read as that culture defines them.
                if (decimal.TryParse(bOPNmlPnAmt, out amount))
                    resultStr = string.Format("{0:N2}", amount);
                else
                    resultStr = bOPNmlPnAmt;
            }
            return resultStr;
        }
        private string GetTxnPpsDesc(string txnPpsCd)
        {
            // Looks up the display name for the code in the parameter set identified by
            // "Code106647". The code is passed as is, even when it is blank.
            return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", txnPpsCd);
        }
        private string GetFnMktDrtnStDesc(string fnMktDrtnStCd)
        {
            // Follows the same lookup pattern against the parameter set "147049".
            return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("147049", fnMktDrtnStCd);
        }
        private string GetNmlPnpCcyDesc(string nmlPnpCcyCd)
        {
            string resultStr = string.Empty;
            // Blank codes return an empty string without reading the cache. Otherwise the first
            // SignCache group record decides: SmBsnInd "1" selects the English parameter name, and
            // any other value selects the default name, both from parameter set "106784".
            // GetRtGrpInfo must return at least one entry.
            if (!string.IsNullOrWhiteSpace(nmlPnpCcyCd))
            {
                //从缓存中判断是否是分级主体的交易
                if (Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1")
                {
                    //获取英文描述
                    resultStr = Allemex.Common.StaticData.ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", nmlPnpCcyCd);
                }
                else
                {
                    resultStr = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", nmlPnpCcyCd);
                }
            }
            return resultStr;
        }
        private string GetFnMktBsnCgyCdDesc(string fnMktBsnCgyCd)
        {
            string resultStr = string.Empty;
            // Blank input gives an empty string. Only the code "00001008" maps to a fixed label;
            // every other code is shown as the raw code itself, so "00001009" displays as
            // "00001009".
            if (!string.IsNullOrWhiteSpace(fnMktBsnCgyCd))
            {
                //由于7.0删除了该指令，故暂时硬编码
                if (fnMktBsnCgyCd == "00001008")
                {
                    resultStr = "普通利率互换";
                }
                else
                {
                    resultStr = fnMktBsnCgyCd;
                }
            }
            return resultStr;
        }
        #endregion

    }
}
