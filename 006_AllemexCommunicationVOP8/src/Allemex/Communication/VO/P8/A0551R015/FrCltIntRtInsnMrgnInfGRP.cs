/*
 * Bundles sixteen string values as get/set properties over private fields. The properties are
 * independent: none reads, derives from or checks another, and every value stays null until
 * assigned.
 */
namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// FrCltIntRtInsnMrgnInfGRP
    /// </summary>
    public class FrCltIntRtInsnMrgnInfGRP
    {
        private string _CltPlgSN;
        public string CltPlgSN { get { return _CltPlgSN; } set { _CltPlgSN = value; } }

        private string _CstAccNoNm;
        public string CstAccNoNm { get { return _CstAccNoNm; } set { _CstAccNoNm = value; } }

        private string _AcFrzSN;
        public string AcFrzSN { get { return _AcFrzSN; } set { _AcFrzSN = value; } }

        /// <summary>
        /// Identifiers are kept as strings, so leading zeros or letters in a value such as "0012"
        /// survive unchanged. A numeric type would drop them.
        /// </summary>
        private string _AccID;
        public string AccID { get { return _AccID; } set { _AccID = value; } }

        private string _CcyCd;
        public string CcyCd { get { return _CcyCd; } set { _CcyCd = value; } }

        private string _TrmDepSeqNo;
        public string TrmDepSeqNo { get { return _TrmDepSeqNo; } set { _TrmDepSeqNo = value; } }

        private string _DepAcCharCd;
        public string DepAcCharCd { get { return _DepAcCharCd; } set { _DepAcCharCd = value; } }

        private string _CshExCd;
        public string CshExCd { get { return _CshExCd; } set { _CshExCd = value; } }

        /// <summary>
        /// The balance and the available balance are separate properties. The class does not check
        /// that one is within the other or that they share a currency.
        /// </summary>
        private string _AcBa;
        public string AcBa { get { return _AcBa; } set { _AcBa = value; } }

        private string _AvlBal;
        public string AvlBal { get { return _AvlBal; } set { _AvlBal = value; } }

        private string _FnMktFrzAmt;
        public string FnMktFrzAmt { get { return _FnMktFrzAmt; } set { _FnMktFrzAmt = value; } }

        /// <summary>
        /// Status codes accept any string, including null or empty. No allowed set of values is
        /// enforced here, so callers must validate them themselves.
        /// </summary>
        private string _FnMktFrzStCd;
        public string FnMktFrzStCd { get { return _FnMktFrzStCd; } set { _FnMktFrzStCd = value; } }

        private string _DpBkInNo;
        public string DpBkInNo { get { return _DpBkInNo; } set { _DpBkInNo = value; } }

        private string _OpAcInsNm;
        public string OpAcInsNm { get { return _OpAcInsNm; } set { _OpAcInsNm = value; } }

        private string _MrgnAccStCd;
        public string MrgnAccStCd { get { return _MrgnAccStCd; } set { _MrgnAccStCd = value; } }

        private string _DepArID;
        public string DepArID { get { return _DepArID; } set { _DepArID = value; } }

    }
}
