/*
 * Carries the A0541ET74 reply on ResponseMsgBodyEntity: three strings plus a list of
 * PdSignInfGrpVO entries.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
namespace Allemex.Communication.VO.P8.A0541ET74 {
	public class ResponseA0541ET74 : ResponseMsgBodyEntity {
		public string DepAcBa { get; set; }
		public string AvlBal { get; set; }
		public string OpInChnFlNm { get; set; }
		/// <summary>
		/// Stays null until assigned, since the auto-property has no initializer, so check it
		/// before iterating.
		/// </summary>
		public List<PdSignInfGrpVO> PdSignInfGrp { get; set; }
	}
}
