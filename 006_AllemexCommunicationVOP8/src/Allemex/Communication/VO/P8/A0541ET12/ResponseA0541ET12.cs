/*
 * Response body that maps a single record of flat string fields plus two nested lists to JSON keys
 * for Newtonsoft. Every property uses Required.AllowNull. Deserializing a payload that omits any
 * of the seventeen keys throws a JsonSerializationException. Explicit nulls, including for the
 * lists, are accepted and leave the property null.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET09;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET12
{
    public class ResponseA0541ET12 : ResponseMsgBodyEntity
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

        /// <summary>
        /// The element type is the RelaCoPo from the A0541ET13 namespace, the same one
        /// RequestA0541ET13 and TraderInfo use, so these nested objects share one mapping.
        /// </summary>
        [JsonProperty("RELA_CO_GRP", Required = Required.AllowNull)]
        public List<VO.P8.A0541ET13.RelaCoPo> RelaCoGrp { get; set; }

        [JsonProperty("CTYRGON_CD", Required = Required.AllowNull)]
        public String CtyrgonCd { get; set; }

        [JsonProperty("MOVE_TELNO", Required = Required.AllowNull)]
        public String MoveTelno { get; set; }

        [JsonProperty("WRK_TELNO", Required = Required.AllowNull)]
        public String WrkTelno { get; set; }

        [JsonProperty("EMAIL_ADR", Required = Required.AllowNull)]
        public String EmailAdr { get; set; }

        /// <summary>
        /// CtfPo is not declared in this namespace and resolves through an imported one. A JSON
        /// null for CTF_GRP leaves this list null rather than empty.
        /// </summary>
        [JsonProperty("CTF_GRP", Required = Required.AllowNull)]
        public List<CtfPo> CtfGrp { get; set; }

        [JsonProperty("P9_FILE_INDX_NO", Required = Required.AllowNull)]
        public String P9FileIndxNo { get; set; }

        [JsonProperty("ENTP_OPR_STCD", Required = Required.AllowNull)]
        public String EntpOprStcd { get; set; }
    }
}
