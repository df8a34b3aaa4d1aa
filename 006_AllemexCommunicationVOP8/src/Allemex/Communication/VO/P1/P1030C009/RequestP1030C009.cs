namespace Allemex.Communication.VO.P1.P1030C009
{
    /// <summary>
    /// 가입자한도조회
    /// </summary>
	public class RequestP1030C009 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 금융사업자ID
        /// </summary>
		public string P9BusId { get; set; }
    }
}
