using Allemex.Communication.Msg;
using Newtonsoft.Json;


namespace Allemex.Communication.VO.P8.A0551E653
{
    /// <summary>
    /// Response body for the electronic foreign-exchange transfer reply. It derives from
    /// ResponseMsgBodyEntity, so it can be used wherever that base type is expected. No property
    /// carries a JSON attribute, so with Newtonsoft.Json's default settings each property binds to
    /// the JSON key with the same name. Renaming a property therefore changes the key it reads, and
    /// that field then silently stays null. Reading is case-insensitive by default, but writing
    /// uses the exact property name. A key absent from the reply leaves its property null, not
    /// empty, so callers must check for null before trimming or comparing. Every field is a string,
    /// including amounts, limits, dates, times and status codes. Nothing is parsed or range-checked
    /// here, so a malformed amount or date is only caught by whatever code converts it later.
    /// Callers must parse and validate the values themselves. Keep the setters public so the
    /// deserializer can fill the properties.
    /// </summary>
    public class ResponseA0551E653 : ResponseMsgBodyEntity
    {
      
         /// <summary>
        /// 전문종별코드
        /// </summary>
		public string FrCltFnMkTnARID { get; set; }
         /// <summary>
        /// 전문구분코드
        /// </summary>
		public string FrCltFxTnPDTpCd { get; set; }
         /// <summary>
        /// 전자금융실행때문에있음
        /// </summary>
		public string IPNm { get; set; }
         /// <summary>
        /// 전문종류구분
        /// </summary>
		public string FnMkTnDrcCd { get; set; }
         /// <summary>
        /// 전자금융거래한도초과여부
        /// </summary>
		public string EBnkgBigAmtLmtAhnStCd { get; set; }
         /// <summary>
        /// 외환이체금액
        /// </summary>
		public string AplyAmt { get; set; }
         /// <summary>
        /// 전자금융거래한팡속도
        /// </summary>
		public string FnMktSplLmt { get; set; }
         /// <summary>
        /// 거래일자
        /// </summary>
		public string TxnDt { get; set; }
         /// <summary>
        /// 최종변경조작일자
        /// </summary>
		public string LastUdtOprgDay { get; set; }
         /// <summary>
        /// 응답실패설명내용(에러메세지발생시리턴)
        /// </summary>
		public string RetRDsc { get; set; }
         /// <summary>
        /// 환율종류영문약명(강제)
        /// </summary>
		public string CcyPairEngShtNm { get; set; }
         /// <summary>
        /// 상품통화코드(강제)
        /// </summary>
		public string CmdtyCcyCd { get; set; }
         /// <summary>
        /// 가치통화코드(강제)
        /// </summary>
		public string ValCcyCd { get; set; }
         /// <summary>
        /// 고객ID(강제)
        /// </summary>
		public string CstID { get; set; }
         /// <summary>
        /// 만기일자(강제)
        /// </summary>
		public string ExpDt { get; set; }
         /// <summary>
        /// 체널종별코드(강제)
        /// </summary>
		public string ChnlTpCd { get; set; }
         /// <summary>
        /// 체널대분류코드
        /// </summary>
		public string ChnlLrgClssCd { get; set; }
         /// <summary>
        /// 체널소분류코드
        /// </summary>
		public string ChnlSmlCgyCd { get; set; }
         /// <summary>
        /// 신청구성원번호
        /// </summary>
		public string AplCmptNo { get; set; }
         /// <summary>
        /// 전자금융거래고유번호
        /// </summary>
		public string AhnTrID { get; set; }
         /// <summary>
        /// 제공기관거래구분코드
        /// </summary>
		public string FnMkTnTpCd { get; set; }
         /// <summary>
        /// 제공기관업무구분코드
        /// </summary>
		public string FnMktBsnTpCd { get; set; }
         /// <summary>
        /// 거래화폐코드
        /// </summary>
		public string TxnCcyCd { get; set; }
         /// <summary>
        /// 외환E-BANKING이체거래마감코드
        /// </summary>
		public string DstlTxnDdlnCd { get; set; }
         /// <summary>
        /// 외환자금불요입출금문자내용
        /// </summary>
		public string FrCltFxTnFndsCharCd { get; set; }
         /// <summary>
        /// SEB보낸통보메시지제목문자
        /// </summary>
		public string StatCdNmSbjCharCd { get; set; }
         /// <summary>
        /// SEB보낸통보메시지본문문자
        /// </summary>
		public string StatCdNmSBdyCharCd { get; set; }
         /// <summary>
        /// SAFE거래ID
        /// </summary>
		public string SAFETxnID { get; set; }
         /// <summary>
        /// SAFE기록상세사용구분코드
        /// </summary>
		public string SAFEExStUseCd { get; set; }
         /// <summary>
        /// 기본상세사용내용(2000)
        /// </summary>
		public string ExStDtlUseDsc { get; set; }
         /// <summary>
        /// SAFE배치처리ID내용
        /// </summary>
		public string SAFEBtchPtsIDDsc { get; set; }
         /// <summary>
        /// 메모내용
        /// </summary>
		public string Rmrk { get; set; }
         /// <summary>
        /// 요약내용
        /// </summary>
		public string Smyd { get; set; }
         /// <summary>
        /// 거래명
        /// </summary>
		public string Txnm { get; set; }
         /// <summary>
        /// 조작일자
        /// </summary>
		public string AdtDt { get; set; }
         /// <summary>
        /// 조작시간
        /// </summary>
		public string AdtTm { get; set; }
         /// <summary>
        /// 담당자ID(강제)
        /// </summary>
		public string HdlInsID { get; set; }
         /// <summary>
        /// 조작기관관할점코드
        /// </summary>
		public string OrgInstRgonCd { get; set; }
         /// <summary>
        /// 외환조합원DCCY1계좌번호
        /// </summary>
		public string FrCltFxTnDslCcy1AccNo { get; set; }
         /// <summary>
        /// 외환조합원DCCY2계좌번호
        /// </summary>
		public string FrCltFxTnDslCcy2AccNo { get; set; }
         /// <summary>
        /// 외환조합원전환가능상태코드
        /// </summary>
		public string FrCltFxTnPcsgStCd { get; set; }
         /// <summary>
        /// 관할구분코드
        /// </summary>
		public string RgonCgyCd { get; set; }
         /// <summary>
        /// Dealing통화1현금교환상태코드
        /// </summary>
		public string Ccy1CshExStCd { get; set; }
         /// <summary>
        /// Dealing통화2현금교환상태코드
        /// </summary>
		public string Ccy2CshExStCd { get; set; }
         /// <summary>
        /// 휴대폰번호
        /// </summary>
		public string MblPhNo { get; set; }
         /// <summary>
        /// 거래ID
        /// </summary>
		public string TxnTrID { get; set; }
    }
}
