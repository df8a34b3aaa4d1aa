namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// 大宗商品签约组合信息数组
    /// </summary>
    public class CGVo
    {
        /// <summary>
        /// PD标识
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 处理机构编码
        /// </summary>
        public string HdlInsID { get; set; }
    }
}
