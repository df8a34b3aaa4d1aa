namespace Allemex.Communication.VO.P8.A0551EA17
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매Q    차결과e파 Response
    /// </summary> 
    public class ResponseA0551EA17 : ResponseMsgBodyEntity
    {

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


    }
}
