namespace Allemex.Communication.VO.P8.A0551C517
{
    /// <summary>
    /// 변동성한도관리그룹 VO입니다.
    /// </summary>
    public class VrtyLimitGropVo
    {
        /// <summary>
        /// 상품군대별변동성ID
        /// <para>[CmdtyARVrtyID]</para>
        /// </summary>
        public string CmdtyARVrtyID { get; set; }

        /// <summary>
        /// Buy호가건수 => 최대 매수호가
        /// <para>[BullPosQotTNum]</para>
        /// </summary>
        public string BullPosQotTNum { get; set; }

        /// <summary>
        /// Sell호가건수  => 최대 매도호가
        /// <para>[BearPosQotTNum]</para>
        /// </summary>
        public string BearPosQotTNum { get; set; }
    }
}
