/*
 * Holds the body of one response as a flat set of string properties, extending
 * Msg.ResponseMsgBodyEntity. Every property is an auto-implemented get/set string with no
 * conversion or validation, so an unset value stays null and any number or date text is read back
 * exactly as it was assigned.
 */
namespace Allemex.Communication.VO.P8.A0541H037
{
    public class ResponseA0541H037 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// Each property is independent: setting one changes no other, and nothing in this class
        /// requires any of them to be filled.
        /// </summary>
        public string CstEntrstDstrDlRcrdID { get; set; }
        public string CstNm { get; set; }

        public string CstID { get; set; }

        public string FnMkImtECD { get; set; }

        public string BondFullNm { get; set; }

        public string ValDt { get; set; }

        public string ExDat { get; set; }

        public string TrmYr { get; set; }

        public string FnMktIntRtTpCd { get; set; }

        public string IntPymtCnt { get; set; }

        public string YrIntPymtCnt { get; set; }

        public string BondBidInvIssuInfID { get; set; }

        public string IssuNum { get; set; }

        public string BidInvObjMtdCd { get; set; }

        public string BidInvDt { get; set; }

        public string PyMnyDt { get; set; }

        public string FcIntRt { get; set; }

        public string BondInIsuIssuRcrdInd { get; set; }

        public string DstrNum { get; set; }

        public string PyMAmt { get; set; }

        public string FullPrcAmt { get; set; }

        public string DstrEpsRetMtdCd { get; set; }

        public string CostRetPct { get; set; }

        public string BondDstrHdCgAmt { get; set; }

        public string BondStlMeCd { get; set; }

        public string MtSlReHpnInd { get; set; }

        public string WinBidBdVal { get; set; }

        public string WinBidBdPrc { get; set; }

        public string BdEpcPtRate { get; set; }

        public string BidUnCd { get; set; }

        public string TxnNumUnCd { get; set; }

        public string PrimUwrtAgrmNm { get; set; }

        public string HistRcrdInd { get; set; }

        /// <summary>
        /// The FrPt properties form a group of twelve whose suffixes the SecPt group below repeats
        /// one for one. Adding or renaming a field in one group leaves the other unchanged unless
        /// the same edit is made there.
        /// </summary>
        public string FrPtFndsAccNm { get; set; }

        public string FrPtFndsAccNo { get; set; }

        public string FrPtSetlDpBkNm { get; set; }

        public string FrPtSetlDepBnkNo { get; set; }

        public string FrPtTsAccNm { get; set; }

        public string FrPtTsAccID { get; set; }

        public string FrPtTsInstCd { get; set; }

        public string FrPtCstRgstLnd { get; set; }

        public string FrPtZipECD { get; set; }

        public string FrPtEntpOprNm { get; set; }

        public string FrPtWrkTelNo { get; set; }

        public string FrPtTelCtcModFaxNo { get; set; }

        /// <summary>
        /// Mirrors the FrPt group above, suffix for suffix and in the same order.
        /// </summary>
        public string SecPtFndsAccNm { get; set; }

        public string SecPtFndsAccNo { get; set; }

        public string SecPtSetlDpBkNm { get; set; }

        public string SecPtSetlDepBnkNo { get; set; }

        public string SecPtTsAccNm { get; set; }

        public string SecPtTsAccID { get; set; }

        public string SecPtTsInstCd { get; set; }

        public string SecPtCstRgstLnd { get; set; }

        public string SecPtZipECD { get; set; }

        public string SecPtEntpOprNm { get; set; }

        public string SecPtWrkTelNo { get; set; }

        public string SecPtTelCtcModFaxNo { get; set; }

        /// <summary>
        /// BondCd and BondShrtNm come after both party groups, apart from the other Bond properties
        /// near the top.
        /// </summary>
        public string BondCd { get; set; }

        public string BondShrtNm { get; set; }
    }
}
