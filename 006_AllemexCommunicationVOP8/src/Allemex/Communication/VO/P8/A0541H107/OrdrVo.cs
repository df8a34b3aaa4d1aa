
/*
 * Mutable data holder for one order entry of the A0541H107 message. Every field is a public string
 * with no default, so unset values stay null, and nothing is parsed or checked here.
 */
namespace Allemex.Communication.VO.P8.A0541H107
{
    /// <summary>
    /// Shares its name with A0541H108.ORDRVo. Inside this namespace the name resolves to this
    /// class, which carries more fields.
    /// </summary>
    public class ORDRVo
    {
        public string SmBsnCtfOfDepQnAncID { get; set; } // '사업자협약수수료정책ID',
        public string SmBsnCtfOfDOrdrRcrdID { get; set; } // '사업자협약콘텍ID',
        public string CstBidOrdrSrcCd { get; set; } // '고객가입주문출처코드',
        public string CstBidOrdrStCd { get; set; } // '고객가입주문상태코드',
        /// <summary>
        /// The date-time is kept as text, so no format is enforced.
        /// </summary>
        public string FnMkTnDt { get; set; } // '금융판매일시',
        public string FnMkTnOpntID { get; set; } // '금융판매사업자ID',
        public string FnMkTnOpntNm { get; set; } // '금융판매사업자명',
        public string CntprCLDmsnDsc { get; set; } // '상대방분류구분내용',
        public string BlngLglPsnNm { get; set; } // '소속법인명',
        public string BlngLglPsnID { get; set; } // '소속법인ID',
        public string CstID { get; set; } // '고객ID',
        public string SmBsnCtfOfDepSbsrbNum { get; set; } // '사업자협약수수료순번',
        public string IvsCmnt { get; set; } // '심사 코멘트',
        public string SmBsnCtfODSbsrbCfmNum { get; set; } // '사업자협약가능도사인정번호',
        public string OrgInstRgonCd { get; set; } // '지점코드',
        public string TELTEVANInsChnShrtNm { get; set; } // '법인명',
        public string TrdrID { get; set; } // '거래처ID',
        public string TrdrNm { get; set; } // '거래처명',
        public string EMPEIDLANDNM { get; set; } // '영업지원담당자사번및성명',
        public string EMPENM { get; set; } // '사업자사번및성명',
        public string CstCtcTel { get; set; } // '고객연락처',
        public string MoveTelNo { get; set; } // '이동전화번호',
        /// <summary>
        /// This amount and the rate and amount below are strings, so any numeric format must be
        /// agreed with whoever fills them.
        /// </summary>
        public string ExpcMdnIncAmt { get; set; } // '예상월별소득금액',
        public string IntrBsnFeeRt { get; set; } // '이차사업수수료율',
        public string IvsSbsrbAmt { get; set; } // '심사수수료금액'
    }
}
