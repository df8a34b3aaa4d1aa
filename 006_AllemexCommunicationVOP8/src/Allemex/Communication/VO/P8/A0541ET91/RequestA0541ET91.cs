/*
 * A0541ET91 request body with one string behind a plain property, added on top of the base request
 * entity.
 */
namespace Allemex.Communication.VO.P8.A0541ET91
{
    public class RequestA0541ET91 : Msg.RequestMsgBodyEntity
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
    }
}
