using System;

namespace Allemex.Communication.VO.P8.A0551E326
{
    /// <summary>
    /// One foreign-exchange transaction detail record, kept as a plain VO rather than a message
    /// body entity. Every field is a string, including dates, times, account numbers, amounts and
    /// exchange rates, so no parsing, number format or range check happens here. Callers must
    /// convert and validate these values themselves. A null or empty value is carried unchanged.
    /// Property names stand for message field names, so renaming one changes what the mapping reads
    /// or writes. FxTnARID shares its name with the request field and holds the same transaction
    /// ID. AhnTrID is declared with the String alias, which is the same type as string.
    /// </summary>
    public class ElementGroup
    {
        /// <summary>
        /// 외환거래 AP 내부에서 외환신규 거래시 발생하는 거래 ID
        /// </summary>
        public string FxTnARID { get; set; }

        /// <summary>
        /// 마감거래
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt { get; set; }

        /// <summary>
        /// 거래 시간
        /// </summary>
        public string TxnTm { get; set; }

        /// <summary>
        /// 가치일자
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 순장결제일
        /// </summary>
        public string NrEndDlvDt { get; set; }

        /// <summary>
        /// 총액결제일
        /// </summary>
        public string DstlDlvDt { get; set; }

        /// <summary>
        /// 외환경유매입계좌번호
        /// </summary>
        public string FxBySlDrwAccNo { get; set; }

        /// <summary>
        /// 외환경유매도계좌번호
        /// </summary>
        public string FxBySlDepAccNo { get; set; }

        /// <summary>
        /// 외환경유매입금액
        /// </summary>
        public string FxBySlDrwAmt { get; set; }

        /// <summary>
        /// 외환경유매도금액
        /// </summary>
        public string FxBySlDepAmt { get; set; }

        /// <summary>
        /// 외환거래총액매출금액
        /// </summary>
        public string FrCltFxTnDstlDrwAmt { get; set; }

        /// <summary>
        /// 외환거래총액매입금액
        /// </summary>
        public string FrCltFxTnDstlDepAmt { get; set; }

        /// <summary>
        /// 외환거래순장환율
        /// </summary>
        public string FrCltFxTnCstNrEndPrc { get; set; }

        /// <summary>
        /// 외환거래총액환율
        /// </summary>
        public string FrCltFxTnCstDstlPrc { get; set; }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// IP주소명
        /// </summary>
        public string IPNm { get; set; }

        /// <summary>
        /// 거래TR_ID
        /// </summary>
        public string TxnTrID { get; set; }

        /// <summary>
        /// 검토TR_ID
        /// </summary>
        public string RvwTrID { get; set; }

        /// <summary>
        /// 승인TR_ID
        /// </summary>
        public String AhnTrID { get; set; }

        /// <summary>
        /// 당초사용용도내역
        /// </summary>
        public string ExStDtlUseDsc { get; set; }

        /// <summary>
        /// 비고내용
        /// </summary>
        public string Rmrk { get; set; }

        /// <summary>
        /// 외환거래DefaultPay금액
        /// </summary>
        public string FrCltFxTnDfltPnyAmt { get; set; }

        /// <summary>
        /// 외환거래D/P&amp;Loss금액
        /// </summary>
        public string FrCltFxTnDPAndLossAmt { get; set; }

        /// <summary>
        /// 고객손익통화코드
        /// </summary>
        public string CstPftAndLossCcyCd { get; set; }

        /// <summary>
        /// Default통화코드
        /// </summary>
        public string DfltCcyCd { get; set; }
    }
}
