/*
 * Response body that adds no members to ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K641
{
	public class ResponseA0541K641 : ResponseMsgBodyEntity
	{

		public ResponseA0541K641()
		{
        }
	}
}
