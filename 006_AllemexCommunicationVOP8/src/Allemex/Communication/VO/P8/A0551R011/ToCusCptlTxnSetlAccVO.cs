namespace Allemex.Communication.VO.P8.A0551R011
{
    /// <summary>
    /// Every field is a string, including codes and account numbers, so leading zeros and spacing
    /// pass through exactly as sent and nothing here checks their format; an absent field stays
    /// null.
    /// </summary>
    public class ToCusCptlTxnSetlAccVO
    {
        /// <summary>
        /// 结算账户类型代码
        /// </summary>
        public string SetlAccTpCd { get; set; }
        /// <summary>
        /// *对方账号
        /// </summary>
        public string CtAcSN { get; set; }
        /// <summary>
        /// 币种代码
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 账户 ID
        /// </summary>
        public string AccID { get; set; }
        /// <summary>
        /// 账户状态代码
        /// </summary>
        public string AccStCd { get; set; }
        /// <summary>
        /// 活期账户真假币属性
        /// </summary>
        public string DepAcCharCd { get; set; }
        /// <summary>
        /// 钞汇标识
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// *开户机构行号
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// 户名
        /// </summary>
        public string CstAccNoNm { get; set; }
        /// <summary>
        /// TELTEVAN 金融机构全称
        /// </summary>
        public string TELTEVANInsChnFullNm { get; set; }
        /// <summary>
        /// 操作人 ID
        /// </summary>
        public string DepArID { get; set; }
        /// <summary>
        /// 年终审批编号
        /// </summary>
        public string TrmDepSeqNo { get; set; }

    }
}
