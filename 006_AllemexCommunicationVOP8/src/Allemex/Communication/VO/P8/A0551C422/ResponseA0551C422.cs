/*
 * Response body holding a list of SEVNDYDEALGRP rows, null until set.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551C422
{
    public class ResponseA0551C422 : Msg.ResponseMsgBodyEntity
    {
        public List<SEVNDYDEALGRP> SevndydealGRP { get; set; }
    }
}
