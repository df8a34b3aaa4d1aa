/*
 * Page code-behind that adds nothing beyond its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Rate.View
{
	/// <summary>
	/// RateTradeModifyPage.xaml 的交互逻辑
	/// </summary>
	public partial class RateTradeModifyPage : BasePage
	{	
		public RateTradeModifyPage()
		{
			// Builds the XAML-declared controls, and named elements stay null until this runs.
			this.InitializeComponent();
		}
	}
}
