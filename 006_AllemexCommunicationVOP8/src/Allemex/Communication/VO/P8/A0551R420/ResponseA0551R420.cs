/*
 * Response body that adds one string property, FileRteNm, to ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0551R420
{
    public class ResponseA0551R420 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 파일경로명
        /// </summary>
        public String FileRteNm { get; set; }
    }
}
