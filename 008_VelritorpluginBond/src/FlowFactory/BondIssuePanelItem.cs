/*
 * MEF-exported panel factory under contract "BondIssue" that supplies the bond-issue page and view
 * model for FlowType.BondIssue.
 */
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.FlowFactory
{
    [Export("BondIssue", typeof(IPanelItemComponentFactory))]
    public class BondIssuePanelItem : AbstractPanelItemComponentFactory
    {

        public BondIssuePanelItem() : base(FlowType.BondIssue)
        {

        }

        /// <summary>
        /// A new page and a new view model are created on every call; no instance is shared.
        /// </summary>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new BondIssuePage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new BondIssueViewModel();
        }
    }
}
