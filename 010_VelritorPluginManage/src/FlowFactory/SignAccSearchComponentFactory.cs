/*
 * Registers a factory through an MEF export under the name SignAccountRetrive. The factory builds
 * the tab panel item for that flow type, pairing a new SignAccSearchPage view with a new
 * SignAccSearchViewModel.
 */
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Manage.View;
using Velritor.Plugin.Manage.ViewModel;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.FlowFactory {
    [Export("SignAccountRetrive", typeof(IPanelItemComponentFactory))]
    public class SignAccSearchComponentFactory : AbstractPanelItemComponentFactory {
        /// <summary>
        /// The flow type passed to the base constructor has the same name as the export contract.
        /// </summary>
        public SignAccSearchComponentFactory() : base(FlowType.SignAccountRetrive) { }

        protected override UserControl CreateContent() {
            return new SignAccSearchPage();
        }

        protected override IPanelItemViewModel CreateViewModel() {
            return new SignAccSearchViewModel();
        }
    }
}
