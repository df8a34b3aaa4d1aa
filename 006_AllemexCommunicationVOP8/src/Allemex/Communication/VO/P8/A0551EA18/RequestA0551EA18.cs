using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA18
{
    /// <summary>
    /// 위험관리정보조회요청(외환원장거래등록시 사용함.)
    /// </summary>
    public class RequestA0551EA18 : RequestMsgBodyEntity
    {
        /// <remarks>고객ID</remarks>
        public string CstID { get; set; }
        /// <remarks>IP명</remarks>
        public string IPNm { get; set; }
        /// <remarks>조직지역코드</remarks>
        public string OrgInstRgonCd { get; set; }
        /// <remarks>통화쌍영문약명</remarks>
        public string CcyPairEngShtNm { get; set; }
        /// <remarks>기결제일마감코드</remarks>
        public string DstlTxnDdlnCd { get; set; }
        /// <remarks>거래추적ID</remarks>
        public string TxnTrID { get; set; }
        /// <remarks>신청직원명</remarks>
        public string AplyEmpeNm { get; set; }
        /// <remarks>요청메시지ID번호</remarks>
        public string RqsMsgIDNo { get; set; }
        /// <remarks>프로그램모듈일련번호</remarks>
        public string PgFcMdlSN { get; set; }
        /// <remarks>거래템플릿ID</remarks>
        public string TxnTplID { get; set; }
        /// <remarks>요청메시지회신정보</remarks>
        public string RqsMsgRpInf { get; set; }
    }
}
