/*
 * Turns K-line rows fetched at one resolution into bars of a coarser one, and maps resolution
 * codes between two naming schemes. ExchangeResolution uses the target code to decide whether rows
 * pass through unchanged or go to ExchangeMinute. ExchangeMinute walks the rows in list order and
 * groups them into buckets aligned by TimeHelper.GetNextResolution. It emits one time, high, open,
 * low, close array per closed bucket and can hand the last bucket back through the ref parameter
 * instead of the result.
 */
using Allemex.Core.Logger;
using Allemex.Common.TradingView.Model;
using System;
using System.Collections;
using System.Linq;
using System.Diagnostics;

namespace Allemex.Common.TradingView
{
    public class ResolutionAdapter
    {
        /// <summary>
        /// 将从交易软件获取到的K线数据进行合并
        /// </summary>
        public static ArrayList ExchangeResolution(string from,string to,ArrayList list,ref Ohlc remnant)
        {
            var result=new ArrayList();
            switch (to)
            {
                case "1":
                case "15":
                case "60":
                case "D":result = list;
                    break;
                case "240":
                    result = ExchangeMinute(list, to,ref remnant);
                    break;
                case "30":
                    result = ExchangeMinute(list, to, ref remnant);
                    break;
                case "5":
                    result = ExchangeMinute(list, to, ref remnant);
                    break;
            }
            return result;
        }
        /// <summary>
        /// 根据开始、结束时间按分钟数据进行汇总，返回最后一条整点数据
        /// </summary>
        /// <param name="list">获取到的数据</param>
        /// <param name="resolution">时间级别</param>
        /// <param name="remnant">最后一条整点数据</param>
        private static ArrayList ExchangeMinute(ArrayList list,string resolution, ref Ohlc remnant)
        {
            var result = new ArrayList();
            if (list == null || list.Count == 0)
                return result;

            Stopwatch sw = new Stopwatch();
            sw.Start();

            decimal[] first = (decimal[])(list[0]);
            DateTime start = TimeHelper.UnixToDateTime((long)first[0]);

            // The first row's time is truncated to long and aligned down to its bucket start. With
            // resolution 5, a first row at 09:03 gives startTime 09:00 and endTime 09:05.
            DateTime nextTime = TimeHelper.GetNextResolution(start, resolution).AddMinutes(int.Parse(resolution));
            decimal startTime = TimeHelper.DateTimeToUnix(TimeHelper.GetNextResolution(start, resolution));
            decimal endTime = TimeHelper.DateTimeToUnix(nextTime);
            Ohlc ohlc = new Ohlc();
            ohlc.Time = startTime;
            // isFirst seeds open, high and low from the very first row only; every later bucket is
            // seeded in the else branch instead.
            bool isFirst = true;
            foreach (decimal[] row in list)
            {                
                if (row[0] < endTime)
                {
                    ohlc.Close = row[4];
                    if (isFirst)
                    {
                        ohlc.Open = row[2];
                        ohlc.High = row[1];
                        ohlc.Low = row[3];
                    }
                    else
                    {
                        ohlc.High = ohlc.High < row[1] ? row[1] : ohlc.High;
                        ohlc.Low = ohlc.Low > row[3] ? row[3] : ohlc.Low;
                    }
                    isFirst = false;
                }
                else
                {
                    // A row at or past endTime closes the current bar, which is written out as a
                    // new array in the same index order as the input rows.
                    result.Add(new decimal[] {ohlc.Time,ohlc.High,ohlc.Open,ohlc.Low,ohlc.Close });
                    // Steps one bucket forward in milliseconds, e.g. 5 * 60 * 1000 = 300000 for
                    // resolution 5.
                    endTime += int.Parse(resolution) * 60 * 1000;
                    // When rows skip buckets, one step is not enough. With endTime at 09:05 and a
                    // row at 09:22, the step gives 09:10, so the bucket is recomputed from the row
                    // itself, giving 09:20 to 09:25.
                    if (row[0] >= endTime)//防止跨天行
                    {
                        nextTime = TimeHelper.GetNextResolution(TimeHelper.UnixToDateTime((long)row[0]), resolution).AddMinutes(int.Parse(resolution));
                        endTime = TimeHelper.DateTimeToUnix(nextTime);
                    }
                    // The new bar's time is the start of the bucket that endTime closes, and the
                    // current row seeds all four prices.
                    ohlc.Time = endTime - int.Parse(resolution) * 60 * 1000;
                    ohlc.High = row[1];
                    ohlc.Open = row[2];
                    ohlc.Low = row[3];
                    ohlc.Close = row[4];
                }
            }
            // When the last row falls before endTime, the final bar may still be filling and goes
            // out through remnant rather than into the result.
            decimal lastItem = ((decimal[])(list[list.Count - 1]))[0];
            // remnant is assigned the working Ohlc object itself rather than an array like the
            // result entries.
            if (endTime > lastItem)
                remnant = ohlc;
            else
                result.Add(new decimal[] { ohlc.Time, ohlc.High, ohlc.Open, ohlc.Low, ohlc.Close });
            sw.Stop();
            LogHelper.Info("Exchange duration:"+sw.ElapsedMilliseconds);
            return result;
        }

        /// <summary>
        /// Maps a resolution code to its length in minutes as a string: D, W and M give 1440, 10080
        /// and 43200, and any unlisted code falls back to 1.
        /// </summary>
        public static string ExchangeResolution(string resolution)
        {
            string res = "1";
            switch (resolution)
            {
                case "D":  // 日线
                    res = "1440";
                    break;
                case "W":  // 周线
                    res = "10080";
                    break;
                case "M":  // 月线
                    res = "43200";
                    break;
                case "240":  // 4小时 需要自行组建数据
                    res = "240";
                    break;
                case "60": // 60分钟
                    res = "60";
                    break;
                case "30":
                    res = "30";
                    break;
                case "15"://15分钟
                    res = "15";
                    break;
                case "5"://5分钟
                    res = "5";
                    break;
                case "1"://1分钟
                    res = "1";
                    break;
            }
            return res;
        }
        /// <summary>
        /// Names the resolution a target is built from: D, W and M read 1440, 1 and 5 read 1, 15
        /// and 30 read 15, and 60 and 240 read 60. Unlisted codes come back unchanged. The 5, 30
        /// and 240 pairs match the codes ExchangeResolution aggregates.
        /// </summary>
        public static string ExchangeResolution2(string resolution)
        {
            string res = resolution;
            switch (resolution)
            {
                case "D":  // 日线
                case "W":
                case "M":
                    res = "1440";
                    break;
                case "1": // 分钟 
                case "5":
                    res = "1";
                    break;
                case "15":
                case "30":
                    res = "15";
                    break;
                case "60":
                case "240":
                    res = "60";
                    break;
            }
            return res;
        }
    }
}
