/*
 * Holds one request's fields as observable string properties plus a list of AttachFile items, so a
 * bound view sees each change. Every property reads its private backing field and writes through
 * MvvmLight's ObservableObject.Set. Set stores the new value and raises PropertyChanged only when
 * it differs from the old one. No field has an initializer, so all start as null, and no
 * constructor or call order is needed before use. The class only holds data and does no validation
 * or conversion.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0551E568
{
    /**
     * Fxtn 비대면 한도관리 요청
     */
    public class FxtnAthLmtMgt : ObservableObject
    {
        /// <summary>
        /// Set takes a lambda that names this property instead of a string, so a compiler-checked
        /// rename keeps the PropertyChanged name in step. The same pattern repeats for every
        /// property below, each paired with the private field on the next line.
        /// </summary>
        public string FxTnRsrvtnBsnID { get { return _FxTnRsrvtnBsnID; } set { Set(() => FxTnRsrvtnBsnID, ref _FxTnRsrvtnBsnID, value); } }
        /// <summary>
        /// Backing fields are written only through Set in the paired setter; assigning a field
        /// directly would change the value without notifying bindings.
        /// </summary>
        private string _FxTnRsrvtnBsnID;
        public string CstID { get { return _CstID; } set { Set(() => CstID, ref _CstID, value); } }
        private string _CstID;
        public string TxnDt { get { return _TxnDt; } set { Set(() => TxnDt, ref _TxnDt, value); } }
        private string _TxnDt;
        public string FrCltFxTnFndsCharCd { get { return _FrCltFxTnFndsCharCd; } set { Set(() => FrCltFxTnFndsCharCd, ref _FrCltFxTnFndsCharCd, value); } }
        private string _FrCltFxTnFndsCharCd;
        public string FnMkTnDrcCd { get { return _FnMkTnDrcCd; } set { Set(() => FnMkTnDrcCd, ref _FnMkTnDrcCd, value); } }
        private string _FnMkTnDrcCd;
        public string FnMktBsnTpCd { get { return _FnMktBsnTpCd; } set { Set(() => FnMktBsnTpCd, ref _FnMktBsnTpCd, value); } }
        private string _FnMktBsnTpCd;
        public string StatCdNmSbjCharCd { get { return _StatCdNmSbjCharCd; } set { Set(() => StatCdNmSbjCharCd, ref _StatCdNmSbjCharCd, value); } }
        private string _StatCdNmSbjCharCd;
        public string StatCdNmSBdyCharCd { get { return _StatCdNmSBdyCharCd; } set { Set(() => StatCdNmSBdyCharCd, ref _StatCdNmSBdyCharCd, value); } }
        private string _StatCdNmSBdyCharCd;
        public string SAFETxnID { get { return _SAFETxnID; } set { Set(() => SAFETxnID, ref _SAFETxnID, value); } }
        private string _SAFETxnID;
        /// <summary>
        /// Every property here is a string, so values are kept exactly as assigned, including empty
        /// text or leading zeros; no parsing or range check happens in this class.
        /// </summary>
        public string FrCltFxTnAvlAEgUSDLmt { get { return _FrCltFxTnAvlAEgUSDLmt; } set { Set(() => FrCltFxTnAvlAEgUSDLmt, ref _FrCltFxTnAvlAEgUSDLmt, value); } }
        private string _FrCltFxTnAvlAEgUSDLmt;
        public string FrCltFxTnBuyExgBal { get { return _FrCltFxTnBuyExgBal; } set { Set(() => FrCltFxTnBuyExgBal, ref _FrCltFxTnBuyExgBal, value); } }
        private string _FrCltFxTnBuyExgBal;
        public string FrCltFxTnDocCcyCd { get { return _FrCltFxTnDocCcyCd; } set { Set(() => FrCltFxTnDocCcyCd, ref _FrCltFxTnDocCcyCd, value); } }
        private string _FrCltFxTnDocCcyCd;
        public string FrCltFxTnDocAmt { get { return _FrCltFxTnDocAmt; } set { Set(() => FrCltFxTnDocAmt, ref _FrCltFxTnDocAmt, value); } }
        private string _FrCltFxTnDocAmt;
        public string CstAplyBuyExgCODt { get { return _CstAplyBuyExgCODt; } set { Set(() => CstAplyBuyExgCODt, ref _CstAplyBuyExgCODt, value); } }
        private string _CstAplyBuyExgCODt;
        public string ChnlRsrvtnCtrNo { get { return _ChnlRsrvtnCtrNo; } set { Set(() => ChnlRsrvtnCtrNo, ref _ChnlRsrvtnCtrNo, value); } }
        private string _ChnlRsrvtnCtrNo;
        public string EBnkgSetlBsnID { get { return _EBnkgSetlBsnID; } set { Set(() => EBnkgSetlBsnID, ref _EBnkgSetlBsnID, value); } }
        private string _EBnkgSetlBsnID;
        public string SAFEBtchPtsIDDsc { get { return _SAFEBtchPtsIDDsc; } set { Set(() => SAFEBtchPtsIDDsc, ref _SAFEBtchPtsIDDsc, value); } }
        private string _SAFEBtchPtsIDDsc;
        public string SAFEExStUseCd { get { return _SAFEExStUseCd; } set { Set(() => SAFEExStUseCd, ref _SAFEExStUseCd, value); } }
        private string _SAFEExStUseCd;
        public string ExStDtlUseDsc { get { return _ExStDtlUseDsc; } set { Set(() => ExStDtlUseDsc, ref _ExStDtlUseDsc, value); } }
        private string _ExStDtlUseDsc;
        public string Rmrk { get { return _Rmrk; } set { Set(() => Rmrk, ref _Rmrk, value); } }
        private string _Rmrk;
        public string HdlInsID { get { return _HdlInsID; } set { Set(() => HdlInsID, ref _HdlInsID, value); } }
        private string _HdlInsID;
        public string FrCltFxTnArAdtStCd { get { return _FrCltFxTnArAdtStCd; } set { Set(() => FrCltFxTnArAdtStCd, ref _FrCltFxTnArAdtStCd, value); } }
        private string _FrCltFxTnArAdtStCd;
        public string FrCltFxTnExstnStCd { get { return _FrCltFxTnExstnStCd; } set { Set(() => FrCltFxTnExstnStCd, ref _FrCltFxTnExstnStCd, value); } }
        private string _FrCltFxTnExstnStCd;
        public string FrCltFxTnCcy1AccNo { get { return _FrCltFxTnCcy1AccNo; } set { Set(() => FrCltFxTnCcy1AccNo, ref _FrCltFxTnCcy1AccNo, value); } }
        private string _FrCltFxTnCcy1AccNo;
        public string EBnkgAplyRcrdID { get { return _EBnkgAplyRcrdID; } set { Set(() => EBnkgAplyRcrdID, ref _EBnkgAplyRcrdID, value); } }
        private string _EBnkgAplyRcrdID;
        public string EBnkSvArID { get { return _EBnkSvArID; } set { Set(() => EBnkSvArID, ref _EBnkSvArID, value); } }
        private string _EBnkSvArID;
        /// <summary>
        /// Assigning equal text again, for example "abc" after "abc", raises no event even if it is
        /// a different string instance, because Set compares values with the default equality
        /// comparer before assigning.
        /// </summary>
        public string MdfCnt { get { return _MdfCnt; } set { Set(() => MdfCnt, ref _MdfCnt, value); } }
        private string _MdfCnt;
        public string IPNm { get { return _IPNm; } set { Set(() => IPNm, ref _IPNm, value); } }
        private string _IPNm;
        public string AdtTrID { get { return _AdtTrID; } set { Set(() => AdtTrID, ref _AdtTrID, value); } }
        private string _AdtTrID;
        public string ChnlLrgClssCd { get { return _ChnlLrgClssCd; } set { Set(() => ChnlLrgClssCd, ref _ChnlLrgClssCd, value); } }
        private string _ChnlLrgClssCd;
        public string ChnlSmlCgyCd { get { return _ChnlSmlCgyCd; } set { Set(() => ChnlSmlCgyCd, ref _ChnlSmlCgyCd, value); } }
        private string _ChnlSmlCgyCd;
        public string ChnlTpCd { get { return _ChnlTpCd; } set { Set(() => ChnlTpCd, ref _ChnlTpCd, value); } }
        private string _ChnlTpCd;

        /// <summary>
        /// The setter notifies only when a different list reference is assigned. Adding, removing
        /// or replacing AttachFile items inside the existing list raises no PropertyChanged, since
        /// List&lt;T&gt; has no change notification, so reassign the list to refresh bindings.
        /// </summary>
        public List<AttachFile> GROUP { get { return _GROUP; } set { Set(() => GROUP, ref _GROUP, value); } }
        /// <summary>
        /// Starts as null until a list is assigned, so readers must check for null before
        /// iterating.
        /// </summary>
        private List<AttachFile> _GROUP;
    }
}
