/*
 * Pins the conversion helpers used for server values and screen text: number parsing with
 * defaults, money and scaled formatting, date and time reformatting, enum descriptions and codes,
 * the property mapper, and the JSON helpers. The constructor switches the thread to the invariant
 * culture and Dispose restores the saved one, because number and date text depends on culture and
 * xUnit builds a new instance for each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Allemex.Core.Extension;
using Allemex.Core.Server;
using Allemex.Core.Utils.Json;
using Xunit;

namespace Velritor.Tests.Core
{
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// Captured by the field initializer, which runs before the constructor body changes the
        /// culture.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

        private class Source
        {
            public string Name { get; set; }
            public string Amt { get; set; }
        }

        private class Target
        {
            public string Name { get; set; }
            public string Amt { get; set; }
            public string Remark { get; set; }
        }

        public ConversionTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
        }

        [Fact]
        public void NumbersFromServerAndScreenText()
        {
            // Group separators are accepted; text that is not a number returns the given default
            // (7), and blank text gives null.
            Assert.Equal(1234.5m, DataConvert.Object2Decimal("1,234.50"));
            Assert.Equal(7m, "abc".Object2Decimal(7));
            Assert.Null(DataConvert.ToNullableDecimal(" "));
            Assert.Equal(12, "12".Object2Int());
            // "1e20" is not converted to an int, so the default -1 comes back.
            Assert.Equal(-1, "1e20".Object2Int(-1));
            Assert.Equal(0.25, DataConvert.Object2Double("0.25"));
            // 1234.567 rounds to two places as 1,234.57.
            Assert.Equal("1,234.57", DataConvert.Convert2String(1234.567m, "#,##0.00"));
            Assert.Equal(string.Empty, DataConvert.Convert2String(null));
            Assert.Equal("1,234,567.89", "1234567.891".FormatMoney());
            // Empty input yields the given placeholder instead of a number.
            Assert.Equal("-", MoneyFormatting.FormatMoney("", 2, "-"));
            // 25000 becomes 2.5, a division by 10000.
            Assert.Equal(2.5m, "25000".ToNullableMillion());
        }

        [Fact]
        public void DatesInServerAndDisplayFormats()
        {
            Assert.Equal("2024/01/15", "20240115".ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd"));
            Assert.Equal("2024-01-15", DateTimeExtension.ParseExactValueToStr("20240115"));
            // Text not matching the source format is returned unchanged.
            Assert.Equal("15/01", "15/01".ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd"));
            Assert.Equal(new DateTime(2024, 1, 15, 9, 30, 0), "20240115093000".ParseDateNullValue("yyyyMMddHHmmss"));
            Assert.Null("".ParseDateNullValue(""));
            // Month 13 gives null rather than an exception.
            Assert.Null("2024-13-01".ParseDateNullValue("yyyy-MM-dd"));
            // Five digits are read as 9:30:15, so a missing leading zero is accepted.
            Assert.Equal("09:30:15", "93015".ParseTimeValueToStr("HHmmss", "HH:mm:ss"));
            Assert.Equal(new DateTime(2024, 1, 15), DataConvert.Convert2DateTime("2024/01/15"));
            Assert.Equal(default(DateTime), DataConvert.Convert2DateTime(null));
            Assert.Equal("", ((DateTime?)null).ToStringEx("yyyyMMdd"));
        }

        [Fact]
        public void EnumTextAndCodes()
        {
            Assert.Equal("https://", ProtocalEnum.HTTPS.GetDescription());
            Assert.Equal("TCP", ProtocalEnum.TCP.GetDescription());
            // TCP's numeric value formatted with "00" gives "02".
            Assert.Equal("02", ProtocalEnum.TCP.IntToString("00"));
            Assert.Equal(ProtocalEnum.TCP, "TCP".ParseEnum<ProtocalEnum>());
            // An unknown name returns the supplied default.
            Assert.Equal(ProtocalEnum.HTTPS, "nope".ParseEnum(ProtocalEnum.HTTPS));
        }

        [Fact]
        public void MapperCopiesSameNamedPropertiesOfAssignableType()
        {
            var source = new Source { Name = "USD", Amt = null };
            // Same-named properties are copied and null stays null, while the target-only string
            // property is set to an empty string.
            Target mapped = source.Map<Source, Target>();
            Assert.Equal("USD", mapped.Name);
            Assert.Null(mapped.Amt);
            Assert.Equal(string.Empty, mapped.Remark);

            // The list overload maps each item and keeps input order.
            List<Target> list = new List<Source> { source, new Source { Name = "EUR" } }.Map<Source, Target>();
            Assert.Equal(new[] { "USD", "EUR" }, list.ConvertAll(t => t.Name));
        }

        [Fact]
        public void JsonRoundTripAndHelpers()
        {
            string json = JsonUtil.Serializer(new Dictionary<string, string> { { "01", "固定" } });
            Assert.Equal("固定", JsonUtil.Deserialize<Dictionary<string, string>>(json).GetDictionaryValue("01"));
            Assert.Null(JsonUtil.Deserialize<Dictionary<string, string>>(json).GetDictionaryValue("02"));
            // Empty JSON text gives null.
            Assert.Null(JsonUtil.Deserialize<Source>(""));
        }
    }
}
