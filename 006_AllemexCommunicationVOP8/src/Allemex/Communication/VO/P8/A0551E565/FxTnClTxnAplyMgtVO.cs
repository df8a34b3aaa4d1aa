namespace Allemex.Communication.VO.P8.A0551E565
{
  using GalaSoft.MvvmLight;
  using Newtonsoft.Json;
  using System.Collections.Generic;

  /// <summary>
  /// 거래 신청 관리 VO
  /// </summary>
  public class FxTnClTxnAplyMgtVO
  {
    /// <summary>
    /// 예약 채널 대분류 코드
    /// </summary>
    public string RsrvtnChnlLrgClssCd { get; set; }

    /// <summary>
    /// 서버인식마크
    /// </summary>
    public string Tms { get; set; }

    /// <summary>
    /// 전자금융 거래 상태 코드
    /// </summary>
    public string EBnkgTxnStCd { get; set; }

    /// <summary>
    /// IP 명
    /// </summary>
    public string IpNm { get; set; }

    /// <summary>
    /// 고객 ID
    /// </summary>
    public string CstID { get; set; }

    /// <summary>
    /// EBank 서비스 이용자 아이디
    /// </summary>
    public string EbnkSvArID { get; set; }

    /// <summary>
    /// 고객 외환 거래 신청 ID
    /// </summary>
    public string FrCltFxTnAplyID { get; set; }

    /// <summary>
    /// 고객 외환 거래 자금 구분 코드
    /// </summary>
    public string FrCltFxTnFndsCharCd { get; set; }

    /// <summary>
    /// 금융 시장 거래 방향 코드
    /// </summary>
    public string FnMkTnDrcCd { get; set; }

    /// <summary>
    /// 금융 시장 업무 유형 코드
    /// </summary>
    public string FnMktBsnTpCd { get; set; }

    /// <summary>
    /// 상품 ID
    /// </summary>
    public string PdID { get; set; }

    /// <summary>
    /// 거래 목적 코드
    /// </summary>
    public string TxnPpsCd { get; set; }

    /// <summary>
    /// 지정 통화 코드
    /// </summary>
    public string CmdtyCcyCd { get; set; }

    /// <summary>
    /// 발행 통화 코드
    /// </summary>
    public string ValCcyCd { get; set; }

    /// <summary>
    /// 고객 외환 거래 통화1 계좌 번호
    /// </summary>
    public string FrCltFxTnCcy1AccNo { get; set; }

    /// <summary>
    /// 고객 외환 거래 통화2 계좌 번호
    /// </summary>
    public string FrCltFxTnCcy2AccNo { get; set; }

    /// <summary>
    /// 고객 외환 거래 결제 통화1 계좌 번호
    /// </summary>
    public string FrCltFxTnDslCcy1AccNo { get; set; }

    /// <summary>
    /// 고객 외환 거래 결제 통화2 계좌 번호
    /// </summary>
    public string FrCltFxTnDslCcy2AccNo { get; set; }

    /// <summary>
    /// 통화 쌍 영문 단축 명
    /// </summary>
    public string CcyPairEngShtNm { get; set; }

    /// <summary>
    /// 고객 외환 거래 통화1 금액
    /// </summary>
    public decimal? FrCltFxTnCcy1Amt { get; set; }

    /// <summary>
    /// 고객 외환 거래 통화2 금액
    /// </summary>
    public decimal? FrCltFxTnCcy2Amt { get; set; }

    /// <summary>
    /// 고객 외환 거래 통화1 결제 금액
    /// </summary>
    public decimal? FrCltFxTnCcy1DstlAmt { get; set; }

    /// <summary>
    /// 고객 외환 거래 통화2 결제 금액
    /// </summary>
    public decimal? FrCltFxTnCcy2DstlAmt { get; set; }

    /// <summary>
    /// 상품 가중 만기 일자
    /// </summary>
    public string PrdWgtExpDt { get; set; }

    /// <summary>
    /// 외환 가격 결정 방식 코드
    /// </summary>
    public string FxPrcDetrModCd { get; set; }

    /// <summary>
    /// 외환 선도 거래 방식 코드
    /// </summary>
    public string FxFwdTxnModCd { get; set; }

    /// <summary>
    /// NR 종료 거래 마감 코드
    /// </summary>
    public string NrEndTxnDdlnCd { get; set; }

    /// <summary>
    /// 결제 거래 마감 코드
    /// </summary>
    public string DstlTxnDdlnCd { get; set; }

    /// <summary>
    /// NR 종료 인도 일자
    /// </summary>
    public string NrEndDlvDt { get; set; }

    /// <summary>
    /// 결제 인도 일자
    /// </summary>
    public string DstlDlvDt { get; set; }

    /// <summary>
    /// 거래 일자
    /// </summary>
    public string TxnDt { get; set; }

    /// <summary>
    /// 거래 시간
    /// </summary>
    public string TxnTm { get; set; }

    /// <summary>
    /// 가치 일자
    /// </summary>
    public string ValDt { get; set; }

    /// <summary>
    /// 결제 일자
    /// </summary>
    public string SetlDt { get; set; }

    /// <summary>
    /// GRC 상품 여부
    /// </summary>
    public string GrcPrdInd { get; set; }

    /// <summary>
    /// 자동 결제 여부
    /// </summary>
    public string AutoSDInd { get; set; }

    /// <summary>
    /// 계정 코드 명 적요 구분 코드
    /// </summary>
    public string StatCdNmSbjCharCd { get; set; }

    /// <summary>
    /// 계정 코드 명 본문 구분 코드
    /// </summary>
    public string StatCdNmSBdyCharCd { get; set; }

    /// <summary>
    /// 외환 거래 신청 송금 사유 식별자
    /// </summary>
    public string SaFETxnID { get; set; }

    /// <summary>
    /// 외환 거래 신청 송금 사유 사용 코드
    /// </summary>
    public string SaFEExStUseCd { get; set; }

    /// <summary>
    /// 송금 사유 상세 활용 설명
    /// </summary>
    public string ExStDtlUseDsc { get; set; }

    /// <summary>
    /// 외환 거래 신청 송금 배치 ID 설명
    /// </summary>
    public string SaFEBtchPtsIDDsc { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    public string Rmrk { get; set; }

    /// <summary>
    /// 적요 코드
    /// </summary>
    public string SmyCd { get; set; }

    /// <summary>
    /// 고객 외환 거래 심사 상태 코드
    /// </summary>
    public string FrCltFxTnArAdtStCd { get; set; }

    /// <summary>
    /// 실행 가격
    /// </summary>
    public decimal? ExecPrc { get; set; }

    /// <summary>
    /// 자금 이체 방법 코드
    /// </summary>
    public string SdMtdCd { get; set; }

    /// <summary>
    /// PB 수수료 통화 코드
    /// </summary>
    public string PdWtFeeCcyCd { get; set; }

    /// <summary>
    /// PB 수수료 금액
    /// </summary>
    public decimal? PdWtFeeAmt { get; set; }

    /// <summary>
    /// PB 수수료 출금 계좌 번호
    /// </summary>
    public string PdWtFeeDrwAccNo { get; set; }

    /// <summary>
    /// 외환 거래 조정 ID
    /// </summary>
    public string FxTnARID { get; set; }

    /// <summary>
    /// 한도 만료 조건 사유 설명
    /// </summary>
    public string LmtExpdtrCndImlStnDsc { get; set; }

    /// <summary>
    /// 적격 금융 상품 면제 비율
    /// </summary>
    public decimal? InlQlfdFncPDExmptPctg { get; set; }

    /// <summary>
    /// 기본 통화 코드
    /// </summary>
    public string DfltCcyCd { get; set; }

    /// <summary>
    /// 고객 외환 거래 위약 금액
    /// </summary>
    public decimal? FrCltFxTnDfltPnyAmt { get; set; }

    /// <summary>
    /// 고객 외환 거래 예외 사유
    /// </summary>
    public string FrCltFxTnExnRsn { get; set; }

    /// <summary>
    /// 만료 데드라인 코드
    /// </summary>
    public string ExnDdlnCd { get; set; }

    /// <summary>
    /// 고객 외환 거래 고객 NR 종료 가격
    /// </summary>
    public decimal? FrCltFxTnCstNrEndPrc { get; set; }

    /// <summary>
    /// 고객 외환 거래 고객 스와프 포인트 수
    /// </summary>
    public decimal? FrCltFxTnCstSwpPtNum { get; set; }

    /// <summary>
    /// 금융 시장 고객 등급 코드
    /// </summary>
    public string FnMktCstCLCd { get; set; }

    /// <summary>
    /// 상품 등급 코드
    /// </summary>
    public string PDCLCd { get; set; }

    /// <summary>
    /// 고객 외환 거래 PT 최대 만기 일자
    /// </summary>
    public string FrCltFXPtLgstExnExDat { get; set; }

    /// <summary>
    /// 유효 마감 일자
    /// </summary>
    public string VldCODt { get; set; }

    /// <summary>
    /// 고객 외환 거래 매입 환전 잔액
    /// </summary>
    public decimal? FrCltFxTnBuyExgBal { get; set; }

    /// <summary>
    /// 반송 설명
    /// </summary>
    public string RetRDsc { get; set; }

    /// <summary>
    /// 접수 시간 설명
    /// </summary>
    public string OprtTmDsc { get; set; }

    /// <summary>
    /// 공제 면제 비율
    /// </summary>
    public decimal? DdcnExmptPct { get; set; }

    /// <summary>
    /// 고객 외환 선도 거래 USD 금액
    /// </summary>
    public decimal? FrCltFxTnFwdCCCUSDAmt { get; set; }

    /// <summary>
    /// PB 실행 유형 코드
    /// </summary>
    public string PdWtExecTpCd { get; set; }

    /// <summary>
    /// 등락 방향 코드
    /// </summary>
    public string RsFlDrcCd { get; set; }

    /// <summary>
    /// 대체 거래 ID
    /// </summary>
    public string AdtTrID { get; set; }

    /// <summary>
    /// 고객 외환 거래 차액 자금 속성 코드
    /// </summary>
    public string FrCltFxTnNEFndsCharCd { get; set; }

    /// <summary>
    /// 고객 외환 거래 출금 자금 속성 코드
    /// </summary>
    public string FrCltFxTnDlFndsCharCd { get; set; }

    /// <summary>
    /// 상대방 PD 명
    /// </summary>
    public string RltvPDNm { get; set; }

    /// <summary>
    /// 변경 PD 명
    /// </summary>
    public string ChmtPdNm { get; set; }

    /// <summary>
    /// 고객 외환 거래 PT 유형 코드
    /// </summary>
    public string FrCltFxTnPDTpCd { get; set; }

    /// <summary>
    /// 외환 거래 신청 마진 구룹
    /// </summary>
    public List<FxTnClTxnAplyMgtMrgnVO> FxTnClTxnAplyMgtMrgnGroup { get; set; }

    /// <summary>
    /// 파일 명 목록
    /// </summary>
    public List<FileNmListVO> FileNmList { get; set; }
  }
}
