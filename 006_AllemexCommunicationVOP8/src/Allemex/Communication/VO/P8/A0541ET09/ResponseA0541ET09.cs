/*
 * Declares no members of its own, so its content is whatever ResponseMsgBodyEntity defines.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET09
{
	/// <summary>법인, 고객 정보 등록응답</summary>
	public class ResponseA0541ET09 : ResponseMsgBodyEntity
	{
		public ResponseA0541ET09()
		{
		}
	}
}
