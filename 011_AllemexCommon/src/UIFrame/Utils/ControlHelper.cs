/*
 * Attached properties that XAML can set or bind on any WPF element. WatermarkText and CcyNmText
 * are strings that default to empty, and CornerRadius defaults to 2 on every corner. Each property
 * has a static Get/Set pair, which is the form XAML needs to accept attached syntax such as
 * ControlHelper.CornerRadius="4".
 */
using System.Windows;

namespace Allemex.Common.UIFrame.Utils
{
     /// <summary>
     /// 自定义附加属性类
     /// </summary>
     public class ControlHelper
     {
          /// <summary>
          /// 提示文本
          /// </summary>
          public static readonly DependencyProperty WatermarkTextProperty =
              DependencyProperty.RegisterAttached("WatermarkText", typeof(string), typeof(ControlHelper), new UIPropertyMetadata(string.Empty));

          /// <summary>
          /// 提示文本
          /// </summary>
          public static readonly DependencyProperty CcyNmTextProperty =
              DependencyProperty.RegisterAttached("CcyNmText", typeof(string), typeof(ControlHelper), new UIPropertyMetadata(string.Empty));

          /// <summary>
          /// An element with no local value returns the registered default, an empty string, not
          /// null.
          /// </summary>
          public static string GetWatermarkText(DependencyObject d)
          {
               return (string)d.GetValue(WatermarkTextProperty);
          }

          public static void SetWatermarkText(DependencyObject d, string value)
          {
               d.SetValue(WatermarkTextProperty, value);
          }

          public static string GetCcyNmText(DependencyObject d)
          {
               return (string)d.GetValue(CcyNmTextProperty);
          }

          /// <summary>
          /// Setting null is accepted, and GetCcyNmText then returns null, unlike the unset case,
          /// which returns an empty string.
          /// </summary>
          public static void SetCcyNmText(DependencyObject d, string value)
          {
               d.SetValue(CcyNmTextProperty, value);
          }


          /// <summary>
          /// 边框圆角半径
          /// </summary>
          public static readonly DependencyProperty CornerRadiusProperty =
             DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(ControlHelper), new PropertyMetadata(new CornerRadius(2d)));

          /// <summary>
          /// 获取边框圆角半径
          /// </summary>
          /// <param name="d"></param>
          /// <returns></returns>
          public static CornerRadius GetCornerRadius(DependencyObject d)
          {
               // Unset elements yield the default CornerRadius(2), a uniform radius of 2 on all
               // four corners.
               return (CornerRadius)d.GetValue(CornerRadiusProperty);
          }

          /// <summary>
          /// 设置边框圆角半径
          /// </summary>
          /// <param name="d"></param>
          /// <param name="value"></param>
          public static void SetCornerRadius(DependencyObject d, CornerRadius value)
          {
               d.SetValue(CornerRadiusProperty, value);
          }
     }
}
