/*
 * One currency pair's price entry in the A0551Z024 response: the pair's English short name plus
 * its list of per-term prices, each held as a TxnDtPrc.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z024
{
    public class CcyPairEngShtNmPrc
    {
        /// <summary>
        /// 币对英文简称CcyPairEngShtNm
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// 交易期限价格组TxnDtGroup
        /// </summary>
        public List<TxnDtPrc> TxnDtGroup { get; set; }
    }
}
