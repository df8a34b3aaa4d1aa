namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 금융투자상품 한도통합관리(2017.02) CTR/LOT 별 이행현황 조회응답_거래참조정보.[0551E512]
    /// </summary>
    public class HdgTxnBkgrd
    {
        /// <summary>
        /// 헤지적용연산구분코드
        /// </summary>
        public string HdgMtdCd { get; set; }

        /// <summary>
        /// 외화시장파생상품ID
        /// </summary>
        public string FnMkTnExpdtrID { get; set; }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 파생상품금액
        /// </summary>
        public string ExpdtrAmt { get; set; }

        /// <summary>
        /// 여신파생상품적용일자
        /// </summary>
        public string CrLnExpdtrAplyDt { get; set; }

        /// <summary>
        /// 만기일자
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        /// 위험헤지거래전변동1구분코드
        /// </summary>
        public string HdgTxnWhlEsrDsc { get; set; }

        /// <summary>
        /// 제외한도와런트거래유형구분코드
        /// </summary>
        public string ExmptLmtWrntTxnTpCd { get; set; }

        /// <summary>
        /// 신용공여그룹명칭
        /// </summary>
        public string CrGVrtyNmDscRmrk { get; set; }
    }
}
