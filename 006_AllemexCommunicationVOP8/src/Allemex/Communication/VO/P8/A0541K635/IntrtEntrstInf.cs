using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541K635
{
    /// <summary>
    /// [05,41] 금리|의뢰|내역
    /// 금리의뢰내역
    /// </summary>
    public class IntrtEntrstInf
    {
        /// <summary>
        /// Every value is held as a string, dates, amounts, rates and flags included. Nothing here
        /// parses, trims or checks them, so the text set by a caller or by deserialisation is the
        /// exact text read back and sent on.
        /// </summary>
        private string _BrEntrstAprvFormID; //지점의뢰승인서ID
        /// <summary>
        /// The class has no constructor, so every field starts as null. A property nobody assigns
        /// reads back as null, not as an empty string.
        /// </summary>
        private string _FnMktAspdCd; //금융시장관점코드
        private string _TxnPpsCd; //거래목적코드
        private string _TxnDt; //거래일자
        private string _ValDt; //결제일자
        private string _ExpDlvDt; //만기일자
        private string _EntrstDt; //의뢰일자
        private string _EntrstIttPartyCLCd; //의뢰기관당사자분류코드
        private string _FnMkTnEnqyMtdCd; //금융시장내부문의방법코드
        private string _FnMkTClntEndTxnModCd; //금융시장고객종료거래수정코드
        private string _CstID; //고객ID
        private string _CstNm; //고객명
        private string _CntprID; //상대방ID
        private string _CntprNm; //상대방명
        private string _AprvFormID; //승인서ID
        private string _TxnRcrdID; //거래기록ID
        private string _OrigTxnSrlNo; //원거래일련번호
        private string _TrdrID; //딜러ID
        private string _TrdrNm; //딜러명
        private string _CurAprvPsnPID; //현승인자PID
        private string _CurAprvPsnPstNm; //현승인자직위명
        private string _FnMktClntECEntrstStCd; //금융시장고객전자의뢰상태코드
        /// <summary>
        /// The fields from here to line 57 describe the pay side. Lines 58 to 77 repeat the same
        /// set for the draw side in the same order. A field added to one side needs its counterpart
        /// on the other.
        /// </summary>
        private string _PySdIntCcyCd; //갑측이자통화코드
        private string _PySdBOPNmlPnAmt; //갑측기초명목원금금액
        private string _PnpPySdAmrzInd; //원금갑측상각여부
        private string _PySdAmrzTpCd; //갑측상각유형코드
        private string _PySdAmrzPnAmt; //갑측상각원금금액
        private string _PySdAmrzPnpPctg; //갑측상각원금비율
        private string _PySdIntRtTpCd; //갑측이자율유형코드
        private string _PySdFixIR; //갑측고정이자율
        private string _PySdFtIRFctrCeft; //갑측변동이자율요인계수
        private string _PySdFtIRNm; //갑측변동이자율명
        private string _PySdAcMns; //갑측가산감산
        private string _PySdIntArRlCd; //갑측이자발생규칙코드
        private string _PySdExDyAdjIn; //갑측기한일조정여부
        private string _PySdIntClMtdCd; //갑측이자계산방법코드
        private string _PySdInRtRstFrqCd; //갑측이자율재설정주기코드
        private string _PySdIntPyFrqCd; //갑측이자지급주기코드
        private string _PySdIntPyHolAdjRlCd; //갑측이자지급휴일조정규칙
        private string _FnMktPySdStubLoCd; //금융시장갑측잔존보유코드
        private string _PySdRsetDrcCd; //갑측재설정방향코드
        private string _PySdRsetDlayDys; //갑측재설정지연일수
        private string _DrwSdIntCcyCd; //을측이자통화코드
        private string _DrwSdBOPNmlPnAmt; //을측기초명목원금금액
        private string _PnpDrwSdAmrzInd; //원금을측상각여부
        private string _DrwSdAmrzTpCd; //을측상각유형코드
        private string _DrwSdAmrzPnAmt; //을측상각원금금액
        private string _DrwSdAmrzPnpPctg; //을측상각원금비율
        private string _DrwSdIntRtTpCd; //을측이자율유형코드
        private string _DrwSdFixIR; //을측고정이자율
        private string _DrwSdFtIRFctrCeft; //을측변동이자율요인계수
        private string _DrwSdFtIRNm; //을측변동이자율명
        private string _DrwSdAcMns; //을측가산감산
        private string _DrwSdIntArRlCd; //을측이자발생규칙코드
        private string _DrwSdExDyAdjIn; //을측기한일조정여부
        private string _DrwSdIntClMtdCd; //을측이자계산방법코드
        private string _DrwSdInRtRstFrqCd; //을측이자율재설정주기코드
        private string _DrwSdIntPyFrqCd; //을측이자지급주기코드
        private string _DrwSdIntPyHolAdjRlCd; //을측이자지급휴일조정규칙
        private string _FnMktDrwSdStubLoCd; //금융시장을측잔존보유코드
        private string _DrwSdRsetDrcCd; //을측재설정방향코드
        private string _DrwSdRsetDlayDys; //을측재설정지연일수
        /// <summary>
        /// This is the only field after the two leg blocks. Keep it outside both leg groups when
        /// adding fields.
        /// </summary>
        private string _MnulImprCFInd; //수작업수입CFILE여부
        ///<summary>지점의뢰승인서ID </summary>
        ///<remarks>예) 20180303001 </remarks>
        public string BrEntrstAprvFormID
        {
            // Newtonsoft.Json writes public properties under their own names by default, and none
            // carries a JsonProperty attribute. Renaming any property here changes the key on the
            // wire.
            get { return _BrEntrstAprvFormID; }
            // The setter accepts any value, including null, and raises no change notification. A
            // bound view does not refresh when this is assigned after binding.
            set { _BrEntrstAprvFormID = value; }
        }
        ///<summary>금융시장관점코드 </summary>
        ///<remarks>예) 01 </remarks>
        public string FnMktAspdCd
        {
            get { return _FnMktAspdCd; }
            set { _FnMktAspdCd = value; }
        }
        ///<summary>거래목적코드 </summary>
        ///<remarks>예) 01 </remarks>
        public string TxnPpsCd
        {
            get { return _TxnPpsCd; }
            set { _TxnPpsCd = value; }
        }
        ///<summary>거래일자 </summary>
        ///<remarks>예) 20180606 </remarks>
        public string TxnDt
        {
            // The date is kept as text, so comparing it with ValDt or ExpDlvDt compares
            // characters, not dates. That ordering only matches calendar order while every date
            // uses the same fixed-width digit form shown in the remarks.
            get { return _TxnDt; }
            set { _TxnDt = value; }
        }
        ///<summary>결제일자 </summary>
        ///<remarks>예) 20180606 </remarks>
        public string ValDt
        {
            get { return _ValDt; }
            set { _ValDt = value; }
        }
        ///<summary>만기일자 </summary>
        ///<remarks>예) 20180630 </remarks>
        public string ExpDlvDt
        {
            // No check here keeps the maturity on or after the trade and settlement dates. Any
            // such rule must be applied by the code that fills this object.
            get { return _ExpDlvDt; }
            set { _ExpDlvDt = value; }
        }
        ///<summary>의뢰일자 </summary>
        ///<remarks>예) 20180606 </remarks>
        public string EntrstDt
        {
            get { return _EntrstDt; }
            set { _EntrstDt = value; }
        }
        ///<summary>의뢰기관당사자분류코드 </summary>
        ///<remarks>예) ALDARIO </remarks>
        public string EntrstIttPartyCLCd
        {
            // The shown example has no digits, so this code is free text, not a numeric code. Do
            // not convert it to a number type.
            get { return _EntrstIttPartyCLCd; }
            set { _EntrstIttPartyCLCd = value; }
        }
        ///<summary>금융시장내부문의방법코드 </summary>
        ///<remarks>예) 1 </remarks>
        public string FnMkTnEnqyMtdCd
        {
            get { return _FnMkTnEnqyMtdCd; }
            set { _FnMkTnEnqyMtdCd = value; }
        }
        ///<summary>금융시장고객종료거래수정코드 </summary>
        ///<remarks>예) 0 </remarks>
        public string FnMkTClntEndTxnModCd
        {
            get { return _FnMkTClntEndTxnModCd; }
            set { _FnMkTClntEndTxnModCd = value; }
        }
        ///<summary>고객ID </summary>
        ///<remarks>예) K98265 </remarks>
        public string CstID
        {
            get { return _CstID; }
            set { _CstID = value; }
        }
        ///<summary>고객명 </summary>
        public string CstNm
        {
            get { return _CstNm; }
            set { _CstNm = value; }
        }
        ///<summary>상대방ID </summary>
        ///<remarks>예) ALDARIO01274 </remarks>
        public string CntprID
        {
            // Both ID fields are kept apart from their name fields. Nothing ties an ID to its
            // name, so they can disagree if only one is updated.
            get { return _CntprID; }
            set { _CntprID = value; }
        }
        ///<summary>상대방명 </summary>
        ///<remarks>예) BO_LDM </remarks>
        public string CntprNm
        {
            get { return _CntprNm; }
            set { _CntprNm = value; }
        }
        ///<summary>승인서ID </summary>
        ///<remarks>예) 20180606003 </remarks>
        public string AprvFormID
        {
            get { return _AprvFormID; }
            set { _AprvFormID = value; }
        }
        ///<summary>거래기록ID </summary>
        ///<remarks>예) TRD20180606003 </remarks>
        public string TxnRcrdID
        {
            get { return _TxnRcrdID; }
            set { _TxnRcrdID = value; }
        }
        ///<summary>원거래일련번호 </summary>
        ///<remarks>예) s </remarks>
        public string OrigTxnSrlNo
        {
            // The example is a single letter even though the name says serial number. Keep this as
            // a string and do not assume it is numeric.
            get { return _OrigTxnSrlNo; }
            set { _OrigTxnSrlNo = value; }
        }
        ///<summary>딜러ID </summary>
        ///<remarks>예) KEBCF075 </remarks>
        public string TrdrID
        {
            get { return _TrdrID; }
            set { _TrdrID = value; }
        }
        ///<summary>딜러명 </summary>
        public string TrdrNm
        {
            get { return _TrdrNm; }
            set { _TrdrNm = value; }
        }
        ///<summary>현승인자PID </summary>
        ///<remarks>예) KEBCF075 </remarks>
        public string CurAprvPsnPID
        {
            get { return _CurAprvPsnPID; }
            set { _CurAprvPsnPID = value; }
        }
        ///<summary>현승인자직위명 </summary>
        public string CurAprvPsnPstNm
        {
            get { return _CurAprvPsnPstNm; }
            set { _CurAprvPsnPstNm = value; }
        }
        ///<summary>금융시장고객전자의뢰상태코드 </summary>
        ///<remarks>예) B </remarks>
        public string FnMktClntECEntrstStCd
        {
            // The status is a single letter in the example and is stored as given. Any mapping of
            // status codes to meanings lives outside this class.
            get { return _FnMktClntECEntrstStCd; }
            set { _FnMktClntECEntrstStCd = value; }
        }
        ///<summary>갑측이자통화코드 </summary>
        ///<remarks>예) USD </remarks>
        public string PySdIntCcyCd
        {
            get { return _PySdIntCcyCd; }
            set { _PySdIntCcyCd = value; }
        }
        ///<summary>갑측기초명목원금금액 </summary>
        ///<remarks>예) 0 </remarks>
        public string PySdBOPNmlPnAmt
        {
            // The principal is text, so a caller must parse it with a culture-stable format before
            // doing arithmetic. The example "0" shows that a zero principal is a value this field
            // can carry.
            get { return _PySdBOPNmlPnAmt; }
            set { _PySdBOPNmlPnAmt = value; }
        }
        ///<summary>원금갑측상각여부 </summary>
        ///<remarks>예) N </remarks>
        public string PnpPySdAmrzInd
        {
            // This flag is text, not a bool. Code that reads it must compare against the expected
            // letter, and a null or lowercase value will not match.
            get { return _PnpPySdAmrzInd; }
            set { _PnpPySdAmrzInd = value; }
        }
        ///<summary>갑측상각유형코드 </summary>
        ///<remarks>예) null </remarks>
        public string PySdAmrzTpCd
        {
            // Several remarks show the word null as their example. Code that reads these fields
            // must treat a missing value as a normal case, not as an error.
            get { return _PySdAmrzTpCd; }
            set { _PySdAmrzTpCd = value; }
        }
        ///<summary>갑측상각원금금액 </summary>
        ///<remarks>예) null.0 </remarks>
        public string PySdAmrzPnAmt
        {
            // The example text begins with null followed by a decimal part. Parsing this property
            // directly as a number can fail, so callers need a fallback for non-numeric text.
            get { return _PySdAmrzPnAmt; }
            set { _PySdAmrzPnAmt = value; }
        }
        ///<summary>갑측상각원금비율 </summary>
        ///<remarks>예) null.00 </remarks>
        public string PySdAmrzPnpPctg
        {
            get { return _PySdAmrzPnpPctg; }
            set { _PySdAmrzPnpPctg = value; }
        }
        ///<summary>갑측이자율유형코드 </summary>
        ///<remarks>예) F </remarks>
        public string PySdIntRtTpCd
        {
            get { return _PySdIntRtTpCd; }
            set { _PySdIntRtTpCd = value; }
        }
        ///<summary>갑측고정이자율 </summary>
        ///<remarks>예) 3.5 </remarks>
        public string PySdFixIR
        {
            // The rate is kept exactly as written, for example "3.5". Converting it through a
            // floating type and back may change the text that is sent.
            get { return _PySdFixIR; }
            set { _PySdFixIR = value; }
        }
        ///<summary>갑측변동이자율요인계수 </summary>
        ///<remarks>예) null.0000 </remarks>
        public string PySdFtIRFctrCeft
        {
            // This field and the floating-rate name, spread and reset fields below it go with a
            // floating rate type. The class does not clear them when the type is fixed, so stale
            // values stay unless the caller resets them.
            get { return _PySdFtIRFctrCeft; }
            set { _PySdFtIRFctrCeft = value; }
        }
        ///<summary>갑측변동이자율명 </summary>
        ///<remarks>예) null </remarks>
        public string PySdFtIRNm
        {
            get { return _PySdFtIRNm; }
            set { _PySdFtIRNm = value; }
        }
        ///<summary>갑측가산감산 </summary>
        ///<remarks>예) null.0 </remarks>
        public string PySdAcMns
        {
            get { return _PySdAcMns; }
            set { _PySdAcMns = value; }
        }
        ///<summary>갑측이자발생규칙코드 </summary>
        ///<remarks>예) null </remarks>
        public string PySdIntArRlCd
        {
            get { return _PySdIntArRlCd; }
            set { _PySdIntArRlCd = value; }
        }
        ///<summary>갑측기한일조정여부 </summary>
        ///<remarks>예) N </remarks>
        public string PySdExDyAdjIn
        {
            get { return _PySdExDyAdjIn; }
            set { _PySdExDyAdjIn = value; }
        }
        ///<summary>갑측이자계산방법코드 </summary>
        ///<remarks>예) 1 </remarks>
        public string PySdIntClMtdCd
        {
            // Both legs use the same small code for the calculation method in their examples. The
            // meaning of each code value is not defined in this class.
            get { return _PySdIntClMtdCd; }
            set { _PySdIntClMtdCd = value; }
        }
        ///<summary>갑측이자율재설정주기코드 </summary>
        ///<remarks>예) null </remarks>
        public string PySdInRtRstFrqCd
        {
            get { return _PySdInRtRstFrqCd; }
            set { _PySdInRtRstFrqCd = value; }
        }
        ///<summary>갑측이자지급주기코드 </summary>
        ///<remarks>예) 1 </remarks>
        public string PySdIntPyFrqCd
        {
            get { return _PySdIntPyFrqCd; }
            set { _PySdIntPyFrqCd = value; }
        }
        ///<summary>갑측이자지급휴일조정규칙 </summary>
        ///<remarks>예) F </remarks>
        public string PySdIntPyHolAdjRlCd
        {
            get { return _PySdIntPyHolAdjRlCd; }
            set { _PySdIntPyHolAdjRlCd = value; }
        }
        ///<summary>금융시장갑측잔존보유코드 </summary>
        ///<remarks>예) F </remarks>
        public string FnMktPySdStubLoCd
        {
            get { return _FnMktPySdStubLoCd; }
            set { _FnMktPySdStubLoCd = value; }
        }
        ///<summary>갑측재설정방향코드 </summary>
        ///<remarks>예) null </remarks>
        public string PySdRsetDrcCd
        {
            get { return _PySdRsetDrcCd; }
            set { _PySdRsetDrcCd = value; }
        }
        ///<summary>갑측재설정지연일수 </summary>
        ///<remarks>예) null </remarks>
        public string PySdRsetDlayDys
        {
            // The reset delay is a count of days held as text. A null value must be handled before
            // any integer parsing.
            get { return _PySdRsetDlayDys; }
            set { _PySdRsetDlayDys = value; }
        }
        ///<summary>을측이자통화코드 </summary>
        ///<remarks>예) USD </remarks>
        public string DrwSdIntCcyCd
        {
            get { return _DrwSdIntCcyCd; }
            set { _DrwSdIntCcyCd = value; }
        }
        ///<summary>을측기초명목원금금액 </summary>
        ///<remarks>예) 0 </remarks>
        public string DrwSdBOPNmlPnAmt
        {
            // This is the draw-side principal, and it is independent of the pay-side principal.
            // The class does not enforce that the two amounts or currencies match.
            get { return _DrwSdBOPNmlPnAmt; }
            set { _DrwSdBOPNmlPnAmt = value; }
        }
        ///<summary>원금을측상각여부 </summary>
        ///<remarks>예) N </remarks>
        public string PnpDrwSdAmrzInd
        {
            get { return _PnpDrwSdAmrzInd; }
            set { _PnpDrwSdAmrzInd = value; }
        }
        ///<summary>을측상각유형코드 </summary>
        ///<remarks>예) null </remarks>
        public string DrwSdAmrzTpCd
        {
            get { return _DrwSdAmrzTpCd; }
            set { _DrwSdAmrzTpCd = value; }
        }
        ///<summary>을측상각원금금액 </summary>
        ///<remarks>예) null.0 </remarks>
        public string DrwSdAmrzPnAmt
        {
            get { return _DrwSdAmrzPnAmt; }
            set { _DrwSdAmrzPnAmt = value; }
        }
        ///<summary>을측상각원금비율 </summary>
        ///<remarks>예) null.00 </remarks>
        public string DrwSdAmrzPnpPctg
        {
            get { return _DrwSdAmrzPnpPctg; }
            set { _DrwSdAmrzPnpPctg = value; }
        }
        ///<summary>을측이자율유형코드 </summary>
        ///<remarks>예) F </remarks>
        public string DrwSdIntRtTpCd
        {
            get { return _DrwSdIntRtTpCd; }
            set { _DrwSdIntRtTpCd = value; }
        }
        ///<summary>을측고정이자율 </summary>
        ///<remarks>예) 0 </remarks>
        public string DrwSdFixIR
        {
            // The draw-side example rate is "0", against "3.5" on the pay side. A zero rate is a
            // legitimate value and should not be taken as unset.
            get { return _DrwSdFixIR; }
            set { _DrwSdFixIR = value; }
        }
        ///<summary>을측변동이자율요인계수 </summary>
        ///<remarks>예) null.0000 </remarks>
        public string DrwSdFtIRFctrCeft
        {
            get { return _DrwSdFtIRFctrCeft; }
            set { _DrwSdFtIRFctrCeft = value; }
        }
        ///<summary>을측변동이자율명 </summary>
        ///<remarks>예) null </remarks>
        public string DrwSdFtIRNm
        {
            get { return _DrwSdFtIRNm; }
            set { _DrwSdFtIRNm = value; }
        }
        ///<summary>을측가산감산 </summary>
        ///<remarks>예) null.0 </remarks>
        public string DrwSdAcMns
        {
            get { return _DrwSdAcMns; }
            set { _DrwSdAcMns = value; }
        }
        ///<summary>을측이자발생규칙코드 </summary>
        ///<remarks>예) null </remarks>
        public string DrwSdIntArRlCd
        {
            get { return _DrwSdIntArRlCd; }
            set { _DrwSdIntArRlCd = value; }
        }
        ///<summary>을측기한일조정여부 </summary>
        ///<remarks>예) N </remarks>
        public string DrwSdExDyAdjIn
        {
            get { return _DrwSdExDyAdjIn; }
            set { _DrwSdExDyAdjIn = value; }
        }
        ///<summary>을측이자계산방법코드 </summary>
        ///<remarks>예) 1 </remarks>
        public string DrwSdIntClMtdCd
        {
            get { return _DrwSdIntClMtdCd; }
            set { _DrwSdIntClMtdCd = value; }
        }
        ///<summary>을측이자율재설정주기코드 </summary>
        ///<remarks>예) null </remarks>
        public string DrwSdInRtRstFrqCd
        {
            get { return _DrwSdInRtRstFrqCd; }
            set { _DrwSdInRtRstFrqCd = value; }
        }
        ///<summary>을측이자지급주기코드 </summary>
        ///<remarks>예) 1 </remarks>
        public string DrwSdIntPyFrqCd
        {
            get { return _DrwSdIntPyFrqCd; }
            set { _DrwSdIntPyFrqCd = value; }
        }
        ///<summary>을측이자지급휴일조정규칙 </summary>
        ///<remarks>예) F </remarks>
        public string DrwSdIntPyHolAdjRlCd
        {
            get { return _DrwSdIntPyHolAdjRlCd; }
            set { _DrwSdIntPyHolAdjRlCd = value; }
        }
        ///<summary>금융시장을측잔존보유코드 </summary>
        ///<remarks>예) F </remarks>
        public string FnMktDrwSdStubLoCd
        {
            get { return _FnMktDrwSdStubLoCd; }
            set { _FnMktDrwSdStubLoCd = value; }
        }
        ///<summary>을측재설정방향코드 </summary>
        ///<remarks>예) null </remarks>
        public string DrwSdRsetDrcCd
        {
            get { return _DrwSdRsetDrcCd; }
            set { _DrwSdRsetDrcCd = value; }
        }
        ///<summary>을측재설정지연일수 </summary>
        ///<remarks>예) null </remarks>
        public string DrwSdRsetDlayDys
        {
            get { return _DrwSdRsetDlayDys; }
            set { _DrwSdRsetDlayDys = value; }
        }
        ///<summary>수작업수입CFILE여부 </summary>
        ///<remarks>예) Y </remarks>
        public string MnulImprCFInd
        {
            // This is a Y/N-style flag like the other indicators, stored as text with no default.
            // It stays null until it is set.
            get { return _MnulImprCFInd; }
            set { _MnulImprCFInd = value; }
        }
    }
}
