using System.Collections.Generic;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551Z024;
using Velritor.Plugin.Foreign.ViewModel;
using Xunit;

namespace Velritor.Tests.Foreign
{
    /// <summary>
    /// 外汇插件画面：投顾报告导出的历史价格图按指针位置显示当日价格。
    /// 其余画面的视图模型继承带 WPF 字段的 BaseViewModel，Mono 下无法加载。
    /// </summary>
    public class ForeignScreenTests
    {
        [Fact]
        public void ExportedHistoryChartShowsThePriceOfThePointUnderThePointer()
        {
            if (Environments.Instance.CurCompany == null)
            {
                Environments.Instance.CurCompany = new CompanyInfo { CompanyId = "C1" };
            }
            // The export keeps only the latest prices; their Seq still counts from the first price.
            var prices = new List<TxnDtPrc>();
            for (int i = 0; i < 4; i++)
            {
                prices.Add(new TxnDtPrc { Seq = i, TxnDt = "2024010" + (i + 1), TxnPrc = "7.1" + i });
            }
            var chart = new ChartHistoryPriceViewModel(prices.GetRange(2, 2));
            chart.XPointerHistoryPrice = 0;
            Assert.Equal("7.12", chart.HPrice);
            chart.XPointerHistoryPrice = 1;
            Assert.Equal("7.13", chart.HPrice);
        }
    }
}
