/*
 * Request body for A0551Z027, sending a currency pair short name with a list of TxnTmDtGroupVo
 * entries, each pairing a term string with a forward/swap flag.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z027
{
    public class RequestA0551Z027: RequestMsgBodyEntity
    {
        /// <summary>
        /// 币对英文简称CcyPairEngShtNm
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// 交易提醒期限组TxnTmDtGroup
        /// </summary>
        public List<TxnTmDtGroupVo> TxnTmDtGroup { get; set; }
    }
}
