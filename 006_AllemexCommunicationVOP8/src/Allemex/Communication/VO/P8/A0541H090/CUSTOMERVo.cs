using System;

namespace Allemex.Communication.VO.P8.A0541H090
{
    /// <summary>
    /// P8 A0541H090000E0 지수변경/주식원장 조회 VO
    /// </summary>
    public class CUSTOMERVo
    {
        /// <summary>
        /// 채권발행입찰정보ID
        /// </summary>
        public String BondBidInvIssuInfID { get; set; }

        /// <summary>
        /// 고객위탁주문기록ID
        /// </summary>
        public String CstEntrstOrdrRcrdID { get; set; }

        /// <summary>
        /// 레벨1분할주문기록ID
        /// </summary>
        public String Lvl1HlfDstrOrdrRcrdID { get; set; }

        /// <summary>
        /// 채권코드
        /// </summary>
        public String BondCd { get; set; }

        /// <summary>
        /// 채권전체명
        /// </summary>
        public String BondFullNm { get; set; }

        /// <summary>
        /// 채권약칭명
        /// </summary>
        public String BondShrtNm { get; set; }

        /// <summary>
        /// 년차
        /// </summary>
        public String TrmYr { get; set; }

        /// <summary>
        /// 채권투자은행입찰번호
        /// </summary>
        public String BondInvtBsnPOrrBidNum { get; set; }

        /// <summary>
        /// 분할번호
        /// </summary>
        public String DstrNum { get; set; }

        /// <summary>
        /// 거래번호UNIQUE코드
        /// </summary>
        public String TxnNumUnCd { get; set; }

        /// <summary>
        /// 금융상품발행유형코드
        /// </summary>
        public String FnMkTnVrtyCd { get; set; }

        /// <summary>
        /// 거래상태코드
        /// </summary>
        public String TsInstCd { get; set; }

        /// <summary>
        /// 분할방식코드
        /// </summary>
        public String DstrMtdCd { get; set; }

        /// <summary>
        /// 분할EPS반환방식코드
        /// </summary>
        public String DstrEpsRetMtdCd { get; set; }

        /// <summary>
        /// 입찰발행일자
        /// </summary>
        public String BidInvDt { get; set; }

        /// <summary>
        /// 채권유형코드
        /// </summary>
        public String BondTpCd { get; set; }

        /// <summary>
        /// 시장코드
        /// </summary>
        public String MktCd { get; set; }

        /// <summary>
        /// 발행기관ID
        /// </summary>
        public String IssuInsID { get; set; }

        /// <summary>
        /// 발행기관명
        /// </summary>
        public String IssuInstNm { get; set; }

        /// <summary>
        /// 분할표시유형코드
        /// </summary>
        public String DstrShowTpCd { get; set; }

        /// <summary>
        /// 발행번호
        /// </summary>
        public String IssuNum { get; set; }

        /// <summary>
        /// 분할병합상태코드
        /// </summary>
        public String DstrMrgStCd { get; set; }

        /// <summary>
        /// 초과EPS금율
        /// </summary>
        public String InsnNetPrc { get; set; }

        /// <summary>
        /// 초과수익률
        /// </summary>
        public String InsnFullPrc { get; set; }

        /// <summary>
        /// 채권경과일수
        /// </summary>
        public String BondAcrInt { get; set; }

        /// <summary>
        /// 금융상품총금율
        /// </summary>
        public String FullPrc { get; set; }
    }
}
