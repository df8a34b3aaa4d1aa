/*
 * Holds the body of one response message as plain data: a flat set of string properties followed
 * by twelve lists of group records. It has no logic of its own. No value here is parsed, checked
 * or converted, so the code that fills it and the code that reads it must agree on every text
 * format.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R073
{
    /// <summary>
    /// Derives from ResponseMsgBodyEntity, so an instance can be passed wherever that base type is
    /// expected; nothing from the base is overridden here.
    /// </summary>
    public class ResponseA0551R073 : ResponseMsgBodyEntity
        {
			/// <summary>
			/// Every scalar property from here down to CFGenMtdCd is a string auto-property with a
			/// public setter. An absent value is therefore null, and any text, including an empty
			/// string, is stored as given.
			/// </summary>
			public string FrCltFnMkTnARID{get;set;}
			public string HdlInsID{get;set;}
			public string EmpID{get;set;}
			public string CstNm{get;set;}
			public string CstID{get;set;}
			public string FnMkTnTpCd{get;set;}
			public string FnMktBsnCgyCd{get;set;}
			public string TxnPpsCd{get;set;}
			public string PDMtEntIdr{get;set;}
			public string FnMkTnStCd{get;set;}
			public string FnMktDrtnStCd{get;set;}
			public string FnMkTnChnlCd{get;set;}
			public string FnMktClntEndTxnModCd{get;set;}
			public string FrCltIntRtStdDdlnCd{get;set;}
			public string GrpTxnID{get;set;}
			public string TxnGrpID{get;set;}
			public string OriTxnID{get;set;}
			public string FnMkTnExpdtrID{get;set;}
			public string WhlEsrStnDsc{get;set;}
			/// <summary>
			/// Dates are kept as text, so comparing or sorting them depends on the sender's format
			/// rather than on date arithmetic.
			/// </summary>
			public string ValDt{get;set;}
			public string CptlTxnExDat{get;set;}
			public string NmlPnpCcyCd{get;set;}
			/// <summary>
			/// Amounts and percentages are strings too; any arithmetic needs the caller to parse
			/// them and to handle null or malformed text itself.
			/// </summary>
			public string BOPNmlPnAmt{get;set;}
			public string AmrzInd{get;set;}
			public string AmrzTpCd{get;set;}
			public string AmrzPnAmt{get;set;}
			public string AmrzPnpPctg{get;set;}
			/// <summary>
			/// Each DrwSd property below is followed by a PySd property with the same suffix; keep
			/// that pairing intact when adding or renaming one.
			/// </summary>
			public string DrwSdIntRtTpCd{get;set;}
			public string PySdIntRtTpCd{get;set;}
			public string DrwSdFixIR{get;set;}
			public string PySdFixIR{get;set;}
			public string DrwSdAcMns{get;set;}
			public string PySdAcMns{get;set;}
			public string DrwSdFtIRFctrCeft{get;set;}
			public string PySdFtIRFctrCeft{get;set;}
			public string DrwSdFtIRNm{get;set;}
			public string PySdFtIRNm{get;set;}
			public string DrwSdRsetDrcCd{get;set;}
			public string PySdRsetDrcCd{get;set;}
			public string DrwSdRsetDlayDys{get;set;}
			public string PySdRsetDlayDys{get;set;}
			public string DrwSdRsetFrqCd{get;set;}
			public string PySdRsetFrqCd{get;set;}
			public string DrwSdIntArRlCd{get;set;}
			public string PySdIntArRlCd{get;set;}
			public string DrwSdIntArDyExDyAdjIn{get;set;}
			public string PySdIntArDyExDyAdjIn{get;set;}
			public string DrwSdIntClMtdCd{get;set;}
			public string PySdIntClMtdCd{get;set;}
			public string DrwSdIntPyFrqCd{get;set;}
			public string PySdIntPyFrqCd{get;set;}
			public string DrwSdPyHolRlCd{get;set;}
			public string PySdPyHolRlCd{get;set;}
			public string FnMktCstCLCd{get;set;}
			public string PDCLCd{get;set;}
			public string ExpDlvDt{get;set;}
			public string LoanCcyCd{get;set;}
			public string ExpdtrAmt{get;set;}
			public string CrLnExpdtrAplyDt{get;set;}
			public string BnkLoanExDat{get;set;}
			public string CrGASPDID{get;set;}
			public string CrGVrtyNmDscRmrk{get;set;}
			public string LmtExpdtrImplStnDsc{get;set;}
			public string TxnDt{get;set;}
			public string EntrstStDt{get;set;}
			public string SignInsID{get;set;}
			public string SgIsuInstID{get;set;}
			public string CtfnInstNm{get;set;}
			public string ApdPrvnDsc{get;set;}
			public string CFGenMtdCd{get;set;}
						/// <summary>
						/// These group lists are public, so the deserializer and callers can read and
						/// assign them. They have no initializer, so each one is null until
						/// something sets it.
						/// </summary>
						public List<FrCltInRtInCltInfGRP> FrCltInRtInCltInfList {get;set;}
						/// <summary>
						/// Code that reads any of these lists should test for null before
						/// enumerating, because enumerating an unset list throws
						/// NullReferenceException.
						/// </summary>
						public List<FrCltIRPDCMRsltGRP> FrCltIRPDCMRsltList {get;set;}
						public List<FrCltInRtInCltDtlInfGRP> FrCltInRtInCltDtlInfList {get;set;}
						public List<FrCltIntRtMrgnInfGRP> FrCltIntRtMrgnInfList {get;set;}
						public List<FrCltIntRtLmtInfDtlInfGRP> FrCltIntRtLmtInfDtlInfList {get;set;}
						public List<FrCltIntRtWkCldGRP> FrCltIntRtWkCldList {get;set;}
						public List<FrCltIntRtAccInfGRP> FrCltIntRtAccInfList {get;set;}
						public List<FrCltIntRtDocAtchGRP> FrCltIntRtDocAtchList {get;set;}
						public List<FrCltIntRtRateFlowDoc> FrCltIntRtRateFlowDocList {get;set;}
						public List<FrCltIntRtEpsGRP> FrCltIntRtEpsList {get;set;}
						public List<FrCltIntROIntRtGRP> FrCltIntROIntRtList {get;set;}
						public List<FrCltIntRtAprvInfGRP> FrCltIntRtAprvInfList {get;set;}

        }

}
