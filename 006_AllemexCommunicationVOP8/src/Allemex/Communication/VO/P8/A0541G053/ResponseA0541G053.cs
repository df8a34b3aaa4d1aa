/*
 * Defines the A0541G053 response body as a flat set of string properties. Going by the Korean
 * comments, the properties cover a bond with its remaining term, yield and issuer rating, a
 * buy-side quote, a matching sell-side quote, and a trader's contact details and offer time.
 */
using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0541G053
{
    /// <summary>
    /// Every value is typed as String, including prices, yields, rates and amounts. Nothing is
    /// parsed or checked here, so any consumer must convert the text and handle null or empty
    /// values itself. The Buy and Sell groups use the same property suffixes, one set per side.
    /// </summary>
    public class ResponseA0541G053 : ResponseMsgBodyEntity
    {
        //채권코드
        public String BondCd
        { get; set; }
        //채권명
        public String BondNm
        { get; set; }
        //잔존기간
        public String RsdTrm
        { get; set; }
        //추정수익률
        public String EstYldRto
        { get; set; }
        //표면금리
        public String FcIntRt
        { get; set; }
        //발행기관신용등급코드
        public String IssuInstCrRtgLvCd
        { get; set; }
        //매수순가격
        public String BuyNetPrc
        { get; set; }
        //매수예상수익률
        public String BuyExpYldRto
        { get; set; }
        //매수청산구분코드
        public String BuyClSpCd
        { get; set; }
        //매수청산지급코드
        public String BuyClrgTpCd
        { get; set; }
        //매수경과이자금액
        public String BuyAcrInt
        { get; set; }
        //매수전체금액
        public String BuyFullPrc
        { get; set; }
        //매도순가격
        public String SellNetPrc
        { get; set; }
        //매도예상수익률
        public String SellExpYldRto
        { get; set; }
        //매도청산구분코드
        public String SellClSpCd
        { get; set; }
        //매도청산지급코드
        public String SellClrgTpCd
        { get; set; }
        //매도경과이자금액
        public String SellAcrInt
        { get; set; }
        //매도전체금액
        public String SellFullPrc
        { get; set; }
        //매수결제주기
        public String BuyStlMeCd
        { get; set; }
        //매도결제주기
        public String SellStlMeCd
        { get; set; }
        //투자자ID
        public String TrdrID
        { get; set; }
        //투자자명
        public String TrdrNm
        { get; set; }
        //실무자직통번호
        public String TELCTCMODWRKNO
        { get; set; }
        //실무자휴대폰번호
        public String TELCTCMODMBLPHNO
        { get; set; }
        //실무자이메일주소내용
        public String EMAILADRCNTNT
        { get; set; }
        //오퍼릴리즈시간
        public String OfrVldTm
        { get; set; }
    }
}
