/*
 * Request protocol header that adds the transaction code, interface version, reserved field,
 * request time, remaining time and body type to BaseProtocalHeader. Each property reads and writes
 * its backing string directly, with no parsing, trimming or checks. Any format rules for codes or
 * times therefore have to be kept by the code that fills or reads the header.
 */
namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 请求交易报文头
	/// </summary>
	public class RequestMsgProtocalHeader : BaseProtocalHeader
	{
		private string m_SysTxCode;

		private string m_SysTxVrsn;

		private string m_SysReserved;

		/// <summary>
		/// Kept as text, so a caller that compares or orders request times has to parse them first.
		/// </summary>
		private string m_SysReqTime;

		/// <summary>
		/// Also a string, so any arithmetic on the remaining time needs a parse by the caller.
		/// </summary>
		private string m_SysTimeLeft;

		private string m_SysPkgStsType;

		/// <summary>
		/// *当前交易码
		/// </summary>
		public string SysTxCode
		{
			get
			{
				return m_SysTxCode;
			}
			set
			{
				m_SysTxCode = value;
			}
		}

		/// <summary>
		/// *服务接口版本号
		/// </summary>
		public string SysTxVrsn
		{
			get
			{
				return m_SysTxVrsn;
			}
			set
			{
				m_SysTxVrsn = value;
			}
		}

		/// <summary>
		/// *系统保留字段
		/// </summary>
		public string SysReserved
		{
			get
			{
				return m_SysReserved;
			}
			set
			{
				m_SysReserved = value;
			}
		}

		/// <summary>
		/// *客户端交易请求时间
		/// </summary>
		public string SysReqTime
		{
			get
			{
				return m_SysReqTime;
			}
			set
			{
				m_SysReqTime = value;
			}
		}

		/// <summary>
		/// *交易剩余时间
		/// </summary>
		public string SysTimeLeft
		{
			get
			{
				return m_SysTimeLeft;
			}
			set
			{
				m_SysTimeLeft = value;
			}
		}

		/// <summary>
		/// *报文体类型
		/// </summary>
		public string SysPkgStsType
		{
			get
			{
				return m_SysPkgStsType;
			}
			set
			{
				m_SysPkgStsType = value;
			}
		}
	}
}
