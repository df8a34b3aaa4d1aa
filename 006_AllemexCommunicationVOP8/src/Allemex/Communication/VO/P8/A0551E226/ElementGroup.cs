namespace Allemex.Communication.VO.P8.A0551E226
{
    /// <summary>
    /// 단건내역
    /// </summary>
    public class ElementGroup
    {
        /// <summary>
        /// 외환거래관리번호
        /// </summary>
        public string FxTnARID { get; set; }

        /// <summary>
        /// 금융기관거래일련번호
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt { get; set; }

        /// <summary>
        /// 거래시간
        /// </summary>
        public string TxnTm { get; set; }

        /// <summary>
        /// 가치일자
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 최초인도일자
        /// </summary>
        public string DstlDlvDt { get; set; }

        /// <summary>
        /// 외환-매도고객인출계좌번호
        /// </summary>
        public string FxBySlDrwAccNo { get; set; }

        /// <summary>
        /// 외환-매도고객예치계좌번호
        /// </summary>
        public string FxBySlDepAccNo { get; set; }

        /// <summary>
        /// 고객외환거래_매도인출금액
        /// </summary>
        public string FrCltFxTnDstlDrwAmt { get; set; }

        /// <summary>
        /// 고객외환거래_매매예치금액
        /// </summary>
        public string FrCltFxTnDstlDepAmt { get; set; }

        /// <summary>
        /// 고객외환거래_고객매매율
        /// </summary>
        public string FrCltFxTnCstDstlPrc { get; set; }

        /// <summary>
        /// 고객자체번호
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 고객명
        /// </summary>
        public string IPNm { get; set; }

        /// <summary>
        /// 거래자ID
        /// </summary>
        public string TxnTrID { get; set; }

        /// <summary>
        /// 검토자ID
        /// </summary>
        public string RvwTrID { get; set; }

        /// <summary>
        /// 승인자ID
        /// </summary>
        public string AhnTrID { get; set; }

        /// <summary>
        /// 확정상세_용도설명
        /// </summary>
        public string ExStDtlUseDsc { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        public string Rmrk { get; set; }

        /// <summary>
        /// 고객외환거래_기본통화금액
        /// </summary>
        public string FrCltFxTnDfltPnyAmt { get; set; }

        /// <summary>
        /// 고객외환거래_손익금액
        /// </summary>
        public string FrCltFxTnDPAndLossAmt { get; set; }

        /// <summary>
        /// 고객손익통화코드
        /// </summary>
        public string CstPftAndLossCcyCd { get; set; }

        /// <summary>
        /// 기본통화코드
        /// </summary>
        public string DfltCcyCd { get; set; }
    
    }
}
