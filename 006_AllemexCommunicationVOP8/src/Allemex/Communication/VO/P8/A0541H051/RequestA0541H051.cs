/*
 * A request body that pairs a Flag string with a list of DstrInfo records, the same type that
 * ResponseA0541H050 returns. Unlike the response, this getter never creates a list, so it stays
 * null after the parameterless constructor.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0541H050;

namespace Allemex.Communication.VO.P8.A0541H051
{
	public class  RequestA0541H051  : RequestMsgBodyEntity
	{
		private string flag;
		public  string Flag
		{
			get{ return flag;}
			set{ flag = value;}
		}
		private List<DstrInfo> dstrInfo;
		public  List<DstrInfo> DstrInfo
		{
			get{ return dstrInfo;}
			set{ dstrInfo = value;}
		}
		public RequestA0541H051() : base()
		{
		}
		public RequestA0541H051(string flag, List<DstrInfo> list) : base()
		{
            Flag = flag;
            // Stores the caller's list reference itself, so later changes to that list show up in
            // this request.
            DstrInfo = list;
        }
	}
}
