/*
 * A search text box with a popup suggestion list, whose choices go to a SearchControlViewModel
 * held in DataSource. Up and Down keys move the list selection with wrap-around, and Enter or a
 * mouse click commits it through SelectedChanged. Committing writes the item's display text into
 * the box, tells the view model, closes the popup and raises SearchChanged. Losing focus is
 * checked after a short delay, so a click on the popup or the delete button does not count as
 * leaving.
 */
using Velritor.Frame.ViewModel.CommonControl;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// SearchControl.xaml 的交互逻辑
    /// </summary>
    public partial class SearchControl : UserControl
    {
        /// <summary>
        /// Milliseconds the lost-focus check waits before it reads where focus went.
        /// </summary>
        static readonly int inputDelay = 100;
        public event EventHandler<string> SearchChanged;
        public event EventHandler<object> AfterDeleted;

        public TextBox SearchBox { get { return navSearch; } }
        #region 重置
        public void Initialize()
        {
            navSearch.Text = "";
           
            // Focus is queued on the dispatcher at Render priority instead of set at once, so it
            // runs after the current call returns.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() => 
            {
                navSearch.Focus();
             
            }));

            IsModify = false;
            IsModified = false;
        }
        #endregion
   
        private void navSearchListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void navSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                // Down with no selection (index -1) picks the first item, and moving past the last
                // item wraps to 0: with 3 items and index 2 selected, 3 >= 3 gives 0.
                var index = 0;
                if (navSearchListBox.SelectedIndex >= 0)
                {
                    index = navSearchListBox.SelectedIndex + 1;
                    if (index >= navSearchListBox.Items.Count)
                    {
                        index = 0;
                    }
                }
                navSearchListBox.SelectedIndex = index;
            }
            else if (e.Key == Key.Up)
            {
                // Up with no selection starts at the last item, and index 0 wraps to the end: with
                // 3 items and index 0 selected, -1 gives 2.
                var index = navSearchListBox.Items.Count - 1;
                if (navSearchListBox.SelectedIndex >= 0)
                {
                    index = navSearchListBox.SelectedIndex - 1;
                    if (index < 0)
                    {
                        index = navSearchListBox.Items.Count - 1;
                    }
                }
                navSearchListBox.SelectedIndex = index;
            }
            else if (e.Key == Key.Escape)
            {
                navSearchPopup.IsOpen = false;
            }
            else if (e.Key == Key.Return)
            {
                SelectedChanged();
            }
            else if (e.Key == Key.Back)
            {
                // Backspace and the delete button are the only places that set IsModified;
                // Initialize clears it.
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Commits the current choice: the selected suggestion, or the first one if none is
        /// selected, or the typed text when the list is empty.
        /// </summary>
        private void SelectedChanged()
        {
            String text = "";
            if (navSearchListBox.Items.Count > 0)
            {
                int selIndex = navSearchListBox.SelectedIndex;
                if (selIndex < 0)
                {
                    selIndex = 0;
                }

                SearchListItem sli = navSearchListBox.Items[selIndex] as SearchListItem;
                
                Console.WriteLine("Sel changed to:{0},{1}", selIndex, sli.Prefix + sli.KeyWord + sli.Suffix);
                text = sli.DisplayValue;
                if (DataSource != null)
                {
                    // DoNotTriggerTextChangeEvent is true only while the box's text is replaced
                    // here, and it is false again before OnSelectItem2 is called.
                    DataSource.DoNotTriggerTextChangeEvent = true;

                }
                navSearch.Text = text;
                // Puts the caret after the inserted text.
                navSearch.CaretIndex = text.Length;
                if (DataSource != null)
                {
                    DataSource.DoNotTriggerTextChangeEvent = false;

                }
                if (DataSource != null)
                {
                    DataSource.OnSelectItem2(sli);

                }

            }
            else {
               
                // With no suggestions, the raw typed text goes to OnSelectItem instead of
                // OnSelectItem2.
                text = navSearch.Text;
                DataSource?.OnSelectItem(text);
            }

            navSearchPopup.IsOpen = false;

            if (this.SearchChanged != null)
            {
                // Subscribers get either the item's DisplayValue or the typed text, depending on
                // which branch ran.
                SearchChanged(this, text);

            }
            
        }

        /// <summary>
        /// While true, the delayed lost-focus check does nothing.
        /// </summary>
        public bool IsChoosedBond
        {
            get;set;
        }

        public bool IsModify { get; set; }

        public bool IsModified { get;private set; }

        private void navSearchListBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
           
            SelectedChanged();
           
        }

        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
           
            this.IsModified = true;
            navSearch.Text = "";
            navSearch.Focus();
            if (DataSource != null && DataSource.SelectedItemCallBackAction != null)
            {

                // A null argument tells the callback that the selection was cleared.
                DataSource.SelectedItemCallBackAction(null);
            }

        }

        private Button btDelete; 
       
        public SearchControl()
        {
            InitializeComponent();
            // The template is applied first so that FindName can reach the btDelete part inside it
            // during construction.
            navSearch.ApplyTemplate();
            btDelete = navSearch.Template.FindName("btDelete", navSearch) as Button;
        }

       
        /// <summary>
        /// Without a binding, DataSource returns the metadata default instance, not null.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty =
          DependencyProperty.Register("DataSource", typeof(SearchControlViewModel),
           typeof(SearchControl),
          new PropertyMetadata(new SearchControlViewModel()));
        public SearchControlViewModel DataSource
        {
            set { this.SetValue(DataSourceProperty, value); }
            get { return (SearchControlViewModel)GetValue(DataSourceProperty); }
        }

        #region IsInputBlur


        /// <summary>
        /// 搜索输入框调整
        /// </summary>
        private void navSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            // The wait runs on a pool thread, and the check is sent back to the UI thread because
            // the controls can only be read there.
            ThreadPool.QueueUserWorkItem((s) =>
            {
                Thread.Sleep(inputDelay);
                this.Dispatcher.Invoke(new Action(() =>
                {

                    // Focus counts as left only if it is not in the box, not on the delete button,
                    // the pointer is not over the popup, and IsChoosedBond is false.
                    if (!navSearch.IsFocused && !IsChoosedBond && !navSearchPopup.IsMouseOver && !btDelete.IsFocused)
                    {
                        this.AfterDeleted?.Invoke(this, new object());
                        DataSource?.OnLostFocus();
                    }

                }));
            });

         


        }

        #endregion
        //搜索框获取FOCUS
        private void navSearch_GotFocus(object sender,RoutedEventArgs e)
        {
            DataSource?.OnGotFocus();

        }
    }
}
