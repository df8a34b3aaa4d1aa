/*
 * A0541ET92 request body carrying a list of message entries; the list is null until assigned and
 * is stored by reference.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET92
{
    public class RequestA0541ET92 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        ///메시지정보그룹
        /// <summary>
        private List<MsgInfoGrpVO> _MSG_INFO_GRP;
        public List<MsgInfoGrpVO> MsgInfoGrp
        {
            get { return _MSG_INFO_GRP; }
            set { _MSG_INFO_GRP = value; }
        }
    }
}
