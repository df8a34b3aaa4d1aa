namespace Allemex.Communication.VO.P1.P1030C011
{
    /// <summary>
    /// VC_사용자아바타업로드S
    /// </summary>
    public class RequestP1030C011 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 파일종류
        /// </summary>
        public string fileType { get; set; }

        /// <summary>
        /// 파일내용
        /// </summary>
        public byte[] fileContent { get; set; }
    }
}
