namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// 债券签约组合信息数组
    /// </summary>
    public class BondGrpInfo
    {
        /// <summary>
        /// PD签署业务流水号
        /// </summary>
        public string PDSignARID { get; set; }

        /// <summary>
        /// PD层级编号
        /// </summary>
        public string PDHierID { get; set; }

        /// <summary>
        /// PD标识
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// SM业务节点编码
        /// </summary>
        public string SmBsnInd { get; set; }

        /// <summary>
        /// 处理机构编码
        /// </summary>
        public string HdlInsID { get; set; }
    }
}
