/*
 * Wraps a request as three parts, SecHeader, RequestMsgProtocalHeader and RequestMsgBody, each
 * exposed under a JSON key equal to its type name. The constructor sets none of them, so all three
 * start null until the caller assigns them.
 */
using Newtonsoft.Json;

namespace Allemex.Communication.Msg
{
	public class RequestMsg
	{
		public RequestMsg()
		{
		}

		SecHeader secHeader ;

		[JsonProperty(PropertyName = "SecHeader")]
		public SecHeader SecHeader {
			get
			{
				return secHeader;
			}
			set
			{
				secHeader = value;
			}
		}

		private RequestMsgProtocalHeader requestMsgProtocalHeader ;
		
		[JsonProperty(PropertyName = "RequestMsgProtocalHeader")]
		public RequestMsgProtocalHeader RequestMsgProtocalHeader {
			get
			{
				return requestMsgProtocalHeader;
			}
			set
			{
				requestMsgProtocalHeader = value;
			}
		}
		
		private RequestMsgBody requestMsgBody;

		[JsonProperty(PropertyName = "RequestMsgBody")]
		public RequestMsgBody RequestMsgBody {
			get
			{
				return requestMsgBody;
			}
			set
			{
				requestMsgBody = value;
			}
		}
		
	}
}
