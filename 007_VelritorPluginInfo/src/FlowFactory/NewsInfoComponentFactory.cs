/*
 * Exported through MEF under the contract name "NewsInfo" as an IPanelItemComponentFactory, it
 * gives its base the NewsInfo flow type. It also supplies a NewsInfoPage as content and a
 * NewsInfoViewModel built on a new NewInfoBllService.
 */
using Velritor.Plugin.Info.Bll.Service;
using Velritor.Plugin.Info.View;
using Velritor.Plugin.Info.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Info.FlowFactory {
	[Export("NewsInfo", typeof(IPanelItemComponentFactory))]
	public class NewsInfoComponentFactory : AbstractPanelItemComponentFactory {
		public NewsInfoComponentFactory() : base(FlowType.NewsInfo) { }
		protected override UserControl CreateContent() {
			return new NewsInfoPage();
		}

		protected override IPanelItemViewModel CreateViewModel() {
			return new NewsInfoViewModel(new NewInfoBllService());
		}
	}
}
