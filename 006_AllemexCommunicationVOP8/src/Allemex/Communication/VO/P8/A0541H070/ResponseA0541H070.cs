/*
 * A response body of eleven plain string properties on top of ResponseMsgBodyEntity, with no
 * lists, defaults or validation. DstrEpsRetMtdCd, TsInstCd and FnMkTnVrtyCd share their names and
 * string form with DstrInfo's properties. Copying between the two types is a direct string
 * assignment.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0541H070
{
	public class  ResponseA0541H070  : ResponseMsgBodyEntity
	{
		private string lvl1HlfDstrOfrRcrdID;
		public  string Lvl1HlfDstrOfrRcrdID
		{
			get{ return lvl1HlfDstrOfrRcrdID;}
			set{ lvl1HlfDstrOfrRcrdID = value;}
		}
		private string srpsNum;
		public  string SrpsNum
		{
			get{ return srpsNum;}
			set{ srpsNum = value;}
		}
		/// <summary>
		/// Kept as text, so nothing here parses it as a number or checks its range.
		/// </summary>
		private string costRetPct;
		public  string CostRetPct
		{
			get{ return costRetPct;}
			set{ costRetPct = value;}
		}
		private string dstrEpsRetMtdCd;
		public  string DstrEpsRetMtdCd
		{
			get{ return dstrEpsRetMtdCd;}
			set{ dstrEpsRetMtdCd = value;}
		}
		private string tsInstCd;
		public  string TsInstCd
		{
			get{ return tsInstCd;}
			set{ tsInstCd = value;}
		}
		private string fnMkTnVrtyCd;
		public  string FnMkTnVrtyCd
		{
			get{ return fnMkTnVrtyCd;}
			set{ fnMkTnVrtyCd = value;}
		}
		private string fullPrc;
		public  string FullPrc
		{
			get{ return fullPrc;}
			set{ fullPrc = value;}
		}
		/// <summary>
		/// StDtTm and EdDtTm are raw strings, so no parsing happens and nothing checks that one
		/// comes before the other.
		/// </summary>
		private string stDtTm;
		public  string StDtTm
		{
			get{ return stDtTm;}
			set{ stDtTm = value;}
		}
		private string edDtTm;
		public  string EdDtTm
		{
			get{ return edDtTm;}
			set{ edDtTm = value;}
		}
		private string ofrTrDrID;
		public  string OfrTrDrID
		{
			get{ return ofrTrDrID;}
			set{ ofrTrDrID = value;}
		}
		private string ofrTrDrNm;
		public  string OfrTrDrNm
		{
			get{ return ofrTrDrNm;}
			set{ ofrTrDrNm = value;}
		}
		/// <summary>
		/// Leaves all eleven fields null until they are assigned.
		/// </summary>
		public ResponseA0541H070() : base()
		{
		}
	}
	
}
