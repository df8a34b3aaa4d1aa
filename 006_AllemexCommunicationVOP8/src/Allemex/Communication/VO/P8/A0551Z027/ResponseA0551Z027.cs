/*
 * Response body for A0551Z027, with the same two fields as RequestA0551Z027 in reverse declaration
 * order: the term group list and the currency pair name.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z027
{
    public class ResponseA0551Z027: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 交易提醒期限组TxnTmDtGroup
        /// </summary>
        public List<TxnTmDtGroupVo> TxnTmDtGroup { get; set; }
        /// <summary>
        /// 币对英文简称CcyPairEngShtNm
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
    }
}
