namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// One premium payment entry. Several values come in pairs, a raw field plus a *Str field meant
    /// for display. Nothing in this class keeps each pair in step, so whoever sets the raw value
    /// must also set its *Str companion.
    /// </summary>
    public class EpsInsnGRP
    {
        /// <summary>
        /// 期权费收付日距起息日天数
        /// </summary>
        public string DlayDys { get; set; }

        /// <summary>
        /// 期权费收付方向
        /// </summary>
        public string CostDrcCd { get; set; }

        /// <summary>
        /// 期权费收付方向
        /// </summary>
        public string CostDrcCdStr { get; set; }

        /// <summary>
        /// 期权费币种
        /// </summary>
        public string CostCcyCd { get; set; }

        /// <summary>
        /// 期权费币种
        /// </summary>
        public string CostCcyCdStr { get; set; }

        /// <summary>
        /// 币种名称
        /// </summary>
        public string CostCcyName { get; set; }

        /// <summary>
        /// 期权费金额
        /// </summary>
        public string EpnsAmt { get; set; }

        /// <summary>
        /// 期权费金额
        /// </summary>
        public string EpnsAmtStr { get; set; }

        /// <summary>
        /// 期权费收付起止标识
        /// </summary>
        public string CostTpCd { get; set; }

        /// <summary>
        /// 期权费收付起止标识
        /// </summary>
        public string CostTpCdStr { get; set; }

        /// <summary>
        /// 期权费支付日
        /// </summary>
        public string PymDt { get; set; }

        /// <summary>
        /// 期权费支付日
        /// </summary>
        public string PymDtStr { get; set; }
    }
}
