/*
 * Response body in its carried form: a MAC string next to the body text. Both are plain fields,
 * and this class neither computes nor verifies the MAC against the body.
 */
using Allemex.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 响应交易消息体实体类
	/// </summary>
	public class ResponseCryptMsgBodyEntity
	{
		private string m_SecMac;

		private string m_Body;

		/// <summary>
		/// MAC_sha1 一级
		/// </summary>
		public string SecMac
		{
			get
			{
				return m_SecMac;
			}
			set
			{
				m_SecMac = value;
			}
		}

		/// <summary>
		/// 报文体
		/// </summary>
		public string Body
		{
			get
			{
				return m_Body;
			}
			set
			{
				m_Body = value;
			}
		}
	}
}
