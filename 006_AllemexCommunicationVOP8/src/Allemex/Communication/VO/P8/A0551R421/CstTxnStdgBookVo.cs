using System;

namespace Allemex.Communication.VO.P8.A0551R421
{
    /// <summary>
    /// One row of the transaction ledger returned by the server. Every field, including dates,
    /// amounts and day counts, is a string, so callers parse and format them themselves. Several
    /// summaries carry a second label after the dashes, such as settlement currency or posting
    /// staff name, which is how the field is shown on screen.
    /// </summary>
    public class CstTxnStdgBookVo
    {
        /// <summary>
        /// 금융상품내부ID
        /// </summary>
        public String FnMktInsnID { get; set; }
        /// <summary>
        /// 브로커투자신탁회사금융상품ID
        /// </summary>
        public String FrCltFnMkTnARID { get; set; }
        /// <summary>
        /// 거래일자
        /// </summary>
        public String TxnDt { get; set; }
        /// <summary>
        /// 가격일자
        /// </summary>
        public String ValDt { get; set; }
        /// <summary>
        /// 자본거래실행일시-CoutPosted
        /// </summary>
        public String CptlTxnExDat { get; set; }
        /// <summary>
        /// 금융시장거래유형코드
        /// </summary>
        public String FnMkTnTpCd { get; set; }
        /// <summary>
        /// 정상화폐통화코드--결제통화
        /// </summary>
        public String NmlPnpCcyCd { get; set; }
        /// <summary>
        /// 정상화폐금액--원화금액
        /// </summary>
        public String BOPNmlPnAmt { get; set; }
        /// <summary>
        /// 거래기간일수--결제예정일
        /// </summary>
        public String TxnTrmDys { get; set; }
        /// <summary>
        /// 금융시장지속상태코드
        /// </summary>
        public String FnMktDrtnStCd { get; set; }
        /// <summary>
        /// 거래후상태코드
        /// </summary>
        public String TxnPpsCd { get; set; }
        /// <summary>
        /// 대표자성명--기장사원명
        /// </summary>
        public String RspbPsnNm { get; set; }
    }
}
