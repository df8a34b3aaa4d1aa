using Allemex.Communication.VO;

namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// RT证券账户关联组合信息数组
    /// </summary>
    public class RTGRPInfo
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
        /// 合约参与方编码
        /// </summary>
        public string CntPrID { get; set; }

        /// <summary>
        /// 金融机构名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }

        /// <summary>
        /// 机构营业地域编码
        /// </summary>
        public string OrgInstRgonCd { get; set; }

        /// <summary>
        /// 处理机构编码
        /// </summary>
        public string HdlInsID { get; set; }

        /// <summary>
        /// 业务服务人员代码
        /// </summary>
        public string RspbPsnEmpID { get; set; }

        /// <summary>
        /// 业务服务人名称
        /// </summary>
        public string RspbPsnEmpeNm { get; set; }

    }
}
