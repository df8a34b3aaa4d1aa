/*
 * Plain data holder with two string code properties and no logic.
 */
namespace Velritor.Plugin.Rate.Model
{
  
    public class FrCltIRPDCMRsltInsn
    {
        public string PDCstMtchIdxTpCd { get; set; }
        public string PDCstMtchRsltCd { get; set; }
    }
}
