using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.ECUAC0013
{
    #region class RequestECUAC0013
    /// <summary>
    /// Asks for an SMS verification code; SmsVldCdLen is sent as a string, not a number, and
    /// ToknMnpltCd selects the token task.
    /// </summary>
    public class RequestECUAC0013 : RequestMsgBodyEntity
    {
        /// <summary>
        /// CstId
        /// </summary>
        public string CstId { get; set; } //--고객ID

        /// <summary>
        /// ToknCtfnId
        /// </summary>
        public string ToknCtfnId { get; set; } //--토큰인증ID

        /// <summary>
        /// ToknMnpltCd
        /// </summary>
        public string ToknMnpltCd { get; set; } //--토큰업무코드

        /// <summary>
        /// ExtStmCtfnEcrpInf
        /// </summary>
        public string ExtStmCtfnEcrpInf { get; set; } //--외부시스템인증암호화정보

        /// <summary>
        /// SmsVldCdLen
        /// </summary>
        public string SmsVldCdLen { get; set; } //--SMS인증코드길이
    }
    #endregion
}
