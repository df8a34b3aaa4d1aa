/*
 * Holds eleven string values, each in a private field behind a get/set property that stores and
 * returns it unchanged, and PlgDtlInf keeps a list of these entries. Every value, AvlBal and
 * CnrtExRt included, is a plain string, so nothing here parses, rounds or range-checks it.
 */
using Allemex.Communication.VO.P8.A0551EA10;
namespace Allemex.Communication.VO.P8.A0551EA10
{
	public class MrgnInf
	{
		private string _acFrzSN;

		private string _accID;

		private string _ccyCd;

		private string _mrgnCshExStCd;

		private string _avlBal;

		private string _acBa;

		private string _depDepSeqNo;

		private string _fnMktFrzAmt;

		private string _cnrtExRt;

		private string _mdlCnvrCcyCd;

		private string _frzAmt;

		public string AcFrzSN
		{
			get
			{
				return _acFrzSN;
			}
			set
			{
				_acFrzSN = value;
			}
		}

		public string AccID
		{
			get
			{
				return _accID;
			}
			set
			{
				_accID = value;
			}
		}

		public string CcyCd
		{
			get
			{
				return _ccyCd;
			}
			set
			{
				_ccyCd = value;
			}
		}

		public string MrgnCshExStCd
		{
			get
			{
				return _mrgnCshExStCd;
			}
			set
			{
				_mrgnCshExStCd = value;
			}
		}

		/// <summary>
		/// Stored as text like the rest, so an empty or non-numeric string is accepted as is.
		/// </summary>
		public string AvlBal
		{
			get
			{
				return _avlBal;
			}
			set
			{
				_avlBal = value;
			}
		}

		public string AcBa
		{
			get
			{
				return _acBa;
			}
			set
			{
				_acBa = value;
			}
		}

		public string DepDepSeqNo
		{
			get
			{
				return _depDepSeqNo;
			}
			set
			{
				_depDepSeqNo = value;
			}
		}

		public string FnMktFrzAmt
		{
			get
			{
				return _fnMktFrzAmt;
			}
			set
			{
				_fnMktFrzAmt = value;
			}
		}

		public string CnrtExRt
		{
			get
			{
				return _cnrtExRt;
			}
			set
			{
				_cnrtExRt = value;
			}
		}

		public string MdlCnvrCcyCd
		{
			get
			{
				return _mdlCnvrCcyCd;
			}
			set
			{
				_mdlCnvrCcyCd = value;
			}
		}

		public string FrzAmt
		{
			get
			{
				return _frzAmt;
			}
			set
			{
				_frzAmt = value;
			}
		}

		/// <summary>
		/// Sets nothing, so every property reads null until assigned, and callers must fill the
		/// values they rely on.
		/// </summary>
		public MrgnInf()
		{
		}
	}
}
