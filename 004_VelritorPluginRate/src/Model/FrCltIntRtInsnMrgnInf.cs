namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 业务保证金信息
    /// </summary>
    public class FrCltIntRtInsnMrgnInf
    {
        /// <summary>
        /// 额度客户担保序号
        /// </summary>
        public string CltPlgSN { get; set; }

        /// <summary>
        /// 客户账户名称
        /// </summary>
        public string CstAccNoNm { get; set; }

        /// <summary>
        /// 账户冻结序号
        /// </summary>
        public string AcFrzSN { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        public string AccID { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 保证金类型
        /// </summary>
        public string TrmDepSeqNo { get; set; }

        /// <summary>
        /// 账户行等标识
        /// </summary>
        public string DepAcCharCd { get; set; }

        /// <summary>
        /// 钞汇标志
        /// </summary>
        public string CshExCd { get; set; }

        /// <summary>
        /// 账户余额
        /// </summary>
        public string AcBa { get; set; }

        /// <summary>
        /// 账户可用余额
        /// </summary>
        public string AvlBal { get; set; }

        /// <summary>
        /// 冻结金额
        /// </summary>
        public string FnMktFrzAmt { get; set; }

        /// <summary>
        /// 账户状态
        /// </summary>
        public string MrgnAccStCd { get; set; }

        /// <summary>
        /// 开户行行号
        /// </summary>
        public string DpBkInNo { get; set; }

        /// <summary>
        /// 开户行名称
        /// </summary>
        public string OpAcInsNm { get; set; }

        /// <summary>
        /// 行内账户统一ID
        /// </summary>
        public string DepArID { get; set; }
    }
}
