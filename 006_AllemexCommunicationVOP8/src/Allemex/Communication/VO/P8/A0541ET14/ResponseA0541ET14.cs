/*
 * Declares a response body with no members beyond what ResponseMsgBodyEntity supplies.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET14
{
    public class ResponseA0541ET14 : ResponseMsgBodyEntity
    {

        public ResponseA0541ET14()
        {
        }
    }
}
