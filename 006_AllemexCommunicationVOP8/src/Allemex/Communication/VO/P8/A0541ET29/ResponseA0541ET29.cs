/*
 * Response body that adds no members, so only its base class fields travel.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET29
{
    public class ResponseA0541ET29 : ResponseMsgBodyEntity
    {
    }
}
