/*
 * A drop-down tree picker whose tree is filled from ItemsSource. Picking a leaf node copies its
 * Text and Value into SelectedText and SelectedValue, closes the drop-down and raises
 * SelectionChanged. Both selected properties bind two-way by default, so the picked value flows
 * back to a bound view model even without Mode=TwoWay in XAML.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 下拉树选择控件(合约选择)：叶子节点的Value写回SelectedValue
    /// </summary>
    public partial class ComboBoxTreeControl : UserControl
    {
        public ComboBoxTreeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 树数据源(TreeSelectItem集合)
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBoxTreeControl), new PropertyMetadata(null));

        /// <summary>
        /// 选中值
        /// </summary>
        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register("SelectedValue", typeof(object), typeof(ComboBoxTreeControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// 显示文本
        /// </summary>
        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        public static readonly DependencyProperty SelectedTextProperty =
            DependencyProperty.Register("SelectedText", typeof(string), typeof(ComboBoxTreeControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// 选中叶子节点后触发(SelectedValue已写回)
        /// </summary>
        public event RoutedEventHandler SelectionChanged;

        /// <summary>
        /// Nodes with children are ignored, so only leaves can become the value; a null Children
        /// list counts as a leaf. The value is written before the drop-down closes and before
        /// SelectionChanged fires, so handlers already read the new SelectedValue.
        /// </summary>
        private void treeContract_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared selection (null NewValue) or an item of another type becomes null and is
            // skipped.
            TreeSelectItem item = e.NewValue as TreeSelectItem;
            if (item == null || (item.Children != null && item.Children.Count > 0))
            {
                return;
            }
            SelectedText = item.Text;
            SelectedValue = item.Value;
            btnDropDown.IsChecked = false;
            SelectionChanged?.Invoke(this, new RoutedEventArgs());
        }
    }
}
