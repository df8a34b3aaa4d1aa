/*
 * Response message body deriving from ResponseMsgBodyEntity that adds only RqsMsgIDNo, a plain
 * string property with no checks.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA12
{
    public class ResponseA0551EA12 : ResponseMsgBodyEntity
    {
        #region RqsMsgIDNo

        public ResponseA0551EA12()
        {
        }

        private string rqsMsgIDNo;

        public string RqsMsgIDNo
        {
            get { return rqsMsgIDNo; }
            set { rqsMsgIDNo = value; }
        }

        #endregion
    }
}
