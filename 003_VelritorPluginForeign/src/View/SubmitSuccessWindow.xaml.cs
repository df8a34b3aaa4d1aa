/*
 * Code-behind for a BaseWindow whose constructor only loads its XAML markup through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SubmitSuccessWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SubmitSuccessWindow : BaseWindow
    {
        public SubmitSuccessWindow()
        {
            InitializeComponent();
        }
    }
}
