using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z003
{
    /// <summary>
    /// 알림설정 목표환율 계산
    /// </summary>
    public class RequestA0551Z003 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 통화쌍 영문 약어명
        /// </summary>
        public string CcyPairEngShtNm { get; set; }

        /// <summary>
        /// 목표가격
        /// </summary>
        public string TrgtPrc { get; set; }
    }
}
