/*
 * Window code-behind on the framework's BaseWindow that only loads its XAML layout and adds no
 * handlers.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// RiskWarningWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RiskWarningWindow : BaseWindow
    {
        private string title = "";
        public RiskWarningWindow()
        {
            InitializeComponent();
        }
    }
}
