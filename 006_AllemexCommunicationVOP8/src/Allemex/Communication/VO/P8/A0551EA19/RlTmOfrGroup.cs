/*
 * Holds six string values and a list of RlTmOfrBo entries, and is itself an entry in
 * ResponseA0551EA19's list, giving a two-level tree. Three of its values share names with
 * RlTmOfrBo properties, but nothing here copies or compares them between a group and its entries.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0551EA19;
namespace Allemex.Communication.VO.P8.A0551EA19
{
	public class RlTmOfrGroup
	{
		private string _orgInstRgonCd;

		private string _ccyPairEngShtNm;

		private string _dstlTxnDdlnCd;

		private string _tplNm;

		private string _txnTplID;

		private string _pgFcMdlSN;

		private List<RlTmOfrBo> _rlTmOfrBo;

		public string OrgInstRgonCd
		{
			get
			{
				return _orgInstRgonCd;
			}
			set
			{
				_orgInstRgonCd = value;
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

		public string TplNm
		{
			get
			{
				return _tplNm;
			}
			set
			{
				_tplNm = value;
			}
		}

		public string TxnTplID
		{
			get
			{
				return _txnTplID;
			}
			set
			{
				_txnTplID = value;
			}
		}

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

		/// <summary>
		/// The setter keeps the reference it is given, so the group and the caller share one list
		/// object, which is null until assigned.
		/// </summary>
		public List<RlTmOfrBo> rlTmOfrBo
		{
			get
			{
				return _rlTmOfrBo;
			}
			set
			{
				_rlTmOfrBo = value;
			}
		}

		public RlTmOfrGroup()
		{
		}
	}
}
