namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 客户利率业务交易流量
    /// </summary>
    public class FrCltIntRtRateFlowDoc
    {
        /// <summary>
        /// 文件溯源名
        /// </summary>
        public string FileRteNm { get; set; }

        /// <summary>
        /// 附件文件名
        /// </summary>
        public string AtchFileNm { get; set; }
    }
}
