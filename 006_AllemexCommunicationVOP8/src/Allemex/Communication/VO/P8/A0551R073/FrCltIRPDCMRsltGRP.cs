/*
 * Holds two string values in a mutable object with no logic of its own. A caller creates it,
 * assigns each value through its property, and later reads the same values back as they were
 * stored.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIRPDCMRsltGRP
    {
        private string pdCstMtchIdxTpCd;

        private string pdCstMtchRsltCd;

        public string PDCstMtchIdxTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pdCstMtchIdxTpCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pdCstMtchIdxTpCd = value; }
        }

        public string PDCstMtchRsltCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pdCstMtchRsltCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pdCstMtchRsltCd = value; }
        }

        /// <summary>
        /// Leaves both fields null until their setters run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltIRPDCMRsltGRP()
        {
        }
    }
}
