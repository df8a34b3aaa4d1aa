/*
 * Holds fifteen independent string settings as a property bag with no behaviour. Each property
 * maps to exactly one private field, and callers may set them in any order or leave any of them
 * unset. It shares the ZonGrdTpCd property name and type with GzrlGroupPo and TxjhGroupPo, but the
 * classes have no common base or interface. Any code that treats them alike must handle each type
 * separately.
 */
namespace Allemex.Communication.VO.P8.A0541K133 {
    using System.Runtime.CompilerServices;

    public class LxszGroupPo {
        private string zonGrdTpCd;
        public string ZonGrdTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return zonGrdTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { zonGrdTpCd = value; } }
        private string cmpdIntFrqCd;
        public string CmpdIntFrqCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return cmpdIntFrqCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { cmpdIntFrqCd = value; } }
        private string intIntArMtdCd;
        public string IntIntArMtdCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return intIntArMtdCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { intIntArMtdCd = value; } }
        private string stubLoCd;
        public string StubLoCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return stubLoCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { stubLoCd = value; } }
        /// <summary>
        /// The several properties whose names end in Dys are typed as string like all the others,
        /// so the class never turns them into numbers. A caller that needs an integer must parse
        /// the value itself and handle null, empty or non-numeric text. For example, " 3" is stored
        /// and returned with its leading space.
        /// </summary>
        private string rsetDlayDys;
        public string RsetDlayDys { [MethodImpl(MethodImplOptions.NoInlining)] get { return rsetDlayDys; } [MethodImpl(MethodImplOptions.NoInlining)] set { rsetDlayDys = value; } }
        private string rsetDrcCd;
        public string RsetDrcCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return rsetDrcCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { rsetDrcCd = value; } }
        private string cmpdIntClMtdCd;
        public string CmpdIntClMtdCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return cmpdIntClMtdCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { cmpdIntClMtdCd = value; } }
        private string intArRlCd;
        public string IntArRlCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return intArRlCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { intArRlCd = value; } }
        private string pyDayDlayDys;
        public string PyDayDlayDys { [MethodImpl(MethodImplOptions.NoInlining)] get { return pyDayDlayDys; } [MethodImpl(MethodImplOptions.NoInlining)] set { pyDayDlayDys = value; } }
        private string obsvDlayDys;
        public string ObsvDlayDys { [MethodImpl(MethodImplOptions.NoInlining)] get { return obsvDlayDys; } [MethodImpl(MethodImplOptions.NoInlining)] set { obsvDlayDys = value; } }
        /// <summary>
        /// Like every setter here, assigning null is accepted and simply makes the getter return
        /// null again. There is no default value and no fallback.
        /// </summary>
        private string fnMktDlayMchsmCd;
        public string FnMktDlayMchsmCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return fnMktDlayMchsmCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { fnMktDlayMchsmCd = value; } }
        private string intRtLockDys;
        public string IntRtLockDys { [MethodImpl(MethodImplOptions.NoInlining)] get { return intRtLockDys; } [MethodImpl(MethodImplOptions.NoInlining)] set { intRtLockDys = value; } }
        private string idxSpclPcsgRefDys;
        public string IdxSpclPcsgRefDys { [MethodImpl(MethodImplOptions.NoInlining)] get { return idxSpclPcsgRefDys; } [MethodImpl(MethodImplOptions.NoInlining)] set { idxSpclPcsgRefDys = value; } }
        private string newBsIRtRsetDrcCd;
        public string NewBsIRtRsetDrcCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return newBsIRtRsetDrcCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { newBsIRtRsetDrcCd = value; } }
        private string intDPNBt;
        public string IntDPNBt { [MethodImpl(MethodImplOptions.NoInlining)] get { return intDPNBt; } [MethodImpl(MethodImplOptions.NoInlining)] set { intDPNBt = value; } }


		/// <summary>
		/// This constructor does no work, which leaves all fifteen fields null. Code reading any
		/// property before it has been set must expect null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LxszGroupPo() { }

        
    }
}
