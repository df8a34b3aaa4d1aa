/*
 * Exercises the chart-data helpers: topic and request-body strings built from an instrument key,
 * term and resolution, and conversion of history replies into rows. It covers merging one-minute
 * rows into coarser bars with a carried remnant, bucket rounding of times, the cache config file
 * and CSV files, and the turning of currency pairs into chart symbols. Rows are decimal arrays
 * whose first element is a Unix time from TimeHelper, built here by Ms and Row. One test calls the
 * server-time sync with no server reachable and checks only the local-clock fallback.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using Allemex.Communication.VO.P8.A0551EA21;
using Xunit;

namespace Velritor.Tests.Common
{
    public class TradingViewTests
    {
        /// <summary>
        /// Converts a wall-clock time on one fixed day to the Unix value TimeHelper uses for bar
        /// times, so expected values are built the same way the code under test builds them.
        /// </summary>
        private static decimal Ms(int hour, int minute)
        {
            return TimeHelper.DateTimeToUnix(new DateTime(2024, 1, 2, hour, minute, 0));
        }

        private static decimal[] Row(int hour, int minute, decimal high, decimal open, decimal low, decimal close)
        {
            // Element order is time, high, open, low, close, the same order the merged bars and
            // parsed replies use.
            return new[] { Ms(hour, minute), high, open, low, close };
        }

        [Fact]
        public void TopicsAndRequestBodiesCarryTermAndResolution()
        {
            // The prefix before '|' is dropped; a SPOT term leaves the key plain, while REAL
            // inserts '-Z-' plus the session letter before the FX suffix; a blank key yields null.
            Assert.Equal("EURUSD-Z-NFX|", TopicHelper.SetUniqueIdentification("IDC|EURUSD", "REAL", "NIGHT"));
            Assert.Null(TopicHelper.SetUniqueIdentification(" "));
            Assert.Equal("EW_NOW_BID_ASK|USDCNYFX|", TopicHelper.GetSubscribeTopic(TradingEnum.Symbol, "FX|USDCNY", "K", "SPOT"));
            Assert.Equal("EW_NOW_BID_ASK|USDCNY-Z-KFX|", TopicHelper.GetSubscribeTopic(TradingEnum.Symbol, "USDCNY", "K", "REAL"));
            // A commodity request gives an empty topic rather than null.
            Assert.Equal("", TopicHelper.GetSubscribeTopic(TradingEnum.Cmdty, "USDCNY", "K", "SPOT"));
            // Resolution "5" becomes OHLC_TYPE "1", the same mapping ExchangeResolution2 gives
            // further down.
            Assert.Equal("{\"INR_DATA_IDF\":\"USDCNYFX|\",\"OHLC_TYPE\":\"1\"}", TopicHelper.GetRequestBody(TradingEnum.Symbol, "USDCNY", "5"));
            Assert.Equal(TopicHelper.HistoryOhlcTopic, TopicHelper.GetRequestTopic(TradingEnum.Symbol));

            // The reply wraps each price record as a JSON string inside pRC_GRP; date and time
            // join into one timestamp, converted with the UTC variant, and prices are reordered to
            // high, open, low, close (4, 2, 1, 3).
            string vo = "{\"OPNQTN_PRC\":2,\"HGST_PRC\":4,\"LWST_PRC\":1,\"CLSQT_PRC\":3,\"PRC_SND_DT\":\"20240102\",\"PRC_SND_TM\":\"100500\"}";
            string reply = Newtonsoft.Json.JsonConvert.SerializeObject(new { pRC_GRP = new[] { vo } });
            var row = (decimal[])Assert.Single(TopicHelper.ExchangeResponse(reply, TradingEnum.Symbol));
            Assert.Equal(new decimal[] { TimeHelper.DateTimeToUnixUTC("20240102100500"), 4, 2, 1, 3 }, row);
            Assert.Equal(3, TopicHelper.ExchangeResponseTemp(reply, TradingEnum.Symbol).Close);
            // Text that is not JSON gives null rather than an exception.
            Assert.Null(TopicHelper.ExchangeResponse("EW.FCM.FF", TradingEnum.Symbol));
        }

        [Fact]
        public void MinuteRowsMergeIntoBarsOnBoundaries()
        {
            // Merged to 5 minutes: 10:06, 10:07 and 10:09 form the 10:05 bar with high
            // max(5,7,6)=7, first open 4, low min(3,4,2)=2 and last close 5; 10:11 and 10:12 form
            // the 10:10 bar (9, 5, 5, 7); 10:23 falls into the 10:20 bucket.
            var rows = new ArrayList
            {
                Row(10, 6, 5, 4, 3, 4), Row(10, 7, 7, 4, 4, 6), Row(10, 9, 6, 6, 2, 5),
                Row(10, 11, 8, 5, 5, 8), Row(10, 12, 9, 8, 7, 7),
                Row(10, 23, 3, 3, 3, 3)
            };
            // Receives the last bucket, which is not emitted as a bar.
            Ohlc remnant = null;

            var bars = ResolutionAdapter.ExchangeResolution("1", "5", rows, ref remnant).Cast<decimal[]>().ToList();

            Assert.Equal(2, bars.Count);
            Assert.Equal(new[] { Ms(10, 5), 7m, 4m, 2m, 5m }, bars[0]);
            Assert.Equal(new[] { Ms(10, 10), 9m, 5m, 5m, 7m }, bars[1]);
            Assert.Equal(Ms(10, 20), remnant.Time);
            // Equal source and target resolutions return the very same list instance.
            Assert.Same(rows, ResolutionAdapter.ExchangeResolution("15", "15", rows, ref remnant));
            // A target of "3" yields an empty result.
            Assert.Empty(ResolutionAdapter.ExchangeResolution("1", "3", rows, ref remnant));
            // Mapping checked: 5 to 1, 30 to 15, 240 to 60, W to 1440; an unlisted value such as 3
            // passes through.
            Assert.Equal(new[] { "1", "15", "60", "1440", "3" }, new[] { "5", "30", "240", "W", "3" }.Select(ResolutionAdapter.ExchangeResolution2));
        }

        [Fact]
        public void RowOnABucketBoundaryStartsItsOwnBar()
        {
            // 10:15 lies exactly on a bucket start, so it opens the 10:15 bar rather than closing
            // an earlier one; no row falls in 10:10 to 10:14, so that bucket yields no bar.
            var rows = new ArrayList { Row(10, 6, 5, 4, 3, 4), Row(10, 15, 7, 6, 6, 7), Row(10, 16, 8, 7, 6, 8), Row(10, 20, 9, 8, 8, 9) };
            Ohlc remnant = null;

            var bars = ResolutionAdapter.ExchangeResolution("1", "5", rows, ref remnant).Cast<decimal[]>().ToList();

            Assert.Equal(new[] { Ms(10, 5), Ms(10, 15) }, bars.Select(b => b[0]));
            // 10:15 (7, 6, 6, 7) and 10:16 (8, 7, 6, 8) merge to high 8, open 6, low 6, close 8.
            Assert.Equal(new[] { Ms(10, 15), 8m, 6m, 6m, 8m }, bars[1]);
            Assert.Equal(Ms(10, 20), remnant.Time);
            // Only the 10:15 bar comes back, since 10:21 lands in the 10:20 bucket, which again
            // stays unemitted.
            var first = ResolutionAdapter.ExchangeResolution("1", "5", new ArrayList { Row(10, 15, 7, 6, 6, 7), Row(10, 21, 8, 8, 8, 8) }, ref remnant);
            Assert.Equal(new[] { Ms(10, 15), 7m, 6m, 6m, 7m }, (decimal[])Assert.Single(first));
        }

        [Fact]
        public void CacheConfigFileKeepsEveryRecordAcrossReload()
        {
            var cache = Allemex.Common.Cache.TradingViewCache.Instance;
            // The private config dictionary is read through reflection so the test can empty it
            // and see what reloading the file puts back.
            var list = (ConcurrentDictionary<string, CacheConfig>)CommonSeed.Field(cache, "cacheConfigList");
            // The config file the cache saves to; the finally block deletes it and empties the
            // dictionary so other tests see neither.
            string file = AppDomain.CurrentDomain.BaseDirectory + "AppConfig.txt";
            try
            {
                cache.UpdateConfig(new CacheConfig { Type = TradingEnum.Symbol, Key = "USDCNY", Resolution = "1", TermCn = "SPOT" });
                cache.UpdateConfig(new CacheConfig { Type = TradingEnum.Symbol, Key = "EURUSD", Resolution = "5", TermCn = "1W" });
                list.Clear();
                // The private loader is invoked by reflection; it rebuilds keys as
                // Key_Resolution_TermCn, and both records come back.
                CommonSeed.Call(cache, "__cacheFileLoad");

                Assert.Equal(new[] { "EURUSD_5_1W", "USDCNY_1_SPOT" }, list.Keys.OrderBy(k => k));
                Assert.Equal("1W", list["EURUSD_5_1W"].TermCn);
            }
            finally
            {
                list.Clear();
                File.Delete(file);
            }
        }

        [Fact]
        public void FailedServerTimeSyncFallsBackToLocalClock()
        {
            // The trading server is unreachable here, so the P1030C008 sync fails.
            Allemex.Common.Utils.TimeUtil.Init();

            // Only a five-minute tolerance against the local clock is checked, since the fallback
            // time itself is not pinned.
            Assert.True(Math.Abs((Allemex.Common.Utils.TimeUtil.GetCurrentTime() - DateTime.Now).TotalMinutes) < 5);
        }

        [Fact]
        public void BarTimesRoundToTheirBucket()
        {
            var t = new DateTime(2024, 1, 2, 10, 7, 30);
            // GetNextResolution floors to the bucket start: 10:07:30 gives 10:00 for 15 and 60
            // minutes and 08:00 for 240, whose buckets start at 0, 4, 8, … hours; 23:10 gives
            // 20:00.
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), TimeHelper.GetNextResolution(t, "15"));
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), TimeHelper.GetNextResolution(t, "60"));
            Assert.Equal(new DateTime(2024, 1, 2, 8, 0, 0), TimeHelper.GetNextResolution(t, "240"));
            Assert.Equal(new DateTime(2024, 1, 2, 20, 0, 0), TimeHelper.GetNextResolution(new DateTime(2024, 1, 2, 23, 10, 0), "240"));
            // GetNextResolution2 keeps a time already on a boundary and otherwise moves to the
            // next one: 10:01 to 10:15, 13:30 to 16:00 for 240, and 21:00 rolls over to the next
            // midnight.
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), TimeHelper.GetNextResolution2(new DateTime(2024, 1, 2, 10, 0, 0), "15"));
            Assert.Equal(new DateTime(2024, 1, 2, 10, 15, 0), TimeHelper.GetNextResolution2(new DateTime(2024, 1, 2, 10, 1, 0), "15"));
            Assert.Equal(new DateTime(2024, 1, 2, 16, 0, 0), TimeHelper.GetNextResolution2(new DateTime(2024, 1, 2, 13, 30, 0), "240"));
            Assert.Equal(new DateTime(2024, 1, 3), TimeHelper.GetNextResolution2(new DateTime(2024, 1, 2, 21, 0, 0), "240"));
            Assert.Equal(t, TimeHelper.UnixToDateTime(TimeHelper.DateTimeToUnix(t)));
            // DateTimeToUnixMinute drops the seconds of a yyyyMMddHHmmss string.
            Assert.Equal(TimeHelper.DateTimeToUnix(new DateTime(2024, 1, 2, 10, 7, 0)), TimeHelper.DateTimeToUnixMinute("20240102100730"));
            // Unparseable text yields 0 instead of an exception.
            Assert.Equal(0, TimeHelper.DateTimeToUnix("not a time"));
        }

        [Fact]
        public void CsvFilesRoundTripAndBadLinesAreSkipped()
        {
            // A unique temp folder, inside which CsvHelper writes Key_Resolution_TermCn.csv; the
            // test rebuilds that path to append to it.
            string dir = Path.Combine(Path.GetTempPath(), "csv-" + Guid.NewGuid().ToString("N"));
            var config = new CacheConfig { Key = "USDCNY", Resolution = "1", TermCn = "SPOT" };
            string file = string.Format(@"{0}\{1}_{2}_{3}.csv", dir, config.Key, config.Resolution, config.TermCn);
            try
            {
                CsvHelper.WriteText(new ArrayList { new decimal[] { 1, 2, 3, 4, 5 }, new decimal[] { 6, 7, 8, 9, 10 } }, dir, config);
                // Appends a short row and a row with a non-number; reading back returns just the
                // two written rows.
                File.AppendAllText(file, "1,2,3\n1,2,3,4,x\n");
                var rows = CsvHelper.GetOhlcContent(file).Cast<decimal[]>().ToList();
                Assert.Equal(new[] { new decimal[] { 1, 2, 3, 4, 5 }, new decimal[] { 6, 7, 8, 9, 10 } }, rows);
            }
            finally
            {
                if (File.Exists(file)) File.Delete(file);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CurrencyPairsBecomeDistinctChartSymbols()
        {
            // The second USD/CNY entry repeats the symbol and is dropped, so the first entry's
            // description, id and scale win.
            var symbols = SymbolConvertHelper.ConverToSymbol(new List<CCYPAIRVo>
            {
                new CCYPAIRVo { CcyPairEngShtNm = "USD/CNY", Dsc = "美元/人民币", CmdtyCcyCd = "14", SpotExrtSnbit = "5" },
                new CCYPAIRVo { CcyPairEngShtNm = "USD/CNY", Dsc = "重复", SpotExrtSnbit = "2" },
                new CCYPAIRVo { CcyPairEngShtNm = "EUR/USD", Dsc = "欧元/美元" }
            });

            Assert.Equal(new[] { "USD/CNY", "EUR/USD" }, symbols.Select(s => s.symbol));
            Assert.Equal(new[] { "美元/人民币", "欧元/美元" }, symbols.Select(s => s.symbolCn));
            // USD/CNY's SpotExrtSnbit of 5 gives 10^5 = 100000; EUR/USD, with none given, gets
            // 10000.
            Assert.Equal(new[] { 100000, 10000 }, symbols.Select(s => s.pricescale));
            Assert.Equal("14", symbols[0].symbolId);
        }
    }
}
