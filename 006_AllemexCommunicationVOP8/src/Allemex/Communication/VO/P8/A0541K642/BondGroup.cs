using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541K642
{
	/// <summary>
	/// One group of the response, holding its own list of hedging positions.
	/// </summary>
	public class BondGroup
	{
		//Atrributes
		//Bond Hedging Position Output - Table
		private List<BondHedgPo> bondHedgPo;
		

		//Atrributes
		public List<BondHedgPo> BondHedgPo
		{
			// Null until set, so a group may carry no position list at all.
			get { return bondHedgPo; }
			set { bondHedgPo = value; }
		}
	}

	/// <summary>
	/// One hedging position row; every field stays a string exactly as received, with no parsing.
	/// </summary>
	public class BondHedgPo
	{
		//Atrributes
		//Bond Code
		private string bondCd;


		//Mkt Code
		private string mktCd;


		//Bond Curr Code
		private string bondCcyCd;


		//Value Date
		private string valDt;


		//Exp Date
		private string exDat;


		//Issue Inst Name
		private string issuInstNm;


		//Fixed Int Rate
		private string fcIntRt;


		//Bond Rating Level Code
		private string bondRtgLvlCd;


		//Face Value
		private string faceVal;


		//Int Ar Dy Bss Code
		private string intArDyBssCd;


		//Int Pymt Mtd Code
		private string intPymtMtdCd;


		//Int Pymt Day Adj Rl Code
		private string intPymtDayAdjRlCd;


		//Int Ar Dy Bss
		private string intArDyBss;


		//Blmbrg TheTF Payment Int
		private string blmbrgTheTFPaymentInt;


		//Fn Mkt Int Rt Tp Code
		private string fnMktIntRtTpCd;


		//Yr Int Pymt Cnt
		private string yrIntPymtCnt;


		//Fn Mk Imt Shrt Nm
		private string fnMkImtShrtNm;



		//Atrributes Properties
		//Bond Code
		public string BondCd
		{
			get { return bondCd; }
			set { bondCd = value; }
		}


		//Mkt Code
		public string MktCd
		{
			get { return mktCd; }
			set { mktCd = value; }
		}


		//Bond Curr Code
		public string BondCcyCd
		{
			get { return bondCcyCd; }
			set { bondCcyCd = value; }
		}


		//Value Date
		public string ValDt
		{
			// Dates stay as strings, so comparing them as text only orders them correctly if both
			// share one fixed format.
			get { return valDt; }
			set { valDt = value; }
		}


		//Exp Date
		public string ExDat
		{
			get { return exDat; }
			set { exDat = value; }
		}


		//Issue Inst Name
		public string IssuInstNm
		{
			get { return issuInstNm; }
			set { issuInstNm = value; }
		}


		//Fixed Int Rate
		public string FcIntRt
		{
			// Text, not a number; convert it before any rate arithmetic and handle a value that
			// fails to parse.
			get { return fcIntRt; }
			set { fcIntRt = value; }
		}


		//Bond Rating Level Code
		public string BondRtgLvlCd
		{
			get { return bondRtgLvlCd; }
			set { bondRtgLvlCd = value; }
		}


		//Face Value
		public string FaceVal
		{
			// Text, not a number; parse it before summing or comparing face values.
			get { return faceVal; }
			set { faceVal = value; }
		}


		//Int Ar Dy Bss Code
		public string IntArDyBssCd
		{
			get { return intArDyBssCd; }
			set { intArDyBssCd = value; }
		}


		//Int Pymt Mtd Code
		public string IntPymtMtdCd
		{
			get { return intPymtMtdCd; }
			set { intPymtMtdCd = value; }
		}


		//Int Pymt Day Adj Rl Code
		public string IntPymtDayAdjRlCd
		{
			get { return intPymtDayAdjRlCd; }
			set { intPymtDayAdjRlCd = value; }
		}


		//Int Ar Dy Bss
		public string IntArDyBss
		{
			get { return intArDyBss; }
			set { intArDyBss = value; }
		}


		//Blmbrg TheTF Payment Int
		public string BlmbrgTheTFPaymentInt
		{
			get { return blmbrgTheTFPaymentInt; }
			set { blmbrgTheTFPaymentInt = value; }
		}


		//Fn Mkt Int Rt Tp Code
		public string FnMktIntRtTpCd
		{
			get { return fnMktIntRtTpCd; }
			set { fnMktIntRtTpCd = value; }
		}


		//Yr Int Pymt Cnt
		public string YrIntPymtCnt
		{
			// A count kept as text; parse it before dividing the rate or face value by it.
			get { return yrIntPymtCnt; }
			set { yrIntPymtCnt = value; }
		}


		//Fn Mk Imt Shrt Nm
		public string FnMkImtShrtNm
		{
			get { return fnMkImtShrtNm; }
			set { fnMkImtShrtNm = value; }
		}

	}
}
