using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C443
{
    /// <summary>
    /// Reports an exchange order error for a bulk commodity transaction, identified by its receipt
    /// ID and the exchange order ID.
    /// </summary>
    public class RequestA0551C443 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 벌크상품_거래_접수_ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }
        /// <summary>
        /// 에러_코드
        /// </summary>
        public string ErrCD { get; set; }
        /// <summary>
        /// ERR_DSC
        /// </summary>
        public string ERRDSC { get; set; }
        /// <summary>
        /// 선물거래소_주문_ID
        /// </summary>
        public string FutrsExgFormID { get; set; }
        public RequestA0551C443() {}
    }
    
    /// <summary>
    /// Response returning a ledger code along with the same receipt ID that was sent in the
    /// request.
    /// </summary>
    public class ResponseA0551C443: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 원장_일련_번호
        /// </summary>
        public string LCSCd { get; set; }
        /// <summary>
        /// 벌크상품_거래_접수_ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }
        public ResponseA0551C443() {}
    }
}
