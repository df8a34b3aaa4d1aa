namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 선물청산포지션
    /// </summary>
    public class FtrsClsPosGRP
    {
        /// <summary>
        /// 청산포지션및손실금액
        /// </summary>
        public string ClsposPftAndLossAmt { get; set; }

        /// <summary>
        /// PD위탁수수료과세잔고
        /// </summary>
        public string PdWtFeeNotSDBal { get; set; }
    }
}
