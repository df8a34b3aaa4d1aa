/*
 * Response body for A0551C405; it adds no members to ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C405
{
    public class ResponseA0551C405 : ResponseMsgBodyEntity
    {
		
    }
}
