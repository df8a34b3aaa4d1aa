/*
 * Tests the foreign-exchange helper and the input row models directly: term codes from a day
 * count, stepping down to a supported code, splitting a quote string, and the ValidtionData checks
 * of forward, cash flow, option and hedge rows. Each validation test changes one or two fields at
 * a time, starting from a row that passes.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.VO.P1.P1030C005;
using Velritor.Plugin.Foreign.Model;
using Xunit;
using Helper = Velritor.Plugin.Foreign.ForeignHelper.ForeignHelper;

namespace Velritor.Tests.Foreign
{
    /// <summary>
    /// 外汇插件的规则：期限代码、报价拆分、远期、现金流与套保录入行的金额价格位数和日期
    /// </summary>
    public class ForeignRuleTests
    {
        /// <summary>
        /// The pairs 9/10 and 360/400 each straddle a change of code, so moving a day boundary
        /// shows up in these rows.
        /// </summary>
        [Theory]
        [InlineData(9, "36")]
        [InlineData(10, "37")]
        [InlineData(20, "05")]
        [InlineData(24, "06")]
        [InlineData(60, "07")]
        [InlineData(360, "17")]
        [InlineData(400, "18")]
        public void TermCodeFollowsTheDaysFromTheBusinessDate(int days, string code)
        {
            // The selected date is the business date plus the day count, so each row checks an
            // exact number of days.
            Assert.Equal(code, new Helper().GetTermCdBySelDt(new DateTime(2024, 3, 1).AddDays(days), "20240301"));
        }

        [Fact]
        public void UnsupportedTermCodeStepsDownToASupportedOne()
        {
            // Only 36, 37 and 07 are supported here; an unsupported code must come back as one of
            // them, and a supported one unchanged.
            var supported = new List<Param> { new Param { ParVal = "36" }, new Param { ParVal = "37" }, new Param { ParVal = "07" } };
            var helper = new Helper();
            Assert.Equal("36", helper.GetSupportTremCode("00", supported));
            Assert.Equal("07", helper.GetSupportTremCode("09", supported));
            Assert.Equal("37", helper.GetSupportTremCode("05", supported));
            Assert.Equal("07", helper.GetSupportTremCode("07", supported));
        }

        [Theory]
        [InlineData("6.45678", "6.45", "67", "80")]
        [InlineData("110.123", "110.", "12", "30")]
        public void BlockPriceIsSplitIntoBigFigurePipsAndFraction(string price, string big, string pips, string fraction)
        {
            // Both rows fit one split: the first four characters, the next two, then the rest
            // padded with zeros to two characters, so 6.45678 gives 6.45, 67 and 8 padded to 80.
            new Helper().GetBlockPrice(price, out string s1, out string s2, out string s3);
            Assert.Equal(big + "|" + pips + "|" + fraction, s1 + "|" + s2 + "|" + s3);
        }

        [Fact]
        public void ForwardTradeRowRejectsTooManyDecimalsAndAnEarlyMaturity()
        {
            var row = new FwdTxnGrpModel { CcyPairEngShtNm = "USD/JPY", ExgSetlFrnCyAmt = "1000", FwdPrc = "110.12345678", SpotPrc = "110.1", FrCltFxTnCstSwpPtNum = "12.5", TXNDT = DateTime.Today, DstlDlvDt = DateTime.Today.AddDays(30) };
            Assert.True(row.ValidtionData());
            row.ExgSetlFrnCyAmt = "1000.5";
            // Half a unit in the amount fails, so the amount must be whole for this row.
            Assert.False(row.ValidtionData());
            row.ExgSetlFrnCyAmt = "1000";
            // A delivery date equal to the trade date is refused, and so is the pair of equal
            // dates ten days ahead.
            row.DstlDlvDt = DateTime.Today;
            Assert.False(row.ValidtionData());
            row.TXNDT = DateTime.Today.AddDays(10);
            row.DstlDlvDt = DateTime.Today.AddDays(10);
            Assert.False(row.ValidtionData());
            row.CcyPairEngShtNm = "EUR/USD";
            row.DstlDlvDt = DateTime.Today.AddDays(30);
            Assert.False(row.ValidtionData());
        }

        [Fact]
        public void CashFlowRowNeedsAFutureStartAndTheCurrencysDecimals()
        {
            var currencies = new List<CcyVo>();
            var row = new CFDtlGroupModel { OrigCcyCd = "840", EachCFAmt = "100.25", TxnSrtDt = DateTime.Today.AddDays(2) };
            // The currency list is empty, yet code 840 accepts 100.25 while 392 rejects it and
            // accepts 100, so these decimal limits hold with no list entries.
            Assert.True(row.ValidtionData(currencies));
            row.OrigCcyCd = "392";
            Assert.False(row.ValidtionData(currencies));
            row.EachCFAmt = "100";
            Assert.True(row.ValidtionData(currencies));
            row.TxnSrtDt = DateTime.Today;
            // A start date of today fails where a start two days ahead passed.
            Assert.False(row.ValidtionData(currencies));
        }

        [Fact]
        public void CashFlowRowRejectsANonNumericAmount()
        {
            var row = new CFDtlGroupModel { OrigCcyCd = "840", EachCFAmt = "12a", TxnSrtDt = DateTime.Today.AddDays(2) };
            Assert.False(row.ValidtionData(new List<CcyVo>()));
        }

        [Fact]
        public void OptionRowRejectsANonNumericSpotPrice()
        {
            var row = new PdWtTxnGrpModel { CcyPairEngShtNm = "USD/CNY", FrCltFxTnCcy1Amt = "1000", FrCltFxTnCcy2Amt = "7100", ExecPrc = "7.1", SpotPrc = "7.1", TXNDT = DateTime.Today, PrdWgtExpDt = DateTime.Today.AddDays(30) };
            Assert.True(row.ValidtionData());
            row.SpotPrc = "7.1x";
            // Only the spot price differs from the passing row, so a non-numeric spot alone makes
            // the row invalid.
            Assert.False(row.ValidtionData());
        }

        [Fact]
        public void HedgeTargetPriceAllowsSixDecimalsForYenAndFourOtherwise()
        {
            var row = new HedgingEvaluationModel { Symbol = "USD/JPY", TrgtPrc = "110.123456" };
            Assert.True(row.ValidtionData());
            row.TrgtPrc = "110.1234567";
            Assert.False(row.ValidtionData());
            row.TrgtPrc = "110.123456";
            row.Symbol = "EUR/USD";
            // Six decimals pass for USD/JPY but fail for EUR/USD, which passes with four.
            Assert.False(row.ValidtionData());
            row.TrgtPrc = "1.1234";
            Assert.True(row.ValidtionData());
            row.TrgtPrc = "123456.1";
            // Even one decimal fails with a six-digit integer part for EUR/USD, so the integer
            // digits are limited as well.
            Assert.False(row.ValidtionData());
        }
    }
}
