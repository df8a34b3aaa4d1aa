/*
 * Generic response envelope that combines a security header, a response protocol header and a
 * typed body. T must derive from ResponseMsgBodyEntity. The three parts are independent references
 * that stay null until a caller assigns them.
 */
using System;

namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 响应交易消息实体类
	/// </summary>
	[Serializable]
	public class ResponseMsg<T> where T : ResponseMsgBodyEntity
	{
		private SecHeader m_SecHeader;

		private ResponseMsgProtocalHeader m_ResponseMsgProtocalHeader;

		/// <summary>
		/// Shares its T with the envelope, so the body's entity type is fixed by the type argument
		/// of ResponseMsg.
		/// </summary>
		private ResponseMsgBody<T> m_ResponseMsgBody;

		public SecHeader SecHeader
		{
			get
			{
				return m_SecHeader;
			}
			set
			{
				m_SecHeader = value;
			}
		}

		public ResponseMsgProtocalHeader ResponseMsgProtocalHeader
		{
			get
			{
				return m_ResponseMsgProtocalHeader;
			}
			set
			{
				m_ResponseMsgProtocalHeader = value;
			}
		}

		public ResponseMsgBody<T> ResponseMsgBody
		{
			get
			{
				return m_ResponseMsgBody;
			}
			set
			{
				m_ResponseMsgBody = value;
			}
		}
	}
}
