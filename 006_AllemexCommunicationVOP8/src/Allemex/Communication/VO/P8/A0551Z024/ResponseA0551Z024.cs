/*
 * Response body for A0551Z024, carrying the report identifier and prices grouped by currency pair,
 * where each CcyPairEngShtNmPrc in the list holds one pair's name and its TxnDtPrc term prices.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z024
{
    public class ResponseA0551Z024: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 国际结算汇率点差汇率预测报告标识IntlgIvsCnsltRptID
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }
        /// <summary>
        /// 币对英文简称CcyPairEngShtNmGroup
        /// </summary>
        public List<CcyPairEngShtNmPrc> CcyPairEngShtNmGroup { get; set; }
    }
}
