/*
 * Request body that combines identifying and operator details with two nested lists. Each of its
 * six keys must appear in incoming JSON, though any may be null.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET13
{
    public class RequestA0541ET13 : RequestMsgBodyEntity
    {
        /// <summary>
        /// The key is written exactly as Cst_ID, in mixed case, unlike the upper-case keys beside
        /// it.
        /// </summary>
        [JsonProperty("Cst_ID", Required = Required.AllowNull)]
        public String CstId { get; set; }

        [JsonProperty("EMPE_ID_LAND_NM", Required = Required.AllowNull)]
        public String EmpeIdLandNm { get; set; }

        [JsonProperty("ENTP_OPR_NM", Required = Required.AllowNull)]
        public String EntpOprNm { get; set; }

        [JsonProperty("RELA_CO_GRP", Required = Required.AllowNull)]
        public List<RelaCoPo> RelaCoGrp { get; set; }

        /// <summary>
        /// This key is ENTP_OPR_ST_CD, while ResponseA0541ET12 and ResponseA0541ET13 use
        /// ENTP_OPR_STCD, so the value is not carried between them by the mapping itself.
        /// </summary>
        [JsonProperty("ENTP_OPR_ST_CD", Required = Required.AllowNull)]
        public String EntpOprStCd { get; set; }

        [JsonProperty("LAND_NM_GRP", Required = Required.AllowNull)]
        public List<LandNmVo> LandNMGRP { get; set; }
    }
}
