
/*
 * Holds one row of the Grp list in ResponseA0541H073: distribution, price, account and product
 * fields for an order, with every value, including quantities, prices and percentages, kept as a
 * string.
 */
namespace Allemex.Communication.VO.P8.A0541H073
{
    /// <summary>
    /// Numeric values such as BuyNum, FullPrc and CostRetPct are strings, so callers must parse
    /// them before any arithmetic; the class does no validation or conversion.
    /// </summary>
    public class MegerVO
    {
        //분산표시유형코드
        public string DstrShowTpCd { get; set; }
        //분산방법코드
        public string DstrMtdCd { get; set; }
        //매수수량
        public string BuyNum { get; set; }
        //비용반환비율
        public string CostRetPct { get; set; }
        //F액면뮤추얼펀드종류코드
        public string FnMkTnVrtyCd { get; set; }
        //정가
        public string FullPrc { get; set; }
        //국내주식정가
        public string InsnFullPrc { get; set; }
        //사후시장재투자여부
        public string MtSlReHpnInd { get; set; }
        //개설위탁계좌정보ID
        public string OpntClrAcInfID { get; set; }
        //개설유가증권계좌정보ID
        public string OpntTsAccInfID { get; set; }
        //유가증권상품코드
        public string TsInstCd { get; set; }
        //분산비용반환방법코드
        public string DstrEpsRetMtdCd { get; set; }
        //국내주식순가격
        public string InsnNetPrc { get; set; }
        //채권경과이자
        public string BondAcrInt { get; set; }
        
    }
}
