namespace Allemex.Communication.VO.P8.A0551Z011
{
    /// <summary>
    /// Interval values for A0551Z011. Amounts and prices are all strings, so callers parse them and
    /// decide for themselves how to handle blank or malformed values.
    /// </summary>
    public class IntervalInfoVo
    {
        /// <summary>
        /// 고객매매환율판매분손익금액
        /// </summary>
        public string ExgSetlFrnCyAmt { get; set; }

        /// <summary>
        /// 목표가격
        /// </summary>
        public string TrgtPrc { get; set; }

        /// <summary>
        /// 거래가격
        /// </summary>
        public string TxnPrc { get; set; }

        /// <summary>
        /// 현재시장가격
        /// </summary>
        public string CurMktPrc { get; set; }

        /// <summary>
        /// 고객통화옵션매입분손익금액
        /// </summary>
        public string FrCltFxTnBPAndLossAmt { get; set; }

        /// <summary>
        /// 고객통화옵션매도분손익금액
        /// </summary>
        public string FrCltFxTDBPAndLossAmt { get; set; }
    }
}
