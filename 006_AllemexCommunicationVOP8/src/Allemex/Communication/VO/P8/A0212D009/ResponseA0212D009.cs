/*
 * Response body for A0212D009, whose contract list Newtonsoft.Json reads from the JSON property
 * "CtrList".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0212D009
{
    /// <summary>
    /// CtrList has no initializer, so it stays null when the response omits that property.
    /// </summary>
    public class ResponseA0212D009 : Allemex.Communication.Msg.ResponseMsgBodyEntity
    {

        /// <summary>
        /// 合同信息列表
        /// </summary>
        [JsonProperty("CtrList")]
        public List<CtrList> CtrList { get; set; }

    }

}
