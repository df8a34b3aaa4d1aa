/*
 * A WPF hour/minute/second picker in which each unit has a list box of allowed values, a popup
 * that is closed after a pick, and a toggle button showing the current value. Construction fills
 * the three lists from the default steps (1, 5 and 1) and hooks their selection events; changing
 * HourUnit, MinuteUnit or SecondUnit later rebuilds the matching list. Picking an item writes
 * two-digit text into Hour, Minute or Second and closes the popup. Each of those properties has a
 * change callback that copies the padded text onto its toggle button, so values set from outside
 * are displayed the same way. On load with the seconds column visible, the seconds button is sized
 * once to a third of the border's width.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// DataTimeUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class DataTimeUserControl : UserControl
    {
        /// <summary>
        /// Holds the chosen hour as text; OnHourChanged copies each new value onto HourTgbtn, so
        /// setting it from code or from a binding updates the display. Minute and Second follow the
        /// same pattern with their own buttons.
        /// </summary>
        public static readonly DependencyProperty HourProperty =
    DependencyProperty.Register("Hour", typeof(string),
    typeof(DataTimeUserControl), new PropertyMetadata(OnHourChanged));

        public static readonly DependencyProperty MinuteProperty =
DependencyProperty.Register("Minute", typeof(string),
typeof(DataTimeUserControl), new PropertyMetadata(OnMinChanged));

        public static readonly DependencyProperty SecondProperty =
DependencyProperty.Register("Second", typeof(string),
typeof(DataTimeUserControl), new PropertyMetadata(OnSecondChanged));

        /// <summary>
        /// The drop-down flags default to closed and bind two-way by default, so a binding on them
        /// writes back to its source without Mode=TwoWay being set.
        /// </summary>
        public static readonly DependencyProperty IsHourDropDownOpenProperty =
DependencyProperty.Register("IsHourDropDownOpen", typeof(bool),
typeof(DataTimeUserControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsMinDropDownOpenProperty =
DependencyProperty.Register("IsMinDropDownOpen", typeof(bool),
typeof(DataTimeUserControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsSecondDropDownOpenProperty =
DependencyProperty.Register("IsSecondDropDownOpen", typeof(bool),
typeof(DataTimeUserControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Step between hour entries, default 1 (items 0 to 23); a change rebuilds the hour list
        /// through OnHourUnitChanged.
        /// </summary>
        public static readonly DependencyProperty HourUnitProperty =
DependencyProperty.Register("HourUnit", typeof(int),
typeof(DataTimeUserControl), new FrameworkPropertyMetadata(1,FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,OnHourUnitChanged));

        /// <summary>
        /// The minute step defaults to 5, giving 12 items: 0, 5, ... 55.
        /// </summary>
        public static readonly DependencyProperty MinuteUnitProperty =
DependencyProperty.Register("MinuteUnit", typeof(int),
typeof(DataTimeUserControl), new FrameworkPropertyMetadata(5,FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnMinuteUnitChanged));

        public static readonly DependencyProperty SecondUnitProperty =
     DependencyProperty.Register("SecondUnit", typeof(int),
     typeof(DataTimeUserControl), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSecondUnitChanged));

        /// <summary>
        /// The seconds column starts collapsed; DataTimeUserControl_Loaded resizes SecondTgbtn only
        /// when this is Visible.
        /// </summary>
        public static readonly DependencyProperty SecondVisibleProperty =
    DependencyProperty.Register("SecondVisible", typeof(Visibility),
    typeof(DataTimeUserControl), new FrameworkPropertyMetadata(Visibility.Collapsed, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Stays true until the seconds button has been sized once, so later Loaded events (WPF
        /// raises Loaded again when the control is re-attached) leave the width alone.
        /// </summary>
        bool isOver = true;

        public DataTimeUserControl()
        {
            InitializeComponent();
            // Init runs before any XAML attribute or binding sets the units, so it builds the
            // lists from the defaults; units set afterwards reach the UnitChanged callbacks and
            // rebuild the lists.
            Init();
            Loaded += DataTimeUserControl_Loaded;
        }

        public string Hour
        {
            get { return (string)GetValue(HourProperty); }
            set { SetValue(HourProperty, value); }
        }

        public string Minute
        {
            get { return (string)GetValue(MinuteProperty); }
            set { SetValue(MinuteProperty, value); }
        }

        public string Second
        {
            get { return (string)GetValue(SecondProperty); }
            set { SetValue(SecondProperty, value); }
        }

        public bool IsHourDropDownOpen
        {
            get { return (bool)GetValue(IsHourDropDownOpenProperty); }
            set { SetValue(IsHourDropDownOpenProperty, value); }
        }

        public bool IsMinDropDownOpen
        {
            get { return (bool)GetValue(IsMinDropDownOpenProperty); }
            set { SetValue(IsMinDropDownOpenProperty, value); }
        }

        public bool IsSecondDropDownOpen
        {
            get { return (bool)GetValue(IsSecondDropDownOpenProperty); }
            set { SetValue(IsSecondDropDownOpenProperty, value); }
        }

        public int HourUnit
        {
            get { return (int)GetValue(HourUnitProperty); }
            set { SetValue(HourUnitProperty, value); }
        }

        public int MinuteUnit
        {
            get { return (int)GetValue(MinuteUnitProperty); }
            set { SetValue(MinuteUnitProperty, value); }
        }

        public int SecondUnit
        {
            get { return (int)GetValue(SecondUnitProperty); }
            set { SetValue(SecondUnitProperty, value); }
        }

        public Visibility SecondVisible
        {
            get { return (Visibility)GetValue(SecondVisibleProperty); }
            set { SetValue(SecondVisibleProperty, value); }
        }

        void DataTimeUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // If the seconds column is hidden on this load, isOver stays true, so a later Loaded
            // with the column visible can still size the button.
            if (isOver && SecondVisible == Visibility.Visible)
            {
                isOver = false;
                // Skips the resize while the border has no measured width, for example ActualWidth
                // 0 when it is collapsed.
                if (border.ActualWidth > 14)
                {
                    // Example: a 150-pixel border gives (150 - 15) / 3 = 45 pixels.
                    double width = (border.ActualWidth - 15) / 3;//减15是因为轮廓线占了1个像素，减去15会更准确些
                    SecondTgbtn.Width = width;
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            InitHour(HourUnit);
            InitMin(MinuteUnit);
            InitSecond(SecondUnit);
            // Subscribed once here; rebuilding a list later keeps these handlers because only
            // ItemsSource is replaced.
            HourListBox.SelectionChanged += HourListBox_SelectionChanged;
            MinuteListBox.SelectionChanged += MinuteListBox_SelectionChanged;
            SecondListBox.SelectionChanged += SecondListBox_SelectionChanged;
        }

        void HourListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilding the list through InitHour can clear the selection, which raises this
            // event with no selected item; returning here leaves Hour unchanged.
            if (HourListBox.SelectedItem == null)
            {
                return;
            }
            Hour = GetStringValue(sender);
            // Closing the popup after a pick lets one click both set the value and dismiss the
            // list.
            HourPopup.IsOpen = false;
        }

        void MinuteListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MinuteListBox.SelectedItem == null)
            {
                return;
            }
            Minute = GetStringValue(sender);
            MinutePopup.IsOpen = false;
        }

        void SecondListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SecondListBox.SelectedItem == null)
            {
                return;
            }
            Second = GetStringValue(sender);
            SecondPopup.IsOpen = false;
        }

        string GetStringValue(object sender)
        {
            // Items are ints, so ToString gives for example "5", which is padded to "05";
            // SelectedItem must be non-null, and each caller checks that first.
            return (sender as ListBox).SelectedItem.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// 显示小时的方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnHourChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataTimeUserControl ctl = d as DataTimeUserControl;
            if (ctl != null)
            {
                // A cleared value arrives as null, and FormateValue passes it through, so the
                // button shows nothing.
                string newvalue = e.NewValue as string;
                ctl.HourTgbtn.Content = FormateValue(newvalue);
            }
        }

        /// <summary>
        /// 显示分钟的方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnMinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataTimeUserControl ctl = d as DataTimeUserControl;
            if (ctl != null)
            {
                string newvalue = e.NewValue as string;
                ctl.MinTgbtn.Content = FormateValue(newvalue);
            }
        }

        /// <summary>
        /// 显示秒的方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnSecondChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataTimeUserControl ctl = d as DataTimeUserControl;
            if (ctl != null)
            {
                string newvalue = e.NewValue as string;
                ctl.SecondTgbtn.Content = FormateValue(newvalue);
            }
        }

        private static string FormateValue(string value)
        {
            string result = null;
            // Null, empty or whitespace-only text yields null and leaves the button blank;
            // one-character text is padded, for example "7" to "07", and longer text is kept as
            // is.
            if (!string.IsNullOrWhiteSpace(value))
            {
                result = value.PadLeft(2, '0');
            }
            return result;
        }

        /// <summary>
        /// 当修改小时的步长的方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnHourUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataTimeUserControl ctl = d as DataTimeUserControl;
            if (ctl != null)
            {
                // WPF calls this only when HourUnit actually changes, so setting the same step
                // again does not rebuild the list.
                int newvalue = (int)e.NewValue;
                ctl.InitHour(newvalue);
            }
        }

        /// <summary>
        /// 初始化小时
        /// </summary>
        /// <param name="hourUnit"></param>
        public void InitHour(int hourUnit)
        {
            // Steps below 1 are treated as 1, which avoids a division by zero and a negative item
            // count.
            if (hourUnit < 1)
            {
                hourUnit = 1;
            }
            // Integer division sets the item count: a step of 6 gives 4 items (0, 6, 12, 18), and
            // a step above 24 gives 0 items, an empty list.
            int count = 24 / hourUnit;
            int[] hours = new int[count];
            for (int i = 0; i < count; i++)
            {
                hours[i] = i * hourUnit;
            }
            HourListBox.ItemsSource = hours;
        }

        /// <summary>
        /// 当修改分钟的步长的方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnMinuteUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataTimeUserControl ctl = d as DataTimeUserControl;
            if (ctl != null)
            {
                int value = (int)e.NewValue;
                ctl.InitMin(value);
            }
        }

        /// <summary>
        /// 初始化分钟
        /// </summary>
        /// <param name="minUnit"></param>
        public void InitMin(int minUnit)
        {
            // Unlike the hour and second lists, a minute step below 1 falls back to 5, not 1.
            if (minUnit < 1)
            {
                minUnit = 5;
            }
            // A step of 15 gives 4 items (0, 15, 30, 45); steps above 60 give an empty list.
            int count = 60 / minUnit;
            int[] mins = new int[count];
            for (int i = 0; i < count; i++)
            {
                mins[i] = i * minUnit;
            }
            MinuteListBox.ItemsSource = mins;
        }

        /// <summary>
        /// 当修改秒的步长的方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnSecondUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataTimeUserControl ctl = d as DataTimeUserControl;
            if (ctl != null)
            {
                int value = (int)e.NewValue;
                ctl.InitSecond(value);
            }
        }

        /// <summary>
        /// 初始化秒
        /// </summary>
        /// <param name="secondUnit"></param>
        void InitSecond(int secondUnit)
        {
            // The fallback step here is 1, as for hours.
            if (secondUnit < 1)
            {
                secondUnit = 1;
            }
            // A step of 10 gives 6 items (0, 10, 20, 30, 40, 50).
            int count = 60 / secondUnit;
            int[] seconds = new int[count];
            for (int i = 0; i < count; i++)
            {
                seconds[i] = i * secondUnit;
            }
            SecondListBox.ItemsSource = seconds;
        }
    }
}
