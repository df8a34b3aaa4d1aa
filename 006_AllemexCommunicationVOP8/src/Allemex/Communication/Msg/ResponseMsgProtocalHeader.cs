/*
 * Response protocol header that adds the server receive and send times, body type, transaction
 * status, response code and its description to BaseProtocalHeader. Every value is a string passed
 * straight through its property.
 */
namespace Allemex.Communication.Msg
{
	public class ResponseMsgProtocalHeader : BaseProtocalHeader
	{
		private string m_SysRecvTime;

		private string m_SysRespTime;

		private string m_SysPkgStsType;

		/// <summary>
		/// Status and response code are separate fields, and nothing here derives one from the
		/// other.
		/// </summary>
		private string m_SysTxStatus;

		private string m_SysRespCode;

		/// <summary>
		/// Stored apart from SysRespDesc and never computed from it, so whoever sets the
		/// description must keep this length in step.
		/// </summary>
		private string m_SysRespDescLen;

		private string m_SysRespDesc;

		/// <summary>
		/// *平台服务端接收请求时间
		/// </summary>
		public string SysRecvTime
		{
			get
			{
				return m_SysRecvTime;
			}
			set
			{
				m_SysRecvTime = value;
			}
		}

		/// <summary>
		/// *平台服务端发送响应时间
		/// </summary>
		public string SysRespTime
		{
			get
			{
				return m_SysRespTime;
			}
			set
			{
				m_SysRespTime = value;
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

		/// <summary>
		/// *交易状态
		/// </summary>
		public string SysTxStatus
		{
			get
			{
				return m_SysTxStatus;
			}
			set
			{
				m_SysTxStatus = value;
			}
		}

		/// <summary>
		/// *交易处理状态码
		/// </summary>
		public string SysRespCode
		{
			get
			{
				return m_SysRespCode;
			}
			set
			{
				m_SysRespCode = value;
			}
		}

		/// <summary>
		/// *交易处理状态描述长度
		/// </summary>
		public string SysRespDescLen
		{
			get
			{
				return m_SysRespDescLen;
			}
			set
			{
				m_SysRespDescLen = value;
			}
		}

		/// <summary>
		/// 交易处理状态描述
		/// </summary>
		public string SysRespDesc
		{
			get
			{
				return m_SysRespDesc;
			}
			set
			{
				m_SysRespDesc = value;
			}
		}
	}
}
