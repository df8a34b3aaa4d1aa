/*
 * Groups seven string values in one mutable object that callers fill and read through properties.
 * Nothing links the values: setting one never changes another, and no derived value is computed
 * here, so any figure that depends on others must be worked out and assigned by the caller.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltInRtInCltInfGRP
    {
        /// <summary>
        /// Null until assigned; there is no default text, so readers must handle null for any value
        /// the caller never set.
        /// </summary>
        private string rlPrfCcyCd;

        private string rlPrfAmt;

        private string inlQlfdFncPlgCcyCd;

        private string afCvInlQlfdFncPlgPrc;

        /// <summary>
        /// Kept as a string, so its range and format are not checked; "150" and "abc" are both
        /// accepted and returned unchanged.
        /// </summary>
        private string inlQlfdFncPDExmptPctg;

        private string ddcnExmptAfSPQFPlgAmt;

        private string actPyQlfdFncPlgSAmt;

        public string RlPrfCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return rlPrfCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { rlPrfCcyCd = value; }
        }

        public string RlPrfAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return rlPrfAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { rlPrfAmt = value; }
        }

        public string InlQlfdFncPlgCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return inlQlfdFncPlgCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { inlQlfdFncPlgCcyCd = value; }
        }

        public string AfCvInlQlfdFncPlgPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return afCvInlQlfdFncPlgPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { afCvInlQlfdFncPlgPrc = value; }
        }

        public string InlQlfdFncPDExmptPctg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return inlQlfdFncPDExmptPctg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { inlQlfdFncPDExmptPctg = value; }
        }

        public string DdcnExmptAfSPQFPlgAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ddcnExmptAfSPQFPlgAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ddcnExmptAfSPQFPlgAmt = value; }
        }

        public string ActPyQlfdFncPlgSAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return actPyQlfdFncPlgSAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { actPyQlfdFncPlgSAmt = value; }
        }

        /// <summary>
        /// The public parameterless constructor does nothing, so code that needs a new() constraint
        /// or creates the type by reflection gets an instance with every field null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltInRtInCltInfGRP()
        {
        }
    }
}
