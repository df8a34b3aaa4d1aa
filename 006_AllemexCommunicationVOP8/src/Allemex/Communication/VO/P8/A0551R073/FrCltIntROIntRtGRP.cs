/*
 * Groups eight string values into one record of the A0551R073 namespace, next to
 * FrCltIntRtAprvInfGRP and FrCltIntRtSetInsnGRP. Each property reads and writes its own private
 * field with no conversion, trimming or validation, so whatever text a caller or mapper assigns
 * comes back unchanged. No member depends on another, so no call order is required and a partly
 * filled instance is valid to this class.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    /// <summary>
    /// No constructor is declared, so the default parameterless one applies and every property
    /// starts as null.
    /// </summary>
    public class FrCltIntROIntRtGRP
    {
        private string pySdDrwSdInd;
        /// <summary>
        /// Also declared on the other two classes in this namespace, but each instance keeps its
        /// own copy, and setting it here changes nothing elsewhere.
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

        private string pdPrd;
        public string PDPrd
        {
            get
            {
                return pdPrd;
            }
            set
            {
                pdPrd = value;
            }
        }

        private string fnMktIntRtTpCd;
        public string FnMktIntRtTpCd
        {
            get
            {
                return fnMktIntRtTpCd;
            }
            set
            {
                fnMktIntRtTpCd = value;
            }
        }

        private string fnMktIntRt;
        /// <summary>
        /// Held as raw text: the class does no parsing, so format and precision depend entirely on
        /// whoever sets it.
        /// </summary>
        public string FnMktIntRt
        {
            get
            {
                return fnMktIntRt;
            }
            set
            {
                fnMktIntRt = value;
            }
        }

        private string fnMktFixIR;
        public string FnMktFixIR
        {
            get
            {
                return fnMktFixIR;
            }
            set
            {
                fnMktFixIR = value;
            }
        }

        private string acMns;
        public string AcMns
        {
            get
            {
                return acMns;
            }
            set
            {
                acMns = value;
            }
        }

        private string ftIRFctrFctr;
        public string FtIRFctrFctr
        {
            get
            {
                return ftIRFctrFctr;
            }
            set
            {
                ftIRFctrFctr = value;
            }
        }

        private string ftIRNm;
        /// <summary>
        /// Like every other property here, an empty string and null are both accepted and kept
        /// distinct.
        /// </summary>
        public string FtIRNm
        {
            get
            {
                return ftIRNm;
            }
            set
            {
                ftIRNm = value;
            }
        }
    }
}
