/*
 * Request body entity that adds a client IP address and a MAC address, both plain strings, to the
 * fields it inherits from MsgBodyFieldEntity.
 */
namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 请求交易消息体实体类
	/// </summary>
	public class RequestMsgBodyEntity : MsgBodyFieldEntity
	{
		private string m_IpAdr;

		private string m_MacAdr;

		public string IpAdr
		{
			get
			{
				return m_IpAdr;
			}
			set
			{
				m_IpAdr = value;
			}
		}

		public string MacAdr
		{
			get
			{
				return m_MacAdr;
			}
			set
			{
				m_MacAdr = value;
			}
		}
	}
}
