namespace Velritor.Plugin.Rate.Model
{
    public class CurrencyInfoModel
    {
        /// <summary>
        /// 币种代码(英文代码)
        /// </summary>
        public string Ccycd { get; set; }
        /// <summary>
        /// 币种代码(数字代码)
        /// </summary>
        public string CcyEndCd { get; set; }
        /// <summary>
        /// 人民币外币标识
        /// </summary>
        public string RsrvSnBit { get; set; }
        /// <summary>
        /// 小数处理方式
        /// </summary>
        public string CrBtModCd { get; set; }
        /// <summary>
        /// 协议货币小数人民币标识
        /// </summary>
        public string AgrmRsrvSnBit { get; set; }
        /// <summary>
        /// 协议货币小数处理方式
        /// </summary>
        public string AgrmDcmlCrBtModCd { get; set; }
    }
}
