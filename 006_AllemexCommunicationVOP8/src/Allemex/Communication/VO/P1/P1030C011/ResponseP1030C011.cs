namespace Allemex.Communication.VO.P1.P1030C011
{
    /// <summary>
    /// VC_사용자아바타업로드S
    /// </summary>
    public class ResponseP1030C011 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 금융사업자ID
        /// </summary>
        public string p9BusId { get; set; }
    }
}
