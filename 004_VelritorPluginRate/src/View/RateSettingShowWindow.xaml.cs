/*
 * Window code-behind deriving from BaseWindow; construction only builds the elements declared in
 * the matching XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 利率设置查看窗口
    /// </summary>
    public partial class RateSettingShowWindow : BaseWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateSettingShowWindow()
        {
            InitializeComponent();
        }
    }
}
