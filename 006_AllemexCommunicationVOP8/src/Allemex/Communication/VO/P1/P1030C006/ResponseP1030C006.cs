namespace Allemex.Communication.VO.P1.P1030C006
{
    /// <summary>
    /// 대상사용자체크S
    /// </summary>
    public class ResponseP1030C006 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// SMS인증번호
        /// </summary>
        public string SmsVldCd { get; set; }
    }
}
