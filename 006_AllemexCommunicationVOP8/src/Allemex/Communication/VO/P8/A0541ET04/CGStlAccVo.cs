namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// 大宗商品结算账户信息数组
    /// </summary>
    public class CGStlAccVo
    {
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccNm { get; set; }

        /// <summary>
        /// 账户编号
        /// </summary>
        public string AccID { get; set; }

        /// <summary>
        /// 货币编码
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 存款账户属性码
        /// </summary>
        public string DepAcCharCd { get; set; }

        /// <summary>
        /// 开户行中文名称
        /// </summary>
        public string OpInChnFlNm { get; set; }
    }
}
