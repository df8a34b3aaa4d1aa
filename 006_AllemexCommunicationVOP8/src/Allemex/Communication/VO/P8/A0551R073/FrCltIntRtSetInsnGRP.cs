/*
 * Holds two independent string properties for the A0551R073 namespace, each a direct field
 * accessor with no validation.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtSetInsnGRP
    {
        private string pySdDrwSdInd;
        /// <summary>
        /// Separate from the same-named properties on the other A0551R073 classes, so each instance
        /// keeps its own value.
        /// </summary>
        public string PySdDrwSdInd
        {
            get
            {
                return pySdDrwSdInd;
            }
            set
            {
                pySdDrwSdInd = value;
            }
        }

        private string stubLoCd;
        public string StubLoCd
        {
            get
            {
                return stubLoCd;
            }
            set
            {
                stubLoCd = value;
            }
        }
    }
}
