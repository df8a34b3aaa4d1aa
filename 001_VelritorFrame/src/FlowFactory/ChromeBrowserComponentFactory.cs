/*
 * MEF export under the contract name "ChromeBrowser" that builds the ChromeBrowser flow panel on
 * top of AbstractChromeComponentFactory. Each call to CreateContent or CreateViewModel returns a
 * new ChromeBrowserPage or ChromeBrowserViewModel.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

using Velritor.Frame.View;
using Velritor.Frame.ViewModel;

using Allemex.Common.UIFrame.ChromePanel.ComponentFactory;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Frame.FlowFactory
{
	[Export("ChromeBrowser", typeof(IPanelItemComponentFactory))]
	public class ChromeBrowserComponentFactory : AbstractChromeComponentFactory
	{
		public ChromeBrowserComponentFactory()
			: base(FlowType.ChromeBrowser)
		{
		}

		protected override UserControl CreateContent()
		{
			return new ChromeBrowserPage();
		}

		protected override IPanelItemViewModel CreateViewModel()
		{
			return new ChromeBrowserViewModel();
		}
	}
}
