using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// 提款方案组查询接口
    /// P8.A0212
    /// </summary>
  public class ContractdisbPlanGrp
    {
        /// <summary>
        /// 第一次提款日期
        /// </summary>
        [JsonProperty("FstDsbrDt")]
        public string FstDsbrDt { get; set; }

        /// <summary>
        /// 到期提款日期
        /// </summary>
        [JsonProperty("ExDat")]
        public string ExDat { get; set; }

        /// <summary>
        /// 提款金额
        /// </summary>
        [JsonProperty("DsbrAmt")]
        public string DsbrAmt { get; set; }

        /// <summary>
        /// 货币代码
        /// </summary>
        [JsonProperty("CcyCd")]
        public string CcyCd { get; set; }
    }
}
