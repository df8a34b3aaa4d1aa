/*
 * A WPF pager that shows a strip of up to seven page numbers in a ListBox, with first, last,
 * previous and next buttons and a go-to-page text box, and runs a bound ICommand with the chosen
 * page number. Buttons and the text box call ChangePage. ChangePage either selects a number
 * already in the strip or rebuilds the strip through LoadPageList. A selection in the strip sets
 * CurrentPage and executes the command. Outside changes to CurrentPage or TotalPage rebuild the
 * strip without running the command, and two flags keep these paths from setting each other off.
 */
using Allemex.Core.Logger;
using System;
using System.Linq;
using System.Windows;
using Velritor.Frame.Model.CommonControl;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Controls;


namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// PageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PageControl : UserControl, ICommandSource
    {

        ///<summary> 
        ///鉴于一页显示7个页码，划分区域为 1-7，8-14 能整除7
        ///</summary> 
        public const int ShowPageCount = 7;
        /// <summary>
        /// When false, selection changes neither set CurrentPage nor run the command; LoadPageList
        /// clears it around its own selection when runCommand is false.
        /// </summary>
        private bool isChangeSelectionChange = true;
        /// <summary>
        /// False only while the selection handler writes CurrentPage, so OnCurrentPageChanged does
        /// not rebuild the strip the user is clicking in.
        /// </summary>
        private bool supportLoaded = true;
        public PageControl()
        {
            this.InitializeComponent();

            // The SelectionChanged handler is attached only while the control is loaded, so strip
            // selections made before the first Loaded, for example from an early TotalPage
            // binding, run no command.
            this.Loaded += PageControl_Loaded;
            this.Unloaded += PageControl_Unloaded;
        }

        private void PageControl_Loaded(object sender, RoutedEventArgs e)
        {
            pageListBox.SelectionChanged += pageListBox_SelectionChanged;
        }

        private void PageControl_Unloaded(object sender, RoutedEventArgs e)
        {
            pageListBox.SelectionChanged -= pageListBox_SelectionChanged;
        }


        private void pageListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedItem, as when the strip is replaced or cleared, fails the check and
            // nothing happens.
            var selectModel = pageListBox.SelectedItem as PageModel;
            if (selectModel != null && isChangeSelectionChange)
            {
                try
                {
                    // The finally block restores the flag even if the command throws, so later
                    // outside changes to CurrentPage still rebuild the strip.
                    supportLoaded = false;
                    this.CurrentPage = selectModel.PageIndex;
                    // The command receives the page number as its parameter; the CommandParameter
                    // property is not passed here.
                    Command_Execute(this, CurrentPage);//执行命令
                }
                catch (Exception exp)
                {
                    LogHelper.Error(exp);
                }
                finally
                {
                    supportLoaded = true;
                }
            }
        }

        /// <summary>
        /// RoutedCommands are raised on CommandTarget, falling back to this control, and plain
        /// ICommands are checked with CanExecute. Exceptions are logged and not rethrown, so a
        /// failing command leaves the selection and CurrentPage already changed.
        /// </summary>
        private void Command_Execute(ICommandSource commandSource,object parameter)
        {
            try
            {
                ICommand command = commandSource.Command;
                if (command != null)
                {
                    IInputElement target = commandSource.CommandTarget;
                    RoutedCommand routed = command as RoutedCommand;
                    if (routed != null)
                    {
                        if (target == null)
                        {
                            target = commandSource as IInputElement;
                        }
                        if (routed.CanExecute(parameter, target))
                        {
                            routed.Execute(parameter, target);
                        }
                    }
                    else if (command.CanExecute(parameter))
                    {
                        command.Execute(parameter);
                    }
                }
            }
            catch (System.Exception exp)
            {
                LogHelper.Error(exp);
            }

        }
        #region 相关 依赖属性
        //是静态，只读字段。需要 DependencyProperty.Register 方法来初始化
        public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(Int32), typeof(PageControl), new FrameworkPropertyMetadata(0, OnCurrentPageChanged) { BindsTwoWayByDefault = true });
        public static readonly DependencyProperty TotalPageProperty = DependencyProperty.Register("TotalPage", typeof(Int32), typeof(PageControl), new PropertyMetadata(0, OnTotalPageChanged));
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(PageControl), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(Object), typeof(PageControl), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(PageControl), new PropertyMetadata((PropertyChangedCallback)null));


        /// <summary>
        /// 当前页 整数
        /// </summary>
        public int CurrentPage
        {
            get { return (int)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }
        /// <summary>
        /// CurrentPage binds two-way by default, so a page picked in the strip also flows back to
        /// the bound source before this callback runs.
        /// </summary>
        private static void OnCurrentPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pageControl = d as PageControl;
            var Value = (Int32)e.NewValue;
            // A change made by the user's own selection skips this, because supportLoaded is false
            // then. An external change rebuilds the strip with runCommand false, so it does not run the
            // command again.
            if (pageControl != null && pageControl.supportLoaded)
            {
                if (pageControl.TotalPage > 0)
                {
                    // The strip is rebuilt around the new page. For example, CurrentPage 10 with
                    // TotalPage 20 shows 8 to 14 with 10 selected.
                    pageControl.LoadPageList(pageControl.CurrentPage, false);
                }
                else
                {
                    pageControl.pageListBox.ItemsSource = null;
                }
            }
        }


        /// <summary>
        /// 总页数 整数
        /// </summary>
        public int TotalPage
        {
            get { return (int)GetValue(TotalPageProperty); }
            set { SetValue(TotalPageProperty, value); }
        }


        /// <summary>
        /// The strip is rebuilt around the existing CurrentPage. With the default CurrentPage of 0,
        /// LoadPageList shows pages 1 to min(7, TotalPage) and selects nothing, because no item has
        /// index 0.
        /// </summary>
        private static void OnTotalPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var pageControl = d as PageControl;
                var Value = (Int32)e.NewValue;
                if (pageControl != null)
                {
                    if (Value > 0)
                    {
                        pageControl.LoadPageList(pageControl.CurrentPage, false);
                    }
                    else
                    {
                        pageControl.pageListBox.ItemsSource = null;
                    }
                }
            }
            catch (Exception exp)
            {
                LogHelper.Error(exp);
            }
        }
     


        /// <summary>
        /// 执行命令 ICommand
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// 执行命令带的参数 Object
        /// </summary>
        public Object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// 执行命令的目标 
        /// </summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        #endregion

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void firstPage_Click(object sender, RoutedEventArgs e)
        {
            // Skipped when already on page 1; ChangePage would also reject it.
            if (TotalPage > 0 && this.CurrentPage != 1)
            {
                ChangePage(1);
            }
        }

        /// <summary>
        /// 最后页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lastPage_Click(object sender, RoutedEventArgs e)
        {
            if (TotalPage > 0 && this.CurrentPage != TotalPage)
            {
                ChangePage(TotalPage);
            }
        }

        /// <summary>
        /// 前一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frondPage_Click(object sender, RoutedEventArgs e)
        {
            if (TotalPage > 0)
            {
                // No bounds check here; ChangePage rejects 0 or TotalPage + 1, so Previous on page
                // 1 and Next on the last page do nothing.
                int newPage = CurrentPage - 1;
                ChangePage(newPage);
            }
        }
        /// <summary>
        /// 后一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextPage_Click(object sender, RoutedEventArgs e)
        {
            if (TotalPage > 0)
            {
                int newPage = CurrentPage + 1;
                ChangePage(newPage);
            }
        }

        /// <summary>
        /// 指定页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void goPageTxt_Click(object sender, RoutedEventArgs e)
        {
            var numValue = -1;
            // Text such as "3.5", which the key filter allows, fails int.TryParse and is ignored,
            // as is any out-of-range number after ChangePage's check.
            if (int.TryParse(goPageTxt.Text, out numValue))
            {
                ChangePage(numValue);
            }
        }

        /// <summary>
        /// 跳转页面
        /// </summary>
        /// <param name="page"></param>
        private void ChangePage(int page)
        {
            int finalPage = page;
            // Pages outside 1..TotalPage and the page already shown are ignored, so no command
            // runs for them.
            if (finalPage < 1 || finalPage > TotalPage || TotalPage < 0 || finalPage == CurrentPage)
            {
                return;
            }
            // For a page already in the strip, only the selection moves. The SelectionChanged
            // handler then sets CurrentPage and runs the command.
            if (CheckPageExistInNowListBox(finalPage))
            {
                var nowlist = pageListBox.ItemsSource as ObservableCollection<PageModel>;
                if (nowlist != null)
                {
                    // Items are matched by PageIndex because LoadPageList creates new PageModel
                    // objects on each rebuild.
                    pageListBox.SelectedItem = nowlist.FirstOrDefault(p => p.PageIndex == finalPage);
                }
            }
            else
            {
                // If the target is outside the strip, the strip is rebuilt with runCommand true, so the
                // selection it makes runs the command.
                LoadPageList(finalPage, true);
            }
        }

        /// <summary>
        /// 根据提供的页数展示对应的显示列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="runCommand">是否更改选择项引起列表的变化</param>
        private void LoadPageList(int page, bool runCommand = true)
        {

            // Three cases choose the window. Pages 0 and 1 show 1 to min(7, TotalPage). The last
            // page shows the final seven, e.g. 14 to 20 of 20, or 1 to 5 of 5. Any other page
            // shows its block of seven: left = (page - 1) / 7, so page 10 gives left 1 and 8 to
            // 14, page 7 gives 1 to 7, and page 8 gives 8 to 14.
            int start = 1, end = 1;
            var nowPage = page;
            if (nowPage == 1 || nowPage == 0)
            {
                start = 1;
                end = (start + ShowPageCount - 1) > TotalPage ? TotalPage : start + ShowPageCount - 1;
            }
            else if (nowPage == TotalPage)
            {
                start = (TotalPage - ShowPageCount + 1) <= 0 ? 1 : TotalPage - ShowPageCount + 1;
                end = TotalPage;
            }
            else
            {
                int left = (nowPage - 1) / ShowPageCount;
                start = left * ShowPageCount + 1;
                if (start < 1)
                {
                    start = 1;
                }
                end = (left + 1) * ShowPageCount;
                if (end > TotalPage)
                {
                    end = TotalPage;
                }
            }
            // A new collection is built each time; ChangePage and CheckPageExistInNowListBox cast
            // ItemsSource to ObservableCollection<PageModel>, so the strip must keep this type.
            var list = new ObservableCollection<PageModel>();
            for (int i = start; i <= end; i++)
            {
                var pageModel = new PageModel()
                {
                    PageIndex = i,
                    DisplayText = i.ToString(),
                };
                list.Add(pageModel);
            }
            // Replacing ItemsSource can drop the old selection and raise SelectionChanged with no
            // selected item, which the handler ignores.
            pageListBox.ItemsSource = list;
            // When runCommand is false, the selection below only marks the page and does not run the
            // command. The flag is restored straight after.
            isChangeSelectionChange = runCommand;
            // When runCommand is true, this selection goes through the handler, which sets
            // CurrentPage and runs the command. If the page is not in the list, nothing is
            // selected.
            pageListBox.SelectedItem = list.FirstOrDefault(p => p.PageIndex == nowPage);
            isChangeSelectionChange = true;

        }

        /// <summary>
        /// 检查列表是否存在该值
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private bool CheckPageExistInNowListBox(int page)
        {
            // Checking only the first and last items is enough because LoadPageList always builds
            // a contiguous ascending run. With a strip of 8 to 14, page 15 returns false and the
            // strip is rebuilt.
            var itemSource = pageListBox.ItemsSource as ObservableCollection<PageModel>;
            if (itemSource == null || itemSource.Count == 0)
            {
                return false;
            }
            var firstFlag = itemSource.First();
            var lastFlag = itemSource.Last();
            if (page < firstFlag.PageIndex || page > lastFlag.PageIndex)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Lets through only digits and a single decimal point from the number pad or the top row.
        /// Every other key, letters included, is marked handled.
        /// </summary>
        private void goPageTxt_KeyDown(object sender, KeyEventArgs e)
        {
            // The handler casts its sender to TextBox and reads src.Text, so it must be attached
            // to a TextBox.
            var src = sender as TextBox;
            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9 || e.Key == Key.Decimal)
            {
                // A second decimal point is blocked once the text already contains one.
                if (src.Text.Contains(".") && e.Key== Key.Decimal)
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
            }
            else
            {
                if (e.Key >= Key.D0 && e.Key <= Key.D9 ||e.Key==Key.OemPeriod)
                {
                    // Shift with a top-row digit or period is blocked too and falls through to the
                    // final handled line.
                    if (e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
                    {
                        if (src.Text.Contains(".") && e.Key == Key.OemPeriod)
                        {
                            e.Handled = true;
                            return;
                        }
                        e.Handled = false;
                        return;
                    }
                }
                e.Handled = true;
            }
        }
       
    }
}
