using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C517;

namespace Allemex.Communication.VO.P8.A0551C518
{
    /// <summary>
    /// 매매주체별 한도관리그룹 조회 API 응답 Msg.BODY 클래스입니다.
    /// <para>공백으로 전문구성이 되니, mapping이 어떻게 될지 모르니, setter 메소드를 항상 가장 먼저 호출합니다.</para>
    /// </summary>
    public class ResponseA0551C518 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 매매주체별 한도관리그룹 리스트
        /// <para>[A0551C518.TrdrGRP]</para>
        /// </summary>
        public List<RespTrdrGroVo> TrdrGRP { get; set; }
    }

    /// <summary>
    /// 매매주체별 한도관리그룹 VO입니다.
    /// </summary>
    public class RespTrdrGroVo
    {
        /// <summary>
        /// 매매주체 거래ID
        /// <para>[TrdrID]</para>
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 변동성한도관리그룹 리스트
        /// <para>[VrtyLimitGRP]</para>
        /// </summary>
        public List<VrtyLimitGropVo> VrtyLimitGRP { get; set; }

        /// <summary>
        /// 이전호가최신시세유무
        /// <para>[ExstIdyQotInd]</para>
        /// </summary>
        public string ExstIdyQotInd { get; set; }
    }
}
