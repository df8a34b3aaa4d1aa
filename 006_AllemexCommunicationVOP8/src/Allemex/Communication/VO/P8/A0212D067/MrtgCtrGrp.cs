using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// 商贷合同查询接口
    /// P8.A0212
    /// </summary>
    public class MrtgCtrGrp
    {
        /// <summary>
        /// 二级合同号
        /// </summary>
        [JsonProperty("SubCtrID")]
        public string SubCtrID { get; set; }

        /// <summary>
        /// 个人住房贷款协议编号
        /// </summary>
        [JsonProperty("PprAgrmID")]
        public string PprAgrmID { get; set; }

        /// <summary>
        /// 抵押人姓名
        /// </summary>
        [JsonProperty("MrtgPsnNm")]
        public string MrtgPsnNm { get; set; }

        /// <summary>
        /// 客户号
        /// </summary>
        [JsonProperty("CstID")]
        public string CstID { get; set; }

        /// <summary>
        /// 总行机构名称
        /// </summary>
        [JsonProperty("HdlInstNm")]
        public string HdlInstNm { get; set; }

        /// <summary>
        /// 关联额度标识
        /// </summary>
        [JsonProperty("CltlId")]
        public string CltlId { get; set; }

        /// <summary>
        /// 担保类型代码
        /// </summary>
        [JsonProperty("GurtTpCd")]
        public string GurtTpCd { get; set; }

        /// <summary>
        /// 抵质押物名称
        /// </summary>
        [JsonProperty("CltNm")]
        public string CltNm { get; set; }

        /// <summary>
        /// 抵质押物价值金额
        /// </summary>
        [JsonProperty("CltPlgAmt")]
        public string CltPlgAmt { get; set; }

        /// <summary>
        /// 本合同担保内保证已发生的债权金额
        /// </summary>
        [JsonProperty("TELTEVANAlrdyWrntClmAmt")]
        public string TELTEVANAlrdyWrntClmAmt { get; set; }

        /// <summary>
        /// 货币代码
        /// </summary>
        [JsonProperty("CcyCd")]
        public string CcyCd { get; set; }
    }
}
