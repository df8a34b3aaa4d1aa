/*
 * Holds the A0541H035 reply: the bid issue-info and order record IDs, the bond's code, full name,
 * short name and bid target method code, and four repeating row groups.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H035
{
    public class ResponseA0541H035 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 채권입찰투자발행정보ID
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 고객투자자주문기록ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
        /// <summary>
        /// 채권코드
        /// </summary>
        public string BondCd { get; set; }
        /// <summary>
        /// 채권전체명
        /// </summary>
        public string BondFullNm { get; set; }
        /// <summary>
        /// 입찰투자대상방식코드
        /// </summary>
        public string BidInvObjMtdCd { get; set; }
        /// <summary>
        /// 채권약칭
        /// </summary>
        public string BondShrtNm { get; set; }
        public List<WINBidDTL> WINBidDTL { get; set; }
        /// <summary>
        /// BWSCGrp and BWZJGrp rows carry the same fields (serial number, bid and winning amounts
        /// and counts, winning price, yield and settlement amount) but use separate element types.
        /// </summary>
        public List<BWSCVo> BWSCGrp { get; set; }
        public List<BWZJVo> BWZJGrp { get; set; }
        /// <summary>
        /// Each entry wraps a single asset-manager code string.
        /// </summary>
        public List<TsInstCdVo> TsInstCdGrp { get; set; }
    }
}
