/*
 * Holds one record as public auto-implemented properties, every one a string except a single list
 * of WrntInf entries. The class has no methods, validation or conversion, so values come back
 * exactly as they were set. Every string property starts as null, and so does the list. Callers
 * may fill the properties in any order, because nothing links one property to another.
 */
using System;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// The public property names are the class's only shape, so renaming one, or changing its case
    /// (such as HdlInsID beside IpArID), changes what any code that binds to these names by text
    /// will see.
    /// </summary>
    public class TransactionDetail
    {
        /// <summary>
        /// Unset string properties read as null. The class does not turn null into an empty string
        /// or back, so callers must treat the two as different values.
        /// </summary>
        public String TxnJrnlId { get; set; }
        public String OrgInstRgonCd { get; set; }
        public String HdlInsID { get; set; }
        public String FrCltFxTnPDTpCd { get; set; }
        public String CstID { get; set; }
        public String IPNm { get; set; }
        public String IpArID { get; set; }
        public String FnMktBsnTpCd { get; set; }
        public String FnMkTnTpCd { get; set; }
        public String UseRelCd { get; set; }
        public String IwrdJrnlID { get; set; }
        public String CcyPairEngShtNm { get; set; }
        public String FnMkTnDrcCd { get; set; }
        public String CmdtyCcyCd { get; set; }
        public String ValCcyCd { get; set; }
        public String FxBySlDrwCcyCd { get; set; }
        public String FxBySlDepCcyCd { get; set; }
        public String FrCltFxTnDstlDrwCcyCd { get; set; }
        public String FrCltFxTnDstlDepCcyCd { get; set; }
        public String FrCltFxTnCcy1AccNo { get; set; }
        public String FrCltFxTnCcy2AccNo { get; set; }
        public String FrCltFxTnDslCcy1AccNo { get; set; }
        public String FrCltFxTnDslCcy2AccNo { get; set; }
        /// <summary>
        /// Each property is separate storage. Setting FxBySlDrwAccNo never changes DstlDrwAccNo or
        /// any other property, even where their names share parts.
        /// </summary>
        public String FxBySlDrwAccNo { get; set; }
        public String FxBySlDepAccNo { get; set; }
        public String DstlDrwAccNo { get; set; }
        public String DstlDepAccNo { get; set; }
        /// <summary>
        /// Values here are kept as text. If one is set to "1,000.50", those exact characters are
        /// stored, and turning them into a number with decimal.Parse depends on the culture the
        /// caller passes. Null or empty text makes decimal.Parse throw, so a reader must check for
        /// it first.
        /// </summary>
        public String FrCltFxTnCcy1DstlAmt { get; set; }
        public String FrCltFxTnCcy2DstlAmt { get; set; }
        public String FrCltFxTnCcy1Amt { get; set; }
        public String FrCltFxTnCcy2Amt { get; set; }
        public String FxBySlDrwAmt { get; set; }
        public String FxBySlDepAmt { get; set; }
        public String FrCltFxTnDstlDrwAmt { get; set; }
        public String FrCltFxTnDstlDepAmt { get; set; }
        public String SrplsDrwAmt { get; set; }
        public String SrplsDepAmt { get; set; }
        public String FrCltFxTnNEFndsCharCd { get; set; }
        public String FrCltFxTnDlFndsCharCd { get; set; }
        /// <summary>
        /// Any text is accepted here, with no format enforced. Comparing two such values as strings
        /// is ordinal, so it only matches an ordering of their contents when both use the same
        /// fixed-width layout.
        /// </summary>
        public String TxnDt { get; set; }
        public String SetlDt { get; set; }
        public String FxFwdTxnModCd { get; set; }
        public String GrcPrdInd { get; set; }
        public String NrEndTxnDdlnCd { get; set; }
        public String NrEndDlvDt { get; set; }
        public String DstlTxnDdlnCd { get; set; }
        public String DstlDlvDt { get; set; }
        public String FrCltFxTnGrcPrdSDDt { get; set; }
        public String DstlSDCODt { get; set; }
        public String FXPrcDetrModCd { get; set; }
        public String AutoSDInd { get; set; }
        public String CostFltPntDif { get; set; }
        public String LstPrFltPntDif { get; set; }
        public String FrCltFxTnCstDstlPrc { get; set; }
        public String FrCltFxTnCstNrEndPrc { get; set; }
        public String FrCltFxTnCstSwpPtNum { get; set; }
        public String CostDstlPrc { get; set; }
        public String CostNrEndPrc { get; set; }
        public String CostSwpPtNum { get; set; }
        public String FrCltFxTnCSValDatePrc { get; set; }
        public String FrCltFxTnCNEdSwpPtNum { get; set; }
        public String FrCltFxTnCDslSwpPtNum { get; set; }
        public String StatCdNmSbjCharCd { get; set; }
        public String StatCdNmSBdyCharCd { get; set; }
        public String FxTnARID { get; set; }
        public String SAFETxnID { get; set; }
        public String SAFEExStUseCd { get; set; }
        public String SAFEBtchPtsIDDsc { get; set; }
        public String ExStDtlUseDsc { get; set; }
        public String Rmrk { get; set; }
        public String SmyCd { get; set; }
        public String RltvPDNm { get; set; }
        public String ChmtPdNm { get; set; }
        public String TxnPpsCd { get; set; }
        public String FrCltFxTnMDlStCd { get; set; }
        public String FrCltFxTnPcsgStCd { get; set; }
        public String FrCltFxTnExstnStCd { get; set; }
        public String PrItmFxARID { get; set; }
        public String SrcFxTnARID { get; set; }
        public String PDID { get; set; }
        public String TxnTrID { get; set; }
        public String RvwTrID { get; set; }
        public String AhnTrID { get; set; }
        public String BrAhnTrID { get; set; }
        public String HQAhnTrID { get; set; }
        public String EmpID { get; set; }
        public String CstMgrUsrID { get; set; }
        public String UsrNm { get; set; }
        public String FrCltFxTnDrwCUSDAmt { get; set; }
        public String FrCltFxTnDepCUSDAmt { get; set; }
        /// <summary>
        /// Values stay as strings just like the others, so no rounding or precision is applied
        /// here. Whatever digits were assigned are the digits that come back.
        /// </summary>
        public String DstlBuyCcyExgUSDExRt { get; set; }
        public String FrCltFxTnDlSCEUSDExRt { get; set; }
        public String CstPftAndLossCcyCd { get; set; }
        public String BrPftAndLossCcyCd { get; set; }
        public String DfltCcyCd { get; set; }
        public String FrCltFxTnDfltPnyAmt { get; set; }
        public String DrwCshExStCd { get; set; }
        public String DepCshExStCd { get; set; }
        public String DstlDrwCshExStCd { get; set; }
        public String DstlDpstCshExStCd { get; set; }
        public String ChgAgnInd { get; set; }
        public String SltvTmDt { get; set; }
        /// <summary>
        /// FxTnExnCnt and ExnCnt (below) are both strings with no numeric type behind them. A value
        /// such as "3" must be parsed before any arithmetic, and int.Parse throws on null or empty.
        /// </summary>
        public String FxTnExnCnt { get; set; }
        public String FnMkTnSvcECD { get; set; }
        public String RcrdIdr { get; set; }
        public String RgonCgyCd { get; set; }
        public String FrCltFnMktLdgrTpID { get; set; }
        public String FrCltFxTnDrwClsPosAmt { get; set; }
        public String FrCltFxTnDepClsPosAmt { get; set; }
        public String FrCltFxTnDDwClsPosAmt { get; set; }
        public String FrCltFxTnDDpClsPosAmt { get; set; }
        public String ExnCnt { get; set; }
        public String ExnDdlnCd { get; set; }
        public String BsnTxnPpsCd { get; set; }
        public String OldFrCltFxTnARECDDsc { get; set; }
        public String FrCltFxTnOdueExDat { get; set; }
        public String FrCltFxTnFndsCharCd { get; set; }
        public String ChnlLrgClssCd { get; set; }
        public String ChnlSmlCgyCd { get; set; }
        public String ChnlTpCd { get; set; }
        public String EntrstAmt { get; set; }
        public String EntrstPrc { get; set; }
        public String LtstMDlPrc { get; set; }
        public String BalshrtPcsgTpCd { get; set; }
        public String ErrRDsc { get; set; }
        public String Tms { get; set; }
        public String TnCcyCd { get; set; }
        public String PdOrdVldDtTm { get; set; }
        /// <summary>
        /// The property shares its name with its element type, which C# allows. In a type position,
        /// WrntInf means the type. The list is null until assigned, so calling Add before a list is
        /// set throws a NullReferenceException. The getter returns the stored list itself, so
        /// changes made through it change this record. Assigning a new list replaces the old one
        /// completely.
        /// </summary>
        public List<WrntInf> WrntInf { get; set; }
        public String FixExRtDt { get; set; }
        public String FixCostExRt { get; set; }
        public String PrcTpCd { get; set; }
        public String ActDlvCcyCd { get; set; }
        public String BrSetlAmt { get; set; }
        public String SmlMicrTxCstInd { get; set; }
        public String CrGTLmtID { get; set; }
        public String SItmLmtAmt { get; set; }
        public String AplyCstNm { get; set; }
        public String CashRtrvUseCmntRmrk { get; set; }
        public String CashFlDctRgon { get; set; }
        public String CashRtrvUseCd { get; set; }
        public String CashSrcCd { get; set; }
        public String CashSrcCmntRmrk { get; set; }
        public String CashSrcCty { get; set; }
        public String ExgSetlCshExCd { get; set; }
        public String FltRngVal { get; set; }
        public String FrCltIttInd { get; set; }
        public String HdgMtdCd { get; set; }
        public String OnslfExgSetlTxnInd { get; set; }
        public String OnslfTxnTpCd { get; set; }
        /// <summary>
        /// Where properties sit in the source does not affect how the class behaves.
        /// Type.GetProperties does not promise to return them in declaration order, so code that
        /// reads them by reflection should not rely on their position.
        /// </summary>
        public String ValDt { get; set; }
    }
}
