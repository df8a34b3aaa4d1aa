namespace Allemex.Communication.VO.P8.A0551R408
{
    /// <summary>
    /// 【表A0551R408】 法人客户额度占用费用数据
    /// </summary>
    public class FrCltintRtEpsInsnGRP
    {
        /// <summary>
        /// 金市费用序号
        /// EpsSN
        /// </summary>
        public string EpsSN { set; get; }
        /// <summary>
        /// 费用方向代码
        /// CostDrcCd
        /// </summary>
        public string CostDrcCd { set; get; }
        /// <summary>
        /// 交收日
        /// PymDt
        /// </summary>
        public string PymDt { set; get; }
        /// <summary>
        /// 费用币种代码
        /// CostCcyCd
        /// </summary>
        public string CostCcyCd { set; get; }
        /// <summary>
        /// 费用金额
        /// EpnsAmt
        /// </summary>
        public string EpnsAmt { set; get; }
        /// <summary>
        /// 费用类型代码
        /// CostTpCd
        /// </summary>
        public string CostTpCd { set; get; }
        /// <summary>
        /// 延期天数
        /// DlayDys
        /// </summary>
        public string DlayDys { set; get; }
        /// <summary>
        /// 备注
        /// Rmrk
        /// </summary>
        public string Rmrk { set; get; }
    }
}
