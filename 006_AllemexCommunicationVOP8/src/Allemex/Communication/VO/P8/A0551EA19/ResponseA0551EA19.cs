/*
 * Response body deriving from ResponseMsgBodyEntity whose only added data is a list of
 * RlTmOfrGroup entries, null until set.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551EA19;
namespace Allemex.Communication.VO.P8.A0551EA19
{
	public class ResponseA0551EA19 : ResponseMsgBodyEntity
	{
		private List<RlTmOfrGroup> _rlTmOfrGroup;

		public List<RlTmOfrGroup> rlTmOfrGroup
		{
			get
			{
				return _rlTmOfrGroup;
			}
			set
			{
				_rlTmOfrGroup = value;
			}
		}

		public ResponseA0551EA19()
		{
		}
	}
}
