/*
 * Tab control with a MenuContextWidth dependency property, defaulting to 0, that templates or
 * other code can read. This class does not use the value itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 页签控件：MenuContextWidth为页签行中菜单区所占宽度，计算可显示页签数时扣除
    /// </summary>
    public class MenuTabControl : TabControl
    {
        public static readonly DependencyProperty MenuContextWidthProperty =
            DependencyProperty.Register("MenuContextWidth", typeof(double), typeof(MenuTabControl), new PropertyMetadata(0d));

        public double MenuContextWidth
        {
            get { return (double)GetValue(MenuContextWidthProperty); }
            set { SetValue(MenuContextWidthProperty, value); }
        }
    }
}
