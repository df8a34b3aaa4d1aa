/*
 * Window code-behind with no logic of its own; the constructor only builds its XAML-declared
 * elements.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 利率设置窗口
    /// </summary>
    public partial class RateSettingWindow : BaseWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateSettingWindow()
        {
            InitializeComponent();
        }
    }
}
