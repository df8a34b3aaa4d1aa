namespace Allemex.Communication.VO.P1.P1030C008
{
    /// <summary>
    /// 서버시간조회S
    /// </summary>
	public class RequetP1030C008 : Msg.RequestMsgBodyEntity
    {
    }
}
