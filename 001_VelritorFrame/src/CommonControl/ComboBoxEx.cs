/*
 * A ComboBox subclass that looks up its default style by its own type and, on its first Loaded
 * event, wires up parts of its template. When IsNullValueVisibility is Visible, a click on the
 * template item named "ComboBoxItemComp" clears the selection and closes the drop-down. When
 * IsEditable is set, the template's "PART_EditableTextBox" is cached in EditTextBox. Selection
 * changes made while the drop-down is open are forwarded to SelectedChangedCommand, and the mouse
 * wheel is blocked while the drop-down is closed. NullValue and WaterMark are only stored here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 带样式的ComboBox
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Loaded can fire again whenever the control re-enters the visual tree; this flag lets the
        /// template wiring run on the first Loaded only, so the click handler is not added twice.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// 是否为空显示值的依赖属性
        /// </summary>
        /// <returns></returns>
        public static readonly DependencyProperty IsNullValueVisibilityProperty = DependencyProperty.Register("IsNullValueVisibility", typeof(Visibility), typeof(ComboBoxEx), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 当值为空时自动显示的值
        /// </summary>
        /// <returns></returns>
        public static readonly DependencyProperty NullValueProperty = DependencyProperty.Register("NullValue", typeof(string), typeof(ComboBoxEx), new PropertyMetadata(null));

        /// <summary>
        /// 鼠标停留时自动显示的值
        /// </summary>
        /// <returns></returns>
        public static readonly DependencyProperty WaterMarkProperty = DependencyProperty.Register("WaterMark", typeof(string), typeof(ComboBoxEx), new PropertyMetadata("标准"));


        /// <summary>
        /// 选项改变命令依赖实现
        /// </summary>
        public static readonly DependencyProperty SelectedChangedCommandProperty = DependencyProperty.Register("SelectedChangedCommand", typeof(System.Windows.Input.ICommand), typeof(ComboBoxEx), new PropertyMetadata(null));

        /// <summary>
        /// Backing field for EditTextBox; it stays null until the first Loaded of an editable box,
        /// and also stays null if the template has no TextBox named "PART_EditableTextBox".
        /// </summary>
        private System.Windows.Controls.TextBox _EditTextBox = null;

        /// <summary>
        /// 选择改变命令
        /// </summary>
        public System.Windows.Input.ICommand SelectedChangedCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(SelectedChangedCommandProperty); }
            set { SetValue(SelectedChangedCommandProperty, value); }
        }

        /// <summary>
        /// 选择发生改变后响应的事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // The base call runs first, so SelectedItem is already updated and the
            // SelectionChanged handlers have run; a handler that sets e.Handled keeps the command
            // from running.
            base.OnSelectionChanged(e);
            //执行选择命令
            if (this.SelectedChangedCommand != null && e.Handled == false && this.IsDropDownOpen == true)
            {
                // The command receives the SelectionChangedEventArgs itself as its parameter.
                // Because the enclosing check requires IsDropDownOpen, changes made in code or
                // from the keyboard while the box is closed never reach the command.
                if (this.SelectedChangedCommand.CanExecute(e))
                {
                    this.SelectedChangedCommand.Execute(e);
                }
            }
        }
        

        /// <summary>
        /// 是否主动触发空属性事件
        /// </summary>
        public Visibility IsNullValueVisibility
        {
            get { return (Visibility)GetValue(IsNullValueVisibilityProperty); }
            set { SetValue(IsNullValueVisibilityProperty, value); }
        }

        /// <summary>
        /// 空时显示的值
        /// </summary>
        public string NullValue
        {
            get { return (string)GetValue(NullValueProperty); }
            set { SetValue(NullValueProperty, value); }
        }

        /// <summary>
        /// 鼠标停留时提示的值
        /// </summary>
        public string WaterMark
        {
            get { return (string)GetValue(WaterMarkProperty); }
            set { SetValue(WaterMarkProperty, value); }
        }

        /// <summary>
        /// 如果ComboBox能直接编辑，获取到编辑的文本框
        /// </summary>
        public TextBox EditTextBox
        {
            get { return _EditTextBox; }
            set
            {
                _EditTextBox = value;
            }
        }



        /// <summary>
        /// 构造方法
        /// </summary>
        public ComboBoxEx()
        {
            this.GetTemplateChild("ComboBoxItemComp");
            // Template parts exist only after the template is applied, so the lookups wait for
            // Loaded.
            this.Loaded += new RoutedEventHandler(ComboBoxEx_Loaded);
        }

        /// <summary>
        /// 下拉框未展开时屏蔽鼠标滚轮
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            // The base handler runs first, and then the wheel is marked handled only while the
            // list is closed, so rolling the wheel over a closed box does not step through its
            // items.
            if (this.IsDropDownOpen == false)
            {
                e.Handled = true;
            }
        }

        void ComboBoxEx_Loaded(object sender, RoutedEventArgs e)
        {
            // The check against IsNullValueVisibility and IsEditable is made once, at first load;
            // changing either property later does not add or remove the wiring.
            if (isLoaded == false)
            {
                isLoaded = true;
                if (this.IsNullValueVisibility == Visibility.Visible)
                {
                    ResolveNullValueVisibilityProperty();
                }
                if (this.IsEditable)
                {
                    ResolveEditTextBoxProperty();
                }
            }
        }

        /// <summary>
        /// 处理有空值的属性
        /// </summary>
        private void ResolveNullValueVisibilityProperty()
        {
            // If the template has no ComboBoxItem with this name, the handler is never attached
            // and clicks do nothing special.
            ComboBoxItem item = this.GetTemplateChild("ComboBoxItemComp") as ComboBoxItem;

            if (item != null)
            {
                // handledEventsToo is true because ComboBoxItem handles its own left mouse-down
                // for selection; without it this handler would not run.
                item.AddHandler(ComboBoxItem.MouseLeftButtonDownEvent, new MouseButtonEventHandler(ComboBoxItem_MouseLeftButtonDown), true);
            }
        }
        
        /// <summary>
        /// 处理可编辑属性
        /// </summary>
        private void ResolveEditTextBoxProperty()
        {
            // The result is null when the template lacks the part or the part is not a TextBox.
            EditTextBox = this.GetTemplateChild("PART_EditableTextBox") as System.Windows.Controls.TextBox;
        }

        /// <summary>
        /// 静态构造方法
        /// </summary>
        static ComboBoxEx()
        {
            // Makes WPF look up the style keyed by ComboBoxEx instead of the ComboBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxEx), new FrameworkPropertyMetadata(typeof(ComboBoxEx)));
        }

        /// <summary>
        /// 响应下拉框中的总是显示项按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ComboBoxItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The drop-down is still open here, so if an item was selected, clearing it raises
            // OnSelectionChanged and SelectedChangedCommand runs for the cleared selection. Only
            // after that is the list closed.
            this.SelectedItem = null;
            this.IsDropDownOpen = false;
        }
    }
}
