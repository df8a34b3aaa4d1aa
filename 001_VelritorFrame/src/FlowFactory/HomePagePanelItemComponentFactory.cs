/*
 * MEF export under the contract name "Homepage" for the Homepage flow panel. CreateContent returns
 * a new HomePage control, while CreateViewModel returns null, so this factory supplies no view
 * model.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

using Velritor.Frame.View;

using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.TabPanel.ComponentFactory;

namespace Velritor.Frame.FlowFactory
{
	[Export("Homepage", typeof(IPanelItemComponentFactory))]
	public class HomePagePanelItemComponentFactory : AbstractPanelItemComponentFactory
	{
		public HomePagePanelItemComponentFactory()
			: base(FlowType.Homepage)
		{
		}

		protected override UserControl CreateContent()
		{
			return new HomePage();
		}

		protected override IPanelItemViewModel CreateViewModel()
		{
			return null;
		}
	}
}
