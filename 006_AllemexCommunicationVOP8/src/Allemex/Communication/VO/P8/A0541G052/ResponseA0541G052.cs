/*
 * Response body for A0541G052 whose one field, at ItemSeq position 1, is a list of
 * MtmkOfrRltmInfGrpVO entries.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.Attr;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541G052
{
    public class ResponseA0541G052 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The list has no initializer, so it stays null until it is assigned.
        /// </summary>
        [ItemSeq(1)]
        public List<MtmkOfrRltmInfGrpVO> MTMKOFRRLTMINFGRP { get; set; }

    }
}
