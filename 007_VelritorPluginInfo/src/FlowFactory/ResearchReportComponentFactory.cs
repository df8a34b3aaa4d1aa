/*
 * Exported through MEF as an IPanelItemComponentFactory under the name "ResearchReport", it passes
 * FlowType.ResearchReport to its base. It supplies a ResearchReportPage view and a
 * ResearchReportViewModel that gets a fresh ResearchReportBllService each time CreateViewModel
 * runs.
 */
using Velritor.Plugin.Info.Bll.Service;
using Velritor.Plugin.Info.View;
using Velritor.Plugin.Info.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Info.FlowFactory {
	[Export("ResearchReport", typeof(IPanelItemComponentFactory))]
	public class ResearchReportComponentFactory : AbstractPanelItemComponentFactory {
		public ResearchReportComponentFactory() : base(FlowType.ResearchReport) { }
		protected override UserControl CreateContent() {
			return new ResearchReportPage();
		}

		protected override IPanelItemViewModel CreateViewModel() {
			return new ResearchReportViewModel(new ResearchReportBllService());
		}
	}
}
