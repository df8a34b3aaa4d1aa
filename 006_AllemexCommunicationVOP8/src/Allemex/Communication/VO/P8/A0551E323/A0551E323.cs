/*
 * Holds one response message body as a plain data object: it derives from ResponseMsgBodyEntity
 * and adds string and nullable decimal properties, each a getter and setter over its own private
 * field with no checks, conversion or defaults. Code that builds or reads the message sets and
 * gets these properties directly, and the class keeps no other state and needs no order of calls.
 */
using System;using Allemex.Communication.Msg;namespace Allemex.Communication.VO.P8.A0551E323{public class ResponseA0551E323:ResponseMsgBodyEntity{string fxTnARID;public string
FxTnARID{get{return fxTnARID;}set{fxTnARID=value;}}string fnMkTnTpCd;public string FnMkTnTpCd{get{return fnMkTnTpCd;
}set{fnMkTnTpCd=value;}}string ipNm;public string IpNm{get{return ipNm;}set{ipNm=value;}}string txnDt;
/// <summary>
/// The numeric fields are decimal? rather than decimal, so a field that was never set reads back as
/// null instead of 0, and callers must handle null before doing arithmetic with it.
/// </summary>
public string TxnDt{get{return txnDt;}set{txnDt=value;}}string valDt;public string ValDt{get{return valDt;
}set{valDt=value;}}decimal?frCltFxTnCstNrEndPrc;public decimal?FrCltFxTnCstNrEndPrc{get{return frCltFxTnCstNrEndPrc;}set{frCltFxTnCstNrEndPrc=
value;}}decimal?frCltFxTnCstDstlPrc;public decimal?FrCltFxTnCstDstlPrc{get{return frCltFxTnCstDstlPrc;}set{frCltFxTnCstDstlPrc=value;}}decimal?
fxBySlDrwAmt;public decimal?FxBySlDrwAmt{get{return fxBySlDrwAmt;}set{fxBySlDrwAmt=value;}}decimal?fxBySlDepAmt;public decimal?
FxBySlDepAmt{get{return fxBySlDepAmt;}set{fxBySlDepAmt=value;}}decimal?frCltFxTnDstlDrwAmt;public decimal?FrCltFxTnDstlDrwAmt{get{
return frCltFxTnDstlDrwAmt;}set{frCltFxTnDstlDrwAmt=value;}}decimal?frCltFxTnDstlDepAmt;public decimal?FrCltFxTnDstlDepAmt{get{return frCltFxTnDstlDepAmt;}
// NrEndDlvDt and DstlDlvDt are strings, so any value, including an empty or malformed one, is
// stored unchanged and any parsing is left to the reader.
set{frCltFxTnDstlDepAmt=value;}}string nrEndDlvDt;public string NrEndDlvDt{get{return nrEndDlvDt;}set{nrEndDlvDt=value;}}string
dstlDlvDt;public string DstlDlvDt{get{return dstlDlvDt;}set{dstlDlvDt=value;}}string rvwTrID;public string RvwTrID{
get{return rvwTrID;}set{rvwTrID=value;}}string txnTrID;public string TxnTrID{get{return txnTrID;}set{txnTrID
=value;}}string ahnTrID;public string AhnTrID{get{return ahnTrID;}set{ahnTrID=value;}}string txnJrnlId;public string
TxnJrnlId{get{return txnJrnlId;}set{txnJrnlId=value;}}string lclYrMoDay;public string LclYrMoDay{get{return lclYrMoDay;}
set{lclYrMoDay=value;}}string hdlInstNm;public string HdlInstNm{get{return hdlInstNm;}set{hdlInstNm=value;}}string ccyEngDsc;
public string CcyEngDsc{get{return ccyEngDsc;}set{ccyEngDsc=value;}}string ccyEngNm;public string CcyEngNm{get{return ccyEngNm;}
// These two property names differ only slightly, but each setter writes only its own backing
// field, so assigning one never changes the other.
set{ccyEngNm=value;}}string drwCcyExgUSDCPEgShtNm;public string DrwCcyExgUSDCPEgShtNm{get{return drwCcyExgUSDCPEgShtNm;}set{drwCcyExgUSDCPEgShtNm=value;}}
string dpstCcyExgUSDCPEShtNm;public string DpstCcyExgUSDCPEShtNm{get{return dpstCcyExgUSDCPEShtNm;}set{dpstCcyExgUSDCPEShtNm=value;}}string fxBySlDrwAccNo;
public string FxBySlDrwAccNo{get{return fxBySlDrwAccNo;}set{fxBySlDrwAccNo=value;}}string fxBySlDepAccNo;public string FxBySlDepAccNo{
get{return fxBySlDepAccNo;}set{fxBySlDepAccNo=value;}}decimal?frCltFxTnCcy1Amt;public decimal?FrCltFxTnCcy1Amt{get{return frCltFxTnCcy1Amt;}set{
frCltFxTnCcy1Amt=value;}}decimal?frCltFxTnCcy2Amt;public decimal?FrCltFxTnCcy2Amt{get{return frCltFxTnCcy2Amt;}set{frCltFxTnCcy2Amt=value;}}
/// <summary>
/// ExRt is nullable like the other numeric fields, so arithmetic with it uses lifted operators and
/// propagates null: null * 5m yields null, not 0.
/// </summary>
string setlDt;public string SetlDt{get{return setlDt;}set{setlDt=value;}}decimal?exRt;public decimal?
ExRt{get{return exRt;}set{exRt=value;}}string tnCcyCd;public string TnCcyCd{get{return tnCcyCd;}set{
// No setter trims or validates, so each getter returns exactly the last value assigned, and every
// string field stays null until it is set.
tnCcyCd=value;}}string smyCd;public string SmyCd{get{return smyCd;}set{smyCd=value;}}string tms
;public string Tms{get{return tms;}set{tms=value;}}string hdlInsID;public string HdlInsID{get{return
hdlInsID;}set{hdlInsID=value;}}string pyrAccNm;public string PyrAccNm{get{return pyrAccNm;}set{pyrAccNm=value;
}}string rcvPtAcNm;public string RcvPtAcNm{get{return rcvPtAcNm;}set{rcvPtAcNm=value;}}string fxBySlDepCcyCd;public string
FxBySlDepCcyCd{get{return fxBySlDepCcyCd;}set{fxBySlDepCcyCd=value;}}string fxBySlDrwCcyCd;public string FxBySlDrwCcyCd{get{return
fxBySlDrwCcyCd;}set{fxBySlDrwCcyCd=value;}}string fnMktBsnTpCd;public string FnMktBsnTpCd{get{return fnMktBsnTpCd;}set{fnMktBsnTpCd=
value;}}}}
