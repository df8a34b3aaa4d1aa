/*
 * Typed response body that pairs the shared paging section with a transaction-specific entity of
 * type T. Both stay null until assigned.
 */
using System;

namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 响应交易消息体实体类
	/// </summary>
	[Serializable]
	public class ResponseMsgBody<T> where T : ResponseMsgBodyEntity
	{
		private ResponseMsgBodyCommon m_ResponseMsgBodyCommon;

		/// <summary>
		/// Typed as T, so callers read the transaction fields without casting.
		/// </summary>
		private T m_ResponseMsgBodyEntity;

		/// <summary>
		/// 公共返回参数
		/// </summary>
		public ResponseMsgBodyCommon ResponseMsgBodyCommon
		{
			get
			{
				return m_ResponseMsgBodyCommon;
			}
			set
			{
				m_ResponseMsgBodyCommon = value;
			}
		}

		/// <summary>
		/// 响应交易消息体实体类
		/// </summary>
		public T ResponseMsgBodyEntity
		{
			get
			{
				return m_ResponseMsgBodyEntity;
			}
			set
			{
				m_ResponseMsgBodyEntity = value;
			}
		}
	}
}
