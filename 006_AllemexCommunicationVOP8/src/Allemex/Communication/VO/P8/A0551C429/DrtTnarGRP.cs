namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 직접거래알선
    /// </summary>
    public class DrtTnarGRP
    {
        /// <summary>
        /// 대량상품거래ID
        /// </summary>
        public string BulkCmdtyTnarID { get; set; }

        /// <summary>
        /// 상품AR구분코드
        /// </summary>
        public string CmdtyARID { get; set; }

        /// <summary>
        /// 거래PPS코드
        /// </summary>
        public string TxnPpsCd { get; set; }

        /// <summary>
        /// FNMK거래방향코드
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 대량상품비용모델가격
        /// </summary>
        public string BulkCmdtyCstMDlPrc { get; set; }

        /// <summary>
        /// 대량상품모델거래번수
        /// </summary>
        public string BulkCmdtyMDlTxnNum { get; set; }

        /// <summary>
        /// 청산포지션이익손실금액
        /// </summary>
        public string ClsposPftLossAmt { get; set; }

        /// <summary>
        /// 거래가격
        /// </summary>
        public string TxnPrc { get; set; }

        /// <summary>
        /// 투자계정돈
        /// </summary>
        public string ToCusHdCg { get; set; }

        /// <summary>
        /// 비용단일일증거금비용
        /// </summary>
        public string CstSnglDayMrgnFndsCst { get; set; }

        /// <summary>
        /// FNMK거래금액
        /// </summary>
        public string FnMkTnAmt { get; set; }

        /// <summary>
        /// 최고가가치
        /// </summary>
        public string PntDifVal { get; set; }

        /// <summary>
        /// 비용누적증거금비용
        /// </summary>
        public string CstAcmMrgnFndsCst { get; set; }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 가격단위코드
        /// </summary>
        public string PrcUnCd { get; set; }
    }
}
