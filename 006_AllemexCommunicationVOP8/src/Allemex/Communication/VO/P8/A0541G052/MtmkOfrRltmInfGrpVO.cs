/*
 * Holds one entry of the list carried by ResponseA0541G052, as seventeen String properties tagged
 * with ItemSeq positions 1 through 17. The class has no base type and no behaviour of its own.
 */
using System;
using Allemex.Communication.VO.Attr;

namespace Allemex.Communication.VO.P8.A0541G052
{
    public class MtmkOfrRltmInfGrpVO
    {
        /// <summary>
        /// Unlike the request bodies, which start at ItemSeq(0), this group numbers its items from
        /// 1.
        /// </summary>
        [ItemSeq(1)]
        public String InsnRcrdID { get; set; }

        [ItemSeq(2)]
        public String BondCd { get; set; }

        [ItemSeq(3)]
        public String BondShrtNm { get; set; }

        [ItemSeq(4)]
        public String AncSt { get; set; }

        /// <summary>
        /// Buy and sell values alike are Strings, so any numeric parsing or formatting falls to the
        /// code that reads them.
        /// </summary>
        [ItemSeq(5)]
        public String BuyNetPrc { get; set; }

        [ItemSeq(6)]
        public String BuyExpYldRto { get; set; }

        [ItemSeq(7)]
        public String BuyClSpCd { get; set; }

        [ItemSeq(8)]
        public String BuyClrgTpCd { get; set; }

        [ItemSeq(9)]
        public String SellNetPrc { get; set; }

        [ItemSeq(10)]
        public String SellExpYldRto { get; set; }

        [ItemSeq(11)]
        public String SellClSpCd { get; set; }

        [ItemSeq(12)]
        public String SellClrgTpCd { get; set; }

        [ItemSeq(13)]
        public String BuyStlMeCd { get; set; }

        [ItemSeq(14)]
        public String SellStlMeCd { get; set; }

        [ItemSeq(15)]
        public String TrdrID { get; set; }

        [ItemSeq(16)]
        public String TrdrNm { get; set; }

        [ItemSeq(17)]
        public String OfrVldTm { get; set; }
    }
}
