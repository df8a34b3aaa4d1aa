/*
 * Security header for a message: an error code, three flag strings for MAC, security context and
 * encryption, the MAC and context values, two ids, a trace id, the transaction code and type, and
 * a length. Every field is a plain string that its property reads or writes directly. This class
 * does not parse or check the flags, the sechdr layout or the length.
 */
namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 安全报文头
	/// </summary>
	public class SecHeader
	{
		/// <summary>
		/// Any error code assigned is stored as given, and none is interpreted here.
		/// </summary>
		private string m_SecErrorCode;

		private string m_SecIsMac;

		private string m_SecIsContext;

		/// <summary>
		/// The flag is compared with nothing here, so a caller must match the expected text
		/// exactly, such as "2" rather than 2 or " 2".
		/// </summary>
		private string m_SecIsEnc;

		/// <summary>
		/// The MAC value itself, separate from the SecIsMac flag, and never computed or verified in
		/// this class.
		/// </summary>
		private string m_SecMac;

		private string m_SecContext;

		private string m_SecId1;

		private string m_SecId2;

		private string m_SecTraceId;

		private string m_SecTxCode;

		private string m_SecTxType;

		/// <summary>
		/// Held as text, so the stated length is never compared with the actual content.
		/// </summary>
		private string m_SecLen;

		public string SecErrorCode
		{
			get
			{
				return m_SecErrorCode;
			}
			set
			{
				m_SecErrorCode = value;
			}
		}

		/// <summary>
		/// SecHeader.sechdr安全控制信息,格式tttttttttteeel0l1l2,SecHeader.回送信息.SecMac
		/// </summary>
		public string SecIsMac
		{
			get
			{
				return m_SecIsMac;
			}
			set
			{
				m_SecIsMac = value;
			}
		}

		/// <summary>
		/// 是否使用安全上下文:1 是,SecHeader.sechdr安全控制信息,格式tttttttttteeel0l1l2,SecHeader.回送信息.安全上下文
		/// </summary>
		public string SecIsContext
		{
			get
			{
				return m_SecIsContext;
			}
			set
			{
				m_SecIsContext = value;
			}
		}

		/// <summary>
		/// 是否加密传输:2 是,SecHeader.sechdr安全控制信息,格式tttttttttteeel0l1l2,SecHeader.回送信息.SecMac
		/// </summary>
		public string SecIsEnc
		{
			get
			{
				return m_SecIsEnc;
			}
			set
			{
				m_SecIsEnc = value;
			}
		}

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

		public string SecContext
		{
			get
			{
				return m_SecContext;
			}
			set
			{
				m_SecContext = value;
			}
		}

		public string SecId1
		{
			get
			{
				return m_SecId1;
			}
			set
			{
				m_SecId1 = value;
			}
		}

		public string SecId2
		{
			get
			{
				return m_SecId2;
			}
			set
			{
				m_SecId2 = value;
			}
		}

		public string SecTraceId
		{
			get
			{
				return m_SecTraceId;
			}
			set
			{
				m_SecTraceId = value;
			}
		}

		public string SecTxCode
		{
			get
			{
				return m_SecTxCode;
			}
			set
			{
				m_SecTxCode = value;
			}
		}

		public string SecTxType
		{
			get
			{
				return m_SecTxType;
			}
			set
			{
				m_SecTxType = value;
			}
		}

		public string SecLen
		{
			get
			{
				return m_SecLen;
			}
			set
			{
				m_SecLen = value;
			}
		}
	}
}
