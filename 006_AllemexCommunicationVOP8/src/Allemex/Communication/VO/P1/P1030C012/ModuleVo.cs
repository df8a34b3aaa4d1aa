/*
 * One entry of ResponseP1030C012.ModuleList, carrying display names, a sort order and two nested
 * lists of wrapped string IDs.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P1.P1030C012
{
    public class ModuleVo
    {
        /// <summary>
        /// Same name and type as ModuleGroupVo.PgFcMdlGrpSn, the field a module shares with a group
        /// entry.
        /// </summary>
        public string PgFcMdlGrpSn { get; set; }
        public string MdlId { get; set; }
        public string PgfcMdlNm { get; set; }
        public int MenuDsplSeqNo { get; set; }
        public string MdlAttr { get; set; }
        public string MdlList { get; set; }
        public string ChnNm { get; set; }
        public string EngNm { get; set; }
        public string ParmChnNm { get; set; }
        public string MultiTenancyId { get; set; }
        /// <summary>
        /// Both lists stay null unless set.
        /// </summary>
        public List<PdIdGrpVO> PdIdGrp { get; set; }
        public List<TrdrIdntRlIdGrpVO> TrdrIdntRlIdGrp { get; set; }
    }
}
