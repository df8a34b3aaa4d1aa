/*
 * Window code-behind whose only work is loading its XAML markup when the window is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// LargerQuotaWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LargerQuotaWindow
    {
        public LargerQuotaWindow()
        {
            InitializeComponent();
        }
    }
}
