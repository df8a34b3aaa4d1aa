namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 额度占用明细信息
    /// </summary>
    public class FrCltIntRtLmtInfInsnDtlInf
    {
        /// <summary>
        /// 可用限额
        /// </summary>
        public string AvlLmtAmt { get; set; }

        /// <summary>
        /// 可用限额币种
        /// </summary>
        public string AvlLmtCcyCd { get; set; }

        /// <summary>
        /// 额度占用金额
        /// </summary>
        public string FnMktOcpLmt { get; set; }

        /// <summary>
        /// 交易额度占用状态
        /// </summary>
        public string LmtOcpStCd { get; set; }
    }
}
