/*
 * Holds ten string values as a mutable object, each a private field behind a public get/set
 * property. No accessor checks or converts its value, and instances carry no synchronization.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtInsnMdfGRP
    {
        string _ClmnChnNm;
        string _ClmnID;
        string _ModAfDataVal;
        string _ModBfrDataVal;
        string _RcrdUdtDtTm;
        string _EmpID;
        string _RspbPsnNm;
        string _MdfInsID;
        string _TELTEVANInsNm;
        string _OfrOrModRcrdIDCd;
        /// <summary>
        /// The constructor body is empty, so every property reads as null until it is assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrCltIntRtInsnMdfGRP()
        {
        }

        public string ClmnChnNm
        { get { return _ClmnChnNm; } set { _ClmnChnNm = value; } }
        public string ClmnID
        { get { return _ClmnID; } set { _ClmnID = value; } }
        /// <summary>
        /// The class keeps ModAfDataVal and ModBfrDataVal independent. It neither compares them nor
        /// requires them to differ.
        /// </summary>
        public string ModAfDataVal
        { get { return _ModAfDataVal; } set { _ModAfDataVal = value; } }
        public string ModBfrDataVal
        { get { return _ModBfrDataVal; } set { _ModBfrDataVal = value; } }
        public string RcrdUdtDtTm
        { get { return _RcrdUdtDtTm; } set { _RcrdUdtDtTm = value; } }
        /// <summary>
        /// EmpID, RspbPsnNm and TELTEVANInsNm have the same names as properties of
        /// FrCltIntRtDocAtchGRP. The two classes share no type, so copying between them is up to
        /// the caller.
        /// </summary>
        public string EmpID
        { get { return _EmpID; } set { _EmpID = value; } }
        public string RspbPsnNm
        { get { return _RspbPsnNm; } set { _RspbPsnNm = value; } }
        public string MdfInsID
        { get { return _MdfInsID; } set { _MdfInsID = value; } }
        public string TELTEVANInsNm
        { get { return _TELTEVANInsNm; } set { _TELTEVANInsNm = value; } }
        public string OfrOrModRcrdIDCd
        { get { return _OfrOrModRcrdIDCd; } set { _OfrOrModRcrdIDCd = value; } }
    }
}
