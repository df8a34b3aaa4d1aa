using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// 保证人列表
    /// P8.A0212
    /// </summary>
    public class GrntCtrGrp
    {
        /// <summary>    
        ///二级合同号
        /// </summary>
        [JsonProperty("SubCtrId")]
        public string SubCtrId { get; set; }

        /// <summary>
        /// 个人住房贷款协议编号
        /// </summary>
        [JsonProperty("PprAgrmId")]
        public string PprAgrmId { get; set; }

        /// <summary>
        /// 保证人姓名
        /// </summary>
        [JsonProperty("GnrFullNm")]
        public string GnrFullNm { get; set; }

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
        /// 担保方式代码
        /// </summary>
        [JsonProperty("WrntMtdCd")]
        public string WrntMtdCd { get; set; }

        /// <summary>
        /// 受托管金额
        /// </summary>
        [JsonProperty("ThsSetWrntAmt")]
        public string ThsSetWrntAmt { get; set; }

        /// <summary>
        /// 货币代码
        /// </summary>
        [JsonProperty("CcyCd")]
        public string CcyCd { get; set; }
    }
}
