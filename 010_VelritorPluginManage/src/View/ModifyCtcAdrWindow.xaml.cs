/*
 * Window derived from BaseWindow whose code-behind only loads its XAML and declares no handlers or
 * state.
 */
using System.Windows;
using System.Windows.Controls;

using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// ModifyCtcAdrWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyCtcAdrWindow : BaseWindow
    {
        public ModifyCtcAdrWindow()
        {
            // This call builds the window's XAML-defined content.
            InitializeComponent();
        }

        
    }
}
