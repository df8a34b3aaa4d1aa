namespace Allemex.Communication.VO.P8.A0541H037
{
    /// <summary>
    /// Every property is a string with no validation, so this class enforces no format, range or
    /// required value. Null and empty values pass through unchanged, and any parsing happens in
    /// whatever code reads the record.
    /// </summary>
    public class CstEntrstDstrDlVO
    {
        /// <summary>
        /// With default Newtonsoft.Json settings, each property name becomes its JSON key. Renaming
        /// or reordering properties can break exchange with systems that expect the current names.
        /// </summary>
        public string CstEntrstDstrDlRcrdID { get; set; }
        public string CstNm { get; set; }
        public string CstID { get; set; }
        public string FnMkImtECD { get; set; }
        public string BondFullNm { get; set; }
        /// <summary>
        /// Date-like values are kept as text, so comparisons here are string comparisons, not date
        /// comparisons.
        /// </summary>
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
        /// <summary>
        /// Amounts and rates are also text. Convert them before doing arithmetic, or values will
        /// concatenate or compare character by character.
        /// </summary>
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
        /// <summary>
        /// The first-party and second-party blocks below mirror each other field for field. Change
        /// both together to keep the two parties symmetric.
        /// </summary>
        public string HistRcrdInd { get; set; }
        //첫번째 지급계좌 예금주명
        public string FrPtFndsAccNm { get; set; }
        //첫번째 지급계좌 계좌번호
        public string FrPtFndsAccNo { get; set; }
        //첫번째 청산 예금은행명
        public string FrPtSetlDpBkNm { get; set; }
        //첫번째 청산 예금은행코드
        public string FrPtSetlDepBnkNo { get; set; }
        //첫번째 청산 거래소명
        public string FrPtTsAccNm { get; set; }
        //첫번째 청산 거래소 계정아이디
        public string FrPtTsAccID { get; set; }
        //첫번째 청산 거래소 계정기관코드
        public string FrPtTsInstCd { get; set; }
        //첫번째 청산 법인등록번호
        public string FrPtCstRgstLnd { get; set; }
        //첫번째 청산 우편번호
        public string FrPtZipECD { get; set; }
        //첫번째 청산 대표자명
        public string FrPtEntpOprNm { get; set; }
        //첫번째 청산 전화번호
        public string FrPtWrkTelNo { get; set; }
        //첫번째 청산 FAX번호
        public string FrPtTelCtcModFaxNo { get; set; }
        //두번째 지급계좌 예금주명
        public string SecPtFndsAccNm { get; set; }
        //두번째 지급계좌 계좌번호
        public string SecPtFndsAccNo { get; set; }
        //두번째 청산 예금은행명
        public string SecPtSetlDpBkNm { get; set; }
        //두번째 청산 예금은행코드
        public string SecPtSetlDepBnkNo { get; set; }
        //두번째 청산 거래소명
        public string SecPtTsAccNm { get; set; }
        //두번째 청산 거래소 계정아이디
        public string SecPtTsAccID { get; set; }
        //두번째 청산 거래소 계정기관코드
        public string SecPtTsInstCd { get; set; }
        //두번째 청산 법인등록번호
        public string SecPtCstRgstLnd { get; set; }
        //두번째 청산 우편번호
        public string SecPtZipECD { get; set; }
        //두번째 청산 대표자명
        public string SecPtEntpOprNm { get; set; }
        //두번째 청산 전화번호
        public string SecPtWrkTelNo { get; set; }
        //두번째 청산 FAX번호
        public string SecPtTelCtcModFaxNo { get; set; }
    }
}
