using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E326
{
    /// <summary>
    /// Export-Import ElementGroup API 요청 Msg.BODY 클래스입니다.
    /// <para>공백으로 전문구성이 되니, mapping이 어떻게 될지 모르니, setter 메소드를 항상 가장 먼저 호출합니다.</para>
    /// </summary>
    public class RequestA0551E326 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Carries the same transaction ID as ElementGroup.FxTnARID. It is sent unchecked, so
        /// callers must set it first.
        /// </summary>
        public string FxTnARID { get; set; }

        public string RcrdIdr { get; set; }
    }
}
