using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C517
{
    /// <summary>
    /// 매매주체별 한도관리그룹 수정 API 응답 Msg.BODY 클래스입니다.
    /// <para>공백으로 전문구성이 되니, mapping이 어떻게 될지 모르니, setter 메소드를 항상 가장 먼저 호출합니다.</para>
    /// </summary>
    public class ResponseA0551C517 : ResponseMsgBodyEntity
    {

    }
}
