/*
 * MEF export under the contract name "TradingMsgAlert" for the TradingMsgAlert flow panel. Each
 * call pairs a new TradingMsgAlertPage with a new TradingMsgAlertViewModel, creating one per call.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

using Velritor.Frame.View;
using Velritor.Frame.ViewModel;

using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Frame.FlowFactory
{
	[Export("TradingMsgAlert", typeof(IPanelItemComponentFactory))]
	public class TradingMsgAlertComponentFactory : AbstractPanelItemComponentFactory
	{
		public TradingMsgAlertComponentFactory()
			: base(FlowType.TradingMsgAlert)
		{
		}

		protected override UserControl CreateContent()
		{
			return new TradingMsgAlertPage();
		}

		protected override IPanelItemViewModel CreateViewModel()
		{
			return new TradingMsgAlertViewModel();
		}
	}
}
