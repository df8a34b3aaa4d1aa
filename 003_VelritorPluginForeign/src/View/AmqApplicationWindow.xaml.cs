/*
 * Code-behind for a BaseWindow whose constructor only loads its XAML markup through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// AmqApplicationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AmqApplicationWindow : BaseWindow
    {
        public AmqApplicationWindow()
        {
            InitializeComponent();
        }
    }
}
