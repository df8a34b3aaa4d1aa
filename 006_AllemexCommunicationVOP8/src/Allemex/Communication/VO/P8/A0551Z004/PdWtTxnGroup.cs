namespace Allemex.Communication.VO.P8.A0551Z004
{
    /// <summary>
    /// 알림서비스 가격변동 거래그룹
    /// </summary>
    public class PdWtTxnGroup
    {
        /// <summary>
        /// 장외시장주문식별자
        /// </summary>
        public string OTCPrWgtARID { get; set; }

        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 가격가중고객포트폴리오구분코드
        /// </summary>
        public string PdWtPrtflCtCd { get; set; }

        /// <summary>
        /// 가격가중포트폴리오식별자
        /// </summary>
        public string PdWtPrtflID { get; set; }

        /// <summary>
        /// 가격가중포트폴리오구분
        /// </summary>
        public string PdWtPrtflInd { get; set; }

        /// <summary>
        /// 가격가중포트폴리오부식별자
        /// </summary>
        public string PdWtPrtflSubID { get; set; }

        /// <summary>
        /// 통화쌍 영문 약어명
        /// </summary>
        public string CcyPairEngShtNm { get; set; }

        /// <summary>
        /// 가격가중사업유형코드
        /// </summary>
        public string PdWtBsnTpCd { get; set; }

        /// <summary>
        /// 비현금통화방향코드
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TXNDT { get; set; }

        /// <summary>
        /// 상품가중만기일자
        /// </summary>
        public string PrdWgtExpDt { get; set; }

        /// <summary>
        /// 외화통화쌍 통화 1금액
        /// </summary>
        public string FrCltFxTnCcy1Amt { get; set; }

        /// <summary>
        /// 외화통화쌍 통화 2금액
        /// </summary>
        public string FrCltFxTnCcy2Amt { get; set; }

        /// <summary>
        /// 현물가격
        /// </summary>
        public string SpotPrc { get; set; }

        /// <summary>
        /// 실행가격
        /// </summary>
        public string ExecPrc { get; set; }

        /// <summary>
        /// 고객가격가중수수료비율
        /// </summary>
        public string CstPdWtFeePnt { get; set; }

        /// <summary>
        /// 가격가중수수료금액
        /// </summary>
        public string PdWtFeeAmt { get; set; }
    }
}
