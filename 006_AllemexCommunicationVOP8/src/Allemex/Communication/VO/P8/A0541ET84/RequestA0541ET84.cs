/*
 * Carries the A0541ET84 request body as three strings on RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0541ET84 {
	public class RequestA0541ET84 : RequestMsgBodyEntity {
		public string EmpeIdLandNm { get; set; }
		public string CstId { get; set; }
		public string PdId { get; set; }
	}
}
