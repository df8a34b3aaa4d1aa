/*
 * Response message body holding one list of CURPOSGRP entries; the property stays null until
 * something assigns it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C418
{
    public class ResponseA0551C418 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 児酉万犀
        /// </summary>
        public List<CURPOSGRP> CurposGRP { get ; set ; }
    }
}
