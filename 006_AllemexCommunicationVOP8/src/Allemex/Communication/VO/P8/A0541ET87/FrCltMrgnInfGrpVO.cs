/*
 * One entry of the list in the A0541ET87 reply, held as four strings.
 */
namespace Allemex.Communication.VO.P8.A0541ET87 {
	public class FrCltMrgnInfGrpVO {
		public string FnMkTnTpCd { get; set; }
		public string FrCltFnMkTnARID { get; set; }
		public string CcyCd { get; set; }
		public string FnMktFrzAmt { get; set; }
	}
}
