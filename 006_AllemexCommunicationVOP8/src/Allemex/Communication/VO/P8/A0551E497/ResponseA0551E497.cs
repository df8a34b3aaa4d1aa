/*
 * Holds one message body as plain data on a type derived from ResponseMsgBodyEntity. Every field
 * is text except one list of PriceList entries. Each private field has one public property whose
 * getter returns the field and whose setter overwrites it, with no parsing, checking, trimming or
 * defaulting in between. The class declares no field initializers and no constructor, so a new
 * instance reports null for each property until that property is assigned. Codes, identifiers,
 * dates, amounts and rates all stay as the text they were given, so any conversion is left to the
 * code that reads them. The order of assignment does not matter, because no accessor reads or
 * changes any field other than its own.
 */
namespace Allemex.Communication.VO.P8.A0551E497
{
    using System.Collections.Generic;
    using Allemex.Communication.Msg;
    
    
    /// <summary>
    /// 고객 선물환 만기부분
    /// </summary>
    public class ResponseA0551E497 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 파일참조ID
        /// </summary>
        private string pdId;
        
        /// <summary>
        /// 기관총괄지역코드
        /// </summary>
        private string orgInstRgonCd;
        
        /// <summary>
        /// 핸들점포ID
        /// </summary>
        private string hdlInsId;
        
        /// <summary>
        /// 금융시장업무코드
        /// </summary>
        private string fnMktBsnTpCd;
        
        /// <summary>
        /// 금융시장거래종류코드
        /// </summary>
        private string fnMkTnTpCd;
        
        /// <summary>
        /// 거래일자
        /// </summary>
        private string txnDt;
        
        /// <summary>
        /// 고객외환거래거래진행상태코드
        /// </summary>
        private string frCltFxTnPcsgStCd;
        
        /// <summary>
        /// 선행외환거래ARID
        /// </summary>
        private string prItmFxArId;
        
        /// <summary>
        /// 송금외환거래ARID
        /// </summary>
        private string srcFxTnArId;
        
        /// <summary>
        /// 거래ID
        /// </summary>
        private string txnTrId;
        
        /// <summary>
        /// 본점계정거래ID
        /// </summary>
        private string hqAhnTrId;
        
        /// <summary>
        /// 거래Arid
        /// </summary>
        private string shrctTnArId;
        
        /// <summary>
        /// 고객외환거래거래상품구분코드
        /// </summary>
        private string frCltFxTnPdTpCd;
        
        /// <summary>
        /// 통화쌍영문약명
        /// </summary>
        private string ccyPairEngShtNm;
        
        /// <summary>
        /// 상품통화코드
        /// </summary>
        private string cmdtyCcyCd;
        
        /// <summary>
        /// 평가통화코드
        /// </summary>
        private string valCcyCd;
        
        /// <summary>
        /// 금융시장거래구분코드
        /// </summary>
        private string fnMkTnDrcCd;
        
        /// <summary>
        /// 외환선물환거래방식코드
        /// </summary>
        private string fxFwdTxnModCd;
        
        /// <summary>
        /// 유예기간표시
        /// </summary>
        private string grcPrdInd;
        
        /// <summary>
        /// 통화1만기종료거래마감코드
        /// </summary>
        private string nrEndTxnDdlnCd;
        
        /// <summary>
        /// 통화1만기종료거래일
        /// </summary>
        private string nrEndDlvDt;
        
        /// <summary>
        /// 통화2만기종료거래마감코드
        /// </summary>
        private string dstlTxnDdlnCd;
        
        /// <summary>
        /// 통화2만기종료결제일
        /// </summary>
        private string dstlDlvDt;
        
        /// <summary>
        /// 개인고객환율우대자원일자
        /// </summary>
        private string frCltFxTnGrcPrdSdDt;
        
        /// <summary>
        /// 매매기준율일
        /// </summary>
        private string sltvTmDt;
        
        /// <summary>
        /// 개인고객환율우대적용달러금액
        /// </summary>
        private string frCltFxTnCcy1DstlAmt;
        
        /// <summary>
        /// 개인고객환율우대적용원화금액
        /// </summary>
        private string frCltFxTnCcy2DstlAmt;
        
        /// <summary>
        /// 개인고객환율우대응용통화금액
        /// </summary>
        private string frCltFxTnCcy1Amt;
        
