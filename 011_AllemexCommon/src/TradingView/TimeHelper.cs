/*
 * Converts between DateTime values and millisecond counts from 1970-01-01 00:00:00, and snaps
 * times to bucket boundaries for minute and four-hour resolutions. The plain converters subtract
 * the epoch from the wall-clock value with no time-zone shift, and UnixToDateTime reverses them,
 * which ResolutionAdapter relies on when it round-trips row times. The UTC variants first convert
 * through the machine's local time zone. String overloads return 0 when the text does not parse.
 * GetNextResolution and GetNextResolution2 share the boundary tables from GetResolutionArr, the
 * first rounding down to a bucket start and the second rounding up.
 */
using Allemex.Core.Extension;
using System;

namespace Allemex.Common.TradingView
{
    public class TimeHelper
    {
        /// <summary>
        /// 返回1970-01-01 00:00:00 到指定时间的 毫秒数
        /// </summary>
        /// <returns>参数时间不合法，返回0</returns>
        public static long DateTimeToUnix(string time)
        {            
            // ParseDateNullValue yields no value on bad text, which maps to 0 rather than an
            // exception.
            var date = time.ParseDateNullValue();
            if (!date.HasValue)
                return 0;
            return (long)(date - (new DateTime(1970, 1, 1, 0, 0, 0))).Value.TotalMilliseconds;
        }
        /// <summary>
        /// 返回utc时间 1970-01-01 00:00:00 到指定时间的 毫秒数
        /// </summary>
        /// <returns>参数时间不合法，返回0</returns>
        public static long DateTimeToUnixUTC(string time)
        {
            var date = time.ParseDateNullValue();
            if (!date.HasValue)
                return 0;
            // ToUniversalTime treats an Unspecified or Local value as local time, so on a UTC+8
            // machine 1970-01-01 08:00 gives 0.
            return (long)(date.Value.ToUniversalTime() - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }
        /// <summary>
        /// 返回1970-01-01 00:00:00 到指定时间的 毫秒数
        /// </summary>
        public static long DateTimeToUnix(DateTime time)
        {
            return (long)(time - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }
        /// <summary>
        /// 返回utc时间 1970-01-01 00:00:00 到指定时间的 毫秒数
        /// </summary>
        public static long DateTimeToUnixUTC(DateTime time)
        {
            return (long)(time.ToUniversalTime() - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }
        /// <summary>
        /// 返回1970-01-01 00:00:00 到指定时间的 毫秒数 精确到分钟
        /// </summary>
        /// <returns>参数时间不合法，返回0</returns>
        public static long DateTimeToUnixMinute(string time)
        {
            var date = time.ParseDateNullValue();
            if (!date.HasValue)
                return 0;
            // Rebuilding from date, hour and minute drops seconds and milliseconds: 10:17:45.300
            // becomes 10:17:00.
            var local = date.Value.Date.AddHours(date.Value.Hour).AddMinutes(date.Value.Minute);
            return (long)(local - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }
        /// <summary>
        /// 返回utc时间 1970-01-01 00:00:00 到指定时间的 毫秒数 精确到分钟
        /// </summary>
        /// <returns>参数时间不合法，返回0</returns>
        public static long DateTimeToUnixMinuteUTC(string time)
        {
            var date = time.ParseDateNullValue();
            if (!date.HasValue)
                return 0;
            var local = date.Value.Date.AddHours(date.Value.Hour).AddMinutes(date.Value.Minute);
            return (long)(local.ToUniversalTime() - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }
        /// <summary>
        /// 返回utc时间 1970-01-01 00:00:00 到指定时间的 毫秒数 加1分钟，并精确到分钟
        /// </summary>
        /// <returns>参数时间不合法，返回0</returns>
        public static long DateTimeToUnixMinuteUTCAddOneMinute(string time)
        {
            var date = time.ParseDateNullValue();
            if (!date.HasValue)
                return 0;
            // Adding minute + 1 rolls over through AddMinutes, so 10:59:30 becomes 11:00:00 before
            // the UTC shift.
            var local = date.Value.Date.AddHours(date.Value.Hour).AddMinutes(date.Value.Minute + 1);
            return (long)(local.ToUniversalTime() - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }
        /// <summary>
        /// 根据 1970-01-01 00:00:00 到指定时间的 毫秒数 返回时间 
        /// </summary>
        public static DateTime UnixToDateTime(long unixTimeStamp)
        {
            // The result has Unspecified kind and no zone shift, so it inverts
            // DateTimeToUnix(DateTime) to the millisecond.
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
            return dtDateTime.AddMilliseconds(unixTimeStamp);
        }
        public static DateTime UnixToDateTimeLocal(long unixTimeStamp)
        {
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
            // ToLocalTime reads the Unspecified epoch as UTC and shifts it by the local offset, so
            // 0 gives 1970-01-01 08:00 on a UTC+8 machine.
            return dtDateTime.ToLocalTime().AddMilliseconds(unixTimeStamp);
        }
        /// <summary>
        /// 根据指定时间和时间级别，返回它所在的整点时间
        /// </summary>
        public static DateTime GetNextResolution(DateTime time, string resolution)
        {
            int[] resolutionArr = GetResolutionArr(resolution);
            bool isNext = false;
            switch (resolution)
            {
                case "5":
                case "15":
                case "30":
                    // Finds the first boundary above the minute and takes the one before it. For
                    // 15 at 10:37, 45 is first above, giving 10:30; at 10:50 none is above, so the
                    // last boundary gives 10:45.
                    for (int i = 1; i < resolutionArr.Length; i++)
                    {
                        if (time.Minute < resolutionArr[i])
                        {
                            time = time.Date.AddHours(time.Hour).AddMinutes(resolutionArr[i - 1]);
                            isNext = true;
                            break;
                        }
                    }
                    if (!isNext)
                    {
                        time = time.Date.AddHours(time.Hour).AddMinutes(resolutionArr[resolutionArr.Length - 1]);
                    }
                    break;
                case "60":
                    time = time.Date.AddHours(time.Hour);
                    break;
                case "240":
                    // Same search on the hour: 13:10 gives 12:00, and hours 20 to 23 fall through
                    // to 20:00.
                    for (int i = 1; i < resolutionArr.Length; i++)
                    {
                        if (time.Hour < resolutionArr[i])
                        {
                            time = time.Date.AddHours(resolutionArr[i - 1]);
                            isNext = true;
                            break;
                        }
                    }
                    if (!isNext)
                    {
                        time = time.Date.AddHours(20);
                    }
                    break;
            }
            return time;
        }
        /// <summary>
        /// Rounds up to the next boundary and drops seconds. A minute already on a boundary stays,
        /// so 10:15:30 at resolution 15 gives 10:15.
        /// </summary>
        public static DateTime GetNextResolution2(DateTime time, string resolution)
        {
            int[] resolutionArr = GetResolutionArr(resolution);
            bool isNext = false;
            switch (resolution)
            {
                case "5":
                case "15":
                case "30":
                    // Takes the first boundary at or above the minute, so 10:37 at 15 gives 10:45.
                    // Past the last boundary the time moves to the next hour, and AddHours(24)
                    // from hour 23 lands on the next day.
                    for (int i = 0; i < resolutionArr.Length; i++)
                    {
                        if (time.Minute <= resolutionArr[i])
                        {
                            time = time.Date.AddHours(time.Hour).AddMinutes(resolutionArr[i]);
                            isNext = true;
                            break;
                        }
                    }
                    if (!isNext)
                        time = time.Date.AddHours(time.Hour + 1);
                    break;
                case "60":
                    // Always moves to the next hour, even when time is already on the hour: 10:00
                    // gives 11:00.
                    time = time.Date.AddHours(time.Hour + 1);
                    break;
                case "240":
                    // Compares only the hour, so 13:10 gives 16:00, and hours 21 to 23 move to
                    // midnight of the next day.
                    for (int i = 0; i < resolutionArr.Length; i++)
                    {
                        if (time.Hour <= resolutionArr[i])
                        {
                            time = time.Date.AddHours(resolutionArr[i]);
                            isNext = true;
                            break;
                        }
                    }
                    if (!isNext)
                    {
                        time = time.Date.AddDays(1);
                    }
                    break;
            }
            return time;
        }

        /// <summary>
        /// Boundaries are minutes within the hour for 5, 15 and 30, and hours within the day for
        /// 240. Other codes get an empty array, so neither caller's loop runs.
        /// </summary>
        private static int[] GetResolutionArr(string resolution)
        {
            var arr = new int[0];
            switch (resolution)
            {
                case "5":
                    arr = new int[] { 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55 };
                    break;
                case "15":
                    arr = new int[] { 0, 15, 30, 45 };
                    break;
                case "30":
                    arr = new int[] { 0, 30 };
                    break;
                case "240":
                    arr = new int[] { 0, 4, 8, 12, 16, 20 };
                    break;
            }
        
            return arr;
        }
    }
}
