using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C523
{
    /// <summary>
    ///     요청메시지 바디를 표현한다.
    /// </summary>
    public class RequestA0551C523 : RequestMsgBodyEntity
    {
        /// <summary>
        ///     016 (기업)고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        ///     011 거래자ID
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        ///     010 거래자명
        /// </summary>
        public string TrdrNm { get; set; }

        /// <summary>
        ///     001005 (자사)집합상품거래지시ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }

        /// <summary>
        ///     001031 LCS코드
        /// </summary>
        public string LCSCd { get; set; }

        /// <summary>
        ///     004352 주문가격조건구분코드
        /// </summary>
        public string FormPrcCndTpCd { get; set; }

        /// <summary>
        ///     004353 환전구분코드
        /// </summary>
        public string CmprTpCd { get; set; }

        /// <summary>
        ///     002232 집합상품고객주문가격 청약률 직접가 일반
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }

        /// <summary>
        ///     001007 거래번호
        /// </summary>
        public string TxnNum { get; set; }

        /// <summary>
        ///     000831 주문유효일시
        /// </summary>
        public string PdOrdVldDtTm { get; set; }

        /// <summary>
        ///     000688 TimeZoneCode
        /// </summary>
        public string TmzonCd { get; set; }

        /// <summary>
        ///     000897 약정스왑포인트번호
        /// </summary>
        public string EntrstSwpPtNum { get; set; }

        /// <summary>
        ///     000192 전일마감시세가격
        /// </summary>
        public string BfrDayClsQtPrc { get; set; }
    }

    /// <summary>
    ///     응답메시지 바디를 표현한다.
    /// </summary>
    public class ResponseA0551C523 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///     001005 (자사)집합상품거래지시ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }
    }
}
