/*
 * Holds the A0551EA03 request body as twelve independent string properties, each backed by a
 * private field with a pass-through get/set and no validation, so any property left unset stays
 * null. Most share their names with properties on Group, while CstID, AplyEmpeNm and MnpltIdr have
 * no counterpart there.
 */
using Allemex.Communication.Msg;

//FX거래_조회 요청 전문
namespace Allemex.Communication.VO.P8.A0551EA03
{
    /// <summary>
    /// DEMT1120_FX거래_조회_요청
    /// </summary>
    public class RequestA0551EA03 : RequestMsgBodyEntity
    {
        // 일자
        private string txnDt;
        /// <summary>
        /// 일자
        /// </summary>
        public string TxnDt
        {
            // TxnDt is a plain string with no format check, so a malformed or empty value is
            // stored as given.
            get { return this.txnDt; }
            set { this.txnDt = value; }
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
        // FX처리변경코드
        private string fxPrcDetrModCd;
        /// <summary>
        /// FX처리변경코드
        /// </summary>
        public string FXPrcDetrModCd
        {
            get { return this.fxPrcDetrModCd; }
            set { this.fxPrcDetrModCd = value; }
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
        // 고객ID
        private string cstID;
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            // CstID has no counterpart on Group, so it cannot be read back from a result row.
            get { return this.cstID; }
            set { this.cstID = value; }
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
        // 거래신청ID
        private string txnTrID;
        /// <summary>
        /// 거래신청ID
        /// </summary>
        public string TxnTrID
        {
            // TxnTrID and FxTnARID are independent, and setting one does not look up or fill in
            // the other.
            get { return this.txnTrID; }
            set { this.txnTrID = value; }
        }
        // 신청직원명
        private string aplyEmpeNm;
        /// <summary>
        /// 신청직원명
        /// </summary>
        public string AplyEmpeNm
        {
            get { return this.aplyEmpeNm; }
            set { this.aplyEmpeNm = value; }
        }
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
        // 최대건수
        private string mnpltIdr;
        /// <summary>
        /// 최대건수
        /// </summary>
        public string MnpltIdr
        {
            // MnpltIdr is a string like the rest, so the class neither converts it to a number nor
            // bounds it. A value of "0", "-5" or "abc" is stored exactly as given, and any limit
            // is up to the code that reads it.
            get { return this.mnpltIdr; }
            set { this.mnpltIdr = value; }
        }
    }
}
