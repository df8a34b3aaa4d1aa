using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0551R420
{
    /// <summary>
    /// Filter for a ledger export request. Amount, value date, execution date and time fields come
    /// as start and end pairs bounding a range. They are strings, so any ordering or numeric check
    /// must happen before sending, since this class enforces none. HdlInsID and EmpID carry the
    /// same summary, but they are separate fields on the wire and are set independently.
    /// </summary>
    public class RequestA0551R420 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public String CstID { get; set; }
        /// <summary>
        /// 금융시장거래유형코드
        /// </summary>
        public String FnMkTnTpCd { get; set; }
        /// <summary>
        /// 고객금융시장거래식별자-ID번호
        /// </summary>
        public String FrCltFnMkTnARID { get; set; }
        /// <summary>
        /// 금융상품내부ID
        /// </summary>
        public String FnMktInsnID { get; set; }
        /// <summary>
        /// 정상화폐통화코드
        /// </summary>
        public String NmlPnpCcyCd { get; set; }
        /// <summary>
        /// 시작정상화폐금액
        /// </summary>
        public String StrtNmlPnAmt { get; set; }
        /// <summary>
        /// 종료정상화폐금액
        /// </summary>
        public String CtOfNmlPnAmt { get; set; }
        /// <summary>
        /// 거래시작시각
        /// </summary>
        public String TxnBegTm { get; set; }
        /// <summary>
        /// 거래종료시각
        /// </summary>
        public String TxnEdTm { get; set; }
        /// <summary>
        /// 시작가격일자
        /// </summary>
        public String StrtValDt { get; set; }
        /// <summary>
        /// 종료가격일자
        /// </summary>
        public String EndValDt { get; set; }
        /// <summary>
        /// 시작집행일자
        /// </summary>
        public String StrtExDat { get; set; }
        /// <summary>
        /// 종료집행일자
        /// </summary>
        public String EndExDat { get; set; }
        /// <summary>
        /// 금융시장지속상태코드
        /// </summary>
        public String FnMktDrtnStCd { get; set; }
        /// <summary>
        /// 금융시장거래채널코드
        /// </summary>
        public String FnMkTnChnlCd { get; set; }
        /// <summary>
        /// 현지은행거래구분
        /// </summary>
        public String HBBnkTxnInd { get; set; }
        /// <summary>
        /// 처리사원ID
        /// </summary>
        public String HdlInsID { get; set; }
        /// <summary>
        /// 처리사원ID
        /// </summary>
        public String EmpID { get; set; }
        /// <summary>
        /// 거래후상태코드
        /// </summary>
        public String TxnPpsCd { get; set; }
        /// <summary>
        /// 소속기관지역코드
        /// </summary>
        public String OrgInstRgonCd { get; set; }
        /// <summary>
        /// 사원소속기관ID
        /// </summary>
        public String EmpeBlngInsID { get; set; }
        /// <summary>
        /// 거래그룹ID
        /// </summary>
        public String TxnGrpID { get; set; }
    }
}
