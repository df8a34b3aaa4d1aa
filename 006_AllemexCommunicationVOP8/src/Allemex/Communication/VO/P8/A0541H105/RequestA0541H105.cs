/*
 * Extends RequestMsgBodyEntity with one date field, kept as an unchecked string.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H105
{
    public class RequestA0541H105 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 제출일자
        /// </summary>
        public string OfrDt { get; set; }
    }
}
