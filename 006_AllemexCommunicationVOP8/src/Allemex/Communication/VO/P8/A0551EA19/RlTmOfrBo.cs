/*
 * Holds three string values behind get/set properties, and RlTmOfrGroup keeps a list of these
 * entries. The same three names also appear as properties on the group itself.
 */
using Allemex.Communication.VO.P8.A0551EA19;
namespace Allemex.Communication.VO.P8.A0551EA19
{
	public class RlTmOfrBo
	{
		private string _pgFcMdlSN;

		private string _ccyPairEngShtNm;

		private string _dstlTxnDdlnCd;

		public string PgFcMdlSN
		{
			get
			{
				return _pgFcMdlSN;
			}
			set
			{
				_pgFcMdlSN = value;
			}
		}

		public string CcyPairEngShtNm
		{
			get
			{
				return _ccyPairEngShtNm;
			}
			set
			{
				_ccyPairEngShtNm = value;
			}
		}

		public string DstlTxnDdlnCd
		{
			get
			{
				return _dstlTxnDdlnCd;
			}
			set
			{
				_dstlTxnDdlnCd = value;
			}
		}

		public RlTmOfrBo()
		{
		}
	}
}
