/*
 * Lets a MultiBinding hand all of its bound values on as a single object array, such as a command
 * parameter.
 */
using System;
using System.Windows.Data;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// MultiBinding传递方式转换
    /// </summary>
    public class MultiParamterConverter : IMultiValueConverter
    {
   

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Clone returns a new shallow copy of the array each time.
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: converting back always throws.
            throw new NotSupportedException();
        }
    }
}
