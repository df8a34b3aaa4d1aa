using Allemex.Core;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Carries one expense item of the trade-entry request. Every field, including the amount and
    /// days, is text, so no parsing or range check happens here.
    /// </summary>
    public class EpsInsnGRP
    {
        /// <summary>
        /// Dlay Days
        /// </summary>
        public string DlayDys { get; set; }
        /// <summary>
        /// Cost Drc Cd
        /// </summary>
        public string CostDrcCd { get; set; }
        /// <summary>
        /// Cost Ccy Cd
        /// </summary>
        public string CostCcyCd { get; set; }
        /// <summary>
        /// Epns Amt
        /// </summary>
        public string EpnsAmt { get; set; }
        /// <summary>
        /// Cost Tp Cd
        /// </summary>
        public string CostTpCd { get; set; }

    }
}
