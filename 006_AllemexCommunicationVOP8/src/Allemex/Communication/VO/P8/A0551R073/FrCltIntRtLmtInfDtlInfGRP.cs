/*
 * Represents a record of ten string values as a plain mutable object. A caller builds it with the
 * empty constructor and then sets properties in any order. No property depends on another and none
 * is required, so a partly filled instance is valid as far as this class is concerned. With no
 * Equals or GetHashCode override, two instances holding the same ten values still compare unequal,
 * and as dictionary keys they match by reference.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtLmtInfDtlInfGRP
    {
        private string fnMktLmtSN;

        private string fnMktLmtOcpMtdCd;

        private string fnMktLmtTpCd;

        private string fnMktOcpLmt;

        /// <summary>
        /// Every field is independent; writing the same property twice keeps only the last value.
        /// </summary>
        private string cstID;

        private string lmtNm;

        /// <summary>
        /// Stored as text with no numeric type, so "0", "" and null are three different values
        /// here, and ordering two of them by size needs parsing outside this class.
        /// </summary>
        private string avlLmtAmt;

        private string lmtOcpStCd;

        private string fnMktSplLmt;

        /// <summary>
        /// No code ties this field to any other, so nothing checks that it is set together with
        /// another value.
        /// </summary>
        private string avlLmtCcyCd;

        public string FnMktLmtSN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktLmtSN; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktLmtSN = value; }
        }

        public string FnMktLmtOcpMtdCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktLmtOcpMtdCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktLmtOcpMtdCd = value; }
        }

        public string FnMktLmtTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktLmtTpCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktLmtTpCd = value; }
        }

        public string FnMktOcpLmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktOcpLmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktOcpLmt = value; }
        }

        public string CstID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cstID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cstID = value; }
        }

        public string LmtNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lmtNm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { lmtNm = value; }
        }

        public string AvlLmtAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return avlLmtAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { avlLmtAmt = value; }
        }

        public string LmtOcpStCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lmtOcpStCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { lmtOcpStCd = value; }
        }

        public string FnMktSplLmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fnMktSplLmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fnMktSplLmt = value; }
        }

        public string AvlLmtCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return avlLmtCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { avlLmtCcyCd = value; }
        }

        /// <summary>
        /// The constructor body is empty; all ten fields remain null until their setters run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltIntRtLmtInfDtlInfGRP()
        {
        }
    }
}
