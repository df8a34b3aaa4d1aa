/*
 * A0541ET94 response body that adds no members to the base response entity.
 */
namespace Allemex.Communication.VO.P8.A0541ET94
{
    public class ResponseA0541ET94 : Msg.ResponseMsgBodyEntity
    {
    }
}
