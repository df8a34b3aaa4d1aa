/*
 * Holds sixteen string values in one mutable object, with a private field and a get/set property
 * for each. Data goes in only through setters and comes out only through getters. There are no
 * methods, events or collections, and no property reads or updates another. A shared instance is
 * seen by every holder, so a setter call through one reference is visible through all references
 * to the same object.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtMrgnInfGRP
    {
        /// <summary>
        /// Another class in this namespace has a property with the same name, but the two types
        /// share no base class or state; copying the value between them is the caller's job.
        /// </summary>
        private string cltPlgSN;

        private string cstAccNoNm;

        private string acFrzSN;

        private string accID;

        private string ccyCd;

        private string trmDepSeqNo;

        private string depAcCharCd;

        private string cshExCd;

        /// <summary>
        /// Like every field here, this is a string, not a number, so "100.00" and "100" are stored
        /// as different values and no arithmetic is done between fields.
        /// </summary>
        private string acBa;

        private string avlBal;

        /// <summary>
        /// No code ties this field to the one above it. The class never checks one value against
        /// another, so any rule relating them must be kept by whoever sets them.
        /// </summary>
        private string fnMktFrzAmt;

        private string fnMktFrzStCd;

        private string dpBkInNo;

        private string opAcInsNm;

        private string mrgnAccStCd;

        private string depArID;

        public string CltPlgSN
        {
            // NoInlining on each accessor keeps every get and set as its own call instead of
            // letting the JIT fold it into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cltPlgSN; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cltPlgSN = value; }
        }

        public string CstAccNoNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cstAccNoNm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cstAccNoNm = value; }
        }

        public string AcFrzSN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return acFrzSN; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { acFrzSN = value; }
        }

        public string AccID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return accID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { accID = value; }
        }

        public string CcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ccyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ccyCd = value; }
        }

        public string TrmDepSeqNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return trmDepSeqNo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { trmDepSeqNo = value; }
        }

        public string DepAcCharCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return depAcCharCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { depAcCharCd = value; }
        }

        public string CshExCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cshExCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cshExCd = value; }
        }

        public string AcBa
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return acBa; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { acBa = value; }
        }

        public string AvlBal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return avlBal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { avlBal = value; }
        }

        public string FnMktFrzAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktFrzAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktFrzAmt = value; }
        }

        public string FnMktFrzStCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktFrzStCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktFrzStCd = value; }
        }

        public string DpBkInNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dpBkInNo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { dpBkInNo = value; }
        }

        public string OpAcInsNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return opAcInsNm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { opAcInsNm = value; }
        }

        public string MrgnAccStCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mrgnAccStCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mrgnAccStCd = value; }
        }

        public string DepArID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return depArID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { depArID = value; }
        }

        /// <summary>
        /// Leaves all sixteen fields null; calling a string method on a property that was never set
        /// throws a NullReferenceException in the reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltIntRtMrgnInfGRP()
        {
        }
    }
}
