using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z003
{
    /// <summary>
    /// 알림설정 목표환율 계산
    /// </summary>
    public class ResponseA0551Z003 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 처리상태 SEND, NOT_SEND
        /// </summary>
        public string PROCSTATUS { get; set; }
    }
}
