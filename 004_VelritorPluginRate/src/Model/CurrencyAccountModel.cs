namespace Velritor.Plugin.Rate.Model
{
    public class CurrencyAccountModel
    {
        /// <summary>
        /// 账户类别
        /// </summary>
        public string SetlAccTpCd { get; set; }
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccNm { get; set; }
        /// <summary>
        /// 账户编号
        /// </summary>
        public string AccID { get; set; }
        /// <summary>
        /// 货币代码
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 货币符号
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// 开户行号
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public string AccFullNm { get; set; }
    }
}
