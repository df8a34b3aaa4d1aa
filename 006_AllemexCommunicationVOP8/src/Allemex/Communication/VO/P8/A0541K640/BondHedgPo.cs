/*
 * Holds one BondHedgPo record as a flat set of string fields, each exposed by a property whose
 * getter and setter read and write that field directly. No value is parsed, converted or checked,
 * so fields such as FaceVal, TxnPrc or YrIntPymtCnt stay as text, and any format rules belong to
 * whoever fills or reads them. Instances sit inside BondGroup lists, which ResponseA0541K640 holds
 * in turn.
 */
namespace Allemex.Communication.VO.P8.A0541K640
{
	public class BondHedgPo
	{

		/// <summary>
		/// Every field starts as null and the getter returns it unchanged, so readers must handle
		/// an unset value.
		/// </summary>
		private string rcrdID;

		private string bondCd;

		private string mktCd;

		private string bondCcyCd;

		private string valDt;

		private string exDat;

		private string issuInstNm;

		private string fcIntRt;

		private string bondRtgLvlCd;

		private string faceVal;

		private string byDt;

		private string txnPrc;

		private string yldRto;

		private string intArDyBssCd;

		private string intPymtMtdCd;

		private string intPymtDayAdjRlCd;

		private string intArDyBss;

		private string blmbrgTheTFPaymentInt;

		private string fnMktIntRtTpCd;

		private string yrIntPymtCnt;

		private string fnMkImtShrtNm;

		/// <summary>
		/// RequestA0541K641 repeats this same set of property names in the same order, so a record
		/// read here can be copied onto that request property by property.
		/// </summary>
		public string RcrdID
		{
			get
			{
				return this.rcrdID;
			}
			set
			{
				this.rcrdID = value;
			}
		}

		public string BondCd
		{
			get
			{
				return this.bondCd;
			}
			set
			{
				this.bondCd = value;
			}
		}

		public string MktCd
		{
			get
			{
				return this.mktCd;
			}
			set
			{
				this.mktCd = value;
			}
		}

		public string BondCcyCd
		{
			get
			{
				return this.bondCcyCd;
			}
			set
			{
				this.bondCcyCd = value;
			}
		}

		public string ValDt
		{
			get
			{
				return this.valDt;
			}
			set
			{
				this.valDt = value;
			}
		}

		public string ExDat
		{
			get
			{
				return this.exDat;
			}
			set
			{
				this.exDat = value;
			}
		}

		public string IssuInstNm
		{
			get
			{
				return this.issuInstNm;
			}
			set
			{
				this.issuInstNm = value;
			}
		}

		public string FcIntRt
		{
			get
			{
				return this.fcIntRt;
			}
			set
			{
				this.fcIntRt = value;
			}
		}

		public string BondRtgLvlCd
		{
			get
			{
				return this.bondRtgLvlCd;
			}
			set
			{
				this.bondRtgLvlCd = value;
			}
		}

		public string FaceVal
		{
			get
			{
				return this.faceVal;
			}
			set
			{
				this.faceVal = value;
			}
		}

		public string ByDt
		{
			get
			{
				return this.byDt;
			}
			set
			{
				this.byDt = value;
			}
		}

		public string TxnPrc
		{
			get
			{
				return this.txnPrc;
			}
			set
			{
				this.txnPrc = value;
			}
		}

		public string YldRto
		{
			get
			{
				return this.yldRto;
			}
			set
			{
				this.yldRto = value;
			}
		}

		public string IntArDyBssCd
		{
			get
			{
				return this.intArDyBssCd;
			}
			set
			{
				this.intArDyBssCd = value;
			}
		}

		public string IntPymtMtdCd
		{
			get
			{
				return this.intPymtMtdCd;
			}
			set
			{
				this.intPymtMtdCd = value;
			}
		}

		public string IntPymtDayAdjRlCd
		{
			get
			{
				return this.intPymtDayAdjRlCd;
			}
			set
			{
				this.intPymtDayAdjRlCd = value;
			}
		}

		/// <summary>
		/// IntArDyBss and IntArDyBssCd are stored as separate fields, and nothing here keeps the
		/// two consistent.
		/// </summary>
		public string IntArDyBss
		{
			get
			{
				return this.intArDyBss;
			}
			set
			{
				this.intArDyBss = value;
			}
		}

		public string BlmbrgTheTFPaymentInt
		{
			get
			{
				return this.blmbrgTheTFPaymentInt;
			}
			set
			{
				this.blmbrgTheTFPaymentInt = value;
			}
		}

		public string FnMktIntRtTpCd
		{
			get
			{
				return this.fnMktIntRtTpCd;
			}
			set
			{
				this.fnMktIntRtTpCd = value;
			}
		}

		public string YrIntPymtCnt
		{
			get
			{
				return this.yrIntPymtCnt;
			}
			set
			{
				this.yrIntPymtCnt = value;
			}
		}

		public string FnMkImtShrtNm
		{
			get
			{
				return this.fnMkImtShrtNm;
			}
			set
			{
				this.fnMkImtShrtNm = value;
			}
		}


		/// <summary>
		/// The empty constructor leaves all twenty-one fields null, so callers create the object
		/// first and fill the properties afterwards.
		/// </summary>
		public BondHedgPo()
		{
        }
	}
}
