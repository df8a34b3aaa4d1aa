using System;
using System.IO;
using Velritor.Plugin.Bond.Model;
using Xunit;

namespace Velritor.Tests.Bond
{
    /// <summary>
    /// 债券插件的工作：新发债券列表的投标状态、销售确认书模板随程序发布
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
            var issue = new BondNewIssue("ID1", "BC1", "1", "全称", "简称", null, null, 10, null, "110110", "01", 5, first, added, "1", half);
            Assert.Equal(state, issue.PlaceState);
            Assert.True(issue.ShowRemindMe);
            Assert.Equal("是", issue.RecommendVlu);
        }

        [Fact]
        public void SalesProtocolTemplatesShipBesideTheProgram()
        {
            foreach (var name in new[] { "InterbankSalesProtocolTemplate.txt", "ExchangeSalesProtocolTemplate.txt" })
            {
                string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resouce", name));
                // 详情页(SalesProtocolDetailViewModel.ChangedMsg)按此顺序逐个截去占位符，缺一个即加载失败
                int at = 0;
                foreach (var key in new[]
                {
                    "CstNm", "BidInvDt", "BondFullNm", "TrmYr", "FnMktIntRtTpCd", "BondCd", "BondShrtNm", "YrIntPymtCnt", "BidInvDt",
                    "PyMnyDt", "ValDt", "ExDat", "FullPrcAmt", "DstrNum", "PyMAmt", "BondStlMeCd", "PyMnyDt", "PyMnyDt", "PyMAmt",
                    "Commission", "PrimUwrtAgrmNm", "PyMnyDt", "PyMnyDt", "CstNm", "BondFullNm", "Normal1", "PtFndsAccNm", "PtFndsAccNo",
                    "PtSetlDpBkNm", "PtSetlDepBnkNo", "Normal2", "PtTsAccNm", "PtTsAccID", "PtTsInstCd", "PtCstRgstLnd", "PtZipECD",
                    "PtEntpOprNm", "PtWrkTelNo", "PtTelCtcModFaxNo", "Normal3", "Normal4", "Normal5"
                })
                {
                    at = text.IndexOf(key, at, StringComparison.Ordinal);
                    Assert.True(at >= 0, name + ": " + key);
                    at += key.Length;
                }
            }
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
