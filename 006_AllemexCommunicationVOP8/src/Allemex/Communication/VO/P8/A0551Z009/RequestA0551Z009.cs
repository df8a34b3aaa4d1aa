/*
 * Request body for A0551Z009: it extends RequestMsgBodyEntity with three string auto-properties,
 * which callers set without any checks here.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z009
{
    public class RequestA0551Z009: RequestMsgBodyEntity
    {
        /// <summary>
        /// 국제투자상담보고서일련번호
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }

        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        public string RcrdIdr { get; set; }
    }
}
