/*
 * Response body for A0541ETB0 that adds no fields to ResponseMsgBodyEntity.
 */
using Allemex.Communication.VO.Attr;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ETB0
{
    public class ResponseA0541ETB0 : ResponseMsgBodyEntity
    {
    }
}
