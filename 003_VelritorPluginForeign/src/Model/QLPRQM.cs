namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Flat quote record; prices, dates and times stay strings as received, and only the four
    /// cash/ccy rates are nullable decimals, so an absent rate is null rather than zero.
    /// </summary>
    public class QLPRQM
    {
        /// <summary>
        /// 系统关联域面团组ID
        /// </summary>
        public string ofrGrpgId { set; get; }
        /// <summary>
        /// No summary is given for this field; it holds the currency pair short name as its own
        /// name reads, and nothing here checks its format.
        /// </summary>
        public string ccyPairEngshtNm { set; get; }
        /// <summary>
        /// 报价期限
        /// </summary>
        public string trmCd { set; get; }
        /// <summary>
        /// 交易下单类型
        /// </summary>
        public string pdOrdTpNm { set; get; }
        /// <summary>
        /// 报出价格买入价格
        /// </summary>
        public string buyPrc { set; get; }
        /// <summary>
        /// 报出价格卖出价格
        /// </summary>
        public string sellPrc { set; get; }
        /// <summary>
        /// 对报价币种汇率（API使用并返回原币金额，不计算对方金额）
        /// </summary>
        public decimal? bidRateOfCash { set; get; }
        /// <summary>
        /// 对报价币种汇率（API使用并返回原币金额，不计算对方金额）
        /// </summary>
        public decimal? ofrRateOfCash { set; get; }
        /// <summary>
        /// 对估价币种汇率（API使用并返回对方金额，不计算原币金额）
        /// </summary>
        public decimal? bidRateOfCcy { set; get; }
        /// <summary>
        /// 对估价币种汇率（API使用并返回对方金额，不计算原币金额）
        /// </summary>
        public decimal? ofrRateOfCcy { set; get; }
        /// <summary>
        /// 报价日期YYYYMMDD
        /// </summary>
        public string prcSndDt { set; get; }
        /// <summary>
        /// 报价时间HHmmssms
        /// </summary>
        public string prcSndTm { set; get; }
        /// <summary>
        /// PRC-REF-OFR-IND
        /// </summary>
        public string refOfrInd { set; get; }
        /// <summary>
        /// 内部数据标识
        /// </summary>
        public string inrDataIdf { set; get; }
        /// <summary>
        /// 现金交易的模型汇率
        /// </summary>
        public string mdlRateOfCash { set; get; }
        /// <summary>
        /// 掉期意向交易的模型汇率
        /// </summary>
        public string mdlRateOfCcy { set; get; }
    }
}
