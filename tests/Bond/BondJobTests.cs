/*
 * Checks two bond plugin jobs: the bidding state a new-issue row derives from its three bidding
 * flags, and that each screen factory, looked up by full name in the plugin assembly, passes the
 * shared FactoryExport check against its menu flow name.
 */
using Velritor.Plugin.Bond.Model;
using Xunit;

namespace Velritor.Tests.Bond
{
    /// <summary>
    /// 债券插件的工作：新发债券列表的投标状态
    /// </summary>
    public class BondJobTests
    {
        [Theory]
        [InlineData("1", "0", "0", "一级半买入")]
        [InlineData("1", "1", "1", "追加场投标")]
        [InlineData("0", "0", "1", "首场投标")]
        [InlineData("0", "0", "0", "")]
        public void NewIssueRowShowsWhichBiddingIsOpen(string half, string added, string first, string state)
        {
            // The first, added and half flags are the 13th, 14th and 16th arguments. The added
            // flag wins over the other two, half alone gives 一级半买入, first alone gives 首场投标, and no
            // flag gives an empty state.
            var issue = new BondNewIssue("ID1", "BC1", "1", "全称", "简称", null, null, 10, null, "110110", "01", 5, first, added, "1", half);
            Assert.Equal(state, issue.PlaceState);
            Assert.True(issue.ShowRemindMe);
            Assert.Equal("是", issue.RecommendVlu);
        }

        [Theory]
        [InlineData("BondIssuePanelItem", "BondIssue")]
        [InlineData("BidConFirmPanelItem", "TenderRetrive")]
        [InlineData("BondMrktPriceComponentFactory", "BondMrktPrice")]
        [InlineData("MyBondEntrustComponentFactory", "MyBondEntrust")]
        [InlineData("OneHalfComponentFactory", "BondFirstHalf")]
        [InlineData("SalesProtocolManagerComponentFactory", "DistributionRetrive")]
        [InlineData("SettlementPathManagerComponentFactory", "BondParamMaintain")]
        public void ScreenIsExportedAndBuiltUnderItsMenuFlowName(string factory, string flowName)
        {
            FactoryExport.AssertExportedAndBuiltUnder(typeof(BondNewIssue).Assembly.GetType("Velritor.Plugin.Bond.FlowFactory." + factory, true), flowName, "IPanelItemComponentFactory");
        }
    }
}
