using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET64
{
    /// <summary>
    /// 직원목록조회(P8)
    /// </summary>
    public class ResponseA0541ET64 : ResponseMsgBodyEntity
    {
    }
}
