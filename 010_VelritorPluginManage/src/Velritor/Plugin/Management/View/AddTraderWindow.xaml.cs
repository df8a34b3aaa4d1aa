/*
 * Code-behind for the add-trader window, a BaseWindow whose constructor only loads the layout
 * defined in XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Management.View
{
    /// <summary>
    /// AddTraderWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddTraderWindow : BaseWindow
    {
        public AddTraderWindow()
        {
            InitializeComponent();
        }
    }
}
