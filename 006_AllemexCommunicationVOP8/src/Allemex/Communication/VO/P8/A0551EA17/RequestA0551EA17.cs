namespace Allemex.Communication.VO.P8.A0551EA17
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매Q    차결과e파 Request
    /// </summary> 
    public class RequestA0551EA17 : RequestMsgBodyEntity
    {

        /// <summary>
        /// 고객ID
        /// </summary> 
        public string CstID { get; set; }


        /// <summary>
        /// IP명
        /// </summary> 
        public string IPNm { get; set; }


        /// <summary>
        /// 제공기관지역코드
        /// </summary> 
        public string OrgInstRgonCd { get; set; }


        /// <summary>
        /// 통화쌍영문약명
        /// </summary> 
        public string CcyPairEngShtNm { get; set; }


        /// <summary>
        /// 해제거래마감코드
        /// </summary> 
        public string DstlTxnDdlnCd { get; set; }


        /// <summary>
        /// 거래추적ID
        /// </summary> 
        public string TxnTrID { get; set; }


        /// <summary>
        /// 신청직원명
        /// </summary> 
        public string AplyEmpeNm { get; set; }


        /// <summary>
        /// 요청전문ID번호
        /// </summary> 
        public string RqsMsgIDNo { get; set; }


        /// <summary>
        /// PG화면모델일련번호
        /// </summary> 
        public string PgFcMdlSN { get; set; }


        /// <summary>
        /// 거래양식ID
        /// </summary> 
        public string TxnTplID { get; set; }


        /// <summary>
        /// 요청메시지응답부
        /// </summary> 
        public string RqsMsgRpInf { get; set; }


        /// <summary>
        /// 양식명
        /// </summary> 
        public string TplNm { get; set; }


    }
}
