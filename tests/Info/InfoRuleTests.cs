/*
 * Tests the news item's derived time fields and three comparers, which are created by reflection
 * from their type names in the info plugin assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Plugin.Info.Model;
using Xunit;

namespace Velritor.Tests.Info
{
    /// <summary>
    /// 新闻资讯列表所依的规则：时间字段的兜底、时间标签与颜色、三种排序。
    /// </summary>
    public class InfoRuleTests
    {
        private static NewsInfo At(DateTime time, decimal num = 0)
        {
            return new NewsInfo { Date = time.ToString("yyyyMMdd"), Time = time.ToString("HHmmss"), Num = num };
        }

        /// <summary>
        /// Month 13 makes the date invalid, so the whole value falls back to the epoch despite a
        /// valid time; a missing time alone only zeroes the clock part.
        /// </summary>
        [Theory]
        [InlineData(null, null, "19700101000000")]
        [InlineData("20240315", null, "20240315000000")]
        [InlineData("20241315", "101010", "19700101000000")]
        public void FullTimeFallsBackToTheEpochWhenMissingOrInvalid(string date, string time, string full)
        {
            Assert.Equal(full, new NewsInfo { Date = date, Time = time }.FullTime);
        }

        [Fact]
        public void ShowTimeLabelsRecentNewsByMinutesAndOlderNewsByDate()
        {
            DateTime now = DateTime.Now;
            NewsInfo recent = At(now.AddMinutes(-5));
            Assert.Equal("5min", recent.ShowTime);
            Assert.Equal("1", recent.ShowTimeColorType);

            DateTime old = now.AddDays(-2);
            NewsInfo older = At(old);
            Assert.Equal(old.ToString("MM-dd"), older.ShowTime);
            Assert.Equal("2", older.ShowTimeColorType);

            // Twenty seconds back and an hour ahead both give the just-now label, so a future item
            // is not shown in minutes; an item without date fields falls back to the epoch and
            // shows 01-01.
            Assert.Equal("刚刚", At(now.AddSeconds(-20)).ShowTime);
            Assert.Equal("刚刚", At(now.AddHours(1)).ShowTime);
            Assert.Equal("01-01", new NewsInfo().ShowTime);
        }

        [Fact]
        public void SortersOrderByNumberBothWaysAndByTimeNewestFirst()
        {
            DateTime now = DateTime.Now;
            var items = new List<NewsInfo> { At(now.AddDays(-1), 2), At(now, 3), At(now.AddDays(-2), 1) };
            Func<string, List<decimal>> sortBy = name =>
            {
                // Each comparer is built with its parameterless constructor and sorts a copy, so
                // items keeps its order for the next call.
                var cmp = (IComparer<NewsInfo>)Activator.CreateInstance(typeof(NewsInfo).Assembly.GetType("Velritor.Plugin.Info.ViewModel." + name, true));
                var list = items.ToList();
                list.Sort(cmp);
                return list.Select(i => i.Num).ToList();
            };
            Assert.Equal(new decimal[] { 1, 2, 3 }, sortBy("Asc"));
            Assert.Equal(new decimal[] { 3, 2, 1 }, sortBy("Desc"));
            // The numbers 2, 3 and 1 sit at one day back, now and two days back, so newest-first
            // also yields 3, 2, 1.
            Assert.Equal(new decimal[] { 3, 2, 1 }, sortBy("Times"));
        }
    }
}
