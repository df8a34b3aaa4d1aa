/*
 * Request body for one message type, built on RequestMsgBodyEntity. It holds three string
 * properties with no validation or defaults, and each stays null until assigned.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C422
{
    public class RequestA0551C422 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 기관고객ID_지정_거래_조회
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 조회_내용
        /// </summary>
        public string EnqrCntnt { get; set; }
        /// <summary>
        /// 조회_표시
        /// </summary>
        public string EnqrInd { get; set; }
        public RequestA0551C422() {}
    }
}
