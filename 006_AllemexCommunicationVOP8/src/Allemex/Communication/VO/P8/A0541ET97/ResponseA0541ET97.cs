/*
 * A0541ET97 response body returning a list of the A0541ET96 reminder-type entries, so each
 * returned entry can carry its own nested product list.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541ET96;

namespace Allemex.Communication.VO.P8.A0541ET97
{
    public class ResponseA0541ET97 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        ///리마인더유형그룹
        /// <summary>
        private List<RmndrTpGrp> _RMNDR_TP_GRP;
        public List<RmndrTpGrp> RmndrTpGrp
        {
            get { return _RMNDR_TP_GRP; }
            set { _RMNDR_TP_GRP = value; }
        }
    }
}
