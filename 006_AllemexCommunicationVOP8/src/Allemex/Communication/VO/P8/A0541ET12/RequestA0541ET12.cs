/*
 * Request body with one key, TRDR_ID, which incoming JSON must include but may set to null.
 */
using System;
using Allemex.Communication.Msg;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET12
{
    public class RequestA0541ET12 : RequestMsgBodyEntity
    {
        [JsonProperty("TRDR_ID", Required = Required.AllowNull)]
        public String TrdrId { get; set; }
    }
}
