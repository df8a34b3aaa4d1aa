/*
 * A0541ET91 response body holding a list of product entries; the list stays null until set, and
 * the setter keeps the caller's list itself.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET91
{
    public class ResponseA0541ET91 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        ///상품정보그룹
        /// <summary>
        private List<PDInfoGrpVO> _PD_INFO_GRP;
        public List<PDInfoGrpVO> PDInfoGrp
        {
            get { return _PD_INFO_GRP; }
            set { _PD_INFO_GRP = value; }
        }
    }
}
