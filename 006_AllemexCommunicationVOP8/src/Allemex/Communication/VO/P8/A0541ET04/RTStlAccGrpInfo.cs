using Allemex.Communication.VO;

namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// RT证券账户关联组合信息数组
    /// </summary>
    public class RTStlAccGrpInfo
    {
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccNm { get; set; }

        /// <summary>
        /// 账户编号
        /// </summary>
        public string AccID { get; set; }

        /// <summary>
        /// 货币编码
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 钞汇鉴别代码
        /// </summary>
        public string CshExCd { get; set; }

        /// <summary>
        /// 存款账户属性码
        /// </summary>
        public string DepAcCharCd { get; set; }

        /// <summary>
        /// 开户行中文名称
        /// </summary>
        public string OpInChnFlNm { get; set; }

        /// <summary>
        /// 结算账户类型代码
        /// </summary>
        public string SetlAccTpCd { get; set; }

        /// <summary>
        /// 开户行联行号
        /// </summary>
        public string DpBkInNo { get; set; }
    }
}
