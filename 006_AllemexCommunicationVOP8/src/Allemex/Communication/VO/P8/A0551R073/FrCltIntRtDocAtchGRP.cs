/*
 * Holds a group of nine string values as a mutable object, each a private field behind a public
 * get/set property. Any text, including empty or null, is stored and returned unchanged, with no
 * format or length check.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtDocAtchGRP
    {
        string _FileRteNm;
        string _AtchFileNm;
        string _FnMktFlTpCd;
        string _FileUseDsc;
        string _EmpID;
        string _RspbPsnNm;
        string _FileUdtDt;
        string _TELTEVANInsID;
        string _TELTEVANInsNm;
        /// <summary>
        /// The constructor body is empty, so all nine properties read as null until they are
        /// assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrCltIntRtDocAtchGRP()
        {
        }

        /// <summary>
        /// FrCltIntRtRateFlowDoc has properties with these same two names, but the two classes
        /// share no base type. Values move between them only when a caller copies each property
        /// across.
        /// </summary>
        public string FileRteNm
        { get { return _FileRteNm; } set { _FileRteNm = value; } }
        public string AtchFileNm
        { get { return _AtchFileNm; } set { _AtchFileNm = value; } }
        public string FnMktFlTpCd
        { get { return _FnMktFlTpCd; } set { _FnMktFlTpCd = value; } }
        public string FileUseDsc
        { get { return _FileUseDsc; } set { _FileUseDsc = value; } }
        public string EmpID
        { get { return _EmpID; } set { _EmpID = value; } }
        public string RspbPsnNm
        { get { return _RspbPsnNm; } set { _RspbPsnNm = value; } }
        public string FileUdtDt
        { get { return _FileUdtDt; } set { _FileUdtDt = value; } }
        public string TELTEVANInsID
        { get { return _TELTEVANInsID; } set { _TELTEVANInsID = value; } }
        public string TELTEVANInsNm
        { get { return _TELTEVANInsNm; } set { _TELTEVANInsNm = value; } }
    }
}
