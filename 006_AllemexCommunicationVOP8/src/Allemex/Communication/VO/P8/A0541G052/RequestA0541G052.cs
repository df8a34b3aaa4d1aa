/*
 * Request body for A0541G052, carrying a single String field at ItemSeq position 0.
 */
using System;
using Allemex.Communication.VO.Attr;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541G052
{
    public class RequestA0541G052 : RequestMsgBodyEntity
    {
        [ItemSeq(0)]
        public String FnMkImtECD { get; set; }
    }
}
