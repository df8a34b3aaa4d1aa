namespace Allemex.Communication.VO.P8.A0551EA26
{
    /// <summary>
    /// One row of TXNTPLGUP. Its fields mirror the single-template properties on ResponseA0551EA26,
    /// so change both together to keep the two shapes matching.
    /// </summary>
    public class TXNTPLVo
    {
        /// <summary>
        /// 交易模板ID
        /// </summary>
        public string TxnTplID { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>
        public string TplTp { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string TplNm { get; set; }

        /// <summary>
        /// 模板说明
        /// </summary>
        public string TplCmnt { get; set; }

        /// <summary>
        /// 模板内容
        /// </summary>
        public string TplCntnt { get; set; }
    }
}
