using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551EA10
{
    /// <summary>
    /// 마진콜 대상기관 FX스왑거래 대고객발생STP 12.일)원화매각이종통화매입 이벤트전문(수신) Request Module
    /// Created by MSGModuleGenerator 1.0 
    /// </summary>
    public class RequestA0551EA10 : Allemex.Communication.Msg.RequestMsgBodyEntity
    {   /// <summary>
            /// CustID
             ///<para>Format : [X]11</para>
             ///<para>변수의 사이즈:11</para>
             ///<para>업체ID</para>
             ///</summary>
        public string CstID { set ; get ; }
        
        /// <summary>
            /// IPName
             ///<para>Format : [X]30</para>
             ///<para>변수의 사이즈:30</para>
             ///<para>IP명</para>
             ///</summary>
        public string IPNm { set ; get ; }
        
        /// <summary>
            /// FnMkBsnTpCd
             ///<para>Format : [9]6</para>
             ///<para>변수의 사이즈:6</para>
             ///<para>거래소업무유형코드</para>
             ///</summary>
        public string FnMktBsnTpCd { set ; get ; }
        
        /// <summary>
            /// FnMkTnDrcCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>거래소거래방향코드</para>
             ///</summary>
        public string FnMkTnDrcCd { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnPDTpCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>외화대고객거래상품유형코드</para>
             ///</summary>
        public string FrCltFxTnPDTpCd { set ; get ; }
        
        /// <summary>
            /// CcyPairEngShtNm
             ///<para>Format : [X]21</para>
             ///<para>변수의 사이즈:21</para>
             ///<para>통화쌍영문약명</para>
             ///</summary>
        public string CcyPairEngShtNm { set ; get ; }
        
        /// <summary>
            /// CmdtyCcyCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>상품통화코드</para>
             ///</summary>
        public string CmdtyCcyCd { set ; get ; }
        
        /// <summary>
            /// ValCcyCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>가치통화코드</para>
             ///</summary>
        public string ValCcyCd { set ; get ; }
        
        /// <summary>
            /// FXPrcDetrModCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>FX가격결정방식코드</para>
             ///</summary>
        public string FXPrcDetrModCd { set ; get ; }
        
        /// <summary>
            /// TxnTrID
             ///<para>Format : [X]32</para>
             ///<para>변수의 사이즈:32</para>
             ///<para>거래추적ID</para>
             ///</summary>
        public string TxnTrID { set ; get ; }
        
        /// <summary>
            /// AplyEmpeNm
             ///<para>Format : [X]15</para>
             ///<para>변수의 사이즈:15</para>
             ///<para>신청직원명</para>
             ///</summary>
        public string AplyEmpeNm { set ; get ; }
        
        /// <summary>
            /// EMPEIDLANDNM
             ///<para>Format : [X]15</para>
             ///<para>변수의 사이즈:15</para>
             ///<para>EMPEIDLANDNM</para>
             ///</summary>
        public string EMPEIDLANDNM { set ; get ; }
        
        /// <summary>
            /// DstlTxnDdlnCd
             ///<para>Format : [X]6</para>
             ///<para>변수의 사이즈:6</para>
             ///<para>매입거래마감코드</para>
             ///</summary>
        public string DstlTxnDdlnCd { set ; get ; }
        
        /// <summary>
            /// SetlDt
             ///<para>Format : [9]8</para>
             ///<para>변수의 사이즈:8</para>
             ///<para>결제일자</para>
             ///</summary>
        public string SetlDt { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCcy1DstlAmt
             ///<para>Format : [9]13 | Picture : S9(13)V9(6)</para>
             ///<para>변수의 사이즈:13 | 측정단위길이 : 6</para>
             ///<para>외화대고객외화거래통화1매각금액</para>
             ///</summary>
        public string FrCltFxTnCcy1DstlAmt { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnDslCcy1AccNo
             ///<para>Format : [X]35</para>
             ///<para>변수의 사이즈:35</para>
             ///<para>외화대고객외화거래매각통화1계좌번호</para>
             ///</summary>
        public string FrCltFxTnDslCcy1AccNo { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCcy2DstlAmt
             ///<para>Format : [9]13 | Picture : S9(13)V9(6)</para>
             ///<para>변수의 사이즈:13 | 측정단위길이 : 6</para>
             ///<para>외화대고객외화거래통화2매각금액</para>
             ///</summary>
        public string FrCltFxTnCcy2DstlAmt { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnDslCcy2AccNo
             ///<para>Format : [X]35</para>
             ///<para>변수의 사이즈:35</para>
             ///<para>외화대고객외화거래매각통화2계좌번호</para>
             ///</summary>
        public string FrCltFxTnDslCcy2AccNo { set ; get ; }
        
        /// <summary>
            /// Ccy1CshExStCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>통화1현금교환상태코드</para>
             ///</summary>
        public string Ccy1CshExStCd { set ; get ; }
        
        /// <summary>
            /// Ccy2CshExStCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>통화2현금교환상태코드</para>
             ///</summary>
        public string Ccy2CshExStCd { set ; get ; }
        
        /// <summary>
            /// ExgSetlFrnCyAccNo
             ///<para>Format : [X]35</para>
             ///<para>변수의 사이즈:35</para>
             ///<para>교환결제외국통화계좌번호</para>
             ///</summary>
        public string ExgSetlFrnCyAccNo { set ; get ; }
        
        /// <summary>
            /// ExgSetlCNYAccNo
             ///<para>Format : [X]35</para>
             ///<para>변수의 사이즈:35</para>
             ///<para>교환결제CNY계좌번호</para>
             ///</summary>
        public string ExgSetlCNYAccNo { set ; get ; }
        
        /// <summary>
            /// ExgSetlFrnCyAmt
             ///<para>Format : [9]13 | Picture : S9(13)V9(6)</para>
             ///<para>변수의 사이즈:13 | 측정단위길이 : 6</para>
             ///<para>교환결제외국통화금액</para>
             ///</summary>
        public string ExgSetlFrnCyAmt { set ; get ; }
        
        /// <summary>
            /// ExgSetlCNYAmt
             ///<para>Format : [9]13 | Picture : S9(13)V9(6)</para>
             ///<para>변수의 사이즈:13 | 측정단위길이 : 6</para>
             ///<para>교환결제CNY금액</para>
             ///</summary>
        public string ExgSetlCNYAmt { set ; get ; }
        
        /// <summary>
            /// FxBySlDepCshExCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>외환매각입금현금교환코드</para>
             ///</summary>
        public string FxBySlDepCshExCd { set ; get ; }
        
        /// <summary>
            /// FxBySlDrwCshExCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>외환매각출금현금교환코드</para>
             ///</summary>
        public string FxBySlDrwCshExCd { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCstDstlPrc
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>외화대고객외화거래고객매각가격</para>
             ///</summary>
        public string FrCltFxTnCstDstlPrc { set ; get ; }
        
        /// <summary>
            /// ToCusLstPr
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>대고객최종가격</para>
             ///</summary>
        public string ToCusLstPr { set ; get ; }
        
        /// <summary>
            /// SAFETxnID
             ///<para>Format : [X]16</para>
             ///<para>변수의 사이즈:16</para>
             ///<para>SAFE거래ID</para>
             ///</summary>
        public string SAFETxnID { set ; get ; }
        
        /// <summary>
            /// SAFEBtchPtsIDDsc
             ///<para>Format : [X]13</para>
             ///<para>변수의 사이즈:13</para>
             ///<para>SAFE배치처리ID내용</para>
             ///</summary>
        public string SAFEBtchPtsIDDsc { set ; get ; }
        
        /// <summary>
            /// SAFEExStUseCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>SAFE교환상세용도코드</para>
             ///</summary>
        public string SAFEExStUseCd { set ; get ; }
        
        /// <summary>
            /// ExStDtlUseDsc
             ///<para>Format : [X]120</para>
             ///<para>변수의 사이즈:120</para>
             ///<para>교환상세용도내용</para>
             ///</summary>
        public string ExStDtlUseDsc { set ; get ; }
        
        /// <summary>
            /// Rmrk
             ///<para>Format : [X]140</para>
             ///<para>변수의 사이즈:140</para>
             ///<para>비고</para>
             ///</summary>
        public string Rmrk { set ; get ; }
        
        /// <summary>
            /// SmyCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>적요코드</para>
             ///</summary>
        public string SmyCd { set ; get ; }
        
        /// <summary>
            /// StatCdNmDsc
             ///<para>Format : [X]100</para>
             ///<para>변수의 사이즈:100</para>
             ///<para>상태코드명내용</para>
             ///</summary>
        public string StatCdNmDsc { set ; get ; }
        
        /// <summary>
            /// PdOrdTpCd
             ///<para>Format : [9]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>상품주문유형코드</para>
             ///</summary>
        public string PdOrdTpCd { set ; get ; }
        
        /// <summary>
            /// EBnkgBigAmtTxnInd
             ///<para>Format : [9]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>E뱅킹대금거래표시기</para>
             ///</summary>
        public string EBnkgBigAmtTxnInd { set ; get ; }
        
        /// <summary>
            /// MblPhNo
             ///<para>Format : [X]15</para>
             ///<para>변수의 사이즈:15</para>
             ///<para>모빌전화번호</para>
             ///</summary>
        public string MblPhNo { set ; get ; }
        
        /// <summary>
            /// EntrstPrc
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>위탁가격</para>
             ///</summary>
        public string EntrstPrc { set ; get ; }
        
        /// <summary>
            /// StplsEntrstPrc
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>STPLS위탁가격</para>
             ///</summary>
        public string StplsEntrstPrc { set ; get ; }
        
        /// <summary>
            /// LtstMDlPrc
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>최종MD딜가격</para>
             ///</summary>
        public string LtstMDlPrc { set ; get ; }
        
        /// <summary>
            /// BalshrtPcsgTpCd
             ///<para>Format : [X]6</para>
             ///<para>변수의 사이즈:6</para>
             ///<para>Bal S/S(숏) 처리유형코드</para>
             ///</summary>
        public string BalshrtPcsgTpCd { set ; get ; }
        
        /// <summary>
            /// EdDtTm
             ///<para>Format : [9]14</para>
             ///<para>변수의 사이즈:14</para>
             ///<para>종료일시</para>
             ///</summary>
        public string EdDtTm { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnDlFndsCharCd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>외화대고객외화거래달러자금성격코드</para>
             ///</summary>
        public string FrCltFxTnDlFndsCharCd { set ; get ; }
        
        /// <summary>
            /// ExecTpInd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>실행유형표시기</para>
             ///</summary>
        public string ExecTpInd { set ; get ; }
        
        /// <summary>
            /// DrvtInlRskEsrAmt
             ///<para>Format : [9]15 | Picture : S9(15)V9(2)</para>
             ///<para>변수의 사이즈:15 | 측정단위길이 : 2</para>
             ///<para>파생상품내재위험노출금액</para>
             ///</summary>
        public string DrvtInlRskEsrAmt { set ; get ; }
        
        /// <summary>
            /// AccID
             ///<para>Format : [X]14</para>
             ///<para>변수의 사이즈:14</para>
             ///<para>계정ID</para>
             ///</summary>
        public string AccID { set ; get ; }
        
        /// <summary>
            /// CcyCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>통화코드</para>
             ///</summary>
        public string CcyCd { set ; get ; }
        
        /// <summary>
            /// MrgnCshExStCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>총증거금현금교환상태코드</para>
             ///</summary>
        public string MrgnCshExStCd { set ; get ; }
        
        /// <summary>
            /// AvlBal
             ///<para>Format : [9]15 | Picture : S9(15)V9(2)</para>
             ///<para>변수의 사이즈:15 | 측정단위길이 : 2</para>
             ///<para>가용잔액</para>
             ///</summary>
        public string AvlBal { set ; get ; }
        
        /// <summary>
            /// FnMktFrzAmt
             ///<para>Format : [9]15 | Picture : S9(15)V9(2)</para>
             ///<para>변수의 사이즈:15 | 측정단위길이 : 2</para>
             ///<para>거래소동결금액</para>
             ///</summary>
        public string FnMktFrzAmt { set ; get ; }
        
        /// <summary>
            /// FnMktOcpLmt
             ///<para>Format : [9]15 | Picture : S9(15)V9(2)</para>
             ///<para>변수의 사이즈:15 | 측정단위길이 : 2</para>
             ///<para>거래소점유한도</para>
             ///</summary>
        public string FnMktOcpLmt { set ; get ; }
        
        /// <summary>
            /// NxtStepPcsgStffNm
             ///<para>Format : [X]15</para>
             ///<para>변수의 사이즈:15</para>
             ///<para>다음단계처리직원명</para>
             ///</summary>
        public string NxtStepPcsgStffNm { set ; get ; }
        
        /// <summary>
            /// WrkOrdrNextPcsgPsnID
             ///<para>Format : [X]15</para>
             ///<para>변수의 사이즈:15</para>
             ///<para>업무처리지시서다음처리자ID</para>
             ///</summary>
        public string WrkOrdrNextPcsgPsnID { set ; get ; }
        
        /// <summary>
            /// ShrctTnArID
             ///<para>Format : [9]30</para>
             ///<para>변수의 사이즈:30</para>
             ///<para>단기거래영역ID</para>
             ///</summary>
        public string ShrctTnArID { set ; get ; }
        
        /// <summary>
            /// TrmOfVld
             ///<para>Format : [9]5</para>
             ///<para>변수의 사이즈:5</para>
             ///<para>유효기간</para>
             ///</summary>
        public string TrmOfVld { set ; get ; }
        
        /// <summary>
            /// FnMktCstCLCd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>거래소고객CL코드</para>
             ///</summary>
        public string FnMktCstCLCd { set ; get ; }
        
        /// <summary>
            /// PDCLCd
             ///<para>Format : [X]2</para>
             ///<para>변수의 사이즈:2</para>
             ///<para>PDCL코드</para>
             ///</summary>
        public string PDCLCd { set ; get ; }
        
        /// <summary>
            /// AutoSDInd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>자동SD표시기</para>
             ///</summary>
        public string AutoSDInd { set ; get ; }
        
        /// <summary>
            /// GrcPrdInd
             ///<para>Format : [9]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>유예기간표시기</para>
             ///</summary>
        public string GrcPrdInd { set ; get ; }
        
        /// <summary>
            /// FxFwdTxnModCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>FX선도거래유형코드</para>
             ///</summary>
        public string FxFwdTxnModCd { set ; get ; }
        
        /// <summary>
            /// NrEndTxnDdlnCd
             ///<para>Format : [X]6</para>
             ///<para>변수의 사이즈:6</para>
             ///<para>지정가역지정가거래마감코드</para>
             ///</summary>
        public string NrEndTxnDdlnCd { set ; get ; }
        
        /// <summary>
            /// NrEndDlvDt
             ///<para>Format : [9]10</para>
             ///<para>변수의 사이즈:10</para>
             ///<para>지정가역지정가인도일</para>
             ///</summary>
        public string NrEndDlvDt { set ; get ; }
        
        /// <summary>
            /// DstlDlvDt
             ///<para>Format : [9]10</para>
             ///<para>변수의 사이즈:10</para>
             ///<para>매입인도일</para>
             ///</summary>
        public string DstlDlvDt { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCcy1AccNo
             ///<para>Format : [X]35</para>
             ///<para>변수의 사이즈:35</para>
             ///<para>외화대고객외화거래통화1계좌번호</para>
             ///</summary>
        public string FrCltFxTnCcy1AccNo { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCcy2AccNo
             ///<para>Format : [X]35</para>
             ///<para>변수의 사이즈:35</para>
             ///<para>외화대고객외화거래통화2계좌번호</para>
             ///</summary>
        public string FrCltFxTnCcy2AccNo { set ; get ; }
        
        /// <summary>
            /// DrwCshExStCd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>출금현금교환상태코드</para>
             ///</summary>
        public string DrwCshExStCd { set ; get ; }
        
        /// <summary>
            /// DepCshExStCd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>입금현금교환상태코드</para>
             ///</summary>
        public string DepCshExStCd { set ; get ; }
        
        /// <summary>
            /// FxBySlDrwAmt
             ///<para>Format : [9]13 | Picture : S9(13)V9(6)</para>
             ///<para>변수의 사이즈:13 | 측정단위길이 : 6</para>
             ///<para>외환매각출금금액</para>
             ///</summary>
        public string FxBySlDrwAmt { set ; get ; }
        
        /// <summary>
            /// FxBySlDepAmt
             ///<para>Format : [9]13 | Picture : S9(13)V9(6)</para>
             ///<para>변수의 사이즈:13 | 측정단위길이 : 6</para>
             ///<para>외환매각입금금액</para>
             ///</summary>
        public string FxBySlDepAmt { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCstNrEndPrc
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>외화대고객외화거래고객지정가역지정가가격</para>
             ///</summary>
        public string FrCltFxTnCstNrEndPrc { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCstSwpPtNum
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>외화대고객외화거래고객스왑포인트수</para>
             ///</summary>
        public string FrCltFxTnCstSwpPtNum { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnNEFndsCharCd
             ///<para>Format : [X]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>외화대고객외화거래자기앞자금성격코드</para>
             ///</summary>
        public string FrCltFxTnNEFndsCharCd { set ; get ; }
        
        /// <summary>
            /// SrcTxnID
             ///<para>Format : [X]13</para>
             ///<para>변수의 사이즈:13</para>
             ///<para>원천거래ID</para>
             ///</summary>
        public string SrcTxnID { set ; get ; }
        
        /// <summary>
            /// FxTnPpsCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>외환거래목적코드</para>
             ///</summary>
        public string FxTnPpsCd { set ; get ; }
        
        /// <summary>
            /// DfltCcyCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>표준통화코드</para>
             ///</summary>
        public string DfltCcyCd { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnDfltPnyAmt
             ///<para>Format : [9]15 | Picture : S9(15)V9(2)</para>
             ///<para>변수의 사이즈:15 | 측정단위길이 : 2</para>
             ///<para>외화대고객외화거래표준납입금액</para>
             ///</summary>
        public string FrCltFxTnDfltPnyAmt { set ; get ; }
        
        /// <summary>
            /// WrntInd
             ///<para>Format : [9]1</para>
             ///<para>변수의 사이즈:1</para>
             ///<para>보증여부</para>
             ///</summary>
        public string WrntInd { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnAplyID
             ///<para>Format : [X]15</para>
             ///<para>변수의 사이즈:15</para>
             ///<para>외화대고객외화거래신청자ID</para>
             ///</summary>
        public string FrCltFxTnAplyID { set ; get ; }
        
        /// <summary>
        /// wrntInf
         ///<para>List name: wrntInf</para>
         ///<para>Max Length: 10</para>
         ///</summary>
        public List<WrntInf> wrntInf { get; set; }
        
        /// <summary>
            /// AvlLmtCcyCd
             ///<para>Format : [X]3</para>
             ///<para>변수의 사이즈:3</para>
             ///<para>가용한도통화코드</para>
             ///</summary>
        public string AvlLmtCcyCd { set ; get ; }
        
        /// <summary>
            /// AvlAmt
             ///<para>Format : [9]15 | Picture : S9(15)V9(2)</para>
             ///<para>변수의 사이즈:15 | 측정단위길이 : 2</para>
             ///<para>가용금액</para>
             ///</summary>
        public string AvlAmt { set ; get ; }
        
        /// <summary>
            /// SltvTmDt
             ///<para>Format : [X]10</para>
             ///<para>변수의 사이즈:10</para>
             ///<para>상대방시점일자</para>
             ///</summary>
        public string SltvTmDt { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnExnRsn
             ///<para>Format : [X]120</para>
             ///<para>변수의 사이즈:120</para>
             ///<para>외화대고객외화거래예외사유</para>
             ///</summary>
        public string FrCltFxTnExnRsn { set ; get ; }
        
        /// <summary>
            /// FrCltFxTnCstTlrnNVal
             ///<para>Format : [9]11 | Picture : S9(8)V9(3)</para>
             ///<para>변수의 사이즈:11 | 측정단위길이 : 3</para>
             ///<para>외화대고객외화거래고객허용손실값</para>
             ///</summary>
        public string FrCltFxTnCstTlrnNVal { set ; get ; }
        

        /// <summary>
	    /// Created by MSGModuleGenerator 1.0
	    /// </summary>
        public RequestA0551EA10() : base()
	    {
	    }
    }
}
