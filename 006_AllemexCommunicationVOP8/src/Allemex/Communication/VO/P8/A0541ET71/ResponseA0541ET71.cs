/*
 * Response body paired with RequestA0541ET71 that returns one string field, P9FileIndxNo, rather
 * than any list.
 */
using Allemex.Communication.VO.P8.A0541ET70;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET71
{
    public class ResponseA0541ET71: Allemex.Communication.Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// P9 전문색인번호
        /// </summary>
        public string P9FileIndxNo { get; set; }
    }
}
