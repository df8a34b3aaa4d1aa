/*
 * Request body that adds a single string property to the shared request base.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET30
{
    public class RequestA0541ET30 : RequestMsgBodyEntity
    {
        public string EmpeIdLandNm { get; set; }
    }
}
