using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E663
{
    /// <summary>
    /// 환전조회내역조회응답
    /// </summary>
    public class ResponseA0551E663 : ResponseMsgBodyEntity
    {

		/// <summary>
		/// 멀티 테넌시 식별자
		/// </summary>
		public string MULTITENANCYID { get; set; }

		/// <summary>
		/// JRL_DSTICD
		/// </summary>
		public string FXEtrsTxArID { get; set; }

		/// <summary>
		/// 송금당사환거래상품구분코드
		/// </summary>
		public string FrCltFxTnPDTpCd { get; set; }

		/// <summary>
		/// 송금마감시각코드
		/// </summary>
		public string FnMkTnTpCd { get; set; }

		/// <summary>
		/// 금융거래업무구분코드
		/// </summary>
		public string FnMktBsnTpCd { get; set; }

		/// <summary>
		/// 송금받는사람방향코드
		/// </summary>
		public string FnMkTnDrcCd { get; set; }

		/// <summary>
		/// 사용관계코드
		/// </summary>
		public string UseRelCd { get; set; }

		/// <summary>
		/// 고객ID
		/// </summary>
		public string CstID { get; set; }

		/// <summary>
		/// 입출금구분명_ARR_ATR
		/// </summary>
		public string IPNm { get; set; }

		/// <summary>
		/// 입출금구분코드_ARR_ATR
		/// </summary>
		public string IpArID { get; set; }

		/// <summary>
		/// 카드거래유형코드
		/// </summary>
		public string CpCtTpCd { get; set; }

		/// <summary>
		/// 휴대폰번호
		/// </summary>
		public string MblPhNo { get; set; }

		/// <summary>
		/// 거래저널ID
		/// </summary>
		public string TxnJrnlId { get; set; }

		/// <summary>
		/// 출발지거래마감코드
		/// </summary>
		public string DstlTxnDdlnCd { get; set; }

		/// <summary>
		/// 출발지지급계좌번호
		/// </summary>
		public string DstlDrwAccNo { get; set; }

		/// <summary>
		/// 출발지입금계좌번호
		/// </summary>
		public string DstlDepAccNo { get; set; }

		/// <summary>
		/// 송금당사환거래통화1금액
		/// </summary>
		public string FrCltFxTnCcy1Amt { get; set; }

		/// <summary>
		/// 송금당사환거래통화2금액
		/// </summary>
		public string FrCltFxTnCcy2Amt { get; set; }

		/// <summary>
		/// 통화쌍영문약식명
		/// </summary>
		public string CcyPairEngShtNm { get; set; }

		/// <summary>
		/// 입금통화거래USDCPE약식명
		/// </summary>
		public string DpstCcyExgUSDCPEShtNm { get; set; }

		/// <summary>
		/// 지급통화거래USDCPE약식명
		/// </summary>
		public string DrwCcyExgUSDCPEgShtNm { get; set; }

		/// <summary>
		/// 은행손익통화코드
		/// </summary>
		public string BrPftAndLossCcyCd { get; set; }

		/// <summary>
		/// 고객손익통화코드
		/// </summary>
		public string CstPftAndLossCcyCd { get; set; }

		/// <summary>
		/// 가치통화코드
		/// </summary>
		public string ValCcyCd { get; set; }

		/// <summary>
		/// 상품통화코드
		/// </summary>
		public string CmdtyCcyCd { get; set; }

		/// <summary>
		/// 출발지지급현금환거래소코드
		/// </summary>
		public string DstlDrwCshExStCd { get; set; }

		/// <summary>
		/// 출발지입금현금환거래소코드
		/// </summary>
		public string DstlDpstCshExStCd { get; set; }

		/// <summary>
		/// 송금당사환거래출발지지급통화코드
		/// </summary>
		public string FrCltFxTnDstlDrwCcyCd { get; set; }

		/// <summary>
		/// 송금당사환거래출발지입금통화코드
		/// </summary>
		public string FrCltFxTnDstlDepCcyCd { get; set; }

		/// <summary>
		/// 위탁금액
		/// </summary>
		public string EntrstAmt { get; set; }

		/// <summary>
		/// 거래통화코드
		/// </summary>
		public string TnCcyCd { get; set; }

		/// <summary>
		/// 위탁시세
		/// </summary>
		public string EntrstPrc { get; set; }

		/// <summary>
		/// 거래시세
		/// </summary>
		public string TxnPrc { get; set; }

		/// <summary>
		/// 잔량보충구분코드
		/// </summary>
		public string BalshrtPcsgTpCd { get; set; }

		/// <summary>
		/// 표시시세
		/// </summary>
		public string DsplPrc { get; set; }

		/// <summary>
		/// 포인트차이
		/// </summary>
		public string PntDif { get; set; }

		/// <summary>
		/// 고객수익방법코드
		/// </summary>
		public string CstPrftMtdCd { get; set; }

		/// <summary>
		/// 상태코드명제목부특수문자
		/// </summary>
		public string StatCdNmSbjCharCd { get; set; }

		/// <summary>
		/// 상태코드명본문부특수문자
		/// </summary>
		public string StatCdNmSBdyCharCd { get; set; }

		/// <summary>
		/// SAFE거래ID
		/// </summary>
		public string SAFETxnID { get; set; }

		/// <summary>
		/// SAFE건별포지션ID약식명
		/// </summary>
		public string SAFEBtchPtsIDDsc { get; set; }

		/// <summary>
		/// SAFE예외상세사용코드
		/// </summary>
		public string SAFEExStUseCd { get; set; }

		/// <summary>
		/// 예외상세사용약식명
		/// </summary>
		public string ExStDtlUseDsc { get; set; }

		/// <summary>
		/// 비고
		/// </summary>
		public string Rmrk { get; set; }

		/// <summary>
		/// 식별부호
		/// </summary>
		public string SmyCd { get; set; }

		/// <summary>
		/// 송금당사환거래고객출발지고시시세
		/// </summary>
		public string FrCltFxTnCstDstlPrc { get; set; }

		/// <summary>
		/// 원가출발지고시시세
		/// </summary>
		public string CostDstlPrc { get; set; }

		/// <summary>
		/// 송금당사환거래CSVALDATE시세
		/// </summary>
		public string FrCltFxTnCSValDatePrc { get; set; }

		/// <summary>
		/// 송금당사환거래FXSWAPPOINT차이
		/// </summary>
		public string FrCltFxTnCDslSwpPtNum { get; set; }

		/// <summary>
		/// 원가부동소수점차이
		/// </summary>
		public string CostFltPntDif { get; set; }

		/// <summary>
		/// 현재시세부동소수점차이
		/// </summary>
		public string LstPrFltPntDif { get; set; }

		/// <summary>
		/// 부동소수점범위값
		/// </summary>
		public string FltRngVal { get; set; }

		/// <summary>
		/// GRP내부딜링종합ID
		/// </summary>
		public string GrpInnrDealgInsID { get; set; }

		/// <summary>
		/// FX시세결정방식코드
		/// </summary>
		public string FXPrcDetrModCd { get; set; }

		/// <summary>
		/// FXTN_ARR_ATR
		/// </summary>
		public string FxTnARID { get; set; }

		/// <summary>
		/// 회원3자서비스구분코드
		/// </summary>
		public string FnMkTnSvcECD { get; set; }

		/// <summary>
		/// 은행대규모TXN지시자
		/// </summary>
		public string EBnkgBigAmtTxnInd { get; set; }

		/// <summary>
		/// 회원3자제안구분코드
		/// </summary>
		public string FnMktOfrTpCd { get; set; }

		/// <summary>
		/// 송금당사환거래주문상태코드
		/// </summary>
		public string FrCltFxTnOdrStCd { get; set; }

		/// <summary>
		/// 송금당사환거래MDL상태코드
		/// </summary>
		public string FrCltFxTnMDlStCd { get; set; }

		/// <summary>
		/// 최종시세
		/// </summary>
		public string LtstPrc { get; set; }

		/// <summary>
		/// 시세추적번호
		/// </summary>
		public string PrcTrcNo { get; set; }

		/// <summary>
		/// 달성지시자
		/// </summary>
		public string AchvInd { get; set; }

		/// <summary>
		/// 최초위탁시세점
		/// </summary>
		public string DstnEntrstPrcPnt { get; set; }

		/// <summary>
		/// 도착추적번호
		/// </summary>
		public string CmptTrcNo { get; set; }

		/// <summary>
		/// 기관지역코드
		/// </summary>
		public string OrgInstRgonCd { get; set; }

		/// <summary>
		/// 취급기관ID
		/// </summary>
		public string HdlInsID { get; set; }

		/// <summary>
		/// 인쇄지시자
		/// </summary>
		public string PrtInd { get; set; }

		/// <summary>
		/// 채널유형코드
		/// </summary>
		public string ChnlTpCd { get; set; }

		/// <summary>
		/// 채널대분류코드
		/// </summary>
		public string ChnlLrgClssCd { get; set; }

		/// <summary>
		/// 채널소분류코드
		/// </summary>
		public string ChnlSmlCgyCd { get; set; }

		/// <summary>
		/// 거래추적ID
		/// </summary>
		public string TxnTrID { get; set; }

		/// <summary>
		/// 검토추적ID
		/// </summary>
		public string RvwTrID { get; set; }

		/// <summary>
		/// 승인추적ID
		/// </summary>
		public string AhnTrID { get; set; }

		/// <summary>
		/// 송금당사환거래일자
		/// </summary>
		public string FrCltFxTnDt { get; set; }

		/// <summary>
		/// 송금당사환거래시간
		/// </summary>
		public string FrCltFxTnTm { get; set; }

		/// <summary>
		/// 매입주문유효일자시간
		/// </summary>
		public string PdOrdVldDtTm { get; set; }

		/// <summary>
		/// 수정일자
		/// </summary>
		public string AdtDt { get; set; }

		/// <summary>
		/// 수정시간
		/// </summary>
		public string AdtTm { get; set; }

		/// <summary>
		/// 거래일자
		/// </summary>
		public string TxnDt { get; set; }

		/// <summary>
		/// 거래시간
		/// </summary>
		public string TxnTm { get; set; }

		/// <summary>
		/// LCL연월일
		/// </summary>
		public string LclYrMoDay { get; set; }

		/// <summary>
		/// LCL시분초
		/// </summary>
		public string LclHrGrdScnd { get; set; }

		/// <summary>
		/// TMS
		/// </summary>
		public string Tms { get; set; }

		/// <summary>
		/// 최종수정처리일자
		/// </summary>
		public string LastUdtOprgDay { get; set; }

		/// <summary>
		/// 등록일자
		/// </summary>
		public string RcdDt { get; set; }

		/// <summary>
		/// 최종MDL시세
		/// </summary>
		public string LtstMDlPrc { get; set; }

		/// <summary>
		/// 상태사유
		/// </summary>
		public string StRsn { get; set; }

		/// <summary>
		/// 오류기록항목설명
		/// </summary>
		public string ErrRDsc { get; set; }

		/// <summary>
		/// 매입주문유형코드
		/// </summary>
		public string PdOrdTpCd { get; set; }

		/// <summary>
		/// 만기일자
		/// </summary>
		public string ExpDt { get; set; }

		/// <summary>
		/// 만기시간
		/// </summary>
		public string ExpyTm { get; set; }

		/// <summary>
		/// 송금당사환거래자금특성코드
		/// </summary>
		public string FrCltFxTnDlFndsCharCd { get; set; }

		/// <summary>
		/// 잉여지급현찰금액
		/// </summary>
		public string SrplsDrwAmt { get; set; }

		/// <summary>
		/// 송금당사환거래통화1출발지금액
		/// </summary>
		public string FrCltFxTnCcy1DstlAmt { get; set; }

		/// <summary>
		/// 송금당사환거래통화2출발지금액
		/// </summary>
		public string FrCltFxTnCcy2DstlAmt { get; set; }

		/// <summary>
		/// 실행유형지시자
		/// </summary>
		public string ExecTpInd { get; set; }

		/// <summary>
		/// 계좌ID
		/// </summary>
		public string AccID { get; set; }

		/// <summary>
		/// 통화코드
		/// </summary>
		public string CcyCd { get; set; }

		/// <summary>
		/// 증거금현금환거래소코드
		/// </summary>
		public string MrgnCshExStCd { get; set; }

		/// <summary>
		/// 당사위탁시세
		/// </summary>
		public string StplsEntrstPrc { get; set; }

		/// <summary>
		/// 당사거래시세
		/// </summary>
		public string StplsTxnPrc { get; set; }

		/// <summary>
		/// 당사표시시세
		/// </summary>
		public string StplsDsplPrc { get; set; }

		/// <summary>
		/// 당사포인트차이
		/// </summary>
		public string StplsPntDif { get; set; }

		/// <summary>
		/// 주문MDL유형코드
		/// </summary>
		public string OdrMDlTpCd { get; set; }

		/// <summary>
		/// 출발지전송일자
		/// </summary>
		public string DstlDlvDt { get; set; }

		/// <summary>
		/// 고객MDL시세
		/// </summary>
		public string CstMDlPrc { get; set; }

		/// <summary>
		/// 송금받는사람위탁STLSP포인트차이
		/// </summary>
		public string DstnEntrstStlsPPntDif { get; set; }

		/// <summary>
		/// SET금액
		/// </summary>
		public string SetAmt { get; set; }

		/// <summary>
		/// 송금당사환거래고객TLRNN값
		/// </summary>
		public string FrCltFxTnCstTlrnNVal { get; set; }

        /// <summary>
        /// The empty public parameterless constructor lets a serializer such as Newtonsoft.Json
        /// create the object and then fill each property by name, so keep a parameterless
        /// constructor if other constructors are ever added. Nothing is initialised here, so every
        /// property starts as null, and any field missing from a response stays null rather than
        /// becoming an empty string. Amounts, quoted and booked rates, point differences, dates and
        /// times are all kept as raw text with no parsing or validation in this class. Code that
        /// does arithmetic, compares values or formats dates must therefore parse them itself and
        /// handle null, empty or malformed text on its own side. Renaming a property changes the
        /// name it is matched against when data is filled in by name, so the names must stay as
        /// they are.
        /// </summary>
        public ResponseA0551E663()
        {
        }
    }
}
