/*
 * Builds the reminder-method settings window for the UI frame under the MEF contract name
 * "AlterSetting". The base class is tied to FlowType.AlterSetting, and each CreateWindow or
 * CreateViewModel call makes a fresh AlertSettingWindow or AlertSettingViewModel, with no state
 * kept between calls.
 */
using Velritor.Plugin.Manage.Bll.Services;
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
    /// 提醒方式设置
    /// </summary>
    [Export("AlterSetting", typeof(IWindowComponentFactory))]
    public class AlterSettingComponentFactory : AbstractWindowComponentFactory
    {
        /// <summary>
        /// The flow type matches the export name.
        /// </summary>
        public AlterSettingComponentFactory() : base(FlowType.AlterSetting) { }

        protected override Window CreateWindow()
        {
            return new AlertSettingWindow();
        }

        protected override IViewViewModel CreateViewModel()
        {
            return new AlertSettingViewModel();
        }
    }
}
