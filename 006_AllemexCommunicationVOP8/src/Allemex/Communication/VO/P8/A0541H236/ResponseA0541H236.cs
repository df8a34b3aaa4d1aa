/*
 * Response body for A0541H236, holding a list of OrdrGrp entries.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H236
{
    public class ResponseA0541H236 : ResponseMsgBodyEntity
    {
        public List<OrdrGrp> OrdrGrp { get; set; }
    }
}
