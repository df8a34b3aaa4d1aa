using System.Collections.Generic;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 资金报价推送消息(CcyMkt.Offer)
    /// </summary>
    public class EdaOffer
    {
        /// <summary>
        /// 资金成交报价记录编号
        /// </summary>
        public string fndsTxnOfrRcrdID { get; set; }
        /// <summary>
        /// 资金成交报价主题
        /// </summary>
        public string fndsTxnOfrTtl { get; set; }
        /// <summary>
        /// 询价时间戳
        /// </summary>
        public string entrstCtOfTm { get; set; }
        /// <summary>
        /// 交易员代码
        /// </summary>
        public string trdrID { get; set; }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string trdrNm { get; set; }
        /// <summary>
        /// 询价来源
        /// </summary>
        public string enqySrcCd { get; set; }
        /// <summary>
        /// 可见该报价的客户号
        /// </summary>
        public List<string> cstGRP { get; set; }
        /// <summary>
        /// 转移存放-双向(03)
        /// </summary>
        public List<ZyShGinGrp> zyshgOutGroup { get; set; }
        /// <summary>
        /// 转移存放-双向(04)
        /// </summary>
        public List<ZyShGinGrp> zyshgInGroup { get; set; }
        /// <summary>
        /// 转移存放-定向(07)
        /// </summary>
        public List<ZyShGinGrp> zjcjOutGroup { get; set; }
        /// <summary>
        /// 转移存放-定向(08)
        /// </summary>
        public List<ZyShGinGrp> zjcjInGroup { get; set; }
    }
}
