/*
 * Response message body holding one list of TODYPDORDGRP records; the property stays null until
 * something assigns it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C416
{
    public class ResponseA0551C416 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 譜業報周
        /// </summary>
        public List<TODYPDORDGRP> TodypdordGRP { get ; set ; }
    }
}
