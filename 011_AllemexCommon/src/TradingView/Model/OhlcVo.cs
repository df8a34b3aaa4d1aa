/*
 * Price bar record for a currency pair, holding open, high, low and close prices plus send date
 * and time strings. Instances sort by FullTime through CompareTo, which compares the joined
 * strings with string.CompareTo. The order is chronological only when every date and time string
 * has the same fixed width.
 */
using System;

namespace Allemex.Common.TradingView.Model
{
    public class OhlcVo : ICsv, IComparable
    {
        public string OFR_ID { get; set; }     //오퍼레이션ID
        public string INR_DATA_IDF { get; set; }     //연계데이터식별자
        public string OFR_GRPG_ID { get; set; }     //오퍼레이션그룹ID
        public string CCYPAIR_ENGSHTNM { get; set; }    //통화쌍영문약칭
        public string BYSLDRC_CD { get; set; }    //매입매수방향코드
        public string OHLC_TYPE { get; set; }    //"TICK"
        public decimal OPNQTN_PRC { get; set; }    //시가호가가격
        public decimal HGST_PRC { get; set; }    //고가가격
        public decimal LWST_PRC { get; set; }    //저가가격
        public decimal CLSQT_PRC { get; set; }    //종가호가가격
        public string PRC_SND_DT { get; set; }    //가격전송일자
        public string PRC_SND_TM { get; set; }    //가격전송시각


        /// <summary>
        /// Date followed directly by time with no separator; a null part joins as empty, so a null
        /// date leaves only the time.
        /// </summary>
        public string FullTime { get { return PRC_SND_DT + PRC_SND_TM; } }

        /// <summary>
        /// 시간 비교  
        /// </summary>
        /// <param name="obj">비교할 개체</param>
        /// <returns>오름차순정렬</returns>
        public int CompareTo(object obj)
        {
            // null 비교
            OhlcVo vo = obj as OhlcVo;
            // A null argument or one of another type returns 1, so this instance sorts after it.
            if (vo == null) return 1;
            return FullTime.CompareTo(vo.FullTime);
        }

    }
}
