/*
 * Runs the shared factory check for the two deposit-receipt screens. Each factory type is loaded
 * by full name from the assembly that holds ProductStatus and paired with its flow name and the
 * panel-item contract.
 */
using System;
using System.Linq;
using System.Reflection;
using Allemex.Common.UIFrame.Flow;
using Velritor.plugin.Smbsncd.Model;
using Xunit;

namespace Velritor.Tests.Smbsncd
{
    /// <summary>
    /// 存单插件的工作：主窗口按菜单的流程名（即导出名）找到同业存单与订单查询两个画面的工厂并复用其标签页。
    /// 视图模型继承带 WPF 字段的 BaseViewModel，Mono 下无法加载，其规则(CheckOrderList、CheckDate、倒计时)留待 Windows。
    /// </summary>
    public class SmbsncdJobTests
    {
        [Theory]
        [InlineData("NdcComponentFactory", "InterBackDepostitReceipt")]
        [InlineData("OrderComponentFactory", "OrderHistoryQuery")]
        public void FactoryIsFoundByTheFlowNameItIsExportedUnder(string name, string flowName)
        {
            FactoryExport.AssertExportedAndBuiltUnder(typeof(ProductStatus).Assembly.GetType("Velritor.plugin.Smbsncd.FlowFactory." + name, true), flowName, "IPanelItemComponentFactory");
        }
    }
}
