namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 动态参数所用到的key值的封装
    /// </summary>
    public class ParamKeys
    {
        /// <summary>
        /// 货物吨位计量单位
        /// </summary>
        public const string WghtUnCd = "103287";

        /// <summary>
        /// 预定价方式代码
        /// </summary>
        public const string TxnPpsCd = "106647";

        /// <summary>
        /// 商品分类
        /// </summary>
        public const string CmdtyARVrtyID = "613340";

        /// <summary>
        /// 主协议编码
        /// </summary>
        public const string ArNm = "103780"; 

        /// <summary>
        /// 大宗商品销售公开价
        /// </summary>
        public const string BulkCmdtyCstPdOrdPrc = "721653";

        /// <summary>
        /// 允许误差值
        /// </summary>
        public const string ToleranceValue = "122473";

        /// <summary>
        /// 标准手数
        /// </summary>
        public const string TradeHands = "122473";

        /// <summary>
        /// 交易数量
        /// </summary>
        public const string TradeVolume = "721644";

        /// <summary>
        /// 可交易数量
        /// </summary>
        public const string CanTradeVolume = "106749";

        /// <summary>
        /// 结算单位
        /// </summary>
        public const string SettlementUnit = "103891-106487";

        /// <summary>
        /// 定价日
        /// </summary>
        public const string PricingDate = "105238";
    }
}
