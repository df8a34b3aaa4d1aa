/*
 * Numeric input that inherits every rule of NumberUpDown and adds a WaterMark string property. The
 * static constructor points its default style at TextBox.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 数值输入框：沿用NumberUpDown的输入规则，不带加减按钮
    /// </summary>
    public class NumberTextBox : NumberUpDown
    {
        /// <summary>
        /// 水印文字
        /// </summary>
        public static readonly DependencyProperty WaterMarkProperty =
            DependencyProperty.Register("WaterMark", typeof(string), typeof(NumberTextBox), new PropertyMetadata(null));

        public string WaterMark
        {
            get { return (string)GetValue(WaterMarkProperty); }
            set { SetValue(WaterMarkProperty, value); }
        }

        static NumberTextBox()
        {
            // The style is looked up by the TextBox type key, so the control is drawn with the
            // TextBox theme style instead of a style keyed on its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumberTextBox), new FrameworkPropertyMetadata(typeof(TextBox)));
        }
    }
}
