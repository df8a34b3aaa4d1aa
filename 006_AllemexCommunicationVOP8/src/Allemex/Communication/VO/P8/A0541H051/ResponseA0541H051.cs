/*
 * Adds no members to ResponseMsgBodyEntity and only runs its base constructor.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0541H051
{
	public class  ResponseA0541H051  : ResponseMsgBodyEntity
	{
		public ResponseA0541H051() : base()
		{
		}
	}
	
}
