/*
 * Holds two string values, each a get/set property over a private field that stores and returns
 * the value unchanged; both are null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// FrCltIRPDCMRsltInsnGRP
    /// </summary>
    public class FrCltIRPDCMRsltInsnGRP
    {
        private string _PDCstMtchIdxTpCd;
        public string PDCstMtchIdxTpCd { get { return _PDCstMtchIdxTpCd; } set { _PDCstMtchIdxTpCd = value; } }

        private string _PDCstMtchRsltCd;
        public string PDCstMtchRsltCd { get { return _PDCstMtchRsltCd; } set { _PDCstMtchRsltCd = value; } }

    }
}
