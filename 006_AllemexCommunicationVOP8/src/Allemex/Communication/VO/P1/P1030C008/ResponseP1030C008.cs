namespace Allemex.Communication.VO.P1.P1030C008
{
    /// <summary>
    /// 서버시간조회S
    /// </summary>
	public class ResponseP1030C008 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 송신거래일자
        /// </summary>
		public string txnDt { get; set; }

        /// <summary>
        /// 송신거래시각
        /// </summary>
		public string txnTm { get; set; }
    }
}
