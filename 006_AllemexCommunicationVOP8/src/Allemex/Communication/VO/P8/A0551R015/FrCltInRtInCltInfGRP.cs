/*
 * Groups seven currency codes, amounts and a percentage as plain string properties over private
 * fields. No member reads or changes another, and none is validated.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// FrCltInRtInCltInfGRP
    /// </summary>
    public class FrCltInRtInCltInfGRP
    {
        /// <summary>
        /// The currency code and the amount are separate properties that the class does not link,
        /// so setting one leaves the other as it was.
        /// </summary>
        private string _RlPrfCcyCd;
        public string RlPrfCcyCd { get { return _RlPrfCcyCd; } set { _RlPrfCcyCd = value; } }

        private string _RlPrfAmt;
        public string RlPrfAmt { get { return _RlPrfAmt; } set { _RlPrfAmt = value; } }

        private string _InlQlfdFncPlgCcyCd;
        public string InlQlfdFncPlgCcyCd { get { return _InlQlfdFncPlgCcyCd; } set { _InlQlfdFncPlgCcyCd = value; } }

        private string _AfCvInlQlfdFncPlgPrc;
        public string AfCvInlQlfdFncPlgPrc { get { return _AfCvInlQlfdFncPlgPrc; } set { _AfCvInlQlfdFncPlgPrc = value; } }

        /// <summary>
        /// The percentage is kept as the exact text it was given, so its scale (for example 5
        /// versus 0.05) depends on the setter. Nothing here normalises it.
        /// </summary>
        private string _InlQlfdFncPDExmptPctg;
        public string InlQlfdFncPDExmptPctg { get { return _InlQlfdFncPDExmptPctg; } set { _InlQlfdFncPDExmptPctg = value; } }

        private string _DdcnExmptAfSPQFPlgAmt;
        public string DdcnExmptAfSPQFPlgAmt { get { return _DdcnExmptAfSPQFPlgAmt; } set { _DdcnExmptAfSPQFPlgAmt = value; } }

        private string _ActPyQlfdFncPlgSAmt;
        public string ActPyQlfdFncPlgSAmt { get { return _ActPyQlfdFncPlgSAmt; } set { _ActPyQlfdFncPlgSAmt = value; } }

    }
}
