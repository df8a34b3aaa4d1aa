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
    /// 工厂基类的虚方法签名含 WPF 类型，Mono 下无法建立该类，故读取导出特性与构造函数传给基类的 FlowType 常量。
    /// 视图模型继承带 WPF 字段的 BaseViewModel，同样无法加载，其规则(CheckOrderList、CheckDate、倒计时)留待 Windows。
    /// </summary>
    public class SmbsncdJobTests
    {
        [Theory]
        [InlineData("NdcComponentFactory", "InterBackDepostitReceipt")]
        [InlineData("OrderComponentFactory", "OrderHistoryQuery")]
        public void FactoryIsFoundByTheFlowNameItIsExportedUnder(string name, string flowName)
        {
            Type type = typeof(ProductStatus).Assembly.GetType("Velritor.plugin.Smbsncd.FlowFactory." + name, true);
            var export = CustomAttributeData.GetCustomAttributes(type).Single(a => a.AttributeType.Name == "ExportAttribute");
            Assert.Equal(flowName, export.ConstructorArguments[0].Value);
            Assert.Equal("IPanelItemComponentFactory", ((Type)export.ConstructorArguments[1].Value).Name);

            // base(FlowType.X)：ldarg.0 之后的第一个整数常量(ldc.i4.0~8 / ldc.i4.s / ldc.i4)
            byte[] il = type.GetConstructor(Type.EmptyTypes).GetMethodBody().GetILAsByteArray();
            int at = Array.FindIndex(il, b => b >= 0x16 && b <= 0x20);
            int value = il[at] == 0x1F ? (sbyte)il[at + 1] : il[at] == 0x20 ? BitConverter.ToInt32(il, at + 1) : il[at] - 0x16;
            Assert.Equal(flowName, ((FlowType)value).ToString());
        }
    }
}