        /// <summary>
        /// 개인고객환율우대적용원금
        /// </summary>
        private string frCltFxTnCcy2Amt;
        
        /// <summary>
        /// 개인고객환율우대적용환율
        /// </summary>
        private string frCltFxTnCstDstlPrc;
        
        /// <summary>
        /// 개인고객환율우대적용송금가능금액통화
        /// </summary>
        private string frCltFxTnCstNrEndPrc;
        
        /// <summary>
        /// 개인고객환율우대적용환전가능금액통화
        /// </summary>
        private string frCltFxTnCstSwpPtNum;
        
        /// <summary>
        /// 개인고객선물기간별원화보정율
        /// </summary>
        private string costDstlPrc;
        
        /// <summary>
        /// 개인고객선물기간별달러보정율
        /// </summary>
        private string costNrEndPrc;
        
        /// <summary>
        /// 개인고객선물기간별원가보정율
        /// </summary>
        private string costSwpPtNum;
        
        /// <summary>
        /// 개인고객선물거래결제일가격
        /// </summary>
        private string frCltFxTnCsValDatePrc;
        
        /// <summary>
        /// 개인고객선물거래계약마감일전일원화신뢰도점수
        /// </summary>
        private string frCltFxTnCnEdSwpPtNum;
        
        /// <summary>
        /// 개인고객선물거래계약만기일전이원화신뢰도점수
        /// </summary>
        private string frCltFxTnCDslSwpPtNum;
        
        /// <summary>
        /// 개인고객선물거래변동폭률
        /// </summary>
        private string fltRngVal;
        
        /// <summary>
        /// 거래지급수취코드
        /// </summary>
        private string txnPpsCd;
        
        /// <summary>
        /// 디폴트통화코드
        /// </summary>
        private string dfltCcyCd;
        
        /// <summary>
        /// 개인고객선물비관례통화약정금액
        /// </summary>
        private string frCltFxTnDfltPnyAmt;
        
        /// <summary>
        /// 최초개인고객선물교환율
        /// </summary>
        private string oriFrCltFxTCtSwpPtNum;
        
        /// <summary>
        /// 최초개인고객선물거래시적용된매도율
        /// </summary>
        private string oriFrCltFxTCstSpotPrc;
        
        /// <summary>
        /// 개인고객외환거래맞출판별상태코드
        /// </summary>
        private string frCltFxTnMDlStCd;
        
        /// <summary>
        /// 평가손익금액
        /// </summary>
        private string udoPftAndLossAmt;
        
        /// <summary>
        /// 비고내용
        /// </summary>
        private string rmrk;
        
        /// <summary>
        /// 통화1SDCO일자
        /// </summary>
        private string nrEndSdcoDt;
        
        /// <summary>
        /// 통화2SDCO일자
        /// </summary>
        private string dstlSdcoDt;
        
        /// <summary>
        /// 거래저널ID
        /// </summary>
        private string txnJrnlId;
        
        /// <summary>
        /// 레코더계리자명
        /// </summary>
        private string rcrdIdr;
        
        /// <summary>
        /// 사무소그룹분류코드
        /// </summary>
        private string rgonCgyCd;
        
        /// <summary>
        /// 책임점메시지센터처리내용
        /// </summary>
        private string rspbBrMsgCntrPcsDsc;
        
        /// <summary>
        /// 연장마감코드
        /// </summary>
        private string exnDdlnCd;
        
        /// <summary>
        /// 본지점손익통화코드
        /// </summary>
        private string brPftAndLossCcyCd;
        
        /// <summary>
        /// 업무거래지급수취코드
        /// </summary>
        private string bsnTxnPpsCd;
        
        /// <summary>
        /// 외환거래ARD
        /// </summary>
        private string fxTnArId;
        
        /// <summary>
        /// 외환거래원인ARD
        /// </summary>
        private string fxTnOdrArId;
        
        /// <summary>
        /// 외환가격결정방식코드
        /// </summary>
        private string fxPrcDetrModCd;
        
        /// <summary>
        /// 원장표시코드
        /// </summary>
        private string jrnlInd;
        
        /// <summary>
        /// 검토거래ID
        /// </summary>
        private string rvwTrId;
        
        /// <summary>
        /// 가격리스트정보
        /// </summary>
        private List<PriceList> priceListInfo;
        
