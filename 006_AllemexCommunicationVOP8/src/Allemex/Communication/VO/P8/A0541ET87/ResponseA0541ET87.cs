/*
 * Carries the A0541ET87 reply as a single list of FrCltMrgnInfGrpVO entries.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET87 {
	public class ResponseA0541ET87 : ResponseMsgBodyEntity {
		public List<FrCltMrgnInfGrpVO> FrCltMrgnInfGRP { get; set; }
	}
}
