using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0212D009
{
    /// <summary>
    /// 业务合规性检查接口
    /// </summary>
    public class RequestA0212D009 : Allemex.Communication.Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户号
        /// </summary>
        [JsonProperty("CstID")]
        public string CstID { get; set; }

        /// <summary>
        /// 贷款性质代码-额度标识
        /// </summary>
        [JsonProperty("CrLnCtrID")]
        public string CrLnCtrID { get; set; }

        /// <summary>
        /// 业务功能类型代码
        /// </summary>
        [JsonProperty("BsnFtrCd")]
        public string BsnFtrCd { get; set; }

        /// <summary>
        /// 渠道到期处理方式代码
        /// </summary>
        [JsonProperty("ChnlExpdtrMtdCd")]
        public string ChnlExpdtrMtdCd { get; set; }

        /// <summary>
        /// 第三方权证类型代码
        /// </summary>
        [JsonProperty("TrdPtWrntTpCd")]
        public string TrdPtWrntTpCd { get; set; }

        /// <summary>
        /// 售房人是否违约代码
        /// </summary>
        [JsonProperty("SellrWthrRcrsCd")]
        public string SellrWthrRcrsCd { get; set; }

        /// <summary>
        /// 特殊业务代码
        /// </summary>
        [JsonProperty("SpclFctrnTpCd")]
        public string SpclFctrnTpCd { get; set; }

        /// <summary>
        /// "商贷是否直贷"
        /// </summary>
        [JsonProperty("DirFctrnInd")]
        public string DirFctrnInd { get; set; }
    }
}
