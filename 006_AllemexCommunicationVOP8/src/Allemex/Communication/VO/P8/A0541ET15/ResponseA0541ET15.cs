/*
 * Declares a response body that adds no members to ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET15
{
    public class ResponseA0541ET15 : ResponseMsgBodyEntity
    {

        public ResponseA0541ET15()
        {
        }
    }
}
