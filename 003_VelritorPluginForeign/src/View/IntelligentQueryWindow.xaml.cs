/*
 * The code-behind only loads the window's XAML through InitializeComponent and adds no logic of
 * its own.
 */
using Allemex.Common.UIFrame.View;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// IntelligentQueryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IntelligentQueryWindow
    {
        public IntelligentQueryWindow()
        {
            InitializeComponent();
        }
    }
}
