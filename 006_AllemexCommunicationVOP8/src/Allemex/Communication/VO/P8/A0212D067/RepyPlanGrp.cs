using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// 还款方案信息列表
    /// P8.A0212
    /// </summary>
    public class RepyPlanGrp
    {
        /// <summary>
        ///  还款周期
        /// </summary>
        [JsonProperty("RepyDyPrd")]
        public string RepyDyPrd { get; set; }

        /// <summary>
        /// 接月等比等额分期还款金额
        /// </summary>
        [JsonProperty("AfMdInstmRepyAmt")]
        public string AfMdInstmRepyAmt { get; set; }

        /// <summary>
        /// 货币代码
        /// </summary>
        [JsonProperty("CcyCd")]
        public string CcyCd { get; set; }
    }
}
