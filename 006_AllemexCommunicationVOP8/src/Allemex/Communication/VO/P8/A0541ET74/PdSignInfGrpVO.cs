/*
 * One entry of the PdSignInfGrp list, holding two string values.
 */
namespace Allemex.Communication.VO.P8.A0541ET74 {
	public class PdSignInfGrpVO {
		public string PDID { get; set; }
		public string BsPDTpCd { get; set; }
	}
}
