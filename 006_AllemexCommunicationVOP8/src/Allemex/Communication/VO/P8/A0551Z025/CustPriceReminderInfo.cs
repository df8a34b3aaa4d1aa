namespace Allemex.Communication.VO.P8.A0551Z025
{
    /// <summary>
    /// One customer price reminder row; the target price is a string, so any numeric parsing or
    /// comparison is left to the caller.
    /// </summary>
    public class CustPriceReminderInfo
    {
        /// <summary>
        /// 币对英文简称CcyPairEngShtNm
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// 汇率点差控制代号FrCltFxTnPDTpCd
        /// </summary>
        public string FrCltFxTnPDTpCd { get; set; }
        /// <summary>
        /// 交易期限代码TxnTrmCd
        /// </summary>
        public string TxnTrmCd { get; set; }
        /// <summary>
        /// 金额方向代码FnMkTnDrcCd
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        /// <summary>
        /// 目标价格TrgtPrc
        /// </summary>
        public string TrgtPrc { get; set; }
        /// <summary>
        /// 提醒频率代码RmndrFrqCd
        /// </summary>
        public string RmndrFrqCd { get; set; }

    }
}
