/*
 * Groups four independent string values in the same pattern as the other classes in this
 * namespace. There are no derived values, no validation and no links between properties.
 */
namespace Allemex.Communication.VO.P8.A0541K133 {
    using System.Runtime.CompilerServices;

    public class TxjhGroupPo {
        private string zonGrdTpCd;
        public string ZonGrdTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return zonGrdTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { zonGrdTpCd = value; } }
        private string amrzTpCd;
        public string AmrzTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return amrzTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { amrzTpCd = value; } }
        /// <summary>
        /// AmAmt and AmrzPctg are kept as raw text. A value such as "12.5" is neither range-checked
        /// nor converted, so any arithmetic or bounds checking belongs to the caller.
        /// </summary>
        private string amAmt;
        public string AmAmt { [MethodImpl(MethodImplOptions.NoInlining)] get { return amAmt; } [MethodImpl(MethodImplOptions.NoInlining)] set { amAmt = value; } }
        private string amrzPctg;
        public string AmrzPctg { [MethodImpl(MethodImplOptions.NoInlining)] get { return amrzPctg; } [MethodImpl(MethodImplOptions.NoInlining)] set { amrzPctg = value; } }


		/// <summary>
		/// The constructor sets nothing, so all four properties start as null until they are
		/// assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxjhGroupPo() { }

        
    }
}
