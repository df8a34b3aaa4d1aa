using Allemex.Communication.Msg;




namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// <para>(채널전자서명,계좌) 정보 조회</para>
    /// </summary>
    public class RequestA0541ET04 : RequestMsgBodyEntity 
    {
        #region property
        /// <summary>
        /// <para>채널 전자서명 배열 ID</para>
        /// </summary>
        public string ChnlSignARID { get; set; }
        /// <summary>
        /// <para>고객ID</para>
        /// </summary>
        public string CstID { get; set; }
        #endregion
    }
}
