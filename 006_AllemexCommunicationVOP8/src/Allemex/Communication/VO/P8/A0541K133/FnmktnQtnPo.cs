/*
 * Holds one record of 22 text values in a plain property bag. It has no logic of its own: each
 * public property reads and writes its own private string field directly, and no property reads,
 * derives from or changes another. Callers fill the values in any order through the setters and
 * read them back unchanged through the getters. No member parses, trims, rounds or validates
 * anything, so a maintainer adding rules must put them in the setters or in the calling code.
 */
namespace Allemex.Communication.VO.P8.A0541K133 {
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Equals and GetHashCode are not overridden, so two instances holding identical values still
    /// compare unequal unless they are the same object. No member locks, so sharing one instance
    /// between threads is left to the caller.
    /// </summary>
    public class FnmktnQtnPo {
        private string cntprID;
        /// <summary>
        /// Every accessor in these classes is marked NoInlining, so the JIT keeps each get and set
        /// as a separate method call. A property therefore shows up as its own frame in stack
        /// traces and profilers, and a hook placed on it sees every access.
        /// </summary>
        public string CntprID { [MethodImpl(MethodImplOptions.NoInlining)] get { return cntprID; } [MethodImpl(MethodImplOptions.NoInlining)] set { cntprID = value; } }
        private string fnMktIntRtTpCd;
        public string FnMktIntRtTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return fnMktIntRtTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { fnMktIntRtTpCd = value; } }
        private string cntprNm;
        public string CntprNm { [MethodImpl(MethodImplOptions.NoInlining)] get { return cntprNm; } [MethodImpl(MethodImplOptions.NoInlining)] set { cntprNm = value; } }
        private string bidMtdCd;
        public string BidMtdCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return bidMtdCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { bidMtdCd = value; } }
        private string fixIR;
        public string FixIR { [MethodImpl(MethodImplOptions.NoInlining)] get { return fixIR; } [MethodImpl(MethodImplOptions.NoInlining)] set { fixIR = value; } }
        private string ftIRFctrFctr;
        public string FtIRFctrFctr { [MethodImpl(MethodImplOptions.NoInlining)] get { return ftIRFctrFctr; } [MethodImpl(MethodImplOptions.NoInlining)] set { ftIRFctrFctr = value; } }
        private string ftIRInMrg;
        public string FtIRInMrg { [MethodImpl(MethodImplOptions.NoInlining)] get { return ftIRInMrg; } [MethodImpl(MethodImplOptions.NoInlining)] set { ftIRInMrg = value; } }
        private string intRtCtlgNm;
        public string IntRtCtlgNm { [MethodImpl(MethodImplOptions.NoInlining)] get { return intRtCtlgNm; } [MethodImpl(MethodImplOptions.NoInlining)] set { intRtCtlgNm = value; } }
        private string aprvAfFixIR;
        /// <summary>
        /// The AprvAf properties sit beside similarly named unprefixed ones such as FixIR and
        /// AprvAfFixIR. Nothing in the class links them, so setting one never copies to, compares
        /// with or clears its counterpart.
        /// </summary>
        public string AprvAfFixIR { [MethodImpl(MethodImplOptions.NoInlining)] get { return aprvAfFixIR; } [MethodImpl(MethodImplOptions.NoInlining)] set { aprvAfFixIR = value; } }
        private string aprvAfIntRtCtlgNm;
        public string AprvAfIntRtCtlgNm { [MethodImpl(MethodImplOptions.NoInlining)] get { return aprvAfIntRtCtlgNm; } [MethodImpl(MethodImplOptions.NoInlining)] set { aprvAfIntRtCtlgNm = value; } }
        private string aprvAfFtIRFctrCeft;
        /// <summary>
        /// This name ends in Ceft while its closest unprefixed neighbour is FtIRFctrFctr, so any
        /// mapping that pairs properties by stripping the AprvAf prefix will not match these two.
        /// </summary>
        public string AprvAfFtIRFctrCeft { [MethodImpl(MethodImplOptions.NoInlining)] get { return aprvAfFtIRFctrCeft; } [MethodImpl(MethodImplOptions.NoInlining)] set { aprvAfFtIRFctrCeft = value; } }
        private string aprvAfFtIRInMrg;
        public string AprvAfFtIRInMrg { [MethodImpl(MethodImplOptions.NoInlining)] get { return aprvAfFtIRInMrg; } [MethodImpl(MethodImplOptions.NoInlining)] set { aprvAfFtIRInMrg = value; } }
        private string pymDt;
        public string PymDt { [MethodImpl(MethodImplOptions.NoInlining)] get { return pymDt; } [MethodImpl(MethodImplOptions.NoInlining)] set { pymDt = value; } }
        private string hdCgPyDrcCd;
        public string HdCgPyDrcCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return hdCgPyDrcCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { hdCgPyDrcCd = value; } }
        private string costCcyCd;
        public string CostCcyCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return costCcyCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { costCcyCd = value; } }
        private string costTpCd;
        public string CostTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return costTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { costTpCd = value; } }
        private string epnsAmt;
        /// <summary>
        /// Values stay text and are returned exactly as stored, with no numeric or culture
        /// conversion. For example, setting "1,000.50" reads back as "1,000.50", not 1000.5.
        /// </summary>
        public string EpnsAmt { [MethodImpl(MethodImplOptions.NoInlining)] get { return epnsAmt; } [MethodImpl(MethodImplOptions.NoInlining)] set { epnsAmt = value; } }
        private string rmrk;
        public string Rmrk { [MethodImpl(MethodImplOptions.NoInlining)] get { return rmrk; } [MethodImpl(MethodImplOptions.NoInlining)] set { rmrk = value; } }
        private string cntprTrdrNm;
        public string CntprTrdrNm { [MethodImpl(MethodImplOptions.NoInlining)] get { return cntprTrdrNm; } [MethodImpl(MethodImplOptions.NoInlining)] set { cntprTrdrNm = value; } }
        private string remnAm;
        public string RemnAm { [MethodImpl(MethodImplOptions.NoInlining)] get { return remnAm; } [MethodImpl(MethodImplOptions.NoInlining)] set { remnAm = value; } }
        private string aprvAfPymDt;
        public string AprvAfPymDt { [MethodImpl(MethodImplOptions.NoInlining)] get { return aprvAfPymDt; } [MethodImpl(MethodImplOptions.NoInlining)] set { aprvAfPymDt = value; } }
        private string aprvAfCostAm;
        public string AprvAfCostAm { [MethodImpl(MethodImplOptions.NoInlining)] get { return aprvAfCostAm; } [MethodImpl(MethodImplOptions.NoInlining)] set { aprvAfCostAm = value; } }


		/// <summary>
		/// The empty public parameterless constructor satisfies the new() generic constraint and
		/// reflection-based creation. It sets nothing, so all 22 properties read as null until they
		/// are assigned, and an empty string only appears if a caller stores one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FnmktnQtnPo() { }

        
    }
}
