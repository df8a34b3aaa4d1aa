/*
 * Response body for the A0551E779 exchange. It extends ResponseMsgBodyEntity with currency,
 * available amounts, dates, limit identifiers and country-limit data, plus two nested lists:
 * sub-item credit entries and quarterly limit rows. Most values are strings, but AvlLmt is a
 * nullable decimal, so it is the only amount here that arrives typed and can be absent without
 * being text. Neither list is initialised, so a response that sets no rows leaves them null, and
 * each property only stores what it is given.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E779
{
    public class ResponseA0551E779 : ResponseMsgBodyEntity
    {
        private string ccstringCd;
        [ChineseSummary("币种")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CcyCd
        {
            get { return ccstringCd; }
            set { ccstringCd = value; }
        }

        /// <summary>
        /// Nullable, so a missing available amount stays null rather than becoming 0; its
        /// TextFormat uses CustomerMoneyLength, while the string fields use DefaultTextLength.
        /// </summary>
        private decimal? avlLmt;
        [ChineseSummary("可用额度")]
        [TextFormat(CommConsts.CustomerMoneyLength)]
        public decimal? AvlLmt
        {
            get { return avlLmt; }
            set { avlLmt = value; }
        } 

        private string cpCTLwRSLmTavlAmt;
        [ChineseSummary("行内客户授信可用余额")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CpCtLwRsLmtAvlAmt
        {
            get { return cpCTLwRSLmTavlAmt; }
            set { cpCTLwRSLmTavlAmt = value; }
        } 
        
        /// <summary>
        /// Ddln and ExDat carry the same Chinese label but are separate fields; each is set and
        /// read on its own, and nothing here keeps them in step.
        /// </summary>
        private string ddln;
        [ChineseSummary("到期日")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string Ddln
        {
            get { return ddln; }
            set { ddln = value; }
        } 
        
        private string inLql;
        [ChineseSummary("内部优惠政策导致的手续费优惠比例")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string InlQlfdFncPDExmptPctg
        {
            get { return inLql; }
            set { inLql = value; }
        }

        private string thoneTxnOcpLmt;
        [ChineseSummary("单笔占用额度")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string ThOneTxnOcpLmt
        {
            get { return thoneTxnOcpLmt; }
            set { thoneTxnOcpLmt = value; }
        }
        
        private string exDat;
        [ChineseSummary("到期日")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string ExDat
        {
            get { return exDat; }
            set { exDat = value; }
        } 
        
        private string crGTLmtID;
        [ChineseSummary("授信额度ID")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string CrGTLmtID
        {
            get { return crGTLmtID; }
            set { crGTLmtID = value; }
        } 
        
        private string mulTTanCyiD;
        [ChineseSummary("多租户ID")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string MULTITENANCYID
        {
            get { return mulTTanCyiD; }
            set { mulTTanCyiD = value; }
        } 
        
        /// <summary>
        /// This status code, NtlLmtCtyRgonCd and NtlAvlLmt below describe a country or region
        /// limit. They are independent strings, and nothing here checks that they are set together.
        /// </summary>
        private string ocpNTlLmtSTCD;
        [ChineseSummary("占用国家地区限额状态码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string OcpNtlLmtStCd
        {
            get { return ocpNTlLmtSTCD; }
            set { ocpNTlLmtSTCD = value; }
        } 
        
        private string nttlCtyRgonCd;
        [ChineseSummary("国家地区限额代码")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string NtlLmtCtyRgonCd
        {
            get { return nttlCtyRgonCd; }
            set { nttlCtyRgonCd = value; }
        } 
        
        private string ntlavlLmt;
        [ChineseSummary("国家地区可用限额")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string NtlAvlLmt
        {
            get { return ntlavlLmt; }
            set { ntlavlLmt = value; }
        } 
        
        /// <summary>
        /// Each element is one sub-item limit entry. A null list and an empty list are distinct
        /// states, and a consumer has to handle both.
        /// </summary>
        private List<MsgProductCreditLimitEntityBasic> msgProductCreditLimitEntityBasicVO;
        [ChineseSummary("額度產品平台對象")]
        [TextFormat(CommConsts.CustDefaultTextLength)]
        [ObjectFormat(100, typeof(MsgProductCreditLimitEntityBasic))]
        public List<MsgProductCreditLimitEntityBasic> MsgProductCreditLimitEntityBasicVO
        {
            get { return msgProductCreditLimitEntityBasicVO; }
            set { msgProductCreditLimitEntityBasicVO = value; }
        }

        /// <summary>
        /// Holds MsgSDLimitRslt rows whose strings use CIFDefaultTextLength, while the attribute on
        /// this list uses CustDefaultTextLength, like the list above.
        /// </summary>
        private List<MsgSDLimitRslt> msgSDLimitRsltVO;
        [ChineseSummary("季度额度对象")]
        [TextFormat(CommConsts.CustDefaultTextLength)]
        [ObjectFormat(100, typeof(MsgSDLimitRslt))]
        public List<MsgSDLimitRslt> MsgSDLimitRsltVO
        {
            get { return msgSDLimitRsltVO; }
            set { msgSDLimitRsltVO = value; }
        }
    }
}
