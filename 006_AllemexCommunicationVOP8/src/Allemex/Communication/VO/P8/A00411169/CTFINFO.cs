namespace Allemex.Communication.VO.P8.A00411169
{
    /// <summary>
    /// 证件信息
    /// </summary>
    public class CTFINFO
    {
        /// <summary>
        /// 证件类型
        /// </summary>
        public string IdInfTpCd { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdInfNo { get; set; }
    }
}
