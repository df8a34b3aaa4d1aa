/*
 * A ToggleButton subclass whose only addition is the string dependency property OffContent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    public class SwitchToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// Registered under the name "OffContent" so XAML bindings and styles can set it; unset
        /// instances report "OFF".
        /// </summary>
        public static readonly DependencyProperty OffContentProperty = DependencyProperty.Register("OffContent", typeof(string), typeof(SwitchToggleButton), new PropertyMetadata("OFF"));
        

        public string OffContent
        {
            get { return (string)GetValue(OffContentProperty); }
            set { SetValue(OffContentProperty, value); }
        }
    }
}
