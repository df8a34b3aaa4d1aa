/*
 * Response body entity that declares no members of its own beyond ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C003
{
    public class ResponseP1030C003 : ResponseMsgBodyEntity
    {
    }
}
