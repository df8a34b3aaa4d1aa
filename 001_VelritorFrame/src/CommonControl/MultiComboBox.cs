/*
 * A ComboBox whose drop-down hosts a multi-select ListBox and a select-all item from its template,
 * with the chosen items exposed as SelectedItemDataSource and joined into DisplayText. Selection
 * flows both ways. Clicks in the list box copy its SelectedItems into SelectedItemDataSource. Any
 * new SelectedItemDataSource value rebuilds the text and tooltip, re-subscribes to the
 * collection's change events and, unless IsUpdating is set, pushes the selection back onto the
 * list box items. The IsUpdating flag and the temporary detaching of SelectionChanged keep the two
 * directions from feeding each other. The template parts must be found in OnApplyTemplate before
 * any list-box syncing can act.
 */
namespace Velritor.Frame.CommonControl
{
    using System;
    using System.Text;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Collections.ObjectModel;
    using Allemex.Common.PropertyAttribute;
    using Allemex.Core.Extension;
    using Allemex.Core.Logger;
    using Allemex.Core.Ex;
    
    [TemplatePart(Name = "PART_ListBox", Type = typeof(ListBox))]
    [TemplatePart(Name = "PART_SelectedAll", Type = typeof(ListBoxItem))]
    public partial class MultiComboBox : ComboBox
    {
        /// <summary>
        /// Blank or whitespace separators are replaced with DEFAULT_SEPERATSTRING when the text is
        /// built, so clearing this property does not run the names together.
        /// </summary>
        public static readonly DependencyProperty SeperateStringProperty = DependencyProperty.Register(STR_SeperateString, typeof(string), typeof(MultiComboBox), new PropertyMetadata(DEFAULT_SEPERATSTRING));

        /// <summary>
        /// True only while OnPartListBoxSelectionChanged assigns SelectedItemDataSource. The change
        /// callback reads it to skip writing the selection back onto the list box that just
        /// produced it.
        /// </summary>
        public static readonly DependencyProperty IsUpdatingProperty = DependencyProperty.Register(STR_IsUpdating, typeof(bool), typeof(MultiComboBox), new PropertyMetadata(false));

