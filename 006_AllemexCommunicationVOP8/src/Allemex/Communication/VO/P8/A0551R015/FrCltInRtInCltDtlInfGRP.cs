/*
 * Carries seven string values through plain get/set properties over private fields. No property
 * checks, converts or computes anything, and each value is null until a caller sets it.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// FrCltInRtInCltDtlInfGRP
    /// </summary>
    public class FrCltInRtInCltDtlInfGRP
    {
        private string _CltPlgSN;
        public string CltPlgSN { get { return _CltPlgSN; } set { _CltPlgSN = value; } }

        private string _CltCgyCd;
        public string CltCgyCd { get { return _CltCgyCd; } set { _CltCgyCd = value; } }

        private string _DcnFctr;
        public string DcnFctr { get { return _DcnFctr; } set { _DcnFctr = value; } }

        private string _ActPyQlfdFncPlgCcyCd;
        public string ActPyQlfdFncPlgCcyCd { get { return _ActPyQlfdFncPlgCcyCd; } set { _ActPyQlfdFncPlgCcyCd = value; } }

        private string _ActPyQlfdFncPlgAmt;
        public string ActPyQlfdFncPlgAmt { get { return _ActPyQlfdFncPlgAmt; } set { _ActPyQlfdFncPlgAmt = value; } }

        /// <summary>
        /// The rate is held as text like the amounts beside it, so this class does no arithmetic. A
        /// caller that needs numbers must parse these values itself and handle null or malformed
        /// text.
        /// </summary>
        private string _CnrtExRt;
        public string CnrtExRt { get { return _CnrtExRt; } set { _CnrtExRt = value; } }

        private string _AfCvQlfdFncPlgAmt;
        public string AfCvQlfdFncPlgAmt { get { return _AfCvQlfdFncPlgAmt; } set { _AfCvQlfdFncPlgAmt = value; } }

    }
}
