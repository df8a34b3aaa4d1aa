namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public class AccInfInsnGRP
    {
        /// <summary>
        /// 交易账户序号
        /// </summary>
        public string TnAcSN { get; set; }

        /// <summary>
        /// 清算账户类型
        /// </summary>
        public string SetlAccTpCd { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public string AccID { get; set; }

        /// <summary>
        /// 开户行行号
        /// </summary>
        public string DpBkInNo { get; set; }

        /// <summary>
        /// 账户行等标识
        /// </summary>
        public string DepAcCharCd { get; set; }

        /// <summary>
        /// 钞汇标志
        /// </summary>
        public string CshExCd { get; set; }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string CstAccNoNm { get; set; }

        /// <summary>
        /// 行内账号统一ID
        /// </summary>
        public string DepArID { get; set; }

        /// <summary>
        /// 行内账户交易使用标识
        /// </summary>
        public string InrAccTxnUseInd { get; set; }

    }
}
