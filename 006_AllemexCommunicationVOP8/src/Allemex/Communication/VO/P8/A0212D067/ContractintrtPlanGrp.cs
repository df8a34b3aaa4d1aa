using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// 重定价方案组查询接口
    /// P8.A0212
    /// </summary>
    public class  ContractintrtPlanGrp
    {
        /// <summary>
        /// 重定价方式代码
        /// </summary>
        [JsonProperty("InrtdetAcrdtoCd")]
        public string InrtdetAcrdtoCd { get; set; }

        /// <summary>
        /// 定价日期列表
        /// </summary>
        [JsonProperty("Fixir")]
        public string Fixir { get; set; }

        /// <summary>
        /// 重定价利率目录编号
        /// </summary>
        [JsonProperty("IntrtCtlgEcd")]
        public string IntrtCtlgEcd { get; set; }

        /// <summary>
        /// 重定价利率周期代码
        /// </summary>
        [JsonProperty("IntrtCalsyb1Cd")]
        public string IntrtCalsyb1Cd { get; set; }

        /// <summary>
        /// 重定价利率选项值
        /// </summary>
        [JsonProperty("IntrtOpt1Val")]
        public string IntrtOpt1Val { get; set; }

        /// <summary>
        /// 合同重定价方案标识
        /// </summary>
        [JsonProperty("CONTRACTINTRTPLANID")]
        public string CONTRACTINTRTPLANID { get; set; }

        /// <summary>
        /// 重定价条件标识
        /// </summary>
        [JsonProperty("RGINRTCNDID")]
        public string RGINRTCNDID { get; set; }

        /// <summary>
        /// 重定价条件生效日期
        /// </summary>
        [JsonProperty("INTRT_CND_EFDT")]
        public string INTRT_CND_EFDT { get; set; }

        /// <summary>
        /// 重定价计划代码
        /// </summary>
        [JsonProperty("INTRTSCHDLCD")]
        public string INTRTSCHDLCD { get; set; }

        /// <summary>
        /// 重定价方案类型代码
        /// </summary>
        [JsonProperty("INTRTPLNTPCD")]
        public string INTRTPLNTPCD { get; set; }

        /// <summary>
        /// 重定价生效日期
        /// </summary>
        [JsonProperty("INTRTEFDT")]
        public string INTRTEFDT { get; set; }
    }
}
