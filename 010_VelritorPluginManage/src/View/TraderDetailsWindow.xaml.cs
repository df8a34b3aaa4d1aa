/*
 * Window derived from BaseWindow whose code-behind only loads its XAML and adds no members.
 */
using System.Windows;
using System.Windows.Controls;


using Allemex.Common.UIFrame.View;
using Allemex.Common;

using Velritor.Frame;
using Velritor.Frame.ViewModel;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// TraderDetailsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TraderDetailsWindow : BaseWindow
    {
        public TraderDetailsWindow()
        {
            // This call builds the XAML-declared content and is the constructor's only work.
            InitializeComponent();

            
        }

    }
}
