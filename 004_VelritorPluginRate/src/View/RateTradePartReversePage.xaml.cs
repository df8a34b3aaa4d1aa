/*
 * Page code-behind whose only logic is loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;


namespace Velritor.Plugin.Rate.View
{
	/// <summary>
	/// RateTradePartReversePage.xaml 的交互逻辑
	/// </summary>
	public partial class RateTradePartReversePage : BasePage
	{

		public RateTradePartReversePage()
		{
			// This must run first so that XAML-named elements exist before anything uses them.
			InitializeComponent();
		}
	}
}
