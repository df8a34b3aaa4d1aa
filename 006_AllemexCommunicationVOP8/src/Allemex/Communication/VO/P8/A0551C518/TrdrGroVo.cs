namespace Allemex.Communication.VO.P8.A0551C518
{
    /// <summary>
    /// 매매주체별 한도관리그룹 VO입니다.
    /// </summary>
    public class TrdrGroVo
    {
        /// <summary>
        /// 매매주체 거래ID
        /// <para>[TrdrID]</para>
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 상품군대별변동성ID
        /// <para>[CmdtyARVrtyID]</para>
        /// </summary>
        public string CmdtyARVrtyID { get; set; }
    }
}
