namespace Allemex.Communication.VO.P1.P1030C007
{
    /// <summary>
    /// VC_SMS인증번호발송S
    /// </summary>
    public class ResponseP1030C007 : Msg.ResponseMsgBodyEntity
    {
    }
}
