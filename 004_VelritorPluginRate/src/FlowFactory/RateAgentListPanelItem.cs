/*
 * Supplies the to-do panel's parts: a new RateTodoItemsPage as content and a new
 * RateTodoItemsViewModel as the view model, both built fresh on each call.
 */
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    /// <summary>
    /// 本方Todo
    /// </summary>
    [Export("RateMyTodo", typeof(IPanelItemComponentFactory))]
    public class RateAgentListPanelItem : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Backs the "RateMyTodo" export with FlowType.RateMyTodo.
        /// </summary>
        public RateAgentListPanelItem()
            : base(FlowType.RateMyTodo)
        {
        }

        protected override UserControl CreateContent()
        {
            // Content and view model are created independently, and this factory does not link
            // them to each other.
            return new RateTodoItemsPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            RateAgentBllService agentBllService = new RateAgentBllService();
            // Constructed with no arguments, so this factory injects no service into it.
            return new RateTodoItemsViewModel();
        }
    }
}
