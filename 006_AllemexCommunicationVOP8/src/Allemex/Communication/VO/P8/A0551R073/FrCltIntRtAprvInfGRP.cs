/*
 * Carries fifteen string values as one record in the A0551R073 namespace. Every property is a
 * direct accessor over a private field: the getter returns null until the setter runs, and the
 * setter stores any value, including null or empty, without checks. The fields are independent, so
 * instances can be filled in any order and only partly.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    /// <summary>
    /// No constructor is declared, so the default parameterless one applies and a mapper can create
    /// an instance and then assign properties one by one.
    /// </summary>
    public class FrCltIntRtAprvInfGRP
    {
        private string aprvSN;
        public string AprvSN
        {
            get
            {
                return aprvSN;
            }
            set
            {
                aprvSN = value;
            }
        }

        private string aprvPsnID;
        public string AprvPsnID
        {
            get
            {
                return aprvPsnID;
            }
            set
            {
                aprvPsnID = value;
            }
        }

        private string aprvPsnNm;
        public string AprvPsnNm
        {
            get
            {
                return aprvPsnNm;
            }
            set
            {
                aprvPsnNm = value;
            }
        }

        private string wfExtrpID;
        /// <summary>
        /// The public name is all upper case while its field is camel case, so anything that finds
        /// members by name, such as reflection-based mapping, must use WFEXTRPID exactly as
        /// written.
        /// </summary>
        public string WFEXTRPID
        {
            get
            {
                return wfExtrpID;
            }
            set
            {
                wfExtrpID = value;
            }
        }

        private string wfExtrpStNm;
        /// <summary>
        /// Has the same casing split as WFEXTRPID: the property name WFEXTRPSTNM differs from its
        /// field name wfExtrpStNm.
        /// </summary>
        public string WFEXTRPSTNM
        {
            get
            {
                return wfExtrpStNm;
            }
            set
            {
                wfExtrpStNm = value;
            }
        }

        private string chkPsnWbtInstECD;
        public string ChkPsnWbtInstECD
        {
            get
            {
                return chkPsnWbtInstECD;
            }
            set
            {
                chkPsnWbtInstECD = value;
            }
        }

        private string teltevanInsNm;
        /// <summary>
        /// The property name mixes an upper-case prefix with camel case, so lookups by name must
        /// match TELTEVANInsNm as written.
        /// </summary>
        public string TELTEVANInsNm
        {
            get
            {
                return teltevanInsNm;
            }
            set
            {
                teltevanInsNm = value;
            }
        }

        private string fnMktAprvStCd;
        public string FnMktAprvStCd
        {
            get
            {
                return fnMktAprvStCd;
            }
            set
            {
                fnMktAprvStCd = value;
            }
        }

        private string chkOpin;
        public string ChkOpin
        {
            get
            {
                return chkOpin;
            }
            set
            {
                chkOpin = value;
            }
        }

        private string hdgAfmRsltDsc;
        public string HdgAfmRsltDsc
        {
            get
            {
                return hdgAfmRsltDsc;
            }
            set
            {
                hdgAfmRsltDsc = value;
            }
        }

        private string rskAdtOpin;
        public string RskAdtOpin
        {
            get
            {
                return rskAdtOpin;
            }
            set
            {
                rskAdtOpin = value;
            }
        }

        private string pySdDrwSdInd;
        /// <summary>
        /// Shares its name with properties on FrCltIntROIntRtGRP and FrCltIntRtSetInsnGRP, but
        /// nothing here copies or compares values between those classes.
        /// </summary>
        public string PySdDrwSdInd
        {
            get
            {
                return pySdDrwSdInd;
            }
            set
            {
                pySdDrwSdInd = value;
            }
        }

        private string ndSplmtMtrlDsc;
        public string NdSplmtMtrlDsc
        {
            get
            {
                return ndSplmtMtrlDsc;
            }
            set
            {
                ndSplmtMtrlDsc = value;
            }
        }

        private string rtfdDt;
        /// <summary>
        /// Held as plain text with no format check, so a malformed or empty value is accepted and
        /// returned exactly as given.
        /// </summary>
        public string RtfdDt
        {
            get
            {
                return rtfdDt;
            }
            set
            {
                rtfdDt = value;
            }
        }

        private string aprvTm;
        /// <summary>
        /// Also unchecked text, and not tied to RtfdDt: either one can be set without the other.
        /// </summary>
        public string AprvTm
        {
            get
            {
                return aprvTm;
            }
            set
            {
                aprvTm = value;
            }
        }
    }
}
