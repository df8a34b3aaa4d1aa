/*
 * A response body with four independent string values and a ClcRslt list of Clc items. Each is a
 * plain get/set over a private field, null until assigned and never checked.
 */
namespace Allemex.Communication.VO.P8.A09462003
{
    using Allemex.Communication.Msg;

    public class ResponseA09462003 : ResponseMsgBodyEntity
    {
        private string shldPrsuQlfdFncPlgAmt;
        private string inlQlfdFncPlgCcyCd;
        private string drvtPDInlRskEsrAmt;
        private string ccyECD;
        private System.Collections.Generic.List<Clc> clcRslt;

        public string ShldPrsuQlfdFncPlgAmt
        {
            get
            {
                return this.shldPrsuQlfdFncPlgAmt;
            }
            set
            {
                this.shldPrsuQlfdFncPlgAmt = value;
            }
        }

        public string InlQlfdFncPlgCcyCd
        {
            get
            {
                return this.inlQlfdFncPlgCcyCd;
            }
            set
            {
                this.inlQlfdFncPlgCcyCd = value;
            }
        }

        public string DrvtPDInlRskEsrAmt
        {
            get
            {
                return this.drvtPDInlRskEsrAmt;
            }
            set
            {
                this.drvtPDInlRskEsrAmt = value;
            }
        }

        public string CcyECD
        {
            get
            {
                return this.ccyECD;
            }
            set
            {
                this.ccyECD = value;
            }
        }

        /// <summary>
        /// The getter hands back the stored list, not a copy, so callers that add or remove items
        /// change this response; a response that never set it returns null, so callers must test
        /// for null before iterating.
        /// </summary>
        public System.Collections.Generic.List<Clc> ClcRslt
        {
            get
            {
                return this.clcRslt;
            }
            set
            {
                this.clcRslt = value;
            }
        }
    }
}
