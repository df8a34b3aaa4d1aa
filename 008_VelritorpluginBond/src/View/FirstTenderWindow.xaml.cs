/*
 * Code-behind for a window whose constructor only builds its XAML-defined content, with no
 * handlers or state added here.
 */
using System.Windows;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// FirstTenderWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FirstTenderWindow : BaseWindow
    {
        public FirstTenderWindow()
        {
            InitializeComponent();
        }
    }
}
