/*
 * Four unrelated mutable classes each hold a fixed set of string values, and each value is reached
 * through a public property that reads or writes its own private field. Nothing here validates,
 * converts or derives a value, and no class refers to another. The classes share no state, and
 * their members can be set in any order. FrCltIntRtDocAtchGRP and FrCltIntRtInsnMdfGRP declare
 * some of the same property names, but each instance stores its own copies.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// Twelve string properties, each backed by its own field. Equals is not overridden, so two
    /// instances holding identical values still compare unequal.
    /// </summary>
    public class FrCltIntRtAccInfInsnGRP
    {
        /// <summary>
        /// All fields start as null, so a new instance reports null for every property until it is
        /// set.
        /// </summary>
        private string _TnAcSN;
        private string _SetlAccTpCd;
        private string _CcyCd;
        private string _AccID;
        private string _OpAcInsNm;
        private string _MrgnAccStCd;
        private string _DepAcCharCd;
        private string _DepArID;
        private string _InrAccTxnUseInd;
        private string _CshExCd;
        private string _DpBkInNo;
        private string _CstAccNoNm;




        /// <summary>
        /// Each setter stores the value exactly as given. Null, empty and whitespace are all kept,
        /// and nothing trims or checks length or format, so any content rule is up to the code that
        /// fills the object.
        /// </summary>
        public string TnAcSN
        {
            get { return this._TnAcSN; }
            set { this._TnAcSN = value; }
        }




        public string SetlAccTpCd
        {
            get { return this._SetlAccTpCd; }
            set { this._SetlAccTpCd = value; }
        }




        public string CcyCd
        {
            get { return this._CcyCd; }
            set { this._CcyCd = value; }
        }




        public string AccID
        {
            get { return this._AccID; }
            set { this._AccID = value; }
        }




        public string OpAcInsNm
        {
            get { return this._OpAcInsNm; }
            set { this._OpAcInsNm = value; }
        }




        public string MrgnAccStCd
        {
            get { return this._MrgnAccStCd; }
            set { this._MrgnAccStCd = value; }
        }




        public string DepAcCharCd
        {
            get { return this._DepAcCharCd; }
            set { this._DepAcCharCd = value; }
        }




        public string DepArID
        {
            get { return this._DepArID; }
            set { this._DepArID = value; }
        }




        public string InrAccTxnUseInd
        {
            get { return this._InrAccTxnUseInd; }
            set { this._InrAccTxnUseInd = value; }
        }




        public string CshExCd
        {
            get { return this._CshExCd; }
            set { this._CshExCd = value; }
        }




        public string DpBkInNo
        {
            get { return this._DpBkInNo; }
            set { this._DpBkInNo = value; }
        }




        public string CstAccNoNm
        {
            get { return this._CstAccNoNm; }
            set { this._CstAccNoNm = value; }
        }


    }


    /// <summary>
    /// Nine string properties with the same plain get and set pattern and no checks between them.
    /// </summary>
    public class FrCltIntRtDocAtchGRP
    {
        private string _FileRteNm;
        private string _AtchFileNm;
        private string _FnMktFlTpCd;
        private string _FileUseDsc;
        private string _EmpID;
        private string _RspbPsnNm;
        /// <summary>
        /// FileUdtDt is plain text. It is never parsed, so its format is whatever the setter
        /// received.
        /// </summary>
        private string _FileUdtDt;
        private string _TELTEVANInsID;
        private string _TELTEVANInsNm;




        public string FileRteNm
        {
            get { return this._FileRteNm; }
            set { this._FileRteNm = value; }
        }




        public string AtchFileNm
        {
            get { return this._AtchFileNm; }
            set { this._AtchFileNm = value; }
        }




        public string FnMktFlTpCd
        {
            get { return this._FnMktFlTpCd; }
            set { this._FnMktFlTpCd = value; }
        }




        public string FileUseDsc
        {
            get { return this._FileUseDsc; }
            set { this._FileUseDsc = value; }
        }




        public string EmpID
        {
            get { return this._EmpID; }
            set { this._EmpID = value; }
        }




        public string RspbPsnNm
        {
            get { return this._RspbPsnNm; }
            set { this._RspbPsnNm = value; }
        }




        public string FileUdtDt
        {
            get { return this._FileUdtDt; }
            set { this._FileUdtDt = value; }
        }




        /// <summary>
        /// TELTEVANInsID and TELTEVANInsNm are independent fields, and nothing keeps the pair
        /// consistent.
        /// </summary>
        public string TELTEVANInsID
        {
            get { return this._TELTEVANInsID; }
            set { this._TELTEVANInsID = value; }
        }




        public string TELTEVANInsNm
        {
            get { return this._TELTEVANInsNm; }
            set { this._TELTEVANInsNm = value; }
        }


    }


    /// <summary>
    /// Ten string properties, following the same pattern as the classes above.
    /// </summary>
    public class FrCltIntRtInsnMdfGRP
    {
        private string _ClmnChnNm;
        private string _ClmnID;
        /// <summary>
        /// ModAfDataVal and ModBfrDataVal are separate fields. Nothing compares them or keeps them
        /// in step, so setting one leaves the other unchanged.
        /// </summary>
        private string _ModAfDataVal;
        private string _ModBfrDataVal;
        private string _RcrdUdtDtTm;
        /// <summary>
        /// EmpID, RspbPsnNm and TELTEVANInsNm also exist on FrCltIntRtDocAtchGRP, but there is no
        /// link between the classes, so a value set on one must be copied to the other explicitly.
        /// </summary>
        private string _EmpID;
        private string _RspbPsnNm;
        private string _MdfInsID;
        private string _TELTEVANInsNm;
        /// <summary>
        /// OfrOrModRcrdIDCd accepts any string, and no set of allowed values is enforced here.
        /// </summary>
        private string _OfrOrModRcrdIDCd;




        public string ClmnChnNm
        {
            get { return this._ClmnChnNm; }
            set { this._ClmnChnNm = value; }
        }




        public string ClmnID
        {
            get { return this._ClmnID; }
            set { this._ClmnID = value; }
        }




        public string ModAfDataVal
        {
            get { return this._ModAfDataVal; }
            set { this._ModAfDataVal = value; }
        }




        public string ModBfrDataVal
        {
            get { return this._ModBfrDataVal; }
            set { this._ModBfrDataVal = value; }
        }




        public string RcrdUdtDtTm
        {
            get { return this._RcrdUdtDtTm; }
            set { this._RcrdUdtDtTm = value; }
        }




        public string EmpID
        {
            get { return this._EmpID; }
            set { this._EmpID = value; }
        }




        public string RspbPsnNm
        {
            get { return this._RspbPsnNm; }
            set { this._RspbPsnNm = value; }
        }




        public string MdfInsID
        {
            get { return this._MdfInsID; }
            set { this._MdfInsID = value; }
        }




        public string TELTEVANInsNm
        {
            get { return this._TELTEVANInsNm; }
            set { this._TELTEVANInsNm = value; }
        }




        public string OfrOrModRcrdIDCd
        {
            get { return this._OfrOrModRcrdIDCd; }
            set { this._OfrOrModRcrdIDCd = value; }
        }


    }


    /// <summary>
    /// Eight string properties with no relationships enforced among them.
    /// </summary>
    public class FrCltIntRtEpsInsnGRP
    {
        private string _EpsSN;
        private string _CostDrcCd;
        private string _PymDt;
        private string _CostCcyCd;
        /// <summary>
        /// EpnsAmt is stored as a string, so arithmetic needs parsing first. Comparing raw values
        /// orders text, not numbers: an ordinal comparison puts "10" before "9".
        /// </summary>
        private string _EpnsAmt;
        private string _CostTpCd;
        private string _Rmrk;
        /// <summary>
        /// DlayDys is also text. An empty string and null are kept as different values, and nothing
        /// converts either one to zero.
        /// </summary>
        private string _DlayDys;




        public string EpsSN
        {
            get { return this._EpsSN; }
            set { this._EpsSN = value; }
        }




        public string CostDrcCd
        {
            get { return this._CostDrcCd; }
            set { this._CostDrcCd = value; }
        }




        public string PymDt
        {
            get { return this._PymDt; }
            set { this._PymDt = value; }
        }




        public string CostCcyCd
        {
            get { return this._CostCcyCd; }
            set { this._CostCcyCd = value; }
        }




        public string EpnsAmt
        {
            get { return this._EpnsAmt; }
            set { this._EpnsAmt = value; }
        }




        public string CostTpCd
        {
            get { return this._CostTpCd; }
            set { this._CostTpCd = value; }
        }




        public string Rmrk
        {
            get { return this._Rmrk; }
            set { this._Rmrk = value; }
        }




        public string DlayDys
        {
            get { return this._DlayDys; }
            set { this._DlayDys = value; }
        }


    }
}
