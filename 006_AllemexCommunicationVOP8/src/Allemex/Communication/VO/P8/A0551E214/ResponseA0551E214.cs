/*
 * Carries the fields of an A0551E214 response body as text: account numbers and names, amounts, an
 * applied rate, dates, currency codes, identifiers and a processing status. Each private field
 * sits behind a property whose getter and setter only read or write that field, so a value comes
 * out exactly as it was put in and stays null until something sets it. No member checks, converts
 * or links one field to another, and the class keeps no rule tying them together.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E214
{
    /// <summary>
    /// Adds only these fields to ResponseMsgBodyEntity and declares no constructor, so every field
    /// declared here begins as null until a setter runs.
    /// </summary>
    public class ResponseA0551E214 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///ISO국가코드+업무구분코드+구분값(고정자리수)</summary>
        private string fxTnARID;

        /// <summary>
        /// 외국환거래종류_코드 </summary>
        private string fnMkTnTpCd;

        /// <summary>
        /// 결제대 출금 계좌번호 </summary>
        private string dstlDrwAccNo;

        /// <summary>
        /// 결제대 입금 계좌번호 </summary>
        private string dstlDepAccNo;

        /// <summary>
        ///고객이 거래한 외화금액 </summary>
        private string frCltFxTnDstlDrwAmt;

        /// <summary>
        ///고객이 거래한 상대외화금액 </summary>
        private string frCltFxTnDstlDepAmt;

        /// <summary>
        ///고객의 외화거래 적용환율 </summary>
        private string frCltFxTnCstDstlPrc;

        /// <summary>
        ///거래번호 </summary>
        private string txnTrID;

        /// <summary>
        ///기준번호 </summary>
        private string rvwTrID;

        /// <summary>
        ///인가번호 </summary>
        private string ahnTrID;

        /// <summary>
        ///거래날짜 </summary>
        private string txnDt;

        /// <summary>
        ///가치날짜 </summary>
        private string valDt;

        /// <summary>
        ///비거주자납입일자 </summary>
        private string nrEndDlvDt;

        /// <summary>
        ///결제대 납입일자 </summary>
        private string dstlDlvDt;

        /// <summary>
        ///IP명 </summary>
        private string ipNm;

        /// <summary>
        ///거래정보 고유번호 </summary>
        private string txnJrnlId;

        /// <summary>
        ///기준일자 </summary>
        private string lclYrMoDay;

        /// <summary>
        ///고객이 거래한 외화금액차1 </summary>
        private string frCltFxTnCcy1DstlAmt;

        /// <summary>
        ///고객이 거래한 외화금액차2 </summary>
        private string frCltFxTnCcy2DstlAmt;

        /// <summary>
        ///처리기관명 </summary>
        private string hdlInstNm;

        /// <summary>
        ///매입통화 Exchange용 USD가 편입된 약칭명 </summary>
        private string drwCcyExgUSDCPEgShtNm;

        /// <summary>
        ///매도통화 Exchange용 USD가 편입된 약칭명 </summary>
        private string dpstCcyExgUSDCPEShtNm;

        /// <summary>
        /// FX 예약거래 조작구분코드 </summary>
        private string fxFwdTxnModCd;

        /// <summary>
        ///화면번호 </summary>
        private string smyCd;

        /// <summary>
        ///거래통화코드 </summary>
        private string tnCcyCd;

        /// <summary>
        ///고객이 거래한 매입통화코드 </summary>
        private string frCltFxTnDstlDrwCcyCd;

        /// <summary>
        ///고객이 거래한 매도통화코드 </summary>
        private string frCltFxTnDstlDepCcyCd;

        /// <summary>
        ///외환시장 업무구분코드 </summary>
        private string fnMktBsnTpCd;

        /// <summary>
        ///타점시스템번호 </summary>
        private string tms;

        /// <summary>
        ///처리기관ID </summary>
        private string hdlInsID;

        /// <summary>
        ///지급인 계좌명 </summary>
        private string pyrAccNm;

        /// <summary>
        ///수취인 계좌명 </summary>
        private string rcvPtAcNm;

        /// <summary>
        ///처리상태 </summary>
        private string procStatus;

        /// <summary>
        /// The setters accept any string, including null or empty, and the getters hand it back
        /// unchanged; a fixed-width identifier is neither padded, trimmed nor length-checked here.
        /// </summary>
        public string FxTnARID
        {
            get => this.fxTnARID; set { this.fxTnARID = value; }
        }

        public string FnMkTnTpCd
        {
            get => this.fnMkTnTpCd; set { this.fnMkTnTpCd = value; }
        }

        public string DstlDrwAccNo
        {
            get => this.dstlDrwAccNo; set { this.dstlDrwAccNo = value; }
        }

        public string DstlDepAccNo
        {
            get => this.dstlDepAccNo; set { this.dstlDepAccNo = value; }
        }

        /// <summary>
        /// Amounts are kept as strings, so a caller that needs arithmetic must parse them itself,
        /// and a malformed amount only fails at that parse, never when it is stored.
        /// </summary>
        public string FrCltFxTnDstlDrwAmt
        {
            get => this.frCltFxTnDstlDrwAmt; set { this.frCltFxTnDstlDrwAmt = value; }
        }

        public string FrCltFxTnDstlDepAmt
        {
            get => this.frCltFxTnDstlDepAmt; set { this.frCltFxTnDstlDepAmt = value; }
        }

        /// <summary>
        /// The applied rate is also text, so comparing two rates as strings orders them character
        /// by character: "10.5" sorts before "9.8" even though it is the larger number.
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            get => this.frCltFxTnCstDstlPrc; set { this.frCltFxTnCstDstlPrc = value; }
        }

        public string TxnTrID
        {
            get => this.txnTrID; set { this.txnTrID = value; }
        }

        public string RvwTrID
        {
            get => this.rvwTrID; set { this.rvwTrID = value; }
        }

        public string AhnTrID
        {
            get => this.ahnTrID; set { this.ahnTrID = value; }
        }

        /// <summary>
        /// TxnDt, ValDt, NrEndDlvDt, DstlDlvDt and LclYrMoDay accept a date in any layout, so the
        /// class does not ensure that two of them share a format or can be compared.
        /// </summary>
        public string TxnDt
        {
            get => this.txnDt; set { this.txnDt = value; }
        }

        public string ValDt
        {
            get => this.valDt; set { this.valDt = value; }
        }

        public string NrEndDlvDt
        {
            get => this.nrEndDlvDt; set { this.nrEndDlvDt = value; }
        }

        public string DstlDlvDt
        {
            get => this.dstlDlvDt; set { this.dstlDlvDt = value; }
        }

        /// <summary>
        /// The public name is IPNm while the field is ipNm; C# names are case-sensitive, so code
        /// referring to this property must use the IPNm spelling.
        /// </summary>
        public string IPNm
        {
            get => this.ipNm; set { this.ipNm = value; }
        }

        public string TxnJrnlId
        {
            get => this.txnJrnlId; set { this.txnJrnlId = value; }
        }

        public string LclYrMoDay
        {
            get => this.lclYrMoDay; set { this.lclYrMoDay = value; }
        }

        /// <summary>
        /// These two amounts are set independently of FrCltFxTnDstlDrwAmt and FrCltFxTnDstlDepAmt;
        /// the class never derives one from the others or checks that they agree.
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            get => this.frCltFxTnCcy1DstlAmt; set { this.frCltFxTnCcy1DstlAmt = value; }
        }

        public string FrCltFxTnCcy2DstlAmt
        {
            get => this.frCltFxTnCcy2DstlAmt; set { this.frCltFxTnCcy2DstlAmt = value; }
        }

        public string HdlInstNm
        {
            get => this.hdlInstNm; set { this.hdlInstNm = value; }
        }

        public string DrwCcyExgUSDCPEgShtNm
        {
            get => this.drwCcyExgUSDCPEgShtNm; set { this.drwCcyExgUSDCPEgShtNm = value; }
        }

        public string DpstCcyExgUSDCPEShtNm
        {
            get => this.dpstCcyExgUSDCPEShtNm; set { this.dpstCcyExgUSDCPEShtNm = value; }
        }

        public string FxFwdTxnModCd
        {
            get => this.fxFwdTxnModCd; set { this.fxFwdTxnModCd = value; }
        }

        public string SmyCd
        {
            get => this.smyCd; set { this.smyCd = value; }
        }

        public string TnCcyCd
        {
            get => this.tnCcyCd; set { this.tnCcyCd = value; }
        }

        /// <summary>
        /// The buy and sell currency codes are stored apart from TnCcyCd, and nothing here keeps
        /// the three consistent with one another or with the amounts.
        /// </summary>
        public string FrCltFxTnDstlDrwCcyCd
        {
            get => this.frCltFxTnDstlDrwCcyCd; set { this.frCltFxTnDstlDrwCcyCd = value; }
        }

        public string FrCltFxTnDstlDepCcyCd
        {
            get => this.frCltFxTnDstlDepCcyCd; set { this.frCltFxTnDstlDepCcyCd = value; }
        }

        public string FnMktBsnTpCd
        {
            get => this.fnMktBsnTpCd; set { this.fnMktBsnTpCd = value; }
        }

        public string Tms
        {
            get => this.tms; set { this.tms = value; }
        }

        public string HdlInsID
        {
            get => this.hdlInsID; set { this.hdlInsID = value; }
        }

        public string PyrAccNm
        {
            get => this.pyrAccNm; set { this.pyrAccNm = value; }
        }

        public string RcvPtAcNm
        {
            get => this.rcvPtAcNm; set { this.rcvPtAcNm = value; }
        }

        /// <summary>
        /// The property is spelled PROCSTATUS in capitals over the field procStatus, so any code
        /// naming it must match that exact casing.
        /// </summary>
        public string PROCSTATUS
        {
            get => this.procStatus; set { this.procStatus = value; }
        }

    }
}
