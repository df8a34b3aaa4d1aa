/*
 * Derives from RequestMsgBodyEntity and adds three string properties, none validated.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E323
{
    public class RequestA0551E323 : RequestMsgBodyEntity
    {
        public string FxTnARID { get; set; }
        public string RcrdIdr { get; set; }
        public string HQInPrcExecCnt { get; set; }
        /// <summary>
        /// Empty body, so every property stays null until set.
        /// </summary>
        public RequestA0551E323()
        {
        }
    }
}
