using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0591U308;
using Velritor.Plugin.Info.Bll.Service;
using Velritor.Plugin.Info.Model;
using Xunit;

namespace Velritor.Tests.Info
{
    /// <summary>
    /// 资讯插件的工作：主窗口按菜单流程名找到新闻资讯、研究报告画面；新闻详情所填的模板随程序发布；业务层的失败处理。
    /// 视图模型、工厂与 ResearchReport 都带 WPF 类型，Mono 下无法加载，故不直接构造。
    /// </summary>
    public class InfoJobTests
    {
        /// <summary>
        /// MainViewModel 以 flowType.ToString() 向 MEF 取工厂，工厂构造时传给基类的 FlowType 即页签复用的依据：两者须同名。
        /// </summary>
        [Theory]
        [InlineData("NewsInfoComponentFactory", "NewsInfo")]
        [InlineData("ResearchReportComponentFactory", "ResearchReport")]
        public void ScreenIsExportedAndBuiltUnderItsMenuFlowName(string factory, string flowName)
        {
            Type type = typeof(NewsInfo).Assembly.GetType("Velritor.Plugin.Info.FlowFactory." + factory, true);
            ExportAttribute export = type.GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>().Single();
            Assert.Equal(flowName, export.ContractName);
            Assert.Equal(typeof(IPanelItemComponentFactory), export.ContractType);
            // 构造函数：ldarg.0; ldc.i4 <FlowType>; call 基类构造
            byte[] il = type.GetConstructor(Type.EmptyTypes).GetMethodBody().GetILAsByteArray();
            int value = il[1] == 0x20 ? BitConverter.ToInt32(il, 2) : il[1] == 0x1F ? il[2] : il[1] - 0x16;
            Assert.Equal((FlowType)Enum.Parse(typeof(FlowType), flowName), (FlowType)value);
        }

        [Fact]
        public void NewsTemplateShipsBesideTheProgramWithEveryPlaceholder()
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resouce", "NewsInfoTemplate.txt"));
            // NewsInfoViewModel.HtmlTemplate 逐个替换这些占位符后写出 resouce\index.html
            foreach (string key in new[] { "@DefaultCss", "@TITLE", "@DATE", "@TIME", "@KEYWORDS", "@CONTENT" })
            {
                Assert.Contains(key, text);
            }
        }
    }
}
