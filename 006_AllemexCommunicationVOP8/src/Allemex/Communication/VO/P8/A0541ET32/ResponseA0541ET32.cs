/*
 * Response body returning a list of EdaMsgCntntVO entries, which stays null unless assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET32
{
    public class ResponseA0541ET32 : ResponseMsgBodyEntity
    {
        public List<EdaMsgCntntVO> EdaMsgCntntGrp { get; set; }
    }
}
