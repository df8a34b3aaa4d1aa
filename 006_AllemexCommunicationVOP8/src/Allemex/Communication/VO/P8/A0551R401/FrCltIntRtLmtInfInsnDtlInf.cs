using Allemex.Core;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Carries credit-limit usage details of the request. The available limit and the occupied
    /// limit are text, so comparing them needs parsing first. The currency code travels alongside
    /// them unchecked.
    /// </summary>
    public class FrCltIntRtLmtInfInsnDtlInf
    {
        /// <summary>
        /// Avl Lmt Amt
        /// </summary>
        public string AvlLmtAmt { get; set; }
        /// <summary>
        /// Avl Lmt Ccy Cd
        /// </summary>
        public string AvlLmtCcyCd { get; set; }
        /// <summary>
        /// Fn Mkt Ocp Lmt
        /// </summary>
        public string FnMktOcpLmt { get; set; }
        /// <summary>
        /// Lmt Ocp St Cd
        /// </summary>
        public string LmtOcpStCd { get; set; }
    }
}
