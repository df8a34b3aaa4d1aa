/*
 * Wraps one ID string as an element of ModuleVo.TrdrIdntRlIdGrp.
 */
namespace Allemex.Communication.VO.P1.P1030C012
{
    public class TrdrIdntRlIdGrpVO
    {
        /// <summary>
        /// 거래자식별관계ID
        /// </summary>
        public string TrdrIdntRlId { get; set; }
    }
}
