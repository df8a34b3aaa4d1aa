/*
 * Code-behind for a BaseWindow-derived disclaimer window that only loads its XAML and adds no
 * members.
 */
using Velritor.Frame.Helper;
using System.Windows;

namespace Velritor.Frame.View
{
    /// <summary>
    /// DisclaimerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DisclaimerWindow : Allemex.Common.UIFrame.View.BaseWindow
    {
        public DisclaimerWindow()
        {
            InitializeComponent();
        }
    }
}
