/*
 * Response body for ECUAC0013, carrying a single string value returned with the reply.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.ECUAC0013
{
    #region class ResponseECUAC0013
    public class ResponseECUAC0013 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// VldCdclrtxtInfCntnt
        /// </summary>
        public string VldCdclrtxtInfCntnt { get; set; } //--인증코드평문정보내용
    }
    #endregion
}
