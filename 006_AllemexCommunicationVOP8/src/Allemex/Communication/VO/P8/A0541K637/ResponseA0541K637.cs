/*
 * Response body for A0541K637 that adds no members beyond what ResponseMsgBodyEntity provides.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K637
{
    public class ResponseA0541K637 : ResponseMsgBodyEntity
    {
      
    }
}
