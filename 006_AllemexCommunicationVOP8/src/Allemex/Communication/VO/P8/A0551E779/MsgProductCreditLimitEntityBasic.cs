/*
 * Holds one sub-item credit limit entry: a type code, a name, a currency, the limit amount, and
 * the amounts already used and still available within the price-validity period. All six values
 * are strings, and each property only reads or writes its backing field, so a null or badly formed
 * value passes through unchanged. ResponseA0551E779 carries a list of these entries in
 * MsgProductCreditLimitEntityBasicVO.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E779
{
    public class MsgProductCreditLimitEntityBasic
    {
        /// <summary>
        /// Backing field for CorpSItmLmtCtCd, which is spelled differently; outside code can reach
        /// it only through that property.
        /// </summary>
        private string corpSItemLmtCtCd; 
        [ChineseSummary("子品种类型代码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CorpSItmLmtCtCd
        {
            get { return corpSItemLmtCtCd; }
            set { corpSItemLmtCtCd = value; }
        } 
        
        private string sItmLmtNm; 
        [ChineseSummary("子品种额度名称")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string SItmLmtNm
        {
            get { return sItmLmtNm; }
            set { sItmLmtNm = value; }
        } 
        private string ccyCd; 
        [ChineseSummary("币种")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CcyCd
        {
            get { return ccyCd; }
            set { ccyCd = value; }
        } 
        
        /// <summary>
        /// Amounts are kept as text, so callers have to parse them, and nothing here checks that
        /// the string is numeric.
        /// </summary>
        private string sItmLmtAmt; 
        [ChineseSummary("子品种额度金额")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string SItmLmtAmt
        {
            get { return sItmLmtAmt; }
            set { sItmLmtAmt = value; }
        } 
        
        private string crGSItmLmtOcpLmt; 
        [ChineseSummary("价格有效时间内已占用额")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CrGSItmLmtOcpLmt
        {
            get { return crGSItmLmtOcpLmt; }
            set { crGSItmLmtOcpLmt = value; }
        } 
        
        /// <summary>
        /// The remaining amount is stored as given; the class does not derive it from SItmLmtAmt or
        /// from the used amount above.
        /// </summary>
        private string crGSItmLmtAvlLmt; 
        [ChineseSummary("价格有效时间内剩余可用额度")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CrGSItmLmtAvlLmt
        {
            get { return crGSItmLmtAvlLmt; }
            set { crGSItmLmtAvlLmt = value; }
        } 
    }
}
