using System;
using Allemex.Communication.VO.P8.A0551R401;

namespace Allemex.Communication.VO.P8.A0551R412
{
    /// <summary>
    /// 국내카드사업자 Object-그룹명 : 국내카드사업자 필드 그룹
    /// </summary>
    public class FrCltIntRtWkCldGRP
    {
        /// <summary>
        /// 종류구분 Char 1
        /// </summary>
        public string PySdDrwSdInd { get; set; }
        /// <summary>
        /// 카드ID Char 10
        /// </summary>
        public string DrvtWkCldID { get; set; }
        /// <summary>
        /// 법인구분코드 Char 2
        /// </summary>
        public string DrvtWkCldUseTpCd { get; set; }
    }

    /// <summary>
    /// 파일 전송 스킴 FrCltIntRtRateFlowDoc
    /// </summary>
    public class FrCltIntRtRateFlowDoc
    {
        /// <summary>
        /// 업로드후파일명 Char 50
        /// </summary>
        public string FileRteNm { get; set; }
        /// <summary>
        /// 원본파일명 Char 60
        /// </summary>
        public string AtchFileNm { get; set; }
    }

    /// <summary>
    /// Object Name : 전자수수료 Object Group Name : 수수료 필드 (반복 : 10회)
    /// </summary>
    public class FrCltIntRtEpsGRP
    {
        /// <summary>
        /// 전자수수료일련번호 Char 8
        /// </summary>
        public string EpsSN { get; set; }
        /// <summary>
        /// 부담자구분코드 Char 2
        /// </summary>
        public string CostDrcCd { get; set; }
        /// <summary>
        /// 대금결제일 Char 8
        /// </summary>
        public string PymDt { get; set; }
        /// <summary>
        /// 청구통화코드 Char 3
        /// </summary>
        public string CostCcyCd { get; set; }
        /// <summary>
        /// 전자수수료금액 Char 18
        /// </summary>
        public string EpnsAmt { get; set; }
        /// <summary>
        /// 청구구분코드 Char 2
        /// </summary>
        public string CostTpCd { get; set; }
        /// <summary>
        /// 비고 Char 25
        /// </summary>
        public string Rmrk { get; set; }
    }

    /// <summary>
    /// Object-그룹명 : 내국신용장정보 필드 그룹
    /// </summary>
    public class FrCltInRtInCltInfGRP
    {
        /// <summary>
        /// 용역제공통화코드 Char 3 
        /// </summary>
        public string RlPrfCcyCd { get; set; }
        /// <summary>
        /// 용역제공금액 Char 18
        /// </summary>
        public string RlPrfAmt { get; set; }
        /// <summary>
        /// 내국신용장적격이전통화코드 Char 3 
        /// </summary>
        public string InlQlfdFncPlgCcyCd { get; set; }
        /// <summary>
        /// 매입조건내국신용장적격이전비율 Numeric 18 (8,9) 
        /// </summary>
        public string AfCvInlQlfdFncPlgPrc { get; set; }
        /// <summary>
        /// 내국신용장적격이전면제비율 Numeric 18 (8,9) 
        /// </summary>
        public string InlQlfdFncPDExmptPctg { get; set; }
        /// <summary>
        /// 공제면제적격이전금액 Char 18 
        /// </summary>
        public string DdcnExmptAfSPQFPlgAmt { get; set; }
        /// <summary>
        /// 실제지급적격이전금액 Char 18 
        /// </summary>
        public string ActPyQlfdFncPlgSAmt { get; set; }
    }

    /// <summary>
    /// Object Name : 내국신용장  상세정보 Object Group Name : 내국신용장 거래처 필드 그룹(반복 : 제한 없음)
    /// </summary>
    public class FrCltInRtInCltDtlInfGRP
    {
        /// <summary>
        /// 내국신용장일련번호 Char 8 
        /// </summary>
        public string CltPlgSN { get; set; }
        /// <summary>
        /// 거래처구분코드 Char 2 
        /// </summary>
        public string CltCgyCd { get; set; }
        /// <summary>
        /// 부가세율 Numeric 18 (8,9) 
        /// </summary>
        public string DcnFctr { get; set; }
        /// <summary>
        /// 실제지급적격이전통화코드 Char 3 
        /// </summary>
        public string ActPyQlfdFncPlgCcyCd { get; set; }
        /// <summary>
        /// 실제지급적격이전금액 Char 18 
        /// </summary>
        public string ActPyQlfdFncPlgAmt { get; set; }
        /// <summary>
        /// 현재환율 Numeric 18 (8,9) 
        /// </summary>
        public string CnrtExRt { get; set; }
        /// <summary>
        /// 매입조건적격이전금액 Char 18 
        /// </summary>
        public string AfCvQlfdFncPlgAmt { get; set; }
        /// <summary>
        /// 결제검증여부 Char 1 
        /// </summary>
        public string VldInd { get; set; }
        /// <summary>
        /// 결제통화코드 Char 3 
        /// </summary>
        public string CnvsCcyCd { get; set; }
    }

    /// <summary>
    /// Object Name : 마진가수취신청 Object Group Name : 마진가수취 정보 필드 (반복: 제한 없음)
    /// </summary>
    public class FrCltIntRtMrgnInfGRP
    {
        /// <summary>
        /// 거래처일련번호 Char 8 
        /// </summary>
        public string CltPlgSN { get; set; }
        /// <summary>
        /// 은행계좌번호및계좌명 Char 25 
        /// </summary>
        public string CstAccNoNm { get; set; }
        /// <summary>
        /// 계좌지급정지일련번호 Char 8
        /// </summary>
        public string AcFrzSN { get; set; }
        /// <summary>
        /// 거래내역번호 Char 16 
        /// </summary>
        public string AccID { get; set; }
        /// <summary>
        /// 통화코드 Char 3 
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 거래일련번호 Char 19 
        /// </summary>
        public string TrmDepSeqNo { get; set; }
        /// <summary>
        /// 입금계정특성코드 Char 2 
        /// </summary>
        public string DepAcCharCd { get; set; }
        /// <summary>
        /// 보관외유가증권부호 Char 12 
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// 계좌잔액 Char 18 
        /// </summary>
        public string AcBa { get; set; }
        /// <summary>
        /// 가용잔액 Char 18 
        /// </summary>
        public string AvlBal { get; set; }
        /// <summary>
        /// 외화시장동결금액 Char 18 
        /// </summary>
        public string FnMktFrzAmt { get; set; }
        /// <summary>
        /// 외화시장동결상태코드 Char 2 
        /// </summary>
        public string FnMktFrzStCd { get; set; }
        /// <summary>
        /// 개설은행번호 Char 5 
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// 개설기관명 Char 50 
        /// </summary>
        public string OpAcInsNm { get; set; }
        /// <summary>
        /// 마진계좌상태코드 Char 2 
        /// </summary>
        public string MrgnAccStCd { get; set; }
        /// <summary>
        /// 입금협정ID Char 10 
        /// </summary>
        public string DepArID { get; set; }
    }
}
