/*
 * Request body for A0551Z008: it extends RequestMsgBodyEntity with string auto-properties only, so
 * nothing here checks or formats the values callers set.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z008
{
    public class RequestA0551Z008: RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        public string IPNm { get; set; }
        public string FrnCyCcyCd { get; set; }
        public string TxnSrtDt { get; set; }
        public string TxnTmDt { get; set; }
    }
}
