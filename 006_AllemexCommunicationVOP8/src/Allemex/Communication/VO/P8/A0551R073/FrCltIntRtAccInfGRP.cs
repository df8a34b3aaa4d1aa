/*
 * Holds a group of twelve string values as a mutable object. Each value sits in a private field
 * behind a public get/set property. Nothing is parsed, checked or converted, so callers set
 * properties after construction and read them back exactly as stored. Equals is not overridden, so
 * two instances holding identical values still compare unequal.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtAccInfGRP
    {
        string _CshExCd;
        string _MrgnAccStCd;
        string _InrAccTxnUseInd;
        string _DepAcCharCd;
        string _TnAcSN;
        string _CcyCd;
        string _CstAccNoNm;
        string _DepArID;
        string _AccID;
        string _OpAcInsNm;
        string _SetlAccTpCd;
        string _DpBkInNo;
        /// <summary>
        /// The constructor body is empty, so every field starts as null until its property is set.
        /// The attribute only stops the JIT from inlining the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrCltIntRtAccInfGRP()
        {
        }

        /// <summary>
        /// Each accessor reads or writes only its own field, so setting one property never changes
        /// another.
        /// </summary>
        public string TnAcSN
        { get { return _TnAcSN; } set { _TnAcSN = value; } }
        public string SetlAccTpCd
        { get { return _SetlAccTpCd; } set { _SetlAccTpCd = value; } }
        public string CcyCd
        { get { return _CcyCd; } set { _CcyCd = value; } }
        public string AccID
        { get { return _AccID; } set { _AccID = value; } }
        public string OpAcInsNm
        { get { return _OpAcInsNm; } set { _OpAcInsNm = value; } }
        public string MrgnAccStCd
        { get { return _MrgnAccStCd; } set { _MrgnAccStCd = value; } }
        public string DepAcCharCd
        { get { return _DepAcCharCd; } set { _DepAcCharCd = value; } }
        public string DepArID
        { get { return _DepArID; } set { _DepArID = value; } }
        public string InrAccTxnUseInd
        { get { return _InrAccTxnUseInd; } set { _InrAccTxnUseInd = value; } }
        public string CshExCd
        { get { return _CshExCd; } set { _CshExCd = value; } }
        public string DpBkInNo
        { get { return _DpBkInNo; } set { _DpBkInNo = value; } }
        public string CstAccNoNm
        { get { return _CstAccNoNm; } set { _CstAccNoNm = value; } }
    }
}
