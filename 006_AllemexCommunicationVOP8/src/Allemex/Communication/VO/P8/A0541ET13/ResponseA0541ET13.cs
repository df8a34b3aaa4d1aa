/*
 * Response body that returns a list of trader records under TRADER_GRP, each deserialized into
 * TraderInfo, alongside one top-level ENTP_OPR_STCD value. TraderInfo repeats most scalar fields
 * of ResponseA0541ET12 and adds the CRT_INF and PD_LIST lists. It lacks CTYRGON_CD, CTF_GRP and
 * P9_FILE_INDX_NO. All keys use Required.AllowNull, so Newtonsoft throws when a key is missing at
 * either level but accepts null.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET13
{
    /// <summary>
    /// TraderInfo does not derive from ResponseMsgBodyEntity. Here it serves as the element type of
    /// TraderGrp.
    /// </summary>
    public class TraderInfo
    {
        [JsonProperty("TRDR_ID", Required = Required.AllowNull)]
        public String TrdrId { get; set; }

        [JsonProperty("EMPE_ID_LAND_NM", Required = Required.AllowNull)]
        public String EmpeIdLandNm { get; set; }

        [JsonProperty("ENTP_OPR_NM", Required = Required.AllowNull)]
        public String EntpOprNm { get; set; }

        [JsonProperty("USR_NM_CPA_FULLNM", Required = Required.AllowNull)]
        public String UsrNmCpaFullnm { get; set; }

        [JsonProperty("IDV_NM_SALUT_CD", Required = Required.AllowNull)]
        public String IdvNmSalutCd { get; set; }

        [JsonProperty("EXT_USR_POST", Required = Required.AllowNull)]
        public String ExtUsrPost { get; set; }

        [JsonProperty("CRDT_TPCD", Required = Required.AllowNull)]
        public String CrdtTpcd { get; set; }

        [JsonProperty("CRDT_NO", Required = Required.AllowNull)]
        public String CrdtNo { get; set; }

        [JsonProperty("TRDR_IDNT_RL_ID", Required = Required.AllowNull)]
        public String TrdrIdntRlId { get; set; }

        [JsonProperty("MOVE_TELNO", Required = Required.AllowNull)]
        public String MoveTelno { get; set; }

        [JsonProperty("WRK_TELNO", Required = Required.AllowNull)]
        public String WrkTelno { get; set; }

        [JsonProperty("EMAIL_ADR", Required = Required.AllowNull)]
        public String EmailAdr { get; set; }

        [JsonProperty("ENTP_OPR_STCD", Required = Required.AllowNull)]
        public String EntpOprStcd { get; set; }

        [JsonProperty("RELA_CO_GRP", Required = Required.AllowNull)]
        public List<RelaCoPo> RelaCoGrp { get; set; }

        [JsonProperty("CRT_INF", Required = Required.AllowNull)]
        public List<CrtInfo> CrtInf { get; set; }

        /// <summary>
        /// PdPo and CrtInfo are not declared in this file. A JSON null for either key leaves its
        /// list null, not empty.
        /// </summary>
        [JsonProperty("PD_LIST", Required = Required.AllowNull)]
        public List<PdPo> PdList { get; set; }
    }

    public class ResponseA0541ET13 : ResponseMsgBodyEntity
    {
        [JsonProperty("TRADER_GRP", Required = Required.AllowNull)]
        public List<TraderInfo> TraderGrp { get; set; }

        /// <summary>
        /// ENTP_OPR_STCD appears both here and inside each TraderInfo. The two are mapped
        /// independently, and nothing in this code keeps them in step.
        /// </summary>
        [JsonProperty("ENTP_OPR_STCD", Required = Required.AllowNull)]
        public String EntpOprStcd { get; set; }
    }
}