        /// <summary>
        /// 고객ID
        /// </summary>
        private string cstId;
        
        /// <summary>
        /// IP명
        /// </summary>
        private string ipNm;
        
        /// <summary>
        /// 계좌잠금가격설정거래지표
        /// </summary>
        private string shrctLockPrcTxnInd;
        
        /// <summary>
        /// 이동전화번호
        /// </summary>
        private string mblPhNo;
        
        /// <summary>
        /// 거래통화코드
        /// </summary>
        private string tnCcyCd;
        
        /// <summary>
        /// 개인고객외환거래환율우대지표
        /// </summary>
        private string frCltExRtCrgInd;
        
        /// <summary>
        /// 파일참조ID
        /// </summary>
        public string PDID
        {
            get
            {
                // Returns the stored text unchanged. On a new instance this is null, because pdId
                // has no initializer and nothing else in this class writes it.
                return this.pdId;
            }
            set
            {
                // Any string is accepted as it is, including null and the empty string. A second
                // assignment replaces the first, so after two sets only the later value remains.
                this.pdId = value;
            }
        }
        
        /// <summary>
        /// 기관총괄지역코드
        /// </summary>
        public string OrgInstRgonCd
        {
            get
            {
                return this.orgInstRgonCd;
            }
            set
            {
                // No length or character check is made, so a code of any width or content is
                // stored. Checking it against allowed code values has to happen before or after
                // this property.
                this.orgInstRgonCd = value;
            }
        }
        
        /// <summary>
        /// 핸들점포ID
        /// </summary>
        public string HdlInsID
        {
            get
            {
                return this.hdlInsId;
            }
            set
            {
                this.hdlInsId = value;
            }
        }
        
        /// <summary>
        /// 금융시장업무코드
        /// </summary>
        public string FnMktBsnTpCd
        {
            get
            {
                // Each code property is independent. Reading FnMktBsnTpCd neither derives nor
                // checks anything against FnMkTnTpCd or FnMkTnDrcCd.
                return this.fnMktBsnTpCd;
            }
            set
            {
                this.fnMktBsnTpCd = value;
            }
        }
        
        /// <summary>
        /// 금융시장거래종류코드
        /// </summary>
        public string FnMkTnTpCd
        {
            get
            {
                return this.fnMkTnTpCd;
            }
            set
            {
                this.fnMkTnTpCd = value;
            }
        }
        
        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt
        {
            get
            {
                // The date stays text and is never parsed, so its format is whatever the setter
                // received. Comparing two such values as strings orders them correctly only when
                // both use the same fixed-width, most-significant-first layout.
                return this.txnDt;
            }
            set
            {
                this.txnDt = value;
            }
        }
        
        /// <summary>
        /// 고객외환거래거래진행상태코드
        /// </summary>
        public string FrCltFxTnPcsgStCd
        {
            get
            {
                return this.frCltFxTnPcsgStCd;
            }
            set
            {
                // Only the status code is stored. This class does not compare it with the amounts,
                // dates or other codes, so those values can disagree without anything here
                // noticing.
                this.frCltFxTnPcsgStCd = value;
            }
        }
        
        /// <summary>
        /// 선행외환거래ARID
        /// </summary>
        public string PrItmFxARID
        {
            get
            {
                return this.prItmFxArId;
            }
            set
            {
                // Setting one identifier does not clear or update any related identifier such as
                // SrcFxTnARID or FxTnARID, so each one must be assigned on its own.
                this.prItmFxArId = value;
            }
        }
        
        /// <summary>
        /// 송금외환거래ARID
        /// </summary>
        public string SrcFxTnARID
        {
            get
            {
                return this.srcFxTnArId;
            }
            set
            {
                this.srcFxTnArId = value;
            }
        }
        
        /// <summary>
        /// 거래ID
        /// </summary>
        public string TxnTrID
        {
            get
            {
                return this.txnTrId;
            }
            set
            {
                // Stored exactly as given. Leading zeros or surrounding spaces in an identifier
                // are kept, so two identifiers that differ only in padding compare as different
                // strings.
                this.txnTrId = value;
            }
        }
        
        /// <summary>
        /// 본점계정거래ID
        /// </summary>
        public string HQAhnTrID
        {
            get
            {
                return this.hqAhnTrId;
            }
            set
            {
                this.hqAhnTrId = value;
            }
        }
        
