/*
 * Holds four string values describing one certificate entry. Each sits in its own private field
 * behind a plain get/set property with no checks, so null or empty values pass through unchanged.
 */
namespace Allemex.Communication.VO.P8.A0541ET09
{
	/// <summary>증명서정보</summary>
	public class CtfPo
	{
		private string _MnpEVCrpdMnpTpCd;

		private string _QualfTp;

		private string _QuaCtfEcd;

		private string _HnrrCtfDsc;

		public string MnpEVCrpdMnpTpCd
		{
			get
			{
				return _MnpEVCrpdMnpTpCd;
			}
			set
			{
				_MnpEVCrpdMnpTpCd = value;
			}
		}

		public string QualfTp
		{
			get
			{
				return _QualfTp;
			}
			set
			{
				_QualfTp = value;
			}
		}

		public string QuaCtfEcd
		{
			get
			{
				return _QuaCtfEcd;
			}
			set
			{
				_QuaCtfEcd = value;
			}
		}

		public string HnrrCtfDsc
		{
			get
			{
				return _HnrrCtfDsc;
			}
			set
			{
				_HnrrCtfDsc = value;
			}
		}

		public CtfPo()
		{
		}
	}
}
