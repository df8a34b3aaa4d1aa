namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 本地保存的报价块信息
    /// </summary>
    public class SavedOrderControlInfo
    {
        /// <summary>
        /// 报价块ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 品种名称
        /// </summary>
        public string VrtyNm { get; set; }

        /// <summary>
        /// 大宗商品协议树品种ID
        /// </summary>
        public string CmdtyARVrtyID { get; set; }

        /// <summary>
        /// 合约名称
        /// </summary>
        public string ArNm { get; set; }

        /// <summary>
        /// 定价日期(yyyyMMdd)
        /// </summary>
        public string PricingDate { get; set; }
    }
}