        /// <summary>
        /// 거래Arid
        /// </summary>
        public string ShrctTnArID
        {
            get
            {
                return this.shrctTnArId;
            }
            set
            {
                this.shrctTnArId = value;
            }
        }
        
        /// <summary>
        /// 고객외환거래거래상품구분코드
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get
            {
                return this.frCltFxTnPdTpCd;
            }
            set
            {
                this.frCltFxTnPdTpCd = value;
            }
        }
        
        /// <summary>
        /// 통화쌍영문약명
        /// </summary>
        public string CcyPairEngShtNm
        {
            get
            {
                // The pair name is kept as one string and is never split. CmdtyCcyCd and ValCcyCd
                // are not filled from it, so those two must be read from their own fields.
                return this.ccyPairEngShtNm;
            }
            set
            {
                this.ccyPairEngShtNm = value;
            }
        }
        
        /// <summary>
        /// 상품통화코드
        /// </summary>
        public string CmdtyCcyCd
        {
            get
            {
                return this.cmdtyCcyCd;
            }
            set
            {
                this.cmdtyCcyCd = value;
            }
        }
        
        /// <summary>
        /// 평가통화코드
        /// </summary>
        public string ValCcyCd
        {
            get
            {
                return this.valCcyCd;
            }
            set
            {
                this.valCcyCd = value;
            }
        }
        
        /// <summary>
        /// 금융시장거래구분코드
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return this.fnMkTnDrcCd;
            }
            set
            {
                this.fnMkTnDrcCd = value;
            }
        }
        
        /// <summary>
        /// 외환선물환거래방식코드
        /// </summary>
        public string FxFwdTxnModCd
        {
            get
            {
                // A mode code is stored verbatim. No accessor in this class branches on it, so it
                // changes no other property's value.
                return this.fxFwdTxnModCd;
            }
            set
            {
                this.fxFwdTxnModCd = value;
            }
        }
        
        /// <summary>
        /// 유예기간표시
        /// </summary>
        public string GrcPrdInd
        {
            get
            {
                // An indicator is plain text, not a bool. Any string can be stored, not only one
                // of two flag values, and null is distinct from an empty string.
                return this.grcPrdInd;
            }
            set
            {
                this.grcPrdInd = value;
            }
        }
        
        /// <summary>
        /// 통화1만기종료거래마감코드
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            get
            {
                return this.nrEndTxnDdlnCd;
            }
            set
            {
                this.nrEndTxnDdlnCd = value;
            }
        }
        
        /// <summary>
        /// 통화1만기종료거래일
        /// </summary>
        public string NrEndDlvDt
        {
            get
            {
                // This date and DstlDlvDt are stored separately, and neither setter compares them,
                // so a value here can fall before or after the other without any error.
                return this.nrEndDlvDt;
            }
            set
            {
                this.nrEndDlvDt = value;
            }
        }
        
        /// <summary>
        /// 통화2만기종료거래마감코드
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get
            {
                return this.dstlTxnDdlnCd;
            }
            set
            {
                this.dstlTxnDdlnCd = value;
            }
        }
        
        /// <summary>
        /// 통화2만기종료결제일
        /// </summary>
        public string DstlDlvDt
        {
            get
            {
                return this.dstlDlvDt;
            }
            set
            {
                this.dstlDlvDt = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대자원일자
        /// </summary>
        public string FrCltFxTnGrcPrdSDDt
        {
            get
            {
                return this.frCltFxTnGrcPrdSdDt;
            }
            set
            {
                this.frCltFxTnGrcPrdSdDt = value;
            }
        }
        
        /// <summary>
        /// 매매기준율일
        /// </summary>
        public string SltvTmDt
        {
            get
            {
                // The text is returned as it was set. No time zone or calendar conversion is
                // applied on the way in or out.
                return this.sltvTmDt;
            }
            set
            {
                this.sltvTmDt = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대적용달러금액
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            get
            {
                return this.frCltFxTnCcy1DstlAmt;
            }
            set
            {
                // Amounts stay text, so this setter cannot round or overflow. A value such as
                // "1,234.50" comes back with its comma and trailing zero intact. Turning it into a
                // number with decimal.Parse depends on the culture in effect at that point, since
                // the comma is a group separator in some cultures and a decimal separator in
                // others.
                this.frCltFxTnCcy1DstlAmt = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대적용원화금액
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            get
            {
                return this.frCltFxTnCcy2DstlAmt;
            }
            set
            {
                this.frCltFxTnCcy2DstlAmt = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대응용통화금액
        /// </summary>
        public string FrCltFxTnCcy1Amt
        {
            get
            {
                return this.frCltFxTnCcy1Amt;
            }
            set
            {
                // Kept apart from FrCltFxTnCcy1DstlAmt. Neither setter touches the other field, so
                // the two can hold different values at the same time.
                this.frCltFxTnCcy1Amt = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대적용원금
        /// </summary>
        public string FrCltFxTnCcy2Amt
        {
            get
            {
                return this.frCltFxTnCcy2Amt;
            }
            set
            {
                this.frCltFxTnCcy2Amt = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대적용환율
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            get
            {
                return this.frCltFxTnCstDstlPrc;
            }
            set
            {
                // Rates are text as well. A rate written as "1350.25" stays exactly that string,
                // with no floating-point step, so storing it here neither loses nor adds digits.
                this.frCltFxTnCstDstlPrc = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대적용송금가능금액통화
        /// </summary>
        public string FrCltFxTnCstNrEndPrc
        {
            get
            {
                return this.frCltFxTnCstNrEndPrc;
            }
            set
            {
                this.frCltFxTnCstNrEndPrc = value;
            }
        }
        
        /// <summary>
        /// 개인고객환율우대적용환전가능금액통화
        /// </summary>
        public string FrCltFxTnCstSwpPtNum
        {
            get
            {
                return this.frCltFxTnCstSwpPtNum;
            }
            set
            {
                this.frCltFxTnCstSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물기간별원화보정율
        /// </summary>
        public string CostDstlPrc
        {
            get
            {
                return this.costDstlPrc;
            }
            set
            {
                // Stored verbatim. Nothing here combines it with CostNrEndPrc or CostSwpPtNum, so
                // no total or difference of these values is kept.
                this.costDstlPrc = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물기간별달러보정율
        /// </summary>
        public string CostNrEndPrc
        {
            get
            {
                return this.costNrEndPrc;
            }
            set
            {
                this.costNrEndPrc = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물기간별원가보정율
        /// </summary>
        public string CostSwpPtNum
        {
            get
            {
                return this.costSwpPtNum;
            }
            set
            {
                this.costSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물거래결제일가격
        /// </summary>
        public string FrCltFxTnCSValDatePrc
        {
            get
            {
                // Returns whatever was last assigned, or null if nothing was. No fallback to
                // another price field is applied.
                return this.frCltFxTnCsValDatePrc;
            }
            set
            {
                this.frCltFxTnCsValDatePrc = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물거래계약마감일전일원화신뢰도점수
        /// </summary>
        public string FrCltFxTnCNEdSwpPtNum
        {
            get
            {
                return this.frCltFxTnCnEdSwpPtNum;
            }
            set
            {
                this.frCltFxTnCnEdSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물거래계약만기일전이원화신뢰도점수
        /// </summary>
        public string FrCltFxTnCDslSwpPtNum
        {
            get
            {
                return this.frCltFxTnCDslSwpPtNum;
            }
            set
            {
                this.frCltFxTnCDslSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물거래변동폭률
        /// </summary>
        public string FltRngVal
        {
            get
            {
                return this.fltRngVal;
            }
            set
            {
                // Stored without a bounds check, so a negative, zero or very large value is kept
                // as written, as is non-numeric text.
                this.fltRngVal = value;
            }
        }
        
        /// <summary>
        /// 거래지급수취코드
        /// </summary>
        public string TxnPpsCd
        {
            get
            {
                return this.txnPpsCd;
            }
            set
            {
                this.txnPpsCd = value;
            }
        }
        
        /// <summary>
        /// 디폴트통화코드
        /// </summary>
        public string DfltCcyCd
        {
            get
            {
                // This default code is only stored. It is not used to fill TnCcyCd, CmdtyCcyCd or
                // ValCcyCd when those are null.
                return this.dfltCcyCd;
            }
            set
            {
                this.dfltCcyCd = value;
            }
        }
        
        /// <summary>
        /// 개인고객선물비관례통화약정금액
        /// </summary>
        public string FrCltFxTnDfltPnyAmt
        {
            get
            {
                return this.frCltFxTnDfltPnyAmt;
            }
            set
            {
                this.frCltFxTnDfltPnyAmt = value;
            }
        }
        
        /// <summary>
        /// 최초개인고객선물교환율
        /// </summary>
        public string OriFrCltFxTCtSwpPtNum
        {
            get
            {
                // The value with the Ori prefix lives in its own field. Setting
                // FrCltFxTnCstSwpPtNum leaves it unchanged, so both the first and any later value
                // can be held side by side.
                return this.oriFrCltFxTCtSwpPtNum;
            }
            set
            {
                this.oriFrCltFxTCtSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// 최초개인고객선물거래시적용된매도율
        /// </summary>
        public string OriFrCltFxTCstSpotPrc
        {
            get
            {
                return this.oriFrCltFxTCstSpotPrc;
            }
            set
            {
                this.oriFrCltFxTCstSpotPrc = value;
            }
        }
        
        /// <summary>
        /// 개인고객외환거래맞출판별상태코드
        /// </summary>
        public string FrCltFxTnMDlStCd
        {
            get
            {
                return this.frCltFxTnMDlStCd;
            }
            set
            {
                this.frCltFxTnMDlStCd = value;
            }
        }
        
        /// <summary>
        /// 평가손익금액
        /// </summary>
        public string UdoPftAndLossAmt
        {
            get
            {
                return this.udoPftAndLossAmt;
            }
            set
            {
                // The sign is kept as written, so "-500" stays "-500". An empty string and null
                // remain distinct here, so a caller testing for "no value" needs to cover both,
                // for example with string.IsNullOrEmpty.
                this.udoPftAndLossAmt = value;
            }
        }
        
        /// <summary>
        /// 비고내용
        /// </summary>
        public string Rmrk
        {
            get
            {
                return this.rmrk;
            }
            set
            {
                // Free text of any length is stored, including line breaks. Nothing here truncates
                // it or escapes it.
                this.rmrk = value;
            }
        }
        
        /// <summary>
        /// 통화1SDCO일자
        /// </summary>
        public string NrEndSDCODt
        {
            get
            {
                return this.nrEndSdcoDt;
            }
            set
            {
                this.nrEndSdcoDt = value;
            }
        }
        
        /// <summary>
        /// 통화2SDCO일자
        /// </summary>
        public string DstlSDCODt
        {
            get
            {
                // This date and NrEndSDCODt are independent. Assigning one leaves the other as it
                // was.
                return this.dstlSdcoDt;
            }
            set
            {
                this.dstlSdcoDt = value;
            }
        }
        
        /// <summary>
        /// 거래저널ID
        /// </summary>
        public string TxnJrnlId
        {
            get
            {
                return this.txnJrnlId;
            }
            set
            {
                // Stored as given. The journal identifier is not linked to JrnlInd or to any
                // transaction identifier in this class.
                this.txnJrnlId = value;
            }
        }
        
        /// <summary>
        /// 레코더계리자명
        /// </summary>
        public string RcrdIdr
        {
            get
            {
                return this.rcrdIdr;
            }
            set
            {
                this.rcrdIdr = value;
            }
        }
        
        /// <summary>
        /// 사무소그룹분류코드
        /// </summary>
        public string RgonCgyCd
        {
            get
            {
                return this.rgonCgyCd;
            }
            set
            {
                this.rgonCgyCd = value;
            }
        }
        
        /// <summary>
        /// 책임점메시지센터처리내용
        /// </summary>
        public string RspbBrMsgCntrPcsDsc
        {
            get
            {
                return this.rspbBrMsgCntrPcsDsc;
            }
            set
            {
                this.rspbBrMsgCntrPcsDsc = value;
            }
        }
        
        /// <summary>
        /// 연장마감코드
        /// </summary>
        public string ExnDdlnCd
        {
            get
            {
                // The getter returns the stored code or null. No code value is supplied by default
                // when none was set.
                return this.exnDdlnCd;
            }
            set
            {
                this.exnDdlnCd = value;
            }
        }
        
        /// <summary>
        /// 본지점손익통화코드
        /// </summary>
        public string BrPftAndLossCcyCd
        {
            get
            {
                return this.brPftAndLossCcyCd;
            }
            set
            {
                this.brPftAndLossCcyCd = value;
            }
        }
        
        /// <summary>
        /// 업무거래지급수취코드
        /// </summary>
        public string BsnTxnPpsCd
        {
            get
            {
                return this.bsnTxnPpsCd;
            }
            set
            {
                this.bsnTxnPpsCd = value;
            }
        }
        
        /// <summary>
        /// 외환거래ARD
        /// </summary>
        public string FxTnARID
        {
            get
            {
                // Like the other identifier properties, this returns the field directly, and it is
                // never computed from SrcFxTnARID or PrItmFxARID.
                return this.fxTnArId;
            }
            set
            {
                this.fxTnArId = value;
            }
        }
        
        /// <summary>
        /// 외환거래원인ARD
        /// </summary>
        public string FxTnOdrARID
        {
            get
            {
                return this.fxTnOdrArId;
            }
            set
            {
                this.fxTnOdrArId = value;
            }
        }
        
        /// <summary>
        /// 외환가격결정방식코드
        /// </summary>
        public string FXPrcDetrModCd
        {
            get
            {
                return this.fxPrcDetrModCd;
            }
            set
            {
                this.fxPrcDetrModCd = value;
            }
        }
        
        /// <summary>
        /// 원장표시코드
        /// </summary>
        public string JrnlInd
        {
            get
            {
                // An indicator held as text. Nothing here converts it to a bool or reacts to its
                // value.
                return this.jrnlInd;
            }
            set
            {
                this.jrnlInd = value;
            }
        }
        
        /// <summary>
        /// 검토거래ID
        /// </summary>
        public string RvwTrID
        {
            get
            {
                return this.rvwTrId;
            }
            set
            {
                this.rvwTrId = value;
            }
        }
        
        /// <summary>
        /// 가격리스트정보
        /// </summary>
        public List<PriceList> PriceListInfo
        {
            get
            {
                // Returns the list reference itself, not a copy. Add or Remove calls on the
                // returned list therefore change the list held by this object. The result is null
                // until a list is assigned, because the field has no initializer, so callers
                // should check before iterating.
                return this.priceListInfo;
            }
            set
            {
                // Stores the caller's reference. Later changes the caller makes to that same list
                // show through PriceListInfo, and one list object assigned to several instances is
                // shared by all of them. Assigning null drops the list.
                this.priceListInfo = value;
            }
        }
        
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get
            {
                // Returned exactly as stored. No formatting or normalization is applied.
                return this.cstId;
            }
            set
            {
                this.cstId = value;
            }
        }
        
        /// <summary>
        /// IP명
        /// </summary>
        public string IPNm
        {
            get
            {
                // Stored text is returned unchanged. No format of any kind is checked when it is
                // set.
                return this.ipNm;
            }
            set
            {
                this.ipNm = value;
            }
        }
        
        /// <summary>
        /// 계좌잠금가격설정거래지표
        /// </summary>
        public string ShrctLockPrcTxnInd
        {
            get
            {
                // Another text indicator. Any value is accepted, and it affects no other property.
                return this.shrctLockPrcTxnInd;
            }
            set
            {
                this.shrctLockPrcTxnInd = value;
            }
        }
        
        /// <summary>
        /// 이동전화번호
        /// </summary>
        public string MblPhNo
        {
            get
            {
                // Returned as stored, with the digits, separators and spacing the setter received.
                return this.mblPhNo;
            }
            set
            {
                this.mblPhNo = value;
            }
        }
        
        /// <summary>
        /// 거래통화코드
        /// </summary>
        public string TnCcyCd
        {
            get
            {
                // Kept apart from DfltCcyCd, CmdtyCcyCd and ValCcyCd. No accessor copies one
                // currency code into another.
                return this.tnCcyCd;
            }
            set
            {
                this.tnCcyCd = value;
            }
        }
        
        /// <summary>
        /// 개인고객외환거래환율우대지표
        /// </summary>
        public string FRCLTEXRTCRGIND
        {
            get
            {
                // Backed by frCltExRtCrgInd. The property name differs from the field only in
                // letter case, so code that maps names to fields must not assume identical
                // spelling.
                return this.frCltExRtCrgInd;
            }
            set
            {
                // Stores the indicator as given. Null is accepted, and it is also what a new
                // instance returns before this setter runs.
                this.frCltExRtCrgInd = value;
            }
        }
    }
}
