/*
 * Supplies the "SystemAbout" window to the UI frame through MEF. The export makes it discoverable
 * as an IWindowComponentFactory, and the two overrides give the base class a new AboutWindow and
 * AboutViewModel on each call.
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
    /// 关于
    /// </summary>
    [Export("SystemAbout", typeof(IWindowComponentFactory))]
    public class AboutComponentFactory : AbstractWindowComponentFactory
    {
        /// <summary>
        /// Binds this factory to FlowType.SystemAbout.
        /// </summary>
        public AboutComponentFactory() : base(FlowType.SystemAbout) { }

        protected override Window CreateWindow()
        {
            return new AboutWindow();
        }

        protected override IViewViewModel CreateViewModel()
        {
            return new AboutViewModel();
        }
    }
}
