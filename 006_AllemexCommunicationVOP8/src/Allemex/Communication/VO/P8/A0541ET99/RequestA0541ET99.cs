/*
 * A0541ET99 request body with two strings, the second matching the single property of the
 * A0541ET92 message entry; both are null until set.
 */
namespace Allemex.Communication.VO.P8.A0541ET99
{
    public class RequestA0541ET99 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        ///담당자사번(랜자사번)
        /// <summary>
        private string _EMP_EID_LAN_NM;
        public string EMPEIDLANDNM
        {
            get { return _EMP_EID_LAN_NM; }
            set { _EMP_EID_LAN_NM = value; }
        }

        /// <summary>
        ///메시지ID
        /// <summary>
        private string _MSG_ID;
        public string MsgID
        {
            get { return _MSG_ID; }
            set { _MSG_ID = value; }
        }
    }
}
