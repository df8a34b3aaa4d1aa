/*
 * Code-behind for the about window; the constructor only loads its XAML layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// 关于信息编辑
    /// </summary>
    public partial class AboutWindow : BaseWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
