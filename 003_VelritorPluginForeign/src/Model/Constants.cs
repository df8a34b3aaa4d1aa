namespace Velritor.Plugin.Foreign.Model
{
    using System.Collections.Generic;
    /// <summary>
    /// Code values must match the server's codes exactly; several groups reuse the same string, for
    /// example "01" is both SpotCode and MarketPriceCode.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// 现货
        /// </summary>
        public const string SpotCode = "01";
        /// <summary>
        /// 远期
        /// </summary>
        public const string FwdCode = "02";
        /// <summary>
        /// 掉期
        /// </summary>
        public const string SwapCode = "03";

        /// <summary>
        /// 结算代客 03001
        /// </summary>
        public const string ExchangeSettlement = "01";

        /// <summary>
        /// 代客结算 03002
        /// </summary>
        public const string ExchangeSurrendering = "02";

        /// <summary>
        /// 代客代客 03003
        /// </summary>
        public const string ForeignExchange = "03";
        //新增交易确认书模块

        /// <summary>
        /// 结售汇 02001
        /// </summary>
        public const string SettlementSurrendering = "04";
        /// <summary>
        /// 售付汇 02002
        /// </summary>
        public const string SurrenderingSettlement = "05";
        /// <summary>
        /// 换汇 02003
        /// </summary>
        public const string ForeignExchangeSwap = "06";

        /// <summary>
        /// 市价下单
        /// </summary>
        public const string MarketPriceCode = "01";
        /// <summary>
        /// 委托下单
        /// </summary>
        public const string OrderCode = "10";
        /// <summary>
        /// 意向定价
        /// </summary>
        public const string LockPriceCode = "06";
        /// <summary>
        /// 临时交易申请开立申请新增 现货—结算代客
        /// </summary>
        public const string ProductTpCd_SpotSettlementCode = "20011001";
        /// <summary>
        /// 新增交易市价下单 现货—结算代客
        /// </summary>
        public const string ProductTpCd_SpotSettlementMktPrcOrderCode = "30011001";
        /// <summary>
        /// 新增交易意向定价 现货—结算代客
        /// </summary>
        public const string ProductTpCd_SpotSettlementLockPrcCode = "30011002";
        /// <summary>
        /// 临时交易申请开立申请新增 现货—代客代客
        /// </summary>
        public const string ProductTpCd_SpotForeignCode = "20011002";
        /// <summary>
        /// 新增交易市价下单 现货—代客代客
        /// </summary>
        public const string ProductTpCd_SpotForeignMktPrcOrderCode = "30011003";
        /// <summary>
        /// 新增交易意向定价 现货—代客代客
        /// </summary>
        public const string ProductTpCd_SpotForeignLockPrcCode = "30011004";
        /// <summary>
        /// 临时交易申请开立申请新增 远期—结算代客
        /// </summary>
        public const string ProductTpCd_FwdSettlementCode = "20011003";
        /// <summary>
        /// 新增交易市价下单 远期—结算代客
        /// </summary>
        public const string ProductTpCd_FwdSettlementMktPrcOrderCode = "30011005";
        /// <summary>
        /// 新增交易意向定价 远期—结算代客
        /// </summary>
        public const string ProductTpCd_FwdSettlementLockPrcCode = "30011006";
        /// <summary>
        /// 临时交易申请开立申请新增 远期—代客代客
        /// </summary>
        public const string ProductTpCd_FwdForeignCode = "20011004";
        /// <summary>
        /// 新增交易市价下单 远期—代客代客
        /// </summary>
        public const string ProductTpCd_FwdForeignMktPrcOrderCode = "30011007";
        /// <summary>
        /// 新增交易意向定价 远期—代客代客
        /// </summary>
        public const string ProductTpCd_FwdForeignLockPrcCode = "30011008";
        /// <summary>
        /// 临时交易申请开立申请新增 掉期
        /// </summary>
        public const string ProductTpCd_SwapTradeCode = "20011005";
        /// <summary>
        /// 掉期新增交易市价下单
        /// </summary>
        public const string ProductTpCd_SwapMktPrcCode = "30011009";
        /// <summary>
        /// 掉期新增意向定价
        /// </summary>
        public const string ProductTpCd_SwapLockPrcCode = "30011010";
        /// <summary>
        /// 现货 # 代客：00000998
        /// </summary>
        public const string SpotExchangeSettlementCode = "00000998";
        /// <summary>
        /// 现货 # 代客：00000999
        /// </summary>
        public const string SpotForeignTrdCode = "00000999";
        /// <summary>
        /// 远期 # 代客：00001000
        /// </summary>
        public const string FwdExchangeSettlementCode = "00001000";
        /// <summary>
        /// 远期 # 代客：00001001
        /// </summary>
        public const string FwdForeignTrdCode = "00001001";
        /// <summary>
        /// 掉期 # 代客：00001003
        /// </summary>
        public const string SwapExchangeSettlementCode = "00001003";
        /// <summary>
        /// 掉期 # 代客：00001004
        /// </summary>
        public const string SwapForeignTrdCode = "00001004";
        /// <summary>
        /// 待交割
        /// </summary>
        public const string PendingDelivery = "091027";
        /// <summary>
        /// 近端待交割
        /// </summary>
        public const string NearPendingDelivery = "091028";
        /// <summary>
        /// 远端待交割
        /// </summary>
        public const string DistantPendingDelivery = "091029";
        /// <summary>
        /// 已交割
        /// </summary>
        public const string AlreadyDelivery = "091030";
        /// <summary>
        /// 逾期待交割
        /// </summary>
        public const string Overdue = "091004";
        /// <summary>
        /// 待匹配
        /// </summary>
        public const string PendingMatch = "091032";
        /// <summary>
        /// 交易撤回
        /// </summary>
        public const string TradeRecall = "091012";
        /// <summary>
        /// 退回
        /// </summary>
        public const string Returned = "171020";
        /// <summary>
        /// 待授权
        /// </summary>
        public const string PenddingAuthorize = "084022";
        /// <summary>
        /// 下单成功
        /// </summary>
        public const string OrderSuccessFully = "150008";
        /// <summary>
        /// 待复核
        /// </summary>
        public const string PenddingReview = "106002";

        /// <summary>
        /// 展期交易目的代码
        /// </summary>
        public static List<string> Exhibition_TradingPurposeCdList = new List<string>()
        {
            "08","09","22","23"
        };
        /// <summary>
        /// 交割交易目的代码
        /// </summary>
        public static List<string> Delivery_TradingPurposeCdList = new List<string>()
        {
            "10", "11"
        };

        /// <summary>
        /// Maps each product code to the business codes allowed for it; a product code not listed
        /// here has no entry, so an indexer lookup on it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, List<string>> ProductBusinessMapingDic = new Dictionary<string, List<string>>()
        {
            //现货
            { "01", new List<string>(){"01", "02", "03" } },
            //远期
            {"02",new List<string>(){"01", "02", "03" } },
            //掉期
            {"03",new List<string>(){"04", "05", "06" } }
        };
    }   
}
