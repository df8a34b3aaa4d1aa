/*
 * Code-behind for a window that only builds its XAML-defined content in the constructor and adds
 * no handlers or state of its own.
 */
using System.Windows;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// SecondDelegateDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SecondDelegateDetailWindow : BaseWindow
    {
        public SecondDelegateDetailWindow()
        {
            InitializeComponent();
        }
    }
}
