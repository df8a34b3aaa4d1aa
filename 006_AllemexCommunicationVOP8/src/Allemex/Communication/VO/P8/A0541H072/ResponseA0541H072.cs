/*
 * Holds a response message body derived from ResponseMsgBodyEntity as a flat set of string
 * properties. Each property is a plain get/set over a private field with no parsing or checks, so
 * values stay as received text and unset ones are null.
 */
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0541H072 
{
	public class ResponseA0541H072 : ResponseMsgBodyEntity
	{
		
private string dlvInd;
public string DlvInd { get { return dlvInd; } set {dlvInd = value; }} 
private string dstrMtdCd;
public string DstrMtdCd { get { return dstrMtdCd; } set {dstrMtdCd = value; }} 
private string srpsNum;
public string SrpsNum { get { return srpsNum; } set {srpsNum = value; }} 
private string mtSlReHpnInd;
public string MtSlReHpnInd { get { return mtSlReHpnInd; } set {mtSlReHpnInd = value; }} 
private string opntClrAcInfID;
public string OpntClrAcInfID { get { return opntClrAcInfID; } set {opntClrAcInfID = value; }} 
private string opntTsAccInfID;
public string OpntTsAccInfID { get { return opntTsAccInfID; } set {opntTsAccInfID = value; }} 
private string costRetPct;
public string CostRetPct { get { return costRetPct; } set {costRetPct = value; }} 
private string dstrEpsRetMtdCd;
public string DstrEpsRetMtdCd { get { return dstrEpsRetMtdCd; } set {dstrEpsRetMtdCd = value; }} 
private string fullPrc;
public string FullPrc { get { return fullPrc; } set {fullPrc = value; }} 
private string tsInstCd;
public string TsInstCd { get { return tsInstCd; } set {tsInstCd = value; }} 
private string fnMkTnVrtyCd;
public string FnMkTnVrtyCd { get { return fnMkTnVrtyCd; } set {fnMkTnVrtyCd = value; }} 
private string buyNum;
public string BuyNum { get { return buyNum; } set {buyNum = value; }} 
/// <summary>
/// InsnFullPrc, InsnNetPrc and BondAcrInt have no like-named property on RequestA0541H071. The
/// other properties here reuse request names, but no code here copies values between the two types.
/// </summary>
private string insnFullPrc;
public string InsnFullPrc { get { return insnFullPrc; } set {insnFullPrc = value; }} 
private string insnNetPrc;
public string InsnNetPrc { get { return insnNetPrc; } set {insnNetPrc = value; }} 
private string bondAcrInt;
public string BondAcrInt { get { return bondAcrInt; } set {bondAcrInt = value; }} 

	}
}
