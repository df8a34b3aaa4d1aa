/*
 * Carries a response body of thirty-five string values, each a private field behind a plain
 * get/set property with no checks or conversions. Every value stays exactly as assigned and is
 * null until set. Values that read like amounts, prices, dates or times keep their text form here,
 * so any parsing or formatting has to happen in the code that fills or reads this object.
 */
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0551E114
{
    public class ResponseA0551E114 : ResponseMsgBodyEntity
    {
private  string fxTnARID;public string FxTnARID
{
get{return fxTnARID;}
set
{fxTnARID = value;}
}
private  string fnMkTnTpCd;public string FnMkTnTpCd
{
get{return fnMkTnTpCd;}
set
{fnMkTnTpCd = value;}
}
private  string dstlDrwAccNo;public string DstlDrwAccNo
{
get{return dstlDrwAccNo;}
set
{dstlDrwAccNo = value;}
}
private  string dstlDepAccNo;public string DstlDepAccNo
{
get{return dstlDepAccNo;}
set
{dstlDepAccNo = value;}
}
private  string frCltFxTnDstlDrwCcyCd;public string FrCltFxTnDstlDrwCcyCd
{
get{return frCltFxTnDstlDrwCcyCd;}
set
{frCltFxTnDstlDrwCcyCd = value;}
}
private  string frCltFxTnDstlDepCcyCd;public string FrCltFxTnDstlDepCcyCd
{
get{return frCltFxTnDstlDepCcyCd;}
set
{frCltFxTnDstlDepCcyCd = value;}
}
/// <summary>
/// Amounts are held as strings, so a value such as "1000.50" is neither parsed nor range-checked
/// here, and an empty string and null stay distinct.
/// </summary>
private  string frCltFxTnDstlDrwAmt;public string FrCltFxTnDstlDrwAmt
{
get{return frCltFxTnDstlDrwAmt;}
set
{frCltFxTnDstlDrwAmt = value;}
}
private  string frCltFxTnDstlDepAmt;public string FrCltFxTnDstlDepAmt
{
get{return frCltFxTnDstlDepAmt;}
set
{frCltFxTnDstlDepAmt = value;}
}
private  string frCltFxTnCstDstlPrc;public string FrCltFxTnCstDstlPrc
{
get{return frCltFxTnCstDstlPrc;}
set
{frCltFxTnCstDstlPrc = value;}
}
private  string smyCd;public string SmyCd
{
get{return smyCd;}
set
{smyCd = value;}
}
private  string txnTrID;public string TxnTrID
{
get{return txnTrID;}
set
{txnTrID = value;}
}
private  string rvwTrID;public string RvwTrID
{
get{return rvwTrID;}
set
{rvwTrID = value;}
}
private  string ahnTrID;public string AhnTrID
{
get{return ahnTrID;}
set
{ahnTrID = value;}
}
/// <summary>
/// Dates and times are plain strings too; no format is imposed, so two differently written forms of
/// the same day would not compare equal.
/// </summary>
private  string txnDt;public string TxnDt
{
get{return txnDt;}
set
{txnDt = value;}
}
private  string txnTm;public string TxnTm
{
get{return txnTm;}
set
{txnTm = value;}
}
private  string valDt;public string ValDt
{
get{return valDt;}
set
{valDt = value;}
}
private  string dstlDlvDt;public string DstlDlvDt
{
get{return dstlDlvDt;}
set
{dstlDlvDt = value;}
}
private  string fxPrcDetrModCd;public string FxPrcDetrModCd
{
get{return fxPrcDetrModCd;}
set
{fxPrcDetrModCd = value;}
}
/// <summary>
/// Prices keep their text form, so comparing two of them with string equality treats "7.10" and
/// "7.1" as different values.
/// </summary>
private  string spotBuyPrc;public string SpotBuyPrc
{
get{return spotBuyPrc;}
set
{spotBuyPrc = value;}
}
private  string spotSellPrc;public string SpotSellPrc
{
get{return spotSellPrc;}
set
{spotSellPrc = value;}
}
private  string ipNm;public string IpNm
{
get{return ipNm;}
set
{ipNm = value;}
}
private  string txnJrnlId;public string TxnJrnlId
{
get{return txnJrnlId;}
set
{txnJrnlId = value;}
}
private  string lclYrMoDay;public string LclYrMoDay
{
get{return lclYrMoDay;}
set
{lclYrMoDay = value;}
}
private  string tnCcyCd;public string TnCcyCd
{
get{return tnCcyCd;}
set
{tnCcyCd = value;}
}
private  string frCltFxTnCcy1DstlAmt;public string FrCltFxTnCcy1DstlAmt
{
get{return frCltFxTnCcy1DstlAmt;}
set
{frCltFxTnCcy1DstlAmt = value;}
}
private  string frCltFxTnCcy2DstlAmt;public string FrCltFxTnCcy2DstlAmt
{
get{return frCltFxTnCcy2DstlAmt;}
set
{frCltFxTnCcy2DstlAmt = value;}
}
/// <summary>
/// Like every property here, setting null is accepted and a later get returns null, so callers must
/// check before using the value.
/// </summary>
private  string frCltFTUSDCTDCSellPrc;public string FrCltFTUSDCTDCSellPrc
{
get{return frCltFTUSDCTDCSellPrc;}
set
{frCltFTUSDCTDCSellPrc = value;}
}
private  string frCltFxTnDepCUSDAmt;public string FrCltFxTnDepCUSDAmt
{
get{return frCltFxTnDepCUSDAmt;}
set
{frCltFxTnDepCUSDAmt = value;}
}
private  string fnMktBsnTpCd;public string FnMktBsnTpCd
{
get{return fnMktBsnTpCd;}
set
{fnMktBsnTpCd = value;}
}
private  string hdlInstNm;public string HdlInstNm
{
get{return hdlInstNm;}
set
{hdlInstNm = value;}
}
private  string tms;public string Tms
{
get{return tms;}
set
{tms = value;}
}
private  string hdlInsID;public string HdlInsID
{
get{return hdlInsID;}
set
{hdlInsID = value;}
}
private  string pyrAccNm;public string PyrAccNm
{
get{return pyrAccNm;}
set
{pyrAccNm = value;}
}
private  string rcvPtAcNm;public string RcvPtAcNm
{
get{return rcvPtAcNm;}
set
{rcvPtAcNm = value;}
}
/// <summary>
/// The public name PrOCSTATUS differs in casing from its field, and that public spelling is what
/// callers and reflection-based mapping see.
/// </summary>
private  string procStatus;public string PrOCSTATUS
{
get{return procStatus;}
set
{procStatus = value;}
}
    }
}
