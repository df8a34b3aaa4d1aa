/*
 * Holds the descriptive fields of one document attachment as a plain mutable object: a path and
 * file name, a type code, a usage description, an employee identifier, an update date and two
 * names. Every value is a string that a caller sets through a property and later reads back
 * unchanged. No member validates, parses or derives anything, and the setters may be called in any
 * order.
 */
using Allemex.Communication.Msg;

/* <file path="Allemex.Communication/VO/P8/A0551R011/FrCltIntRtDocAtchVO.cs"> */
namespace Allemex.Communication.VO.P8.A0551R011
{
    /// <summary>
    /// The class has no base type and no constructor, so each field starts as null and stays null
    /// until its setter is called.
    /// </summary>
    public class FrCltIntRtDocAtchVO
    {
        /// <summary>
        ///  파일경로명
        /// </summary>
        private string fileRteNm;

        /// <summary>
        ///  첨부파일명
        /// </summary>
        private string atchFileNm;

        /// <summary>
        ///  외화대금결제파일유형코드
        /// </summary>
        private string fnMktFlTpCd;

        /// <summary>
        ///  파일용도설명
        /// </summary>
        private string fileUseDsc;

        /// <summary>
        ///  임직원ID
        /// </summary>
        private string empID;

        /// <summary>
        ///  파일갱신일자
        /// </summary>
        private string fileUdtDt;

        /// <summary>
        ///  CCB통보_ID
        /// </summary>
        private string telteVanInsID;

        /// <summary>
        ///  영수인명
        /// </summary>
        private string rspbPsnNm;

        /// <summary>
        ///  취급기관명
        /// </summary>
        private string hdlInstNm;

        public string FileRteNm
        {
            get { return this.fileRteNm; }
            set { this.fileRteNm = value; }
        }

        public string AtchFileNm
        {
            get { return this.atchFileNm; }
            set { this.atchFileNm = value; }
        }

        public string FnMktFlTpCd
        {
            get { return this.fnMktFlTpCd; }
            set { this.fnMktFlTpCd = value; }
        }

        public string FileUseDsc
        {
            get { return this.fileUseDsc; }
            set { this.fileUseDsc = value; }
        }

        public string EmpID
        {
            get { return this.empID; }
            set { this.empID = value; }
        }

        /// <summary>
        /// The date is kept as text exactly as assigned, so its format is whatever the caller
        /// supplied.
        /// </summary>
        public string FileUdtDt
        {
            get { return this.fileUdtDt; }
            set { this.fileUdtDt = value; }
        }

        /// <summary>
        /// Callers reach the telteVanInsID field only through this differently cased name,
        /// TELTEVANInsID.
        /// </summary>
        public string TELTEVANInsID
        {
            get { return this.telteVanInsID; }
            set { this.telteVanInsID = value; }
        }

        public string RspbPsnNm
        {
            get { return this.rspbPsnNm; }
            set { this.rspbPsnNm = value; }
        }

        public string HdlInstNm
        {
            get { return this.hdlInstNm; }
            set { this.hdlInstNm = value; }
        }
    }
}
/* </file> */
