/*
 * Response body holding the list of trade groups returned for A0551C426.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C426
{
    public class ResponseA0551C426 : ResponseMsgBodyEntity
    {
        public List<TNARGRP> TnarGRP { get; set; } // 交易檔群組
    }
}
