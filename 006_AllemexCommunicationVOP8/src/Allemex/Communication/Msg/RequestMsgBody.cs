/*
 * Splits a request body into its RequestMsgBodyCommon part and its RequestMsgBodyEntity part, each
 * under a fixed JSON key. Both are null after construction, and nothing here checks that either is
 * set.
 */
using Newtonsoft.Json;

namespace Allemex.Communication.Msg
{
	public class RequestMsgBody
	{
		public RequestMsgBody()
		{
		}
		
		private RequestMsgBodyCommon requestMsgBodyCommon ;
		
		[JsonProperty(PropertyName = "RequestMsgBodyCommon")]
		public RequestMsgBodyCommon RequestMsgBodyCommon {
			get
			{
				return requestMsgBodyCommon;
			}
			set
			{
				requestMsgBodyCommon = value;
			}
		}
		
		private RequestMsgBodyEntity requestMsgBodyEntity ;
		
		[JsonProperty(PropertyName = "RequestMsgBodyEntity")]
		public RequestMsgBodyEntity RequestMsgBodyEntity {
			get
			{
				return requestMsgBodyEntity;
			}
			set
			{
				requestMsgBodyEntity = value;
			}
		}
		
	}
}
