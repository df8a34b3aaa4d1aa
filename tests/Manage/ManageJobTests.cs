/*
 * Runs one shared factory check for each of the eight manage screens. Each check gets the factory
 * type, the menu flow name and the contract. The contract is the panel-item factory for the five
 * tab screens and the window factory for the other three.
 */
using System;
using System.Linq;
using System.Reflection;
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Manage.Model;
using Xunit;

namespace Velritor.Tests.Manage
{
    /// <summary>
    /// 管理插件的工作：主窗口按菜单的流程名向 MEF 取工厂（页签画面与个人中心、提醒设置、关于三个窗口），
    /// 工厂传给基类的 FlowType 须与导出名同名。
    /// 视图模型都继承带 WPF 字段的 BaseViewModel，Mono 下无法加载，故此处只能测工厂。
    /// </summary>
    public class ManageJobTests
    {
        [Theory]
        [InlineData("ManagePanelItemComponentFactory", "TraderManage", "IPanelItemComponentFactory")]
        [InlineData("AuthManageComponentFactory", "TraderAuthManage", "IPanelItemComponentFactory")]
        [InlineData("ProcessManageComponentFactory", "ProcessManage", "IPanelItemComponentFactory")]
        [InlineData("SignSearchComponentFactory", "SignRetrive", "IPanelItemComponentFactory")]
        [InlineData("SignAccSearchComponentFactory", "SignAccountRetrive", "IPanelItemComponentFactory")]
        [InlineData("PersonalCenterComponentFactory", "PersonalCenterSetting", "IWindowComponentFactory")]
        [InlineData("AlterSettingComponentFactory", "AlterSetting", "IWindowComponentFactory")]
        [InlineData("AboutComponentFactory", "SystemAbout", "IWindowComponentFactory")]
        public void ScreenIsExportedAndBuiltUnderItsMenuFlowName(string factory, string flowName, string contract)
        {
            // The factory is loaded by full name from the assembly that holds SignSeachInfo.
            // GetType with true throws if the class is absent, so a renamed factory fails its row
            // instead of passing a null type to the check.
            FactoryExport.AssertExportedAndBuiltUnder(typeof(SignSeachInfo).Assembly.GetType("Velritor.Plugin.Manage.FlowFactory." + factory, true), flowName, contract);
        }
    }
}
