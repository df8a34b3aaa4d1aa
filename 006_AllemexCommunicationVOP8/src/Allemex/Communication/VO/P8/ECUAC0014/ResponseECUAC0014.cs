/*
 * Response body for ECUAC0014, carrying a single string value returned with the reply.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.ECUAC0014
{
    #region class ResponseECUAC0014
    public class ResponseECUAC0014 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// VldCdclrtxtInfCntnt
        /// </summary>
        public string VldCdclrtxtInfCntnt { get; set; } //--인증코드평문정보내용
    }
    #endregion
}
