/*
 * A0541ET95 response body returning a list of the A0541ET94 reminder-type entry type, imported by
 * the using directive, so both messages share one element class.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541ET94;

namespace Allemex.Communication.VO.P8.A0541ET95
{
    public class ResponseA0541ET95 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        ///리마인더유형그룹
        /// <summary>
        private List<RmndrTpGrpVo> _RMNDR_TP_GRP;
        public List<RmndrTpGrpVo> RmndrTpGrp
        {
            get { return _RMNDR_TP_GRP; }
            set { _RMNDR_TP_GRP = value; }
        }
    }
}
