/*
 * Exercises the property rules of the market row, the subscription order row and the queried order
 * by setting properties and reading the derived ones. It also fixes NDCHelper's amount parsing.
 */
using Velritor.plugin.Smbsncd;
using Velritor.plugin.Smbsncd.Model;
using Xunit;

namespace Velritor.Tests.Smbsncd
{
    /// <summary>
    /// 存单行市行、认购订单行与 NDCHelper 的规则
    /// </summary>
    public class SmbsncdRuleTests
    {
        /// <summary>State 与 NDCViewModel 所设相同：1 可认购，2 无余量，3 行情关闭</summary>
        [Fact]
        public void MarketRowCanBeSelectedOnlyWhileOpenWithQuantityLeft()
        {
            // Status 102 counts as open. With nothing left the row reports State 2 and refuses
            // selection, and once 380 remain it reports 1 and accepts it.
            var row = new SMBSNCTFOFDEPOFRANCVoEx { InvtPltfrmPDAncStCd = "102" };
            row.RemainQuantity = 0;
            Assert.Equal(2, row.State);
            row.IsSelected = true;
            Assert.False(row.IsSelected);

            row.RemainQuantity = 380;
            Assert.Equal(1, row.State);
            row.IsSelected = true;
            Assert.True(row.IsSelected);

            // 状态103取消选择，且无余量时仍为可认购
            row.InvtPltfrmPDAncStCd = "103";
            Assert.False(row.IsSelected);
            row.RemainQuantity = 0;
            Assert.Equal(1, row.State);

            // 行情关闭后余量变化不再改变状态
            row.State = 3;
            row.RemainQuantity = 10;
            Assert.Equal(3, row.State);
        }

        [Fact]
        public void MarketRowTracksYieldChangeInBasisPoints()
        {
            // Rate is the change from the previous yield in basis points and starts at 0. The
            // description shows the yield as a percent with four decimals.
            var row = new SMBSNCTFOFDEPOFRANCVoEx { BondCpnTpCd = "3", BondOvrlYld = "0.0325" };
            Assert.Equal(0m, row.Rate);
            Assert.Equal("3.2500", row.BondOvrlYldDesc);

            row.BondOvrlYld = "0.0330";
            // Going from 0.0325 to 0.0330 is a rise of 0.0005, or 5 basis points, shown with color
            // 1 and an up arrow. The fall to 0.0320 gives -10 with color 2.
            Assert.Equal(5m, row.Rate);
            Assert.Equal("1", row.RateColor);
            Assert.StartsWith("3.3000   ▲5", row.BondOvrlYldDesc);

            row.BondOvrlYld = "0.0320";
            Assert.Equal(-10m, row.Rate);
            Assert.Equal("2", row.RateColor);
            Assert.Contains("▼-10", row.BondOvrlYldDesc);
        }

        [Fact]
        public void OrderRowNormalisesQuantityAndCapsPercent()
        {
            // The quantity is shown with thousands separators and one decimal, so 12345.67 reads
            // 12,345.7, and a percent above 100 is capped at 100.
            var row = new ORDRVoEx { SmBsnCtfOfDepSbsrbNum = "12345.67", IvsCmntDesc = "150" };
            Assert.Equal("12,345.7", row.SmBsnCtfOfDepSbsrbNum);
            Assert.Equal("100", row.IvsCmntDesc);

            row.SmBsnCtfOfDepSbsrbNum = "abc";
            row.IvsCmntDesc = "37.5";
            Assert.Equal(string.Empty, row.SmBsnCtfOfDepSbsrbNum);
            Assert.Equal("37.5", row.IvsCmntDesc);

            row.IvsCmnt = "0.375";
            // Clearing the percent text also clears IvsCmnt, which was set just before.
            row.IvsCmntDesc = string.Empty;
            Assert.Equal(string.Empty, row.IvsCmntDesc);
            Assert.Equal(string.Empty, row.IvsCmnt);
        }

        [Fact]
        public void QueriedOrderCanBeSelectedOnlyWhenConfirmed()
        {
            var order = new OrderDataEntity { CstBidOrdrStCd = "03" };
            order.IsSelected = true;
            Assert.False(order.IsSelected);
            order.CstBidOrdrStCd = "02";
            order.IsSelected = true;
            Assert.True(order.IsSelected);
        }

        [Theory]
        [InlineData("1.2.3", 1.2)]
        [InlineData("金额.5元", 5)]
        [InlineData("1,234.5", 1234.5)]
        [InlineData("abc", double.MinValue)]
        public void HelperExtractsAmount(string text, double expected)
        {
            Assert.Equal(expected, NDCHelper.Instance.GetDoubleValue(text));
        }
    }
}
