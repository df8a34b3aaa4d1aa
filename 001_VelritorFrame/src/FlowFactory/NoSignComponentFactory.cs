/*
 * MEF export under the contract name "NoSign" that supplies a window instead of a panel for the
 * NoSign flow type. The window comes from ConfirmMessageBox.GetShowWindow with a null first
 * argument and two fixed strings, and CreateViewModel returns null.
 */
using System.ComponentModel.Composition;
using System.Windows;

using Velritor.Frame.CommonControl;

using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.TabPanel.ComponentFactory;
using Allemex.Common.UIFrame.View;

namespace Velritor.Frame.FlowFactory
{
	[Export("NoSign", typeof(IWindowComponentFactory))]
	public class NoSignComponentFactory : AbstractWindowComponentFactory
	{
		public NoSignComponentFactory()
			: base(FlowType.NoSign)
		{
		}

		protected override IViewViewModel CreateViewModel()
		{
			return null;
		}

		protected override Window CreateWindow()
		{
			return ConfirmMessageBox.GetShowWindow(null, "login/refreshClick", "mtk.MTKWindow.refresh");
		}
	}
}
