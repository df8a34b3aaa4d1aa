using System;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E203
{
    /// <summary>
    /// 申请即期结售汇信息登记
    /// </summary>
    public class ResponseA0551E203 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 即期结售汇请求编号
        /// </summary>
        ///
        [JsonProperty("ShrctTnArID")]
        public String ShrctTnArID { get; set; }
    }
}
