/*
 * Attached boolean IsNodata, default false, that XAML can set or bind on any element through the
 * static Get/Set pair.
 */
using System.Windows;

namespace Allemex.Common.UIFrame.Utils
{
     /// <summary>
     /// 自定义附加属性类
     /// </summary>
     public class QueryResultHelper
     {
          /// <summary>
          /// Because of UIPropertyMetadata(false), elements that never set the property report
          /// false.
          /// </summary>
          public static readonly DependencyProperty IsNodataProperty =
              DependencyProperty.RegisterAttached("IsNodata", typeof(bool), typeof(QueryResultHelper), new UIPropertyMetadata(false));

          public static bool GetIsNodata(DependencyObject obj)
          {
               return (bool)obj.GetValue(IsNodataProperty);
          }

          public static void SetIsNodata(DependencyObject obj, bool value)
          {
               obj.SetValue(IsNodataProperty, value);
          }
     }
}
