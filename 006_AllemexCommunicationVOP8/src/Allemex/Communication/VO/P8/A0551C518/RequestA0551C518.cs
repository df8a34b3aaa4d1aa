using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C518
{
    /// <summary>
    /// 매매주체별 한도관리그룹 조회 API 요청 Msg.BODY 클래스입니다.
    /// <para>공백으로 전문구성이 되니, mapping이 어떻게 될지 모르니, setter 메소드를 항상 가장 먼저 호출합니다.</para>
    /// </summary>
    public class RequestA0551C518 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 매매주체별 한도관리그룹 리스트
        /// <para>[A0551C518.TrdrGRP]</para>
        /// </summary>
        public List<TrdrGroVo> TrdrGRP { get; set; }
    }
}
