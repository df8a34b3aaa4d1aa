namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 금융투자상품 한도통합관리(2017.02) CTR/LOT 별 이행현황 조회응답_한도정보.[0551E512]
    /// </summary>
    public class LmtInf
    {
        /// <summary>
        /// 한도소진상태코드
        /// </summary>
        public string LmtOcpStCd { get; set; }

        /// <summary>
        /// 가용한도
        /// </summary>
        public string AvlLmtAmt { get; set; }

        /// <summary>
        /// 외화시장가용한도통화코드
        /// </summary>
        public string FnMktAvlLmtCcyCd { get; set; }

        /// <summary>
        /// 파생상품 내부리스크 평가금액
        /// </summary>
        public string DrvtInlRskEsrAmt { get; set; }

        /// <summary>
        /// 한도소진 조건 내역 설명
        /// </summary>
        public string LmtExpdtrCndImlStnDsc { get; set; }

        /// <summary>
        /// 외화시장한도유형코드
        /// </summary>
        public string FnMktLmtTpCd { get; set; }

        /// <summary>
        /// 외화시장소진한도
        /// </summary>
        public string FnMktOcpLmt { get; set; }

        /// <summary>
        /// 외화시장분리한도
        /// </summary>
        public string FnMktSplLmt { get; set; }

        /// <summary>
        /// 외화시장한도상위번호
        /// </summary>
        public string FnMktLmtSN { get; set; }

        /// <summary>
        /// 레벨단위일련번호
        /// </summary>
        public string PDDtlID { get; set; }

        /// <summary>
        /// 계약아이디
        /// </summary>
        public string CtrID { get; set; }

        /// <summary>
        /// 로트아이디
        /// </summary>
        public string LotID { get; set; }
    }
}
