/*
 * Response body whose single list of TODYDEALGRP entries starts null.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551C420
{
    public class ResponseA0551C420 : Msg.ResponseMsgBodyEntity
    {
        public List<TODYDEALGRP> TodydealGRP { get; set; }
    }
}
