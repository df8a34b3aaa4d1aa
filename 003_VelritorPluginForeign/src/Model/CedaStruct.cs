namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Key of one quote stream: the quoting group, the currency pair short name and the term code
    /// together.
    /// </summary>
    public class CedaStruct
    {
        /// <summary>
        /// 报价机构
        /// </summary>
        public string OFR_GRPG_ID { get; set; }
        /// <summary>
        /// 币种对
        /// </summary>
        public string CCYPAIR_ENGSHTNM { get; set; }
        /// <summary>
        /// 期限
        /// </summary>
        public string TRM_CD { get; set; }
    }
}
