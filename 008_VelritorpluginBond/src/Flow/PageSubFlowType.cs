namespace Velritor.Plugin.Bond.Flow
{
    /// <summary>
    /// Keys of sub-flows; several values differ from their member names, e.g. SalesProtocolDetail
    /// is "SalesProtocol", so callers must use the constants.
    /// </summary>
    class PageSubFlowType
    {
        /// <summary>
        /// 债券发行信息
        /// </summary>
        public const string BondIssueDetail = "BondIssueDetail";
        /// <summary>
        /// 美式投标详细
        /// </summary>
        public const string FirstTender = "FirstTender";
        /// <summary>
        /// 英式投标
        /// </summary>
        public const string SecondTender = "SecondTender";
        /// <summary>
        /// 一手交易
        /// </summary>
        public const string OneHalfPurchase = "OneHalfPurchase";
        /// <summary>
        /// 一手交易详情
        /// </summary>
        public const string OneHalfPurChaseDetail = "OneHalfPurChaseDetail";
        /// <summary>
        /// 预发行债券的询价详细
        /// </summary>
        public const string FirstEntrustDetail = "FirstEntrustDetail";
        /// <summary>
        /// 招标债券的询价详细
        /// </summary>
        public const string SecondEntrustDetail = "SecondEntrustDetail";
        /// <summary>
        /// 投标结果查看
        /// </summary>
        public const string BidResultConfirm = "BidResultConfirm";
        /// <summary>
        /// 挂牌债券的详细
        /// </summary>
        public const string SalesProtocolDetail = "SalesProtocol";
        /// <summary>
        /// 新增结算账户流程
        /// </summary>
        public const string AddSettleAccount = "AddBankAccount";
        /// <summary>
        /// 修改结算账户
        /// </summary>
        public const string UpdateSettleAccount = "UpdateBankAccount";
        /// <summary>
        /// 新增托管账户流程
        /// </summary>
        public const string AddTrusteeAccount = "AddTrusteeAccount";
        /// <summary>
        /// 修改托管账户
        /// </summary>
        public const string UpdateTrusteeAccount = "UpdateTrusteeAccount";
    }
}
