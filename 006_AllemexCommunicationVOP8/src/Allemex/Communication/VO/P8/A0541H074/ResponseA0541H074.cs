
/*
 * Response body with no fields of its own beyond Msg.ResponseMsgBodyEntity.
 */
namespace Allemex.Communication.VO.P8.A0541H074
{
    public class ResponseA0541H074 : Msg.ResponseMsgBodyEntity
    {
    }
}
