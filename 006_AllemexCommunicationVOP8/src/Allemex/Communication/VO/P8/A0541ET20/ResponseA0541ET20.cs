/*
 * Response body that adds no members, so it carries only inherited ResponseMsgBodyEntity data.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET20
{
    public class ResponseA0541ET20: ResponseMsgBodyEntity
    {
       
    }
}
