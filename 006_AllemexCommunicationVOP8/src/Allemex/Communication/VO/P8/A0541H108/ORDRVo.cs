/*
 * Smaller order entry for the A0541H108 request. It holds IDs, codes and contact details as
 * nullable strings and has no behaviour.
 */
namespace Allemex.Communication.VO.P8.A0541H108
{
    /// <summary>
    /// Element type of RequestA0541H108.ORDRGRP, which picks this class because both share this
    /// namespace.
    /// </summary>
    public class ORDRVo
    {

        public string SmBsnCtfOfDOrdrRcrdID { get; set; } // '사업자협약콘텍ID',
        public string SmBsnCtfOfDepQnAncID { get; set; } // '수수료정책ID',
        public string CstBidOrdrSrcCd { get; set; } //고객가입주문출처코드,
        public string CstBidOrdrStCd { get; set; } //고객가입주문상태코드,
        public string SmBsnCtfiODSbsrbCfmNum { get; set; } //사업자협약가능도사인정번호,
        public string TrdrID { get; set; } //거래처ID,
        public string TrdrNm { get; set; } //거래처명,
        public string EMPEIDLANDNM { get; set; } //영업지원담당자사번및성명,
        public string EMPENM { get; set; } //사업자사번및성명,
        public string CstCtcTel { get; set; } //고객연락처,
        public string MoveTelNo { get; set; } //이동전화번호
    }
}
