namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 请求公共入参(当前客户及客户经理)
    /// </summary>
    public class BaseModel
    {
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 客户经理员工姓名转换为英文标识名
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
        /// <summary>
        /// 客户经理
        /// </summary>
        public string EMPENM { get; set; }
    }
}
