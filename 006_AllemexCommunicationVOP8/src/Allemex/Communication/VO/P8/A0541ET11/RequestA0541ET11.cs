/*
 * Request body carrying TRDR_ID and EMPE_ID_LAND_NM. With Required.AllowNull, deserializing JSON
 * that lacks either key throws, though null values pass.
 */
using System;
using Allemex.Communication.Msg;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET11
{
    public class RequestA0541ET11 : RequestMsgBodyEntity
    {
        [JsonProperty("TRDR_ID", Required = Required.AllowNull)]
        public String TrdrId { get; set; }

        /// <summary>
        /// The C# name differs from the casing used elsewhere, but the JSON key is the same
        /// EMPE_ID_LAND_NM used by the other bodies.
        /// </summary>
        [JsonProperty("EMPE_ID_LAND_NM", Required = Required.AllowNull)]
        public String EMPEIDLANDNM { get; set; }
    }
}
