/*
 * Single price tick for a currency pair carrying the mid rate, spot buy and sell prices, send date
 * and time, and a reference indicator. Unlike OhlcVo it has no base type and no ordering.
 */
namespace Allemex.Common.TradingView.Model
{
    public class TickVo
    {
        public string OFR_ID { get; set; }     //오퍼레이션ID
        public string INR_DATA_IDF { get; set; }     //연계데이터식별자
        public string OFR_GRPG_ID { get; set; }     //오퍼레이션그룹ID
        public string CCYPAIR_ENGSHTNM { get; set; }    //통화쌍영문약칭
        public string PRC_SND_DT { get; set; }    //가격전송일자
        public string PRC_SND_TM { get; set; }    //가격전송시각
        public decimal MDLRATE { get; set; }    //중심값
        public decimal SPOT_BUY_PRC { get; set; }    //현물매입가
        public decimal SPOT_SELL_PRC { get; set; }  //현물매도가
        public string REF_OFR_IND { get; set; } //ACT:SPOT, AVG:AVG


        /// <summary>
        /// Same joining as OhlcVo.FullTime, date then time with no separator; it works as a sort
        /// key only if both parts have fixed width.
        /// </summary>
        public string FullTime { get { return PRC_SND_DT + PRC_SND_TM; } }
    }
}
