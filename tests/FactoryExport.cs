/*
 * Checks a flow factory without creating it: the MEF export name and contract come from attribute
 * metadata, and the FlowType the constructor passes to its base is read as a constant from the
 * constructor's IL and compared by its enum name.
 */
using System;
using System.Linq;
using System.Reflection;
using Allemex.Common.UIFrame.Flow;
using Xunit;

namespace Velritor.Tests
{
    /// <summary>
    /// 主窗口按菜单的流程名（即导出名）向 MEF 要工厂，并按工厂传给基类的 FlowType 复用标签页，两者须是同一个名字。
    /// 工厂基类的虚方法签名含 WPF 类型，Mono 下无法建立该类，故读取导出特性与构造函数传给基类的 FlowType 常量。
    /// </summary>
    internal static class FactoryExport
    {
        public static void AssertExportedAndBuiltUnder(Type factory, string flowName, string contract)
        {
            var export = CustomAttributeData.GetCustomAttributes(factory).Single(a => a.AttributeType.Name == "ExportAttribute");
            Assert.Equal(flowName, export.ConstructorArguments[0].Value);
            Assert.Equal(contract, ((Type)export.ConstructorArguments[1].Value).Name);

            // base(FlowType.X)：ldarg.0 之后的第一个整数常量(ldc.i4.0~8 / ldc.i4.s / ldc.i4)
            byte[] il = factory.GetConstructor(Type.EmptyTypes).GetMethodBody().GetILAsByteArray();
            int at = Array.FindIndex(il, b => b >= 0x16 && b <= 0x20);
            // 0x1F is followed by one signed byte and 0x20 by a four-byte little-endian int, while
            // the short forms carry their value in the opcode itself, so a 0x1A byte gives 0x1A -
            // 0x16 = 4.
            int value = il[at] == 0x1F ? (sbyte)il[at + 1] : il[at] == 0x20 ? BitConverter.ToInt32(il, at + 1) : il[at] - 0x16;
            Assert.Equal(flowName, ((FlowType)value).ToString());
        }
    }
}
