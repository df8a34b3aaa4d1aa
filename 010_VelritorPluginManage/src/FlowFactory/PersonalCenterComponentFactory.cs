/*
 * Exported as "PersonalCenterSetting", this window factory binds to FlowType.PersonalCenterSetting
 * and lets the base class obtain a new PersonalCenterWindow and PersonalCenterViewModel. The order
 * in which the two overrides appear in source has no effect on the order in which they are called.
 */
using Velritor.Plugin.Manage.View;
using Velritor.Plugin.Manage.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.TabPanel.ComponentFactory;
using Allemex.Common.UIFrame.View;
using System.ComponentModel.Composition;
using System.Windows;

namespace Velritor.Plugin.Manage.FlowFactory
{
    /// <summary>
    /// 个人中心
    /// </summary>
    [Export("PersonalCenterSetting", typeof(IWindowComponentFactory))]
    public class PersonalCenterComponentFactory : AbstractWindowComponentFactory
    {
        public PersonalCenterComponentFactory() : base(FlowType.PersonalCenterSetting) { }

        protected override IViewViewModel CreateViewModel()
        {
            return new PersonalCenterViewModel();
        }

        protected override Window CreateWindow()
        {
            // Makes a new window on every call.
            return new PersonalCenterWindow();
        }
    }
}
