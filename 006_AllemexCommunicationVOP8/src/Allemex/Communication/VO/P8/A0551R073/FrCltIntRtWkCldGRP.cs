/*
 * Holds three string values in a mutable object with nothing but property accessors; callers set
 * and read them directly.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtWkCldGRP
    {
        /// <summary>
        /// Accepts any text, including empty or null, since the setter does no checks; limiting it
        /// to a fixed set of values is up to callers.
        /// </summary>
        private string pySdDrwSdInd;

        private string drvtWkCldID;

        private string drvtWkCldUseTpCd;

        public string PySdDrwSdInd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pySdDrwSdInd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pySdDrwSdInd = value; }
        }

        public string DrvtWkCldID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return drvtWkCldID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { drvtWkCldID = value; }
        }

        public string DrvtWkCldUseTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return drvtWkCldUseTpCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { drvtWkCldUseTpCd = value; }
        }

        /// <summary>
        /// Empty constructor; all three fields start null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltIntRtWkCldGRP()
        {
        }
    }
}
