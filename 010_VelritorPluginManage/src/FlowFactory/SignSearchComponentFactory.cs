/*
 * Registers a factory through an MEF export under the name SignRetrive. The factory builds the tab
 * panel item for that flow type, pairing a new SignSearchPage view with a new SignSearchViewMode
 * view model.
 */
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Manage.View;
using Velritor.Plugin.Manage.ViewModel;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.FlowFactory {
    [Export("SignRetrive", typeof(IPanelItemComponentFactory))]
    public class SignSearchComponentFactory : AbstractPanelItemComponentFactory {
        /// <summary>
        /// The flow type passed to the base constructor has the same name as the export contract.
        /// </summary>
        public SignSearchComponentFactory() : base(FlowType.SignRetrive) { }

        protected override UserControl CreateContent() {
            return new SignSearchPage();
        }

        protected override IPanelItemViewModel CreateViewModel() {
            return new SignSearchViewMode();
        }
    }
}
