/*
 * Code-behind for a BasePage-derived page; its constructor only loads the XAML-defined layout.
 */
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// ExpireTradePage.xaml 的交互逻辑
    /// </summary>
    public partial class ExpireTradePage : BasePage
    {
        public ExpireTradePage()
        {
            InitializeComponent();
        }
    }
}
