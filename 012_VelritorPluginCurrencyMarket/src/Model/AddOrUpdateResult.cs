namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 新增或修改报价订单的逐笔结果
    /// </summary>
    public class AddOrUpdateResult
    {
        /// <summary>
        /// 头寸编号
        /// </summary>
        public string RECORDSEQNO { get; set; }
        /// <summary>
        /// 资金成交订单记录编号
        /// </summary>
        public string FndsTxnOrdrRcrdID { get; set; }
        /// <summary>
        /// 操作成功标识(1:成功)
        /// </summary>
        public string MnpltScsInd { get; set; }
        /// <summary>
        /// 消息发布控制码
        /// </summary>
        public string MsgRpInfDsc { get; set; }
        /// <summary>
        /// 总账跟踪号
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }
    }
}