        public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.Register(STR_DisplayText, typeof(string), typeof(MultiComboBox), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemDataSourceProperty = DependencyProperty.Register(STR_SelectedItemDataSource, typeof(IEnumerable), typeof(MultiComboBox), new PropertyMetadata(null, OnSelectItemsSourceChanged));

        /// <summary>
        /// Text longer than this many characters (24 by default) is still shown in full in
        /// DisplayText, but it also gets a wrapping tooltip; see UpdateDisplayText.
        /// </summary>
        public static readonly DependencyProperty MaxDisplayLengthProperty = DependencyProperty.Register(STR_MaxDisplayLength, typeof(int), typeof(MultiComboBox), new PropertyMetadata(24));

        public static readonly DependencyProperty IsNullValueVisibilityProperty = DependencyProperty.Register(STR_IsNullValueVisibility, typeof(Visibility), typeof(MultiComboBox), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty NullValueProperty = DependencyProperty.Register(STR_NullValue, typeof(string), typeof(MultiComboBox), new PropertyMetadata(STR_DEFAULTNULLVALUE));

        public static readonly DependencyProperty WaterMarkProperty = DependencyProperty.Register(STR_WaterMark, typeof(string), typeof(MultiComboBox), new PropertyMetadata(DEFAULT_WATERMARK));


        /// <summary>
        /// Backing field for SelectedItemsCollection: the collection whose CollectionChanged event
        /// this control is currently subscribed to.
        /// </summary>
        private IList<object> _selecteItemCollection;

        /// <summary>
        /// 分隔符
        /// </summary>
        public string SeperateString
        {
            get { return (string)GetValue(SeperateStringProperty); }
            set { SetValue(SeperateStringProperty, value); }
        }

        /// <summary>
        /// 真实数据集合（与控件UI中显示数据相同）
        /// </summary>
        public IList<object> SelectedItemDataSource
        {
            // The property is registered as IEnumerable but read with "as IList<object>". A
            // List<string>, for example, is not an IList<object>, so it reads back as null here
            // and in the change callback, which clears the text and selection.
            get { return GetValue(SelectedItemDataSourceProperty) as IList<object>; }
            set
            {
                SetValue(SelectedItemDataSourceProperty, value);
            }
        }

        /// <summary>
        /// 真实数据(集合)
        /// </summary>
        public IList<object> SelectedItemsCollection
        {
            get { return _selecteItemCollection; }
            set
            {
                // Unsubscribes from the previous collection before replacing it, so edits to a
                // collection no longer in use don't reach OnSelectedItemCollectionChanged. Only
                // collections implementing INotifyCollectionChanged are watched, and null is
                // accepted.
                if (_selecteItemCollection != null && _selecteItemCollection is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)_selecteItemCollection).CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectedItemCollectionChanged);
                }

                _selecteItemCollection = value;
                if (value != null && value is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)value).CollectionChanged += new NotifyCollectionChangedEventHandler(OnSelectedItemCollectionChanged);
                }
            }
        }

        public bool IsUpdating
        {
            get { return (bool)GetValue(IsUpdatingProperty); }
            set { SetValue(IsUpdatingProperty, value); }
        }

        /// <summary>
        /// 显示值
        /// </summary>
        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
            set { SetValue(DisplayTextProperty, value); }
        }

        /// <summary>
        /// 最大显示长度
        /// </summary>
        public int MaxDisplayLength
        {
            get { return (int)GetValue(MaxDisplayLengthProperty); }
            set { SetValue(MaxDisplayLengthProperty, value); }
        }

        /// <summary>
        /// 控制是否可见
        /// </summary>
        public System.Windows.Visibility IsNullValueVisibility
        {
            get { return (System.Windows.Visibility)GetValue(IsNullValueVisibilityProperty); }
            set { SetValue(IsNullValueVisibilityProperty, value); }
        }

        /// <summary>
        /// 空值提示字符
        /// </summary>
        public string NullValue
        {
            get { return (string)GetValue(NullValueProperty); }
            set { SetValue(NullValueProperty, value); }
        }

        public string WaterMark
        {
            get { return (string)GetValue(WaterMarkProperty); }
            set { SetValue(WaterMarkProperty, value); }
        }

        protected ListBox PartListBox { get; private set; }

        protected ListBoxItem SelectedAllListboxItem { get; private set; }

        /// <summary>
        /// Set on the first drop-down opening and not cleared anywhere in this class, so the
        /// delayed selection sync in OnDropDownOpened runs once per control instance.
        /// </summary>
        protected bool IsPopupAlreadyOpened { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            BindControlParts();
            BindControlEvent();
        }
        /// <summary>
        /// 绑定控件的组件
        /// </summary>
        private void BindControlParts()
        {
            // FindName returns null when the template has no part of that name. The control then
            // behaves as a plain ComboBox with no list-box syncing.
            PartListBox = this.Template.FindName(STR_PartListBox, this) as ListBox;
            if (PartListBox != null)
                PartListBox.SelectionChanged += new SelectionChangedEventHandler(OnPartListBoxSelectionChanged);
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindControlEvent()
        {
            ListBoxItem selectedAllItem = this.Template.FindName(STR_PartSelectedAll, this) as ListBoxItem;
            SelectedAllListboxItem = selectedAllItem;
            if (selectedAllItem != null)
            {
                // The final true argument (handledEventsToo) makes this handler run even when the
                // ListBoxItem has already handled the mouse-down itself.
                selectedAllItem.AddHandler(ListBoxItem.MouseLeftButtonDownEvent, new MouseButtonEventHandler(delegate (object sender, MouseButtonEventArgs e)
                {

                    // Deselecting sets SelectedItemDataSource to null; through
                    // OnSelectItemsSourceChanged this empties the text and deselects every
                    // generated list-box item. Selecting assigns a collection converted from the
                    // whole ItemsSource, which the callback then marks as selected item by item.
                    if (selectedAllItem.IsSelected == true)
                    {
                        selectedAllItem.IsSelected = false;

                        SelectedItemDataSource = null;
                    }
                    else
                    {
                        selectedAllItem.IsSelected = true;
                        // With no ItemsSource, the item is shown as selected but
                        // SelectedItemDataSource keeps its old value.
                        if (this.ItemsSource != null)
                        {
                            var result = DictionaryExtension.ToObservableCollection<object>(this.ItemsSource);

                            this.SelectedItemDataSource = result;
                        }
                    }
                }), true);
            }
        }

        /// <summary>
        /// 内部ListBox选项选中改变
        /// </summary>
        private void OnPartListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any manual pick in the list box cancels the select-all state.
            if (this.SelectedAllListboxItem != null)
            {
                SelectedAllListboxItem.IsSelected = false;
            }

            var result = PartListBox.SelectedItems.ToObservableCollection<object>();

            // IsUpdating brackets the assignment so the callback only refreshes the text and
            // subscription and does not walk the list box again. For example, picking B after A
            // yields a new collection [A, B] and DisplayText "A", separator, "B", without any
            // IsSelected being rewritten.
            IsUpdating = true;
            SelectedItemDataSource = result;
            IsUpdating = false;
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);

            if (IsPopupAlreadyOpened == false)
            {
                IsPopupAlreadyOpened = true;

                try
                {
                    // On the first opening, list-box containers may not exist yet, and
                    // UpdateListBoxItemsSelected skips items without one. The task waits one
                    // second on a pool thread, then uses Dispatcher.Invoke to apply the current
                    // SelectedItemDataSource on the UI thread.
                    Task.Run(() =>
                    {
                        Task.Delay(1000).Wait();

                        this.Dispatcher.Invoke(() =>
                        {
                            this.UpdateListBoxItemsSelected(SelectedItemDataSource);
                        });
                    });
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex);
                }
            }
        }

        private static void OnSelectItemsSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultiComboBox mcobValueEditor = sender as MultiComboBox;
            IList<object> value = e.NewValue as IList<object>;

            if (mcobValueEditor != null)
            {
                // Runs in this order: text first, then the subscription, then, unless this change
                // came from the list box itself, the list-box selection.
                mcobValueEditor.UpdateDisplayText(value);

                // Reads the property back rather than using e.NewValue directly, so a value that
                // is not an IList<object> unsubscribes and stores null.
                mcobValueEditor.SelectedItemsCollection = mcobValueEditor.SelectedItemDataSource;

                if (mcobValueEditor.IsUpdating == false)
                {
                    mcobValueEditor.UpdateListBoxItemsSelected(value);
                }
            }
        }

        /// <summary>
        /// 更新内部ListBox选项所选中
        /// </summary>
        /// <param name="values"></param>
        private void UpdateListBoxItemsSelected(IList<object> values)
        {
            ListBox cmboxVals = PartListBox;
            if (cmboxVals != null)
            {
                ItemCollection items = cmboxVals.Items;
                if (items != null && items.Count > 0)
                {
                    // SelectionChanged is detached while IsSelected is set, so each change does
                    // not call OnPartListBoxSelectionChanged and overwrite SelectedItemDataSource
                    // mid-loop. It is reattached after the loop.
                    cmboxVals.SelectionChanged -= new SelectionChangedEventHandler(OnPartListBoxSelectionChanged);
                    foreach (var item in items)
                    {
                        // ContainerFromItem returns null for items whose container has not been
                        // generated, for example before the popup is first shown; those items are
                        // left untouched.
                        ListBoxItem listBoxItem = cmboxVals.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;

                        if (listBoxItem != null)
                        {
                            if (values == null || values.Count == 0)
                            {
                                listBoxItem.IsSelected = false;
                            }
                            else
                            {
                                var data = listBoxItem.DataContext;

                                // Matching uses the container's DataContext and Contains, i.e.
                                // Equals on the item, so the selection must hold the same or equal
                                // objects as the list. For example, values [B] against items A, B,
                                // C selects only B.
                                listBoxItem.IsSelected = values.Contains(data);
                            }
                        }
                    }
                    cmboxVals.SelectionChanged += new SelectionChangedEventHandler(OnPartListBoxSelectionChanged);
                }
            }
        }

        private void OnSelectedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.SelectedAllListboxItem != null)
            {
                SelectedAllListboxItem.IsSelected = false;
            }

            // The changed collection is copied into a new ObservableCollection and assigned. The
            // change callback then moves the subscription to that copy, so later edits to the
            // original collection are no longer observed.
            IList<object> collection = sender as IList<object>;
            this.SelectedItemDataSource = new ObservableCollection<object>(collection);
        }

        /// <summary>
        /// 更新显示控件的值
        /// </summary>
        private void UpdateDisplayText(IList<object> selectedItems)
        {
            string displayText = null;
            try
            {
                // Null or empty input leaves displayText null, so DisplayText becomes null and any
                // tooltip is removed.
                if (selectedItems != null && selectedItems.Count > 0)
                {
                    string seperateString = string.IsNullOrWhiteSpace(SeperateString) ? DEFAULT_SEPERATSTRING : SeperateString;

                    // The separator follows every item except the totalCount-th, where totalCount
                    // comes from SelectedItemDataSource rather than selectedItems. The callback
                    // passes the same list, so [A, B, C] with separator "," gives "A,B,C".
                    int totalCount = this.SelectedItemDataSource.Count;
                    int i = 0;


                    var strbuilder = new StringBuilder();

                    foreach (var item in selectedItems)
                    {
                        i++;

                        // A null item yields a null string, which string.Format renders as empty,
                        // leaving only the separator in that slot.
                        string str = GetDisplayMemberValue(item);
                        if (i != totalCount)
                        {
                            strbuilder.Append(string.Format("{0}{1}", str, seperateString));
                        }
                        else
                        {
                            strbuilder.Append(str);
                        }
                    }


                    displayText = strbuilder.ToString();
                }
            }
            catch (Exception ex)
            {
                // After a logged exception, displayText is still null, so the control shows no
                // text rather than a partial one.
                LogHelper.Error(ex);
            }

            // For example, with the default MaxDisplayLength of 24, a 30-character text is shown
            // as is and also placed in a wrapping tooltip. A text of 24 characters or fewer
            // removes the tooltip.
            if (!string.IsNullOrWhiteSpace(displayText) && displayText.Length > MaxDisplayLength)
            {
                TextBlock tooltipBlock = new TextBlock()
                {
                    TextWrapping = TextWrapping.Wrap,
                    LineHeight = 10,
                    Text = displayText
                };

                ToolTip toolTip = new ToolTip() { Content = tooltipBlock };

                this.ToolTip = toolTip;
            }
            else
            {
                this.ToolTip = null;
            }

            this.DisplayText = displayText;
        }


        /// <summary>
        /// 获取属性中的设定的DisplayMember的值
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetDisplayMemberValue(object item)
        {
            if (item != null)
            {
                if (string.IsNullOrWhiteSpace(this.DisplayMemberPath) == false)
                {
                    var itemType = item.GetType();
                    // Public instance properties of an item's type are read by reflection only
                    // when the shared PropertyInfoHandler cache reports the type as unknown. Later
                    // items of that type reuse the cached list.
                    if (PropertyInfoHandler.Instance.IsContainsType(itemType) == false)
                    {
                        PropertyInfo[] infos = itemType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                        if (null != infos)
                        {
                            PropertyInfoHandler.Instance.PutPropertyInfo(itemType, infos.ToList());
                        }
                        else
                        {
                            PropertyInfoHandler.Instance.PutPropertyInfo(itemType, null);
                        }
                    }

                    // DisplayMemberPath is looked up as a property name on the item's type. If no
                    // property is found or its value is null, the item's own ToString() is used; a
                    // null item gives null.
                    var info = PropertyInfoHandler.Instance.GetPropertyInfoByName(itemType, this.DisplayMemberPath);
                    if (null != info)
                    {
                        object obj = info.GetValue(item);
                        if (obj != null)
                        {
                            return obj.ToString();
                        }
                    }
                }

                return item.ToString();
            }

            return null;
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            // While the drop-down is closed, the wheel event is marked handled so scrolling over
            // the control does nothing to it. Because the paired bubbling MouseWheel event is then
            // handled too, an enclosing ScrollViewer also ignores it.
            if (!IsDropDownOpen)
            {
                e.Handled = true;
            }
        }
    }
}
