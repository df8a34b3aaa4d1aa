/*
 * Carries the A0541ET87 request body as four strings on RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET87 {
	public class RequestA0541ET87 : RequestMsgBodyEntity {
		public string CstID { get; set; }
		public string AccID { get; set; }
		public string CcyCd { get; set; }
		public string CshExCd { get; set; }
	}
}
