/*
 * Request body entity that declares no members beyond RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C013
{
    public class RequestP1030C013 : RequestMsgBodyEntity
    {
    }
}
