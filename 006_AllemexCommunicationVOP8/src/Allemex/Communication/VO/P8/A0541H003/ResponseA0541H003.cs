using System;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H003
{
    /// <summary>
    /// Reply body for one bond auction setup, read by the client screen to show a bid form and
    /// check a bid against its limits and increments.
    /// </summary>
    public class ResponseA0541H003 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 채권입찰투자설정ID
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 입찰투자진행상태코드
        /// </summary>
        public string BidInvAncStCd { get; set; }
        /// <summary>
        /// 채권코드
        /// </summary>
        public string BondCd { get; set; }
        /// <summary>
        /// 채권약축명
        /// </summary>
        public string BondShrtNm { get; set; }
        /// <summary>
        /// 채권전체명
        /// </summary>
        public string BondFullNm { get; set; }
        /// <summary>
        /// 채권유형코드 
        /// 8:중 - 13:통 
        /// </summary>
        public string BondTpCd { get; set; }
        /// <summary>
        /// 발행기관약축명
        /// </summary>
        public string IssuInstShrtNm { get; set; }
        /// <summary>
        /// 발행기관명
        /// </summary>
        public string IssuInstNm { get; set; }
        /// <summary>
        /// 발행사ID
        /// </summary>
        public string IssuInsID { get; set; }
        /// <summary>
        /// 입찰투자일자
        /// </summary>
        public string BidInvDt { get; set; }
        /// <summary>
        /// 입찰시작시간
        /// </summary>
        public string BidStTm { get; set; }
        /// <summary>
        /// 입찰종료시간
        /// </summary>
        public string BidEdTm { get; set; }
        /// <summary>
        /// 지급일
        /// </summary>
        public string PyMnyDt { get; set; }
        /// <summary>
        /// 발행시작일자
        /// </summary>
        public string IssuStDt { get; set; }
        /// <summary>
        /// 상환일자(가치소멸일)
        /// </summary>
        public string ValDt { get; set; }
        /// <summary>
        /// 만기일자
        /// </summary>
        public string ExDat { get; set; }
        /// <summary>
        /// 발행회차
        /// </summary>
        public string IssuNum { get; set; }
        /// <summary>
        /// 잔존연구개월(상환일자-입찰투자일)
        /// </summary>
        public string TrmYr { get; set; }
        /// <summary>
        /// 잔존일수(상환일자-입찰투자일)
        /// </summary>
        public string TrmDys { get; set; }
        /// <summary>
        /// 잔존기간(잔존년수/365)
        /// </summary>
        public string RsdTrm { get; set; }
        /// <summary>
        /// 입찰투자객체방식코드
        /// </summary>
        public string BidInvObjMtdCd { get; set; }
        /// <summary>
        /// 입찰투자방식코드 
        /// 01:Dutch 
        /// 02:Single price
        /// </summary>
        public string BidInvMtdCd { get; set; }
        /// <summary>
        /// 표면이율 
        /// DB필드명 : less_defra
        /// </summary>
        public string FcIntRt { get; set; }
        /// <summary>
        /// 발행금리  - 파생결합사채에 해당함
        /// </summary>
        public string IssuCmsnRate { get; set; }
        /// <summary>
        /// 최종일자 
        /// (=최종 수정된 일자)
        /// </summary>
        public string LstDt { get; set; }
        /// <summary>
        /// 시장코드
        /// </summary>
        public string MktCd { get; set; }
        /// <summary>
        /// 원화시장이율유형코드  
        /// </summary>
        public string FnMktIntRtTpCd { get; set; }
        /// <summary>
        /// 입찰투자기준이자율약축명코드  
        /// </summary>
        public string BidInvBsIRtShrtNmCd { get; set; }
        /// <summary>
        /// 기준이자율  
        /// 8:중표이율 
        /// 13:통단리 
        /// </summary>
        public string BsIRt { get; set; }
        /// <summary>
        /// 연이자지급횟수  
        /// 8: 이표횟수 
        /// 13: 연내 이자지급횟수 
        /// </summary>
        public string YrIntPymtCnt { get; set; }
        /// <summary>
        /// 공모채발행사히스토리기록여부(임시발행조건여부?) 
        /// </summary>
        public string BondInIsuIssuRcrdInd { get; set; }
        /// <summary>
        /// CRS시장구분 
        /// </summary>
        public string CrsMktInd { get; set; }
        /// <summary>
        /// 재매입여부
        /// </summary>
        public string RcmmInd { get; set; }
        /// <summary>
        /// 입찰투자셋팅여부
        /// </summary>
        public string BidScopStInd { get; set; }
        /// <summary>
        /// 세율 (Q)
        /// </summary>
        public string TaxRate { get; set; }
        /// <summary>
        /// 주인수승인업자
        /// </summary>
        public string MainRsplTrdrID { get; set; }
        /// <summary>
        /// 주인수승인업자명
        /// </summary>
        public string MainRsplTrdrNm { get; set; }
        /// <summary>
        /// 사채청약 > 담당자연락처(Q)(2018-04-27)
        /// </summary>
        public string CtcPsnTel { get; set; }
        /// <summary>
        /// 사채청약 > 입금시간대(Q)(2018-04-27)
        /// </summary>
        public string StmTm { get; set; }
        /// <summary>
        /// 사채청약 > 계좌번호(Q)(2018-04-27)
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }
        /// <summary>
        /// 입찰투자가격충분대기시간seconds
        /// </summary>
        public string BidInvCtOfWaitTm { get; set; }
        /// <summary>
        /// 이자율일정코드
        /// </summary>
        public string IntRtSchdlCd { get; set; }
        /// <summary>
        /// 거래수량(금액)단위코드
        /// E0006002 : 천만원 단위
        /// E0006005 : 만원 단위
        /// E0006006 : 백만원 단위
        /// E0006007 : 십만원 단위
        /// E0006008 : 억원 단위
        /// E0006009 : 원 단위
        /// E0006010 : 천원 단위
        /// E0006011 : 백원 단위
        /// E0006012 : 십원 단위
        /// </summary>
        public string TxnNumUnCd { get; set; }
        /// <summary>
        /// 입찰단위코드
        /// </summary>
        public string BidUnCd { get; set; }
        /// <summary>
        /// 입찰치제한여부(수량,금액)
        /// </summary>
        public string BidCNTRstInd { get; set; }
        /// <summary>
        /// 입찰시작값
        /// </summary>
        public string BegBdVal { get; set; }
        /// <summary>
        /// 입찰시작가격(Q)
        /// </summary>
        public string BegInMrgVal { get; set; }
        /// <summary>
        /// 입찰스프레드값
        /// </summary>
        public string BdSpLnVal { get; set; }
        /// <summary>
        /// 입찰시작스프레드값
        /// </summary>
        public string InMrgSpLnVal { get; set; }
        /// <summary>
        /// 입찰수(= 입찰치수)
        /// </summary>
        public string BdNum { get; set; }
        /// <summary>
        /// 응찰상한값
        /// </summary>
        public string BdUpLmVal { get; set; }
        /// <summary>
        /// 응찰하한값
        /// </summary>
        public string BdLwrLmtVal { get; set; }
        /// <summary>
        /// 최소수익률 (Q) 
        /// </summary>
        public string LwstYldRto { get; set; }
        /// <summary>
        /// 최대수익률 (Q) 
        /// </summary>
        public string HgstYldRto { get; set; }
        /// <summary>
        /// 발행최고유효응찰수
        /// </summary>
        public string IssuHgstVldBidNum { get; set; }
        /// <summary>
        /// 발행최고유효응찰금액 (Q) 
        /// issuHgstVldBidAmt 맞는듯.
        /// </summary>
        public string IssuPerHgstBidNum { get; set; }
        /// <summary>
        /// 발행최저유효응찰수
        /// </summary>
        public string IssuLwstPerBidNum { get; set; }
        /// <summary>
        /// 부가발행입찰투자상태유무(Y:부가발생가능, N:부가발행불가능)
        /// </summary>
        public string AdlFldStInd { get; set; }
        /// <summary>
        /// 부가발행입찰투자시작시간
        /// </summary>
        public string AddtIssuBidInvStTm { get; set; }
        /// <summary>
        /// 부가발행입찰투자종료시간
        /// </summary>
        public string AddtIssuBidInvEdTm { get; set; }
        /// <summary>
        /// 부가발행최고유효응찰수
        /// </summary>
        public string AdlFldHgstVldBidNum { get; set; }
        /// <summary>
        /// 부가발행최고유효응찰금액 (Q) 
        /// </summary>
        public string AdlFldPerHgstBidNum { get; set; }
        /// <summary>
        /// 부가발행최저유효응찰금액(Q)
        /// </summary>
        public string AdlFldPerLwstBidNum { get; set; }
        /// <summary>
        /// 부가발행입찰값
        /// </summary>
        public string AddtIssuBdVal { get; set; }
        /// <summary>
        /// 건수(= 입찰건수)
        /// </summary>
        public string CntNum { get; set; }
        /// <summary>
        /// 거래금액시세
        /// </summary>
        public string TxnAmtQot { get; set; }
        /// <summary>
        /// 단위호가혼합거래여부
        /// </summary>
        public string Lvl1HlfUwrtCanTxnInd { get; set; }
        /// <summary>
        /// 종목코드그룹(DB필드명 tsptn_cd)
        /// </summary>
        public List<TsInstCdVo> TsInstCdGrp { get; set; }
        /// <summary>
        /// 공통파라미터 기본값 VO(DB필드명 commParmDfaltVO)
        /// </summary>
        public string ParmDfaltVal { get; set; }
    }
}
