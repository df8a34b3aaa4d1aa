/*
 * Plain data holder with three settable string properties and no logic or validation.
 */
namespace Allemex.Communication.VO.P8.A0541MR22
{
    public class FrCltIntRtWkCldInsnGRP
    {
        public string PySdDrwSdInd { get; set; }
        public string DrvtWkCldID { get; set; }
        public string DrvtWkCldUseTpCd { get; set; }
    }
}
