/*
 * Response body entity whose five values are all kept as strings, each exposed by a get/set
 * property that stores and returns the value unchanged.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C001
{
    public class ResponseP1030C001 : ResponseMsgBodyEntity
    {
        #region f
        private string ssnNo;
        private string inlPswdInd;
        private string scsInd;
        /// <summary>
        /// The count is a string, not a number, so anything that compares it or adds to it must
        /// parse it first and handle null or non-numeric text.
        /// </summary>
        private string pswdErrCnt;
        private string smsVldCd;
        #endregion f

        #region p

        public string SsnNo
        {
            get { return ssnNo; }
            set { this.ssnNo = value; }
        }

        public string InlPswdInd
        {
            get { return inlPswdInd; }
            set { this.inlPswdInd = value; }
        }

        public string ScsInd
        {
            get { return scsInd; }
            set { this.scsInd = value; }
        }

        public string PswdErrCnt
        {
            get { return pswdErrCnt; }
            set { this.pswdErrCnt = value; }
        }

        public string SmsVldCd
        {
            get { return smsVldCd; }
            set { this.smsVldCd = value; }
        }
        #endregion p
    }
}
