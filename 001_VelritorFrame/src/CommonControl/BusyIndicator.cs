/*
 * Semi-transparent overlay that follows the IsBusy value of its DataContext. The overlay is
 * visible and blocks clicks while IsBusy is true, and it is collapsed otherwise. The template,
 * background, loading text and binding are all built in code in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 忙碌遮罩：默认绑定DataContext的IsBusy，忙碌时显示并遮住下层
    /// </summary>
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false, OnIsBusyChanged));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        public BusyIndicator()
        {
            // Starts collapsed to match the default false, because the change callback does not
            // fire for a default value.
            Visibility = Visibility.Collapsed;
            // Alpha 0x40 is 64 of 255, so the overlay is black at about a quarter opacity.
            Background = new SolidColorBrush(Color.FromArgb(0x40, 0, 0, 0));
            // ContentControl的默认模板不画背景：用画背景的Border，遮罩才变暗并挡住下层的点击
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(BusyIndicator)) { VisualTree = border };
            Content = new TextBlock { Text = "加载中…", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            // Uses a local binding, so setting IsBusy directly on the control replaces this
            // binding.
            SetBinding(IsBusyProperty, new Binding("IsBusy"));
        }

        private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BusyIndicator)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
