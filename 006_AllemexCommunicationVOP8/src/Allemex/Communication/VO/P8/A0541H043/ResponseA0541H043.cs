/*
 * Marks the A0541H043 response body; it adds no members beyond ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H043
{
    public class ResponseA0541H043 : ResponseMsgBodyEntity
    {
    }
}
