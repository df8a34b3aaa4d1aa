/*
 * Response body that adds one TraderGrp list of TraderGrpVO entries to ResponseMsgBodyEntity; the
 * list stays null until assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET17
{
    public class ResponseA0541ET17: ResponseMsgBodyEntity
    {
        List<TraderGrpVO> _traderGrp;

        public List<TraderGrpVO> TraderGrp { get => _traderGrp; set => _traderGrp = value; }
    }
}
