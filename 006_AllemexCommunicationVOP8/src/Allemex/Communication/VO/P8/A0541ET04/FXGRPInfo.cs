using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// 外汇签约组合信息数组
    /// </summary>
    public class FXGRPInfo
    {
        /// <summary>
        /// PD标识
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 签约产品组
        /// </summary>
        public List<PdSignGrp> PdSignGroup { get; set; }

        /// <summary>
        /// 单笔交易限额
        /// </summary>
        public string PerTxnQot { get; set; }

        /// <summary>
        /// 处理机构编码
        /// </summary>
        public string HdlInsID { get; set; }
    }
}
