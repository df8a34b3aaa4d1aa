/*
 * MEF-exported panel factory under contract "MyBondEntrust" that builds the entrust page for
 * FlowType.MyBondEntrust.
 */
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.FlowFactory
{
    /// <summary>
    /// 我的债券委托
    /// </summary>
    [Export("MyBondEntrust", typeof(IPanelItemComponentFactory))]
    public class MyBondEntrustComponentFactory : AbstractPanelItemComponentFactory
    {
        public MyBondEntrustComponentFactory() : base(FlowType.MyBondEntrust)
        {
        }

        protected override UserControl CreateContent()
        {
            return new MyDelegatePage();
        }

        /// <summary>
        /// Each view model gets its own new MyBondEntrustBllService, so service instances are not
        /// shared between panels.
        /// </summary>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new MyDelegateViewModel(new MyBondEntrustBllService());
        }
    }
}
