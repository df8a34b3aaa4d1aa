/*
 * A0541ET95 request body with the two strings that open the A0541ET94 request but without its
 * reminder-type list; both are null until set.
 */
namespace Allemex.Communication.VO.P8.A0541ET95
{
    public class RequestA0541ET95 : Msg.RequestMsgBodyEntity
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
        ///상품ID
        /// <summary>
        private string _PD_ID;
        public string PDID
        {
            get { return _PD_ID; }
            set { _PD_ID = value; }
        }
    }
}
