/*
 * Checks CommonHelper's tick and date checks, pricing unit choice, daily-limit clamping and tick
 * rounding with fixed values. Also checks the market topic names that MarketHelper's private
 * CreateTopic builds, which the test reaches by reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Allemex.Communication.VO.P8.A0551C426;
using Velritor.Plugin.Cmdty;
using Xunit;

namespace Velritor.Tests.Cmdty
{
    /// <summary>
    /// 报价块、五档、成交汇总所依赖的规则
    /// </summary>
    public class CmdtyRuleTests
    {
        private static object Call<T>(string method, params object[] args)
        {
            // GetUninitializedObject builds the instance without running any constructor, so every
            // field holds its default when the method runs.
            return Call(FormatterServices.GetUninitializedObject(typeof(T)), method, args);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Only non-public instance methods are searched. A name that is not found gives null,
            // and Invoke then throws NullReferenceException.
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            return info.Invoke(target, args);
        }

        [Theory]
        [InlineData("12.35", true)]
        [InlineData("12.33", false)]
        [InlineData("abc", false)]
        public void PriceMustSitOnTheTick(string price, bool expected)
        {
            // 12.35 / 0.05 is exactly 247, so it sits on the tick. 12.33 / 0.05 is 246.6, so it
            // does not. Text is rejected.
            Assert.Equal(expected, CommonHelper.ValidNumberDivisible(0.05M, price));
        }

        [Fact]
        public void PricingDateMustLieBetweenTodayAndLastDealDate()
        {
            var start = new DateTime(2024, 1, 10);
            Assert.True(CommonHelper.ValidDateInArea(start, new DateTime(2024, 3, 1), new DateTime(2024, 3, 1)));
            Assert.False(CommonHelper.ValidDateInArea(start, new DateTime(2024, 3, 1), new DateTime(2024, 3, 2)));
            Assert.False(CommonHelper.ValidDateInArea(start, new DateTime(2024, 3, 1), new DateTime(2024, 1, 9)));
            // When the end date precedes the start, a date after both still passes. A null end
            // fails, even for the start date itself.
            Assert.True(CommonHelper.ValidDateInArea(start, new DateTime(2024, 1, 1), new DateTime(2024, 5, 1)));
            Assert.False(CommonHelper.ValidDateInArea(start, null, start));
        }

        [Fact]
        public void PricingUnitFollowsTheCurrency()
        {
            Assert.Equal(new List<string> { "a", "b" }, CommonHelper.GetPairList("a;b;c"));
            // GetPairList keeps the first two parts split at ';' and pads a single part with null.
            // Of the three codes tried, only 840 picks the second unit.
            Assert.Equal(new List<string> { "x", null }, CommonHelper.GetPairList("x"));
            Assert.Equal("01", CommonHelper.GetPrcUnCd("156", "01;02"));
            Assert.Equal("02", CommonHelper.GetPrcUnCd("840", "01;02"));
            Assert.Equal("01", CommonHelper.GetPrcUnCd("392", "01;02"));
        }

        [Fact]
        public void QuotedPriceIsClampedToTheDailyLimitsOnlyForDomestic()
        {
            // A value above the upper limit 110 or below the lower limit 90 is pulled back to that
            // limit, and zero is left as zero. With the fourth argument "1", no clamping happens.
            Assert.Equal(110M, CommonHelper.RaiseDownLmtValue(110M, 90M, 120M));
            Assert.Equal(90M, CommonHelper.RaiseDownLmtValue(110M, 90M, 80M));
            Assert.Equal(0M, CommonHelper.RaiseDownLmtValue(110M, 90M, 0M));
            Assert.Equal(120M, CommonHelper.RaiseDownLmtValue(110M, 90M, 120M, "1"));
        }

        [Fact]
        public void LmeAveragePriceIsRoundedToTheTickPrecision()
        {
            // The tick's decimals set the precision: true rounds 1.2345 down to 1.23, and false
            // rounds 1.2345 and 123.4 up. SetSameDigit pads or rounds to the tick's decimals (5
            // becomes 5.00, 11.6 becomes 12). SetDecimal rounds 1.25 to 1.3, half away from zero.
            Assert.Equal("1.23", CommonHelper.GetLmeVwap("0.01", 1.2345M, true));
            Assert.Equal("1.24", CommonHelper.GetLmeVwap("0.01", 1.2345M, false));
            Assert.Equal("124", CommonHelper.GetLmeVwap("1", 123.4M, false));
            Assert.Equal("5.00", CommonHelper.SetSameDigit("0.05", "5"));
            Assert.Equal("12", CommonHelper.SetSameDigit("5", "11.6"));
            Assert.Equal("1.3", CommonHelper.SetDecimal(1, "1.25"));
        }

        [Fact]
        public void MarketTopicsFollowTheImportKind()
        {
            var helper = new MarketHelper();
            var create = typeof(MarketHelper).GetMethod("CreateTopic", BindingFlags.Instance | BindingFlags.NonPublic,
                null, new[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) }, null);
            create.Invoke(helper, new object[] { "CU", "0", "0", "0", "" });
            // Each call leaves a single topic, so Topics is replaced rather than added to. A date
            // in the fifth argument is appended to the variety and turns .01 into .02.
            Assert.Equal(new[] { "A0541T153.01.CU=CTP" }, helper.Topics);
            create.Invoke(helper, new object[] { "CU", "1", "0", "0", "" });
            Assert.Equal(new[] { "A0541T169.01.CU=SP" }, helper.Topics);
            create.Invoke(helper, new object[] { "CU", "1", "1", "1", "" });
            Assert.Equal(new[] { "A0541T170.01.CU=JPM" }, helper.Topics);
            create.Invoke(helper, new object[] { "CU", "1", "1", "0", "20240105" });
            Assert.Equal(new[] { "A0541T170.02.CU20240105=JPM" }, helper.Topics);
        }
    }
}
