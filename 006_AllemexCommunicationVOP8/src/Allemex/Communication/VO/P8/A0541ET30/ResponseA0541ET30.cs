/*
 * Response body holding a list of the same element type that RequestA0541ET28 carries; the list is
 * null until assigned.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET28;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET30
{
    public class ResponseA0541ET30 : ResponseMsgBodyEntity
    {
        public List<RmndrTpGroupVO> RmndrTpGrp { get; set; }
    }
}
