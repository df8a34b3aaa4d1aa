/*
 * Response body for A0541K635 that adds a single string property to ResponseMsgBodyEntity.
 */
using System;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K635
{
    public class ResponseA0541K635 : ResponseMsgBodyEntity
    {
        public String BrEntrstAprvFormID
        { get; set; }
    }
}
