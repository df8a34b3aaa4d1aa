namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 입출금금액
    /// </summary>
    public class InoutAmtGRP
    {
        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt { get; set; }

        /// <summary>
        /// 거래금액
        /// </summary>
        public string TxnAmt { get; set; }

        /// <summary>
        /// 계좌원금CR구분코드
        /// </summary>
        public string AccCptlCrclDrcCd { get; set; }

        /// <summary>
        /// 원장구분코드
        /// </summary>
        public string CptlTpCd { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        public string Rmrk { get; set; }
    }
}
