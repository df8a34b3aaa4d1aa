/*
 * Holds five string properties over private fields, pairing an amount with its currency code and
 * adding other limit values and two codes. Nothing is parsed or checked.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// FrCltIntRtLmtInfInsnDtlInfGRP
    /// </summary>
    public class FrCltIntRtLmtInfInsnDtlInfGRP
    {
        private string _AvlLmtAmt;
        public string AvlLmtAmt { get { return _AvlLmtAmt; } set { _AvlLmtAmt = value; } }

        private string _AvlLmtCcyCd;
        public string AvlLmtCcyCd { get { return _AvlLmtCcyCd; } set { _AvlLmtCcyCd = value; } }

        /// <summary>
        /// This value is stored as text like the others, so comparing it with the available amount
        /// needs parsing by the caller.
        /// </summary>
        private string _FnMktOcpLmt;
        public string FnMktOcpLmt { get { return _FnMktOcpLmt; } set { _FnMktOcpLmt = value; } }

        private string _LmtOcpStCd;
        public string LmtOcpStCd { get { return _LmtOcpStCd; } set { _LmtOcpStCd = value; } }

        private string _FnMktLmtOcpMtdCd;
        public string FnMktLmtOcpMtdCd { get { return _FnMktLmtOcpMtdCd; } set { _FnMktLmtOcpMtdCd = value; } }

    }
}
