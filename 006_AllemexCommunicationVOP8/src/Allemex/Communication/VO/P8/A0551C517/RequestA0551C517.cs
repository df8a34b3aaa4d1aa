using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C517
{
    /// <summary>
    /// 매매주체별 한도관리그룹 수정 API 요청 Msg.BODY 클래스입니다.
    /// <para>공백으로 전문구성이 되니, mapping이 어떻게 될지 모르니, setter 메소드를 항상 가장 먼저 호출합니다.</para>
    /// </summary>
    public class RequestA0551C517 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 매매주체 ID
        /// <para>[TrdrID]</para>
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 변동성한도그룹 리스트
        /// <para>[VrtyLimitGRP]</para>
        /// </summary>
        public List<VrtyLimitGropVo> VrtyLimitGRP { get; set; }
        
    }
}
