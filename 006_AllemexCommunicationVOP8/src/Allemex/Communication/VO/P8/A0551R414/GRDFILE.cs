/*
 * Holds six string values for one file record as a plain value object: AtchFileNm, FileRteNm,
 * FnMktFlTpCd, EmpID, RspbPsnNm and FileUdtDt. Each property passes straight through to its
 * private field with no checks, so null, empty or malformed text is kept unchanged.
 */
namespace Allemex.Communication.VO.P8.A0551R414
{
    /// <summary>
    /// With no constructor declared, every field starts null.
    /// </summary>
    public class GRDFILE
    {
        private string __AtchFileNm;

        private string __FileRteNm;

        private string __FnMktFlTpCd;

        private string __EmpID;

        private string __RspbPsnNm;

        private string __FileUdtDt;

        public string AtchFileNm
        {
            get
            {
                return this.__AtchFileNm;
            }
            set
            {
                this.__AtchFileNm = value;
            }
        }

        public string FileRteNm
        {
            get
            {
                return this.__FileRteNm;
            }
            set
            {
                this.__FileRteNm = value;
            }
        }

        public string FnMktFlTpCd
        {
            get
            {
                return this.__FnMktFlTpCd;
            }
            set
            {
                this.__FnMktFlTpCd = value;
            }
        }

        public string EmpID
        {
            get
            {
                return this.__EmpID;
            }
            set
            {
                this.__EmpID = value;
            }
        }

        public string RspbPsnNm
        {
            get
            {
                return this.__RspbPsnNm;
            }
            set
            {
                this.__RspbPsnNm = value;
            }
        }

        /// <summary>
        /// Kept as plain text, so no format is enforced here; any parsing, and handling of a value
        /// that does not parse, falls to the code that reads it.
        /// </summary>
        public string FileUdtDt
        {
            get
            {
                return this.__FileUdtDt;
            }
            set
            {
                this.__FileUdtDt = value;
            }
        }
    }
}
