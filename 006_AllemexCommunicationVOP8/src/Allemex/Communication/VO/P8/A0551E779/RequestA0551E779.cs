/*
 * Request body for the A0551E779 exchange. It extends RequestMsgBodyEntity with a customer number,
 * optional codes, flags and identifiers, and a list of quarter dates to query. Every scalar value
 * is a string that its property stores unchanged, and only CstID is marked Required, so the rest
 * may stay null. MsgSDLimitQryVO starts out null, so a caller that wants quarterly rows must
 * create and fill that list itself.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E779
{
    public class RequestA0551E779 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Under DataAnnotations validation, Required rejects null and, by default, empty or
        /// whitespace-only strings, so a request with CstID unset fails that check; the setter
        /// itself accepts any value.
        /// </summary>
        private string custID;
        [ChineseSummary("客户号")]
        [TextFormat(CommConsts.DefaultTextLength)]
        [Required]
        public string CstID
        {
            get { return custID; }
            set { custID = value; }
        }

        private string limitOcpMoedCd;
        [ChineseSummary("额度占用方式码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string LmtOcpModeCd
        {
            get { return limitOcpMoedCd; }
            set { limitOcpMoedCd = value; }
        }

        private string customerReptCustNum;
        [ChineseSummary("融资企业集团客户号")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CrGLnBlngCstID
        {
            get { return customerReptCustNum; }
            set { customerReptCustNum = value; }
        } 
        
        private string corpSItmLmtCtCd;
        [ChineseSummary("子品种额度类型编码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CorpSItmLmtCtCd
        {
            get { return corpSItmLmtCtCd; }
            set { corpSItmLmtCtCd = value; }
        } 
        
        private string ocpTempLmtInd;
        [ChineseSummary("占用临时额度标识")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string OcpTempLmtInd
        {
            get { return ocpTempLmtInd; }
            set { ocpTempLmtInd = value; }
        } 
        
        private string asPdeCd;
        [ChineseSummary("到账方式码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string ASPDECD
        {
            get { return asPdeCd; }
            set { asPdeCd = value; }
        } 
        
        private string fnMktCStCLCd;
        [ChineseSummary("资金市场客户分类码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string FnMktCstCLCd
        {
            get { return fnMktCStCLCd; }
            set { fnMktCStCLCd = value; }
        } 
        
        private string pdCLCd;
        [ChineseSummary("产品分类码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string PDCLCd
        {
            get { return pdCLCd; }
            set { pdCLCd = value; }
        } 
        
        private string orITxnID;
        [ChineseSummary("原交易ID")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string OriTxnID
        {
            get { return orITxnID; }
            set { orITxnID = value; }
        } 
        
        /// <summary>
        /// ARTrm is held as free text, and this class does not parse it into a date or a duration.
        /// </summary>
        private string arttm;
        [ChineseSummary("生效期限")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string ARTrm
        {
            get { return arttm; }
            set { arttm = value; }
        }
        
        /// <summary>
        /// The list is not initialised, so reading MsgSDLimitQryVO on a new request returns null,
        /// not an empty list. ObjectFormat names QryVo as the element type, next to the number 100.
        /// </summary>
        private List<QryVo> msgSDLimitQryVO;
        [ChineseSummary("詢品种季度额度请求对象")]
        [TextFormat(CommConsts.CustDefaultTextLength)]
        [ObjectFormat(100, typeof(QryVo))]
        public List<QryVo> MsgSDLimitQryVO
        {
            get { return msgSDLimitQryVO; }
            set { msgSDLimitQryVO = value; }
        }
    }
}
