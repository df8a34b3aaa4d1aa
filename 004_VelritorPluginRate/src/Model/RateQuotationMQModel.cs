namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 界面实时行情,拆分后落库,供实时查询
    /// </summary>
    public class RateQuotationMQModel
    {
        /// <summary>
        /// 多租户标识ID
        /// </summary>
        public string multiTenancyId { get; set; }

        /// <summary>
        /// 报价ID
        /// </summary>
        public string ofrId { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string fnmktnTpcd { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string ftirNm { get; set; }

        /// <summary>
        /// 北京时间
        /// </summary>
        public string ancDt { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string ccyEngCd { get; set; }

        /// <summary>
        /// 期限
        /// </summary>
        public string trmCd { get; set; }

        /// <summary>
        /// 期限
        /// </summary>
        public string trmNm { get; set; }

        /// <summary>
        /// 买入价
        /// </summary>
        public string buyPrc { get; set; }

        /// <summary>
        /// 卖出价
        /// </summary>
        public string sellPrc { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string udtTm { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        public string udtDt { get; set; }

        /// <summary>
        /// 买单量
        /// </summary>
        public string bidNotl { get; set; }

        /// <summary>
        /// 卖单量
        /// </summary>
        public string askNotl { get; set; }

        /// <summary>
        /// 起息日
        /// </summary>
        public string valueDay { get; set; }

        /// <summary>
        /// 外汇单据编号
        /// </summary>
        public string upFront { get; set; }
        
    }
}
