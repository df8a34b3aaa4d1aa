/*
 * Response body with no members of its own, carrying only inherited ResponseMsgBodyEntity data.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET28
{
    public class ResponseA0541ET28 : ResponseMsgBodyEntity
    {


    }
}
