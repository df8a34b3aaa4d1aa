/*
 * Request body for A0551Z024, naming a report identifier and a currency pair short name; both are
 * plain strings, so no format is checked here.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z024
{
    public class RequestA0551Z024: RequestMsgBodyEntity
    {
        /// <summary>
        /// 国际结算汇率点差汇率预测报告标识IntlgIvsCnsltRptID
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }
        /// <summary>
        /// 币对英文简称CcyPairEngShtNm
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
    }
}
