using System;

namespace Allemex.Communication.VO.P8.A0541K133
{
    /// <summary>
    /// ScwjGroupPo
    /// </summary>
    public class ScwjGroupPo
    {
        /// <summary>
        /// FileRteNm
        /// </summary>
        public String FileRteNm { get; set; }

        /// <summary>
        /// AtchFileNm
        /// </summary>
        public String AtchFileNm { get; set; }

        /// <summary>
        /// FileUploadPsnID
        /// </summary>
        public String FileUploadPsnID { get; set; }

        /// <summary>
        /// FileUploadPsnNm
        /// </summary>
        public String FileUploadPsnNm { get; set; }

        /// <summary>
        /// FileUploadDt
        /// </summary>
        public String FileUploadDt { get; set; }
    }

    /// <summary>
    /// JsljGroupPo
    /// </summary>
    public class JsljGroupPo
    {
        /// <summary>
        /// WeCptlAccNm
        /// </summary>
        public String WeCptlAccNm { get; set; }

        /// <summary>
        /// WeCptlDpBkNm
        /// </summary>
        public String WeCptlDpBkNm { get; set; }

        /// <summary>
        /// WeCptlAccID
        /// </summary>
        public String WeCptlAccID { get; set; }

        /// <summary>
        /// WePStBkID
        /// </summary>
        public String WePStBkID { get; set; }

        /// <summary>
        /// WeTsAccNm
        /// </summary>
        public String WeTsAccNm { get; set; }

        /// <summary>
        /// WeTsInstNm
        /// </summary>
        public String WeTsInstNm { get; set; }

        /// <summary>
        /// WeTsAccID
        /// </summary>
        public String WeTsAccID { get; set; }

        /// <summary>
        /// OpntCptlAccNm
        /// </summary>
        public String OpntCptlAccNm { get; set; }

        /// <summary>
        /// OpntCptlDpBkNm
        /// </summary>
        public String OpntCptlDpBkNm { get; set; }

        /// <summary>
        /// OpntCptlAccID
        /// </summary>
        public String OpntCptlAccID { get; set; }

        /// <summary>
        /// OpntPStBkID
        /// </summary>
        public String OpntPStBkID { get; set; }

        /// <summary>
        /// OpntTsAccNm
        /// </summary>
        public String OpntTsAccNm { get; set; }

        /// <summary>
        /// OpntTsInstNm
        /// </summary>
        public String OpntTsInstNm { get; set; }

        /// <summary>
        /// OpntTsAccID
        /// </summary>
        public String OpntTsAccID { get; set; }
    }

    /// <summary>
    /// XgjyPo
    /// </summary>
    public class XgjyPo
    {
        /// <summary>
        /// TxnIDTpCd
        /// </summary>
        public String TxnIDTpCd { get; set; }

        /// <summary>
        /// SfRnFnMkTnARID
        /// </summary>
        public String SfRnFnMkTnARID { get; set; }
    }

    /// <summary>
    /// LlwhGroupPo
    /// </summary>
    public class LlwhGroupPo
    {
        /// <summary>
        /// ZonGrdTpCd
        /// </summary>
        public String ZonGrdTpCd { get; set; }

        /// <summary>
        /// FnMktIntRtTpCd
        /// </summary>
        public String FnMktIntRtTpCd { get; set; }

        /// <summary>
        /// FixIR
        /// </summary>
        public String FixIR { get; set; }

        /// <summary>
        /// RefIntRtTpCd
        /// </summary>
        public String RefIntRtTpCd { get; set; }

        /// <summary>
        /// FtIRFctrFctr
        /// </summary>
        public String FtIRFctrFctr { get; set; }

        /// <summary>
        /// FtIRInMrg
        /// </summary>
        public String FtIRInMrg { get; set; }
        /// <summary>
        /// PrdNum
        /// </summary>
        public String PrdNum { get; set; }
    }
    
    /// <summary>
    /// IntrtBaseprcPo
    /// </summary>
    public class IntrtBaseprcPo
    {
        /// <summary>
        /// FnMktASPDCd
        /// </summary>
        public String FnMktASPDCd { get; set; }

        /// <summary>
        /// FnMktHqBasePrcPrjCd
        /// </summary>
        public String FnMktHqBasePrcPrjCd { get; set; }

        /// <summary>
        /// FnMktHqBasePrc
        /// </summary>
        public String FnMktHqBasePrc { get; set; }

        /// <summary>
        /// CostDrcCd
        /// </summary>
        public String CostDrcCd { get; set; }

        /// <summary>
        /// CostCcyCd
        /// </summary>
        public String CostCcyCd { get; set; }
    }

    /// <summary>
    /// InFeeGroupPo
    /// </summary>
    public class InFeeGroupPo
    {
        /// <summary>
        /// FileRteNm
        /// </summary>
        public String FileRteNm { get; set; }

        /// <summary>
        /// AtchFileNm
        /// </summary>
        public String AtchFileNm { get; set; }
    }

    /// <summary>
    /// Holds the same two string properties as InFeeGroupPo and ScwjGroupPo's first two, but it is
    /// a separate type, so an instance of one cannot be passed where another is expected without
    /// copying the values across. Nothing here checks or fills either property: both start as null,
    /// and an empty string or a path and file name that do not match is kept as given. Any rule
    /// about how FileRteNm and AtchFileNm relate, or whether both must be set together, has to be
    /// enforced by the code that builds or reads this object.
    /// </summary>
    public class XjlGroupPo
    {
        /// <summary>
        /// FileRteNm
        /// </summary>
        public String FileRteNm { get; set; }

        /// <summary>
        /// AtchFileNm
        /// </summary>
        public String AtchFileNm { get; set; }
    }
}
