namespace Allemex.Communication.VO.P8.A0551E497
{
    /// <summary> 取件报价计算请求 </summary>
    public class RequestA0551E497 : Msg.RequestMsgBodyEntity
    {
        /// <summary> 关联业务编号</summary>
        public string ShrctTnArID { get; set; }

        /// <summary> 要素流水号</summary>
        public string TxnJrnlId { get; set; }

        /// <summary> 表名 PRICELIST 寄件方建议价格  CUSTPRICELIST 客户协商价格 </summary>
        public string RcrdIdr { get; set; }
    }
}
