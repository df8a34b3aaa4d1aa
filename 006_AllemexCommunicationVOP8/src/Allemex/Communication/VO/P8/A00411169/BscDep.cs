namespace Allemex.Communication.VO.P8.A00411169
{
    /*
     * 指定银行卡
     */
    public class BscDep
    {
        /// <summary>
        /// 开户行代码
        /// </summary>
        public string BscDepAccDepBnkCd { get; set; }
        /// <summary>
        /// 银行卡号码
        /// </summary>
        public string BscDepAccNo { get; set; }
    }
}
