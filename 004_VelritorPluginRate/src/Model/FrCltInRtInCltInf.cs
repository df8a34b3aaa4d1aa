/*
 * Two plain data classes whose properties are all public strings, so any numeric value they carry
 * stays text until a caller parses it.
 */
namespace Velritor.Plugin.Rate.Model
{
    public class FrCltInRtInCltInf
    {
        public string RlPrfCcyCd { get; set; }
        public string RlPrfAmt { get; set; }
        public string InlQlfdFncPlgCcyCd { get; set; }
        public string AfCvInlQlfdFncPlgPrc { get; set; }
        public string InlQlfdFncPDExmptPctg { get; set; }
        public string DdcnExmptAfSPQFPlgAmt { get; set; }
        public string ActPyQlfdFncPlgSAmt { get; set; }
    }

    /// <summary>
    /// A separate class with its own seven fields; nothing here links an instance of it to a
    /// FrCltInRtInCltInf.
    /// </summary>
    public class FrCltInRtInCltDtlInf
    {
        public string CltPlgSN { get; set; }
        public string CltCgyCd { get; set; }
        public string DcnFctr { get; set; }
        public string ActPyQlfdFncPlgCcyCd { get; set; }
        public string ActPyQlfdFncPlgAmt { get; set; }
        public string CnrtExRt { get; set; }
        public string AfCvQlfdFncPlgAmt { get; set; }
    }
}
