/*
 * Request body that adds nothing, so only members inherited from RequestMsgBodyEntity apply.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET53
{
    public class RequestA0541ET53:RequestMsgBodyEntity
    {
    }
}
