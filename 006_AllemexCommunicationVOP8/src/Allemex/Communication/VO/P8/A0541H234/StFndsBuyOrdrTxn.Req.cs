using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H234
{
    /// <summary>
    /// RequestA0541H234
    /// </summary> 
    public class RequestA0541H234 : RequestMsgBodyEntity
    {
        /// <summary>
        ///StrtValDt
        /// </summary>
        public string StrtValDt { get; set; }
        /// <summary>
        ///EndValDt
        /// </summary>
        public string EndValDt { get; set; }
        /// <summary>
        ///StrtExDat
        /// </summary>
        public string StrtExDat { get; set; }
        /// <summary>
        ///EndExDat
        /// </summary>
        public string EndExDat { get; set; }
        /// <summary>
        ///TPGRP
        /// </summary>
        public List<TpGrp> TPGRP { get; set; }
        /// <summary>
        ///VRTYGRP
        /// </summary>
        public List<VrtyGrp> VRTYGRP { get; set; }
        /// <summary>
        ///RmanDysLwrLmtVal
        /// </summary>
        public string RmanDysLwrLmtVal { get; set; }
        /// <summary>
        ///RmanDysUpLmVal
        /// </summary>
        public string RmanDysUpLmVal { get; set; }
        /// <summary>
        ///FnMkTnOpntID
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        ///FnMkTnOpntNm
        /// </summary>
        public string FnMkTnOpntNm { get; set; }
        /// <summary>
        ///CstID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        ///CstNm
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        ///DRCGRP
        /// </summary>
        public List<DrcGrp> DRCGRP { get; set; }
        /// <summary>
        ///STGRP
        /// </summary>
        public List<StGrp> STGRP { get; set; }
        /// <summary>
        ///ORGGRP
        /// </summary>
        public List<OrgGrp> ORGGRP { get; set; }
        /// <summary>
        ///TRDRGRP
        /// </summary>
        public List<TrdrGrp> TRDRGRP { get; set; }
        /// <summary>
        ///IDGRP
        /// </summary>
        public List<IdGrp> IDGRP { get; set; }
        /// <summary>
        /// PDID
        /// </summary>
        public string PDID { get; set; }

    }

    /// <summary>
    /// TpGrp STRUCT
    /// </summary> 
    public class TpGrp
    {
        /// <summary>
        /// CpCtTpCd
        /// </summary>
        public string CpCtTpCd { get; set; }

    }

    /// <summary>
    /// VrtyGrp
    /// </summary> 
    public class VrtyGrp
    {
        /// <summary>
        /// FnMkTnVrtyCd
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }

    }

    /// <summary>
    /// DrcGrp
    /// </summary> 
    public class DrcGrp
    {
        /// <summary>
        /// FnMkTnDrcCd
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

    }

    /// <summary>
    /// StGrp STRUCT
    /// </summary> 
    public class StGrp
    {
        /// <summary>
        /// FndsTxnOrdrStCd
        /// </summary>
        public string FndsTxnOrdrStCd { get; set; }

    }

    /// <summary>
    /// OrgGrp
    /// </summary> 
    public class OrgGrp
    {
        /// <summary>
        /// OrgInstRgonCd
        /// </summary>
        public string OrgInstRgonCd { get; set; }

    }
}
