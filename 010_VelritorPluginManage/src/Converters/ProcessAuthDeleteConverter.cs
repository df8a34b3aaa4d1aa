/*
 * Combines two multi-binding values into one ProcessAuthDeleteModel. The first value becomes
 * ProcessAuthOprModel and the second becomes OprRlId. Converting back is not supported.
 */
using Velritor.Plugin.Manage.Model;
using System;
using System.Windows.Data;

namespace Velritor.Plugin.Manage.Converters {
    public class ProcessAuthDeleteConverter : IMultiValueConverter {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            ProcessAuthDeleteModel param = null;
            // A null array or any count other than two gives null. With two values, a value of the
            // wrong type becomes null in its property because of the as casts.
            if (values != null && values.Length == 2) {
                param = new ProcessAuthDeleteModel();
                param.ProcessAuthOprModel = values[0] as ProcessAuthOprModel;
                param.OprRlId = values[1] as string;
            }

            return param;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
