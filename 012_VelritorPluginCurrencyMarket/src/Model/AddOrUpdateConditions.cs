using System.Collections.Generic;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 新增或修改报价订单入参
    /// </summary>
    public class AddOrUpdateConditions : BaseModel
    {
        /// <summary>
        /// 操作标识(0:新增 1:修改)
        /// </summary>
        public string MnpltInd { get; set; }
        /// <summary>
        /// 询价来源
        /// </summary>
        public string EnqySrcCd { get; set; }
        /// <summary>
        /// 资金成交报价记录编号
        /// </summary>
        public string FndsTxnOfrRcrdID { get; set; }
        /// <summary>
        /// 交易员代码
        /// </summary>
        public string TrdrID { get; set; }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm { get; set; }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string PDID { get; set; }
        /// <summary>
        /// 提交的订单列
        /// </summary>
        public List<OrderListModel> OrdrGrp { get; set; }
    }
}
