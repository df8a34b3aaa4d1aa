/*
 * Carries three independent string values in the same field-and-property pattern as the other
 * classes here. No member reads or changes another, and nothing is checked on assignment.
 */
namespace Allemex.Communication.VO.P8.A0541K133 {
    using System.Runtime.CompilerServices;

    public class GzrlGroupPo {
        private string zonGrdTpCd;
        public string ZonGrdTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return zonGrdTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { zonGrdTpCd = value; } }
        private string wkCldID;
        public string WkCldID { [MethodImpl(MethodImplOptions.NoInlining)] get { return wkCldID; } [MethodImpl(MethodImplOptions.NoInlining)] set { wkCldID = value; } }
        private string drvtWkCldTpCd;
        public string DrvtWkCldTpCd { [MethodImpl(MethodImplOptions.NoInlining)] get { return drvtWkCldTpCd; } [MethodImpl(MethodImplOptions.NoInlining)] set { drvtWkCldTpCd = value; } }


		/// <summary>
		/// Nothing is initialized here, so ZonGrdTpCd, WkCldID and DrvtWkCldTpCd all read as null
		/// until set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GzrlGroupPo() { }

        
    }
}
