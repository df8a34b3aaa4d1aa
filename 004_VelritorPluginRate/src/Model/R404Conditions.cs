namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 审核完成后调R404 检索条件
    /// </summary>
    public class R404Conditions
    {
        /// <summary>
        /// 交易标识
        /// </summary>
        public string FnMktInsnID { get; set; }

        /// <summary>
        /// 企业客户交易撮合状态
        /// </summary>
        public string FnMktClntECEntrstStCd { get; set; }
        /// <summary>
        /// 成功信息
        /// </summary>
        public string SuccessMessage { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMessage { get; set; }
    }
}
