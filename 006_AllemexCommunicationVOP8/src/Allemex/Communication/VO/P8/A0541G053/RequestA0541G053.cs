/*
 * Request body for A0541G053 that adds one string identifier to RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0541G053
{
    public class RequestA0541G053 : RequestMsgBodyEntity
    {
        public String InsnRcrdID
        { get; set; }
    }
}
