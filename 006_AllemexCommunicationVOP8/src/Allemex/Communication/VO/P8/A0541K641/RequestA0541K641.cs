/*
 * Request body that carries one BondHedgPo-shaped record and is built on RequestMsgBodyEntity. Its
 * string fields repeat those of BondHedgPo by name and order, with CstID inserted after RcrdID and
 * MntMnpltTpCd added last. Each property reads and writes its field directly, with no parsing or
 * checking, so every value goes out exactly as the caller set it. Any field left unset stays null.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K641
{
	public class RequestA0541K641 : RequestMsgBodyEntity
	{

		private string rcrdID;

		/// <summary>
		/// CstID has the same name as the only field of RequestA0541K640, so one value can fill
		/// both requests.
		/// </summary>
		private string cstID;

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
		/// MntMnpltTpCd is the one field with no counterpart in BondHedgPo, so a caller copying a
		/// record must set it separately or it stays null.
		/// </summary>
		private string mntMnpltTpCd;

		/// <summary>
		/// RcrdID matches BondHedgPo.RcrdID by name only, and keeping the two in step is left to
		/// the caller because nothing here links them.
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

		public string CstID
		{
			get
			{
				return this.cstID;
			}
			set
			{
				this.cstID = value;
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

		public string MntMnpltTpCd
		{
			get
			{
				return this.mntMnpltTpCd;
			}
			set
			{
				this.mntMnpltTpCd = value;
			}
		}


		/// <summary>
		/// The empty constructor leaves all twenty-three fields null.
		/// </summary>
		public RequestA0541K641()
		{
        }
	}
}
