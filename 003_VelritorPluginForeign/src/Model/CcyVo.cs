namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 保税交易币种请求model
    /// </summary>
    public class CcyVo
    {
        /// <summary>
        /// 币种代码
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 币种英文缩写
        /// </summary>
        public string CcyEngCd { get; set; }
        /// <summary>
        /// 预留SN标志
        /// </summary>
        public string RsrvSnBit { get; set; }
        /// <summary>
        /// 清算方式代码
        /// </summary>
        public string CrBtModCd { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Dsc { get; set; }
    }
}
