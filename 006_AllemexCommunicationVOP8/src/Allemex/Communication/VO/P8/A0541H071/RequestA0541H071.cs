/*
 * Defines a request body and an empty response body, derived from RequestMsgBodyEntity and
 * ResponseMsgBodyEntity. The request is a flat set of string properties, each a plain get/set over
 * its own private field with no validation or conversion. Callers fill in the properties they need
 * before the object is used. Only PDID gets a value at construction.
 */
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0541H071 
{
	public class RequestA0541H071 : RequestMsgBodyEntity
	{
		
private string bondBidInvIssuInfID;
public string BondBidInvIssuInfID { get { return bondBidInvIssuInfID; } set {bondBidInvIssuInfID = value; }} 
private string dlvInd;
public string DlvInd { get { return dlvInd; } set {dlvInd = value; }} 
private string lvl1HlfDstrOfrRcrdID;
public string Lvl1HlfDstrOfrRcrdID { get { return lvl1HlfDstrOfrRcrdID; } set {lvl1HlfDstrOfrRcrdID = value; }} 
private string cstID;
public string CstID { get { return cstID; } set {cstID = value; }} 
private string cstNm;
public string CstNm { get { return cstNm; } set {cstNm = value; }} 
private string empeIdLandNm;
public string EmpeIdLandNm { get { return empeIdLandNm; } set {empeIdLandNm = value; }} 
private string cstCtcPsnNm;
public string CstCtcPsnNm { get { return cstCtcPsnNm; } set {cstCtcPsnNm = value; }} 
private string cstCtcPsnMblPhNo;
public string CstCtcPsnMblPhNo { get { return cstCtcPsnMblPhNo; } set {cstCtcPsnMblPhNo = value; }} 
private string ovrlsttnTrckNo;
public string OvrlsttnTrckNo { get { return ovrlsttnTrckNo; } set {ovrlsttnTrckNo = value; }} 
private string dstrMtdCd;
public string DstrMtdCd { get { return dstrMtdCd; } set {dstrMtdCd = value; }} 
/// <summary>
/// Count, percentage and price fields such as this one are held as text. Nothing here parses or
/// range-checks them, so the caller must supply them already in the expected format.
/// </summary>
private string buyNum;
public string BuyNum { get { return buyNum; } set {buyNum = value; }} 
private string mtSlReHpnInd;
public string MtSlReHpnInd { get { return mtSlReHpnInd; } set {mtSlReHpnInd = value; }} 
private string opntClrAcInfID;
public string OpntClrAcInfID { get { return opntClrAcInfID; } set {opntClrAcInfID = value; }} 
private string opntTsAccInfID;
public string OpntTsAccInfID { get { return opntTsAccInfID; } set {opntTsAccInfID = value; }} 
private string pdID;
/// <summary>
/// The constructor assigns through this setter, so the value is in place before any caller can
/// touch the object.
/// </summary>
public string PDID { get { return pdID; } set {pdID = value; }} 
private string srpsNum;
public string SrpsNum { get { return srpsNum; } set {srpsNum = value; }} 
private string costRetPct;
public string CostRetPct { get { return costRetPct; } set {costRetPct = value; }} 
private string dstrEpsRetMtdCd;
public string DstrEpsRetMtdCd { get { return dstrEpsRetMtdCd; } set {dstrEpsRetMtdCd = value; }} 
private string tsInstCd;
public string TsInstCd { get { return tsInstCd; } set {tsInstCd = value; }} 
private string fnMkTnVrtyCd;
public string FnMkTnVrtyCd { get { return fnMkTnVrtyCd; } set {fnMkTnVrtyCd = value; }} 
private string fullPrc;
public string FullPrc { get { return fullPrc; } set {fullPrc = value; }} 
private string orgInstRgonCd;
public string OrgInstRgonCd { get { return orgInstRgonCd; } set {orgInstRgonCd = value; }} 

		/// <summary>
		/// Presets PDID to a fixed value, so a new request carries it unless a caller overwrites
		/// it. Every other property declared in this class stays null until it is assigned.
		/// </summary>
		public RequestA0541H071(){
PDID = "340000";

		}
	}
}
namespace Allemex.Communication.VO.P8.A0541H071 
{
	/// <summary>
	/// Declares no members of its own, so an instance holds only what ResponseMsgBodyEntity
	/// supplies.
	/// </summary>
	public class ResponseA0541H071 : ResponseMsgBodyEntity
	{
		

	}
}
