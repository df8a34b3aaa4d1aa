namespace Allemex.Communication.VO.P1.P1030C012
{
    /// <summary>
    /// 다국어메타그룹, 메타정보
    /// </summary>
    public class RequestP1030C012 : Msg.RequestMsgBodyEntity
    {
    }
}
