/*
 * Adds no members, so it carries only what ResponseMsgBodyEntity defines.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET10
{
	public class ResponseA0541ET10 : ResponseMsgBodyEntity
	{
		public ResponseA0541ET10()
		{
		}
	}
}
