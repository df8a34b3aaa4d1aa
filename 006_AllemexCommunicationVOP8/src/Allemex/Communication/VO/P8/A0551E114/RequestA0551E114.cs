using System;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E114
{
    /// <summary>
    /// 办理外汇兑换本币业务
    /// </summary>
    public class RequestA0551E114 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 结售汇请求编号
        /// </summary>
        /// 
        [JsonProperty("FxTnARID")]
        public String FxTnARID { get; set; }

        /// <summary>
        /// 默认货币代码
        /// </summary>
        /// 
        [JsonProperty("DfltCcyCd")]
        public String DfltCcyCd { get; set; }

        /// <summary>
        /// 外汇买入卖出折人民币金额
        /// </summary>
        /// 
        [JsonProperty("FxBySlDrwAmt")]
        public String FxBySlDrwAmt { get; set; }

        /// <summary>
        /// 达账标识
        /// </summary>
        /// 
        [JsonProperty("RcrdIdr")]
        public String RcrdIdr { get; set; }
    }
}
