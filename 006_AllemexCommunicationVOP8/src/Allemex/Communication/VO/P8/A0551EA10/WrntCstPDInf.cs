/*
 * Holds two string values behind get/set properties; WrntInf keeps a list of these, and both
 * values stay null until set.
 */
using Allemex.Communication.VO.P8.A0551EA10;
namespace Allemex.Communication.VO.P8.A0551EA10
{
	public class WrntCstPDInf
	{
		private string _cstMGrpTpCd;

		private string _pDCLCd;

		public string CstMGrpTpCd
		{
			get
			{
				return _cstMGrpTpCd;
			}
			set
			{
				_cstMGrpTpCd = value;
			}
		}

		public string PDCLCd
		{
			get
			{
				return _pDCLCd;
			}
			set
			{
				_pDCLCd = value;
			}
		}

		public WrntCstPDInf()
		{
		}
	}
}
