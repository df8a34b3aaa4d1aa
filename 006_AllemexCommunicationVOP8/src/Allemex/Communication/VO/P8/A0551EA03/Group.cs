/*
 * Describes one row of the A0551EA03 query result as a flat set of string properties, each a
 * private field with a pass-through get/set. Amounts, dates, codes and IDs are all kept as text,
 * so the class does no parsing, rounding or validation and returns exactly what was assigned, null
 * included. Nine of its property names also appear on RequestA0551EA03, and ResponseA0551EA03
 * holds these rows in a list.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA03
{
    /// <summary>
    /// FX거래_조회_조회리스트
    /// </summary>
    public class Group
    {	
        // FX거래APM
        private string fxTnARID;
        /// <summary>
        /// FX거래APM
        /// </summary>
        public string FxTnARID
        {
            get { return this.fxTnARID; }
            set { this.fxTnARID = value; }
        }
        // FX처리변경코드
        private string fxPrcDetrModCd;
        /// <summary>
        /// FX처리변경코드
        /// </summary>
        public string FXPrcDetrModCd
        {
            // The property is spelled FXPrcDetrModCd over the field fxPrcDetrModCd, and
            // RequestA0551EA03 uses the same property spelling, so any rename should touch both
            // classes.
            get { return this.fxPrcDetrModCd; }
            set { this.fxPrcDetrModCd = value; }
        }
        // FR외국환FX거래다리금액특징코드
        private string frCltFxTnDlFndsCharCd;
        /// <summary>
        /// FR외국환FX거래다리금액특징코드
        /// </summary>
        public string FrCltFxTnDlFndsCharCd
        {
            get { return this.frCltFxTnDlFndsCharCd; }
            set { this.frCltFxTnDlFndsCharCd = value; }
        }
        // 통화쌍영문약식명
        private string ccyPairEngShtNm;
        /// <summary>
        /// 통화쌍영문약식명
        /// </summary>
        public string CcyPairEngShtNm
        {
            get { return this.ccyPairEngShtNm; }
            set { this.ccyPairEngShtNm = value; }
        }
        // 외국환영업시장구분코드
        private string fnMktBsnTpCd;
        /// <summary>
        /// 외국환영업시장구분코드
        /// </summary>
        public string FnMktBsnTpCd
        {
            get { return this.fnMktBsnTpCd; }
            set { this.fnMktBsnTpCd = value; }
        }
        // FR외국환FX거래1다리금액
        private string frCltFxTnCcy1DstlAmt;
        /// <summary>
        /// FR외국환FX거래1다리금액
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            // The two leg amounts are strings, so a value such as "1000.50" comes back exactly as
            // set. Nothing here converts, sums or compares them, so any arithmetic needs the
            // caller to parse them first.
            get { return this.frCltFxTnCcy1DstlAmt; }
            set { this.frCltFxTnCcy1DstlAmt = value; }
        }
        // FR외국환FX거래2다리금액
        private string frCltFxTnCcy2DstlAmt;
        /// <summary>
        /// FR외국환FX거래2다리금액
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            get { return this.frCltFxTnCcy2DstlAmt; }
            set { this.frCltFxTnCcy2DstlAmt = value; }
        }
        // 외국통화기준환전결제금액
        private string exgSetlFrnCyAmt;
        /// <summary>
        /// 외국통화기준환전결제금액
        /// </summary>
        public string ExgSetlFrnCyAmt
        {
            // ExgSetlFrnCyAmt and ExgSetlCNYAmt are also stored as independent text, so setting
            // one never recalculates the other.
            get { return this.exgSetlFrnCyAmt; }
            set { this.exgSetlFrnCyAmt = value; }
        }
        // 원화기준환전결제금액
        private string exgSetlCNYAmt;
        /// <summary>
        /// 원화기준환전결제금액
        /// </summary>
        public string ExgSetlCNYAmt
        {
            get { return this.exgSetlCNYAmt; }
            set { this.exgSetlCNYAmt = value; }
        }
        // 외국환판매매입구분코드
        private string fnMkTnDrcCd;
        /// <summary>
        /// 외국환판매매입구분코드
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return this.fnMkTnDrcCd; }
            set { this.fnMkTnDrcCd = value; }
        }
        // 일자
        private string txnDt;
        /// <summary>
        /// 일자
        /// </summary>
        public string TxnDt
        {
            // TxnDt, ExpDt and ExRtInptDt are all plain strings, so no date format is checked and
            // an empty or malformed value is kept as is.
            get { return this.txnDt; }
            set { this.txnDt = value; }
        }
        // 승인상태코드
        private string aprvStCd;
        /// <summary>
        /// 승인상태코드
        /// </summary>
        public string AprvStCd
        {
            get { return this.aprvStCd; }
            set { this.aprvStCd = value; }
        }
        // 업무지시차기담당자ID
        private string wrkOrdrNextPcsgPsnID;
        /// <summary>
        /// 업무지시차기담당자ID
        /// </summary>
        public string WrkOrdrNextPcsgPsnID
        {
            // WrkOrdrNextPcsgPsnID and NxtStepPcsgStffNm are separate fields, and assigning one
            // neither fills in nor clears the other.
            get { return this.wrkOrdrNextPcsgPsnID; }
            set { this.wrkOrdrNextPcsgPsnID = value; }
        }
        // 다음단계처리직원명
        private string nxtStepPcsgStffNm;
        /// <summary>
        /// 다음단계처리직원명
        /// </summary>
        public string NxtStepPcsgStffNm
        {
            get { return this.nxtStepPcsgStffNm; }
            set { this.nxtStepPcsgStffNm = value; }
        }
        // FR외국환외환거래PD유형코드
        private string frCltFxTnPDTpCd;
        /// <summary>
        /// FR외국환외환거래PD유형코드
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get { return this.frCltFxTnPDTpCd; }
            set { this.frCltFxTnPDTpCd = value; }
        }
        // 상품일련번호
        private string pdID;
        /// <summary>
        /// 상품일련번호
        /// </summary>
        public string PDID
        {
            get { return this.pdID; }
            set { this.pdID = value; }
        }
        // 거래신청아이디
        private string txnTrID;
        /// <summary>
        /// 거래신청아이디
        /// </summary>
        public string TxnTrID
        {
            // TxnTrID, RvwTrID and AhnTrID are three separate string IDs. No ordering or
            // uniqueness is enforced between them, so the same value may be set on all three.
            get { return this.txnTrID; }
            set { this.txnTrID = value; }
        }
        // 검토거래신청아이디
        private string rvwTrID;
        /// <summary>
        /// 검토거래신청아이디
        /// </summary>
        public string RvwTrID
        {
            get { return this.rvwTrID; }
            set { this.rvwTrID = value; }
        }
        // 승인거래신청아이디
        private string ahnTrID;
        /// <summary>
        /// 승인거래신청아이디
        /// </summary>
        public string AhnTrID
        {
            get { return this.ahnTrID; }
            set { this.ahnTrID = value; }
        }
        // 만기기간
        private string trmOfVld;
        /// <summary>
        /// 만기기간
        /// </summary>
        public string TrmOfVld
        {
            // TrmOfVld and ExpDt are stored separately, so nothing here derives one from the other
            // or keeps the two consistent.
            get { return this.trmOfVld; }
            set { this.trmOfVld = value; }
        }
        // 만기일자
        private string expDt;
        /// <summary>
        /// 만기일자
        /// </summary>
        public string ExpDt
        {
            get { return this.expDt; }
            set { this.expDt = value; }
        }
        // 환율입력일자
        private string exRtInptDt;
        /// <summary>
        /// 환율입력일자
        /// </summary>
        public string ExRtInptDt
        {
            get { return this.exRtInptDt; }
            set { this.exRtInptDt = value; }
        }
        // 외국환거래문서구분코드
        private string fxTnPpsCd;
        /// <summary>
        /// 외국환거래문서구분코드
        /// </summary>
        public string FxTnPpsCd
        {
            get { return this.fxTnPpsCd; }
            set { this.fxTnPpsCd = value; }
        }
    }
}
