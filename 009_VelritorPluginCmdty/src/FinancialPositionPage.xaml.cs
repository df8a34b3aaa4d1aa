/*
 * Code-behind for the financial position page; the constructor only loads its XAML through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 资金持仓
    /// </summary>
    public partial class FinancialPositionPage : BasePage
    {
        public FinancialPositionPage()
        {
            InitializeComponent();
        }
    }
}
