/*
 * Part of the partial MultiComboBox class. It holds the static constructor that selects the
 * control's own default style, plus string constants for property names, template part names and
 * default texts used elsewhere in the class.
 */
using System.Windows;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 多选下拉框的常量：依赖属性名、模板部件名、默认值；默认样式见 Themes/Generic.xaml
    /// </summary>
    public partial class MultiComboBox
    {
        static MultiComboBox()
        {
            // Runs once, before the first instance is created. Without it, the control would keep
            // the default style of the type it derives from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiComboBox), new FrameworkPropertyMetadata(typeof(MultiComboBox)));
        }

        private const string STR_SeperateString = "SeperateString";
        private const string STR_IsUpdating = "IsUpdating";
        private const string STR_DisplayText = "DisplayText";
        private const string STR_SelectedItemDataSource = "SelectedItemDataSource";
        private const string STR_MaxDisplayLength = "MaxDisplayLength";
        private const string STR_IsNullValueVisibility = "IsNullValueVisibility";
        private const string STR_NullValue = "NullValue";
        private const string STR_WaterMark = "WaterMark";
        private const string STR_PartListBox = "PART_ListBox";
        private const string STR_PartSelectedAll = "PART_SelectedAll";
        private const string STR_DEFAULTNULLVALUE = "全部";
        /// <summary>
        /// The separator and placeholder defaults are plain strings, so changing them changes what
        /// users see in every MultiComboBox.
        /// </summary>
        private const string DEFAULT_SEPERATSTRING = ",";
        private const string DEFAULT_WATERMARK = "请选择";
    }
}
