/*
 * Pins the bond rules with fixed values: Chinese capital amounts, the bid-level check and the
 * winning-level statistics, plus the change events BondInfo raises.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P8.A0541H022;
using Velritor.Plugin.Bond.Helper;
using Velritor.Plugin.Bond.Model;
using Xunit;
using static Allemex.Communication.VO.P8.A0541H017.ResponseA0541H017;

namespace Velritor.Tests.Bond
{
    /// <summary>
    /// 债券插件依赖的规则：金额大写、标位校验、中标统计
    /// </summary>
    public class BondRuleTests
    {
        /// <summary>
        /// A run of zeros is written once (1005 gives 零伍). The leading one before 拾 is dropped for
        /// 100000, amounts under one yuan keep 零元, and text that is not a number gives an empty
        /// string.
        /// </summary>
        [Theory]
        [InlineData("1234.5", "壹仟贰佰叁拾肆元伍角")]
        [InlineData("1005", "壹仟零伍元整")]
        [InlineData("100000", "拾万元整")]
        [InlineData("0.05", "零元零伍分")]
        [InlineData("abc", "")]
        public void ToChBigNumWritesAmountInCapitals(string amount, string expected)
        {
            Assert.Equal(expected, NumberHelper.ToChBigNum(amount));
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("30", false)]
        [InlineData("abc", true)]
        [InlineData("5", true)]
        [InlineData("150", true)]
        [InlineData("25", true)]
        public void BidAmountMustLieInsideTheLimitsAndOnTheStep(string amount, bool invalid)
        {
            // With min 10, max 100 and step 10, Valid() is asserted true for each bad amount:
            // text, 5 below min, 150 above max, 25 off the step. Empty and 30 give false.
            var info = new BWInfo { min = 10, max = 100, unit = 10, BwValue = amount };
            Assert.Equal(invalid, info.Valid());
        }

        [Fact]
        public void SimulatedTotalCountsOnlyMatchedLevels()
        {
            var rows = new ObservableCollection<BWInfo>
            {
                new BWInfo { BwValue = "200", Sn = "1" },
                new BWInfo { BwValue = "100" },
            };
            // Only the row with an Sn counts, so 200 of 400 gives 50.00%. Under 0806 the same
            // share needs 2000000, so that code scales the amount down by 10000 before taking the
            // percentage. No rows give an empty string.
            Assert.Equal("200/50.00%", BWInfoHelper.SetTotal(rows, 400, "0808"));
            rows[0].BwValue = "2000000";
            Assert.Equal("2000000/50.00%", BWInfoHelper.SetTotal(rows, 400, "0806"));
            Assert.Equal("", BWInfoHelper.SetTotal(new ObservableCollection<BWInfo>(), 400, "0806"));
        }

        [Fact]
        public void BidsAreMatchedToWinningLevelsByValueOrMargin()
        {
            var levels = new List<BWZJGrp>
            {
                new BWZJGrp { Sn = "1", BidBdVal = "3.1", BdInmrg = "", BdEpcptRate = "0.5" },
                new BWZJGrp { Sn = "2", BidBdVal = "", BdInmrg = "0.2", BdEpcptRate = "0.4" },
            };
            var bids = new List<BW>
            {
                new BW { BidBdVal = "3.1", BdInMrg = "", BdBidNum = "2000000" },
                new BW { BidBdVal = "", BdInMrg = "0.2", BdBidNum = "1000000" },
            };
            // The first bid matches level 1 by BidBdVal and the second matches level 2 by margin.
            // Each row takes its level's Sn and BdEpcptRate.
            var rows = BWInfoHelper.SetBwInfo(levels, bids, "0806", "2", true, 400);
            Assert.Equal(2, rows.Count);
            Assert.Equal("1", rows[0].Sn);
            Assert.Equal("0.5", rows[0].BdEpcptRate);
            Assert.Equal("2000000/50.00%", rows[0].OccupyRate);
            Assert.Equal("2", rows[1].Sn);
            Assert.Equal("0.4", rows[1].BdEpcptRate);
        }

        [Fact]
        public void WritingADescriptionOnlyRefreshesIt()
        {
            var info = new BondInfo();
            var raised = new List<string>();
            info.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // Each setter must raise exactly one PropertyChanged, with its own name, in the order
            // written.
            info.MktCdDesc = "银行间";
            info.BondTpCdDesc = "国债";
            info.CrsMktIndDesc = "否";
            info.BondInIsuIssuRcrdIndDesc = "否";
            info.TxnNumUnCdDesc = "万元";
            info.YrIntPymtCnt = "1";
            info.BidUnCdDesc = "元";
            Assert.Equal(new[] { "MktCdDesc", "BondTpCdDesc", "CrsMktIndDesc", "BondInIsuIssuRcrdIndDesc", "TxnNumUnCdDesc", "YrIntPymtCnt", "BidUnCdDesc" }, raised);
        }
    }
}
