/*
 * Carries the A0541ET89 request body as two strings on RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0541ET89 {
	public class RequestA0541ET89 : RequestMsgBodyEntity {
		public string EMPEIDLANDNM { get; set; }
		public string CstID { get; set; }
	}
}
