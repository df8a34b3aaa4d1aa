/*
 * Response body for A0541H108; it adds nothing beyond Msg.ResponseMsgBodyEntity.
 */
namespace Allemex.Communication.VO.P8.A0541H108
{
    public class ResponseA0541H108 : Msg.ResponseMsgBodyEntity
    {
    }
}
