/*
 * Response body holding a ZbGrp list, which stays null until something assigns it.
 */
using System.Collections.Generic;

using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H001
{
    public class ResponseA0541H001 : ResponseMsgBodyEntity
    {
        public List<ZbGrp> ZbGrp { get; set; }
    }
}
