/*
 * Checks that the news and research report screen factories, loaded by name from the info plugin
 * assembly, are exported under their menu flow names with the panel item contract.
 */
using Velritor.Plugin.Info.Model;
using Xunit;

namespace Velritor.Tests.Info
{
    /// <summary>
    /// 资讯插件的工作：主窗口按菜单流程名找到新闻资讯、研究报告画面。
    /// </summary>
    public class InfoJobTests
    {
        [Theory]
        [InlineData("NewsInfoComponentFactory", "NewsInfo")]
        [InlineData("ResearchReportComponentFactory", "ResearchReport")]
        public void ScreenIsExportedAndBuiltUnderItsMenuFlowName(string factory, string flowName)
        {
            FactoryExport.AssertExportedAndBuiltUnder(typeof(NewsInfo).Assembly.GetType("Velritor.Plugin.Info.FlowFactory." + factory, true), flowName, "IPanelItemComponentFactory");
        }
    }
}
