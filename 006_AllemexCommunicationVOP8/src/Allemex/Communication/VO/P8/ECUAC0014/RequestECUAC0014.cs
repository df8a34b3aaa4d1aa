using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.ECUAC0014
{
    #region class RequestECUAC0014
    /// <summary>
    /// Sends the customer's token id and SMS code for checking; ExtStmCtfnEcrpInf carries encrypted
    /// data passed through unchanged.
    /// </summary>
    public class RequestECUAC0014 : RequestMsgBodyEntity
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
        /// SmsVldCd
        /// </summary>
        public string SmsVldCd { get; set; } //--SMS인증코드

        /// <summary>
        /// ExtStmCtfnEcrpInf
        /// </summary>
        public string ExtStmCtfnEcrpInf { get; set; } //--외부시스템인증암호화정보
    }
    #endregion
}
