/*
 * Holds three string properties over private fields, an indicator, an identifier and a type code,
 * with no validation.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// FrCltIntRtWkCldInsnGRP
    /// </summary>
    public class FrCltIntRtWkCldInsnGRP
    {
        /// <summary>
        /// The indicator is stored as whatever string is set, not as a boolean, so null and any
        /// other text are accepted.
        /// </summary>
        private string _PySdDrwSdInd;
        public string PySdDrwSdInd { get { return _PySdDrwSdInd; } set { _PySdDrwSdInd = value; } }

        private string _DrvtWkCldID;
        public string DrvtWkCldID { get { return _DrvtWkCldID; } set { _DrvtWkCldID = value; } }

        private string _DrvtWkCldUseTpCd;
        public string DrvtWkCldUseTpCd { get { return _DrvtWkCldUseTpCd; } set { _DrvtWkCldUseTpCd = value; } }

    }
}
