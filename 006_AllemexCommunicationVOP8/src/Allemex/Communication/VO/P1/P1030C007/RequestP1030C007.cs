namespace Allemex.Communication.VO.P1.P1030C007
{
    /// <summary>
    /// VC_SMS인증번호발송S
    /// </summary>
    public class RequestP1030C007 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 임직원번호성명
        /// </summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>
        /// SMS인증번호
        /// </summary>
        public string SmsVldCd { get; set; }

    }
}
