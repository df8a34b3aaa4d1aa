using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541K133
{
    /// <summary>
    /// Request record for saving a derivatives trade approval. It carries the approval and advisor
    /// steps, trade identifiers and dates, counterparty and trader details, the pay-side and
    /// receive-side interest terms, and the related lists. Every scalar field is a string,
    /// including dates, times, day counts and amounts. This class does not check the format or
    /// range of any of them, so any parsing or validation happens elsewhere.
    /// </summary>
    public class SavePo
    {
        /// <summary> 서비스운용지시서여부 </summary>
        public string SbmsnOpnInd { get; set; }
        /// <summary> 피난처여부 </summary>
        public string AncInd { get; set; }
        /// <summary> 승인자역할코드 </summary>
        public string AprvPsnRlCd { get; set; }
        /// <summary> 차입자승인양식ID </summary>
        public string BrEntrstAprvFormID { get; set; }
        /// <summary> 시작가치일자 </summary>
        public string StrtValDt { get; set; }
        /// <summary> 파생상품거래배경코드 </summary>
        public string FnMkTnBkgrdCd { get; set; }
        /// <summary> 승인자명 </summary>
        public string AprvPsnNm { get; set; }
        /// <summary> 차기승인자명 </summary>
        public string NextAprvPsnNm { get; set; }
        /// <summary> 부결자명 </summary>
        public string AhnPsnNm { get; set; }
        /// <summary> 파생상품거래AR1차조언자사번 </summary>
        public string FnMkTnARFstAdtPsnECD { get; set; }
        /// <summary> 1차조언의견 </summary>
        public string FstAdtOpin { get; set; }
        /// <summary> 파생상품거래AR1차조언일자 </summary>
        public string FnMkTnARFstAdtDt { get; set; }
        /// <summary> 1차조언상태코드 </summary>
        public string FstAdtStCd { get; set; }
        /// <summary> 파생상품거래AR2차조언자사번 </summary>
        public string FnMkTnARSndAdtPsnECD { get; set; }
        /// <summary> 2차조언의견 </summary>
        public string SndAdtOpin { get; set; }
        /// <summary> 파생상품거래AR2차조언일자 </summary>
        public string FnMkTnARSndAdtDt { get; set; }
        /// <summary> 2차조언상태코드 </summary>
        public string SndAdtStCd { get; set; }
        /// <summary> 파생상품거래ARA승인자사번 </summary>
        public string FnMkTnARAhnPsnECD { get; set; }
        /// <summary> 승인의견 </summary>
        public string AhnOpin { get; set; }
        /// <summary> 파생상품거래ARA승인일자 </summary>
        public string FnMkTnARAhnDt { get; set; }
        /// <summary> 승인상태코드 </summary>
        public string AhnAdtStCd { get; set; }
        /// <summary> 거래기록ID </summary>
        public string TxnRcrdID { get; set; }
        /// <summary> 파생상품거래잠재매입부도코드 </summary>
        public string FnMktASPDCd { get; set; }
        /// <summary> 파생상품거래영업분석유형코드 </summary>
        public string FnMktBsnAnlTpCd { get; set; }
        /// <summary> 거래티켓ID </summary>
        public string TrdTcktID { get; set; }
        /// <summary> SF연동파생상품거래AR 승인폼 ID </summary>
        public string SfRnFnMkTnARID { get; set; }
        /// <summary> 거래확인상태코드 </summary>
        public string TxnCfmStCd { get; set; }
        /// <summary> 파생상품거래시장기관ID </summary>
        public string FnMktInsnID { get; set; }
        /// <summary> 승인양식ID </summary>
        public string AprvFormID { get; set; }
        /// <summary> 파생상품거래점당상태코드 </summary>
        public string TxnFnMktMtchStCd { get; set; }
        /// <summary> 거래그룹ID </summary>
        public string TxnGrpID { get; set; }
        /// <summary> 거래기록상태코드 </summary>
        public string TxnRcrdStCd { get; set; }
        /// <summary> 투입일자 </summary>
        public string EntrstDt { get; set; }
        /// <summary> 투입시각 </summary>
        public string EntrstTm { get; set; }
        /// <summary> 마지막투입일자 </summary>
        public string LastEntrstDt { get; set; }
        /// <summary> 마지막투입시각 </summary>
        public string LastEntrstTm { get; set; }
        /// <summary> 파생상품거래자료출처코드 </summary>
        public string FnMkTnDtSrcCd { get; set; }
        /// <summary> 내부외부거래유형지시자 </summary>
        public string InnrExtTxnTpInd { get; set; }
        /// <summary> 파생상품거래장내시장매매코드 </summary>
        public string FnMktExMdCd { get; set; }
        /// <summary> 파생상품거래전략ID </summary>
        public string FnMkTnStrtgID { get; set; }
        /// <summary> 거래PPS코드 </summary>
        public string TxnPpsCd { get; set; }
        /// <summary> 파생상품거래기존상태코드 </summary>
        public string FnMktExstnStCd { get; set; }
        /// <summary> 거래일자 </summary>
        public string TxnDt { get; set; }
        /// <summary> 가치일자 </summary>
        public string ValDt { get; set; }
        /// <summary> 예상인도일자 </summary>
        public string ExpDlvDt { get; set; }
        /// <summary> 거래기간일수 </summary>
        public string TxnTrmDys { get; set; }
        /// <summary> 파생상품거래INPUT시분 </summary>
        public string INTRTINPTTM { get; set; }
        /// <summary> 파생상품거래INPUT일자 </summary>
        public string INPTDT { get; set; }
        /// <summary> 파생상품거래적용약정 </summary>
        public string ApdPrvnDsc { get; set; }
        /// <summary> 당사자명 </summary>
        public string OurPartyNm { get; set; }
        /// <summary> 상대계좌ID </summary>
        public string TnAcID { get; set; }
        /// <summary> 계좌명 </summary>
        public string AccNm { get; set; }
        /// <summary> 트레이더ID </summary>
        public string TrdrID { get; set; }
        /// <summary> 당사자측트레이더명 </summary>
        public string OurPartyTrdrNm { get; set; }
        /// <summary> 상대방측트레이더명 </summary>
        public string CntprTrdrNm { get; set; }
        /// <summary> 채권결제방법코드 </summary>
        public string BondStlMeCd { get; set; }
        /// <summary> 헤지방법코드 </summary>
        public string HdgMtdCd { get; set; }
        /// <summary> (미헤지한도)점유방법코드 </summary>
        public string NotHdgLmtOcpMtdCd { get; set; }
        /// <summary> 파생상품거래(옵션)명 </summary>
        public string FnMkTnOpntNm { get; set; }
        /// <summary> 상대방ID </summary>
        public string CntprID { get; set; }
        /// <summary> 원거래ID </summary>
        public string OrigTxnID { get; set; }
        /// <summary> 승인후고정IR </summary>
        public string AprvAfFixIR { get; set; }
        /// <summary> 승인후금리기준명 </summary>
        public string AprvAfIntRtCtlgNm { get; set; }
        /// <summary> 승인후변동IR이자율조정 </summary>
        public string AprvAfFtIRFctrCeft { get; set; }
        /// <summary> 승인후변동IR편내스프레드 </summary>
        public string AprvAfFtIRInMrg { get; set; }
        /// <summary> 백스토핑/SEND여부코드 </summary>
        public string BkstgSndStCd { get; set; }
        /// <summary> 투입지급결제의뢰기관코드 </summary>
        public string EntrstIttPartyCLCd { get; set; }
        /// <summary> 파생상품거래고객종료거래수정코드 </summary>
        public string FnMktClntEndTxnModCd { get; set; }
        /// <summary> 파생상품거래조회방법코드 </summary>
        public string FnMkTnEnqyMtdCd { get; set; }
        /// <summary> 발행정지통화코드 </summary>
        public string PySdIntCcyCd { get; set; }
        /// <summary> 발행정지BOP명목원금 </summary>
        public string PySdBOPNmlPnAmt { get; set; }
        /// <summary> 원금발행유통가능여부지시자 </summary>
        public string PnpPySdAmrzInd { get; set; }
        /// <summary> 발행정지이자유형코드 </summary>
        public string PySdIntArRlCd { get; set; }
        /// <summary> 발행정지불규칙적이자지급일조정여부지시자 </summary>
        public string PySdExDyAdjIn { get; set; }
        /// <summary> 발행정지이자방법코드 </summary>
        public string PySdIntClMtdCd { get; set; }
        /// <summary> 발행정지IR재설정빈도코드 </summary>
        public string PySdInRtRstFrqCd { get; set; }
        /// <summary> 발행정지이자지급빈도코드 </summary>
        public string PySdIntPyFrq { get; set; }
        /// <summary> 발행정지이자지급공휴일조정규칙코드 </summary>
        public string PySdIntPyHolAdjRlCd { get; set; }
        /// <summary> 인수정지통화코드 </summary>
        public string DrwSdIntCcyCd { get; set; }
        /// <summary> 인수정지BOP명목원금 </summary>
        public string DrwSdBOPNmlPnAmt { get; set; }
        /// <summary> 원금인수유통가능여부지시자 </summary>
        public string PnpDrwSdAmrzInd { get; set; }
        /// <summary> 인수정지이자유형코드 </summary>
        public string DrwSdIntArRlCd { get; set; }
        /// <summary> 인수정지불규칙적이자지급일조정여부지시자 </summary>
        public string DrwSdExDyAdjIn { get; set; }
        /// <summary> 인수정지이자방법코드 </summary>
        public string DrwSdIntClMtdCd { get; set; }
        /// <summary> 인수정지IR재설정빈도코드 </summary>
        public string DrwSdInRtRstFrqCd { get; set; }
        /// <summary> 인수정지이자지급빈도코드 </summary>
        public string DrwSdIntPyFrq { get; set; }
        /// <summary> 인수정지이자지급공휴일조정규칙코드 </summary>
        public string DrwSdIntPyHolAdjRlCd { get; set; }
        /// <summary> 원화외화스와프CF상이여부지시자 </summary>
        public string MnulImprCFInd { get; set; }
        
        /// <summary>
        /// The eight related lists start out empty rather than null once the constructor runs.
        /// Because each setter is public, a caller or a deserializer can still replace a list with
        /// null, so code that reads them cannot rely on them being non-null.
        /// </summary>
        public List<FnmktnQtnPo> FnmktnQtnPo { get; set; }
        public List<TxjhGroupPo> TxjhGroupPo { get; set; }
        public List<LxszGroupPo> LxszGroupPo { get; set; }
        public List<GzrlGroupPo> GzrlGroupPo { get; set; }
        public List<JsljGroupPo> JsljGroupPo { get; set; }
        public List<XgjyPo> XgjyPo { get; set; }
        public List<LlwhGroupPo> LlwhGroupPo { get; set; }
        /// <summary>
        /// The interest-rate entry list is set up on its own after the other seven lists. Removing
        /// it from the constructor would leave it null on a new instance while the others are
        /// empty.
        /// </summary>
        public List<IntrtBaseprcPo> IntrtBaseprcPo { get; set; }

        /// <summary>
        /// The constructor gives every list property an empty instance so callers can call Add
        /// right away without a null check. If Json.NET fills an existing instance under its
        /// default object creation handling, it reuses these lists and appends incoming items to
        /// whatever they already hold.
        /// </summary>
        public SavePo()
        {
            // Each property shares its name with its element type. Inside this class the bare name
            // refers to the property, so the type has to appear in the generic argument. Renaming
            // either one changes the serialized member name that the property produces.
            FnmktnQtnPo = new List<FnmktnQtnPo>();
            TxjhGroupPo = new List<TxjhGroupPo>();
            LxszGroupPo = new List<LxszGroupPo>();
            GzrlGroupPo = new List<GzrlGroupPo>();
            JsljGroupPo = new List<JsljGroupPo>();
            XgjyPo = new List<XgjyPo>();
            LlwhGroupPo = new List<LlwhGroupPo>();

            // Keep this initialization along with the other seven. A record created here and sent
            // with no rate entries then serializes this member as an empty array rather than null,
            // which matches how the other lists are sent.
            IntrtBaseprcPo = new List<IntrtBaseprcPo>();
        }
    }
}
