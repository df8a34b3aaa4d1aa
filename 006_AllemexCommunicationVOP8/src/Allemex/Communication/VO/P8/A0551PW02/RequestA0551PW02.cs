namespace Allemex.Communication.VO.P8.A0551PW02
{
    /// <summary>
    /// The FxSwapStdDdlnCd sent here matches the one returned by the A0551PW03 response in name and
    /// type.
    /// </summary>
    public class RequestA0551PW02 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt { get; set; }
        /// <summary>
        /// 货币对简称英文原称
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// 外汇掉期标准交割日代码
        /// </summary>
        public string FxSwapStdDdlnCd { get; set; }
    }
}
