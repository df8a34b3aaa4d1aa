/*
 * Request body made of three string properties, added on top of the shared request message base.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET29
{
    public class RequestA0541ET29 : RequestMsgBodyEntity
    {
        public string EmpeIdLandNm { get; set; }
        public string TopicName { get; set; }
        public string SndIdr { get; set; }
    }
}
