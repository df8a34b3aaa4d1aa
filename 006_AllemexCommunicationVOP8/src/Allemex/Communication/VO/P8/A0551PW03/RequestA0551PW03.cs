namespace Allemex.Communication.VO.P8.A0551PW03
{
    /// <summary>
    /// Dates travel as strings with no parsing here, so the format must match whatever the
    /// receiving side expects for TxnDt and SDDt.
    /// </summary>
    public class RequestA0551PW03 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt { get; set; }
        /// <summary>
        /// 起息日期
        /// </summary>
        public string SDDt { get; set; }
        /// <summary>
        /// 货币对简称英文原称
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// TELTEVAN 机构 ID
        /// </summary>
        public string TELTEVANInsID { get; set; }
    }
}
