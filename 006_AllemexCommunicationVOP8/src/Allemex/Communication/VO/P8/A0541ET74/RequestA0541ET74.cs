/*
 * Carries the A0541ET74 request body as five string fields on top of RequestMsgBodyEntity, so
 * every value travels as text.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
namespace Allemex.Communication.VO.P8.A0541ET74 {
	public class RequestA0541ET74 : RequestMsgBodyEntity {
		public string PDID { get; set; }
		public string CstID { get; set; }
		public string CshExCd { get; set; }
		public string AccID { get; set; }
		public string CcyCd { get; set; }
	}
}
