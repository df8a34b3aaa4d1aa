/*
 * Carries seven string values as one mutable object with no validation, conversion or methods
 * beyond property accessors, so whatever a caller assigns is what any later reader gets back. Each
 * accessor is marked NoInlining, which stops the JIT from inlining it, so every read and write
 * stays a real method call.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltInRtInCltDtlInfGRP
    {
        /// <summary>
        /// All seven fields start as null and change only through their setters; a setter given
        /// null or an empty string stores it as is.
        /// </summary>
        private string cltPlgSN;

        private string cltCgyCd;

        private string dcnFctr;

        private string actPyQlfdFncPlgCcyCd;

        private string actPyQlfdFncPlgAmt;

        /// <summary>
        /// Stored as a string like every other field, so text such as "1.2345" is kept character
        /// for character and any numeric parsing is left to the caller.
        /// </summary>
        private string cnrtExRt;

        private string afCvQlfdFncPlgAmt;

        public string CltPlgSN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cltPlgSN; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cltPlgSN = value; }
        }

        public string CltCgyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cltCgyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cltCgyCd = value; }
        }

        public string DcnFctr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dcnFctr; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { dcnFctr = value; }
        }

        public string ActPyQlfdFncPlgCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return actPyQlfdFncPlgCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { actPyQlfdFncPlgCcyCd = value; }
        }

        public string ActPyQlfdFncPlgAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return actPyQlfdFncPlgAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { actPyQlfdFncPlgAmt = value; }
        }

        public string CnrtExRt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cnrtExRt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cnrtExRt = value; }
        }

        public string AfCvQlfdFncPlgAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return afCvQlfdFncPlgAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { afCvQlfdFncPlgAmt = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltInRtInCltDtlInfGRP()
        {
        }
    }
}
