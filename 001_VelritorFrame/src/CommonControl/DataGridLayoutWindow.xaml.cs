/*
 * Lets the user choose which columns of a DataGrid are shown and in what order, then applies that
 * choice to the grid when the window closes. Two string lists, bound to the two list boxes, are
 * filled from the grid's column headers. The button handlers move headers between the lists and
 * reorder the visible list, and nothing touches the grid until Accept sets a flag and closes the
 * window. The Closed handler then writes visibility and display order back to the columns,
 * matching them by header text, and passes the page name and grid to DataGridLayoutHelper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Velritor.Frame.Helper;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// DataGridLayoutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridLayoutWindow
    {
        /// <summary>
        /// Header texts to show, in the order the apply step lays them out from left to right.
        /// </summary>
        private ObservableCollection<string> _visibleItems;
        private ObservableCollection<string> _collapsedItems;
        /// <summary>
        /// Only Accept sets this, so any other way of closing leaves the grid unchanged, including
        /// the window's own close button.
        /// </summary>
        private bool isSetDefault = false;

        public DataGrid dataGrid;
        private string _pageName;

        /// <summary>
        /// The element is expected to be a DataGrid, because Init and the apply step both read its
        /// columns.
        /// </summary>
        public DataGridLayoutWindow(UIElement uIElement, string pageName)
        {
            _visibleItems = new ObservableCollection<string>();
            _collapsedItems = new ObservableCollection<string>();
            InitializeComponent();
            Closed += OnClosed;

            dataGrid = uIElement as DataGrid;
            _pageName = pageName;
            Init();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            if (isSetDefault){
                SetDefaultValueToDataGridLayout();
            }
        }

        private void Init()
        {
            listVisible.ItemsSource = _visibleItems;
            listCollapsed.ItemsSource = _collapsedItems;

            // Visible columns are listed in on-screen order, and headerless columns and the one
            // with the excluded header text are left out. A collapsed column with that text still
            // lands in the collapsed list below, while columns set to Hidden appear in neither
            // list.
            foreach (var column in dataGrid.Columns
                .Where(b => (b.Visibility == Visibility.Visible) &&(b.Header!=null && b.Header.ToString() !="操作")).OrderBy(b => b.DisplayIndex).ToList())
            {
                _visibleItems.Add(column.Header.ToString());
            }

            foreach (var column in dataGrid.Columns.Where(b => (b.Visibility == Visibility.Collapsed)).ToList())
            {
                if (column.Header!=null)
                {
                    _collapsedItems.Add(column.Header.ToString());
                }
            }
        }

        private void ButtonSelect_Click(object sender, RoutedEventArgs e)
        {
            var item = listCollapsed.SelectedItem;

            if (item != null)
            {
                var index = listCollapsed.SelectedIndex;
                _visibleItems.Add(item.ToString());
                _collapsedItems.Remove(item.ToString());
                // By now Items.Count has already dropped by one, so an index equal to it means the
                // last entry was removed. For example, with 3 entries and index 2 the count
                // becomes 2, so selection moves to 1. Removing the only entry gives -1, which
                // clears the selection.
                if (index == listCollapsed.Items.Count)
                {
                    listCollapsed.SelectedIndex = index - 1;
                }
                else
                {
                    listCollapsed.SelectedIndex = index;
                }
            }
        }

        private void BtnUnselect_Click(object sender, RoutedEventArgs e)
        {
            var item = listVisible.SelectedItem;

            if (item != null)
            {
                var index = listVisible.SelectedIndex;
                _visibleItems.Remove(item.ToString());
                _collapsedItems.Add(item.ToString());
                // This uses the same selection rule as ButtonSelect_Click.
                if (index == listVisible.Items.Count)
                {
                    listVisible.SelectedIndex = index - 1;
                }
                else
                {
                    listVisible.SelectedIndex = index;
                }
            }

        }

        /// <summary>
        /// Collapsed columns are hidden first. Then each visible entry gets a DisplayIndex equal to
        /// its position in the list and is made visible.
        /// </summary>
        private void SetDefaultValueToDataGridLayout()
        {
            foreach (var item in _collapsedItems)
            {
                dataGrid.Columns.FirstOrDefault(col => item.Equals(col.Header)).Visibility = Visibility.Collapsed;
            }

            foreach (var column in _visibleItems)
            {
                dataGrid.Columns.FirstOrDefault(col => column.Equals(col.Header)).DisplayIndex = _visibleItems.IndexOf(column);
                dataGrid.Columns.FirstOrDefault(col => column.Equals(col.Header)).Visibility = Visibility.Visible;
            }

            // Setting DisplayIndex 0 on the headerless or excluded-text column puts it first and
            // shifts the other columns one place right.
            var operationColumn = dataGrid.Columns.FirstOrDefault(col => col.Header == null || col.Header.ToString() == "操作");
            if (operationColumn != null)
            {
                operationColumn.DisplayIndex = 0;
            }

            // This runs last, so the helper receives the grid with the new layout already applied.
            DataGridLayoutHelper.Instacne.SetDataGridModes(_pageName, dataGrid);
        }

       

        private void ButtonUp_Click(object sender, RoutedEventArgs e)
        {
            int index = listVisible.SelectedIndex;
            if (index == -1)
            {
                return;
            }
            // This moves the selected entry to the very top, not one step up; ButtonNext_Click
            // does the single step.
            _visibleItems.Move(index, 0);
        }

        private void ButtonDown_Click(object sender, RoutedEventArgs e)
        {
            int index = listVisible.SelectedIndex;
            if (index == -1)
            {
                return;
            }
            _visibleItems.Move(index, _visibleItems.Count() - 1);
        }

        private void ButtonNext_Click(object sender, RoutedEventArgs e)
        {
            int index = listVisible.SelectedIndex;
            // Index 0 is already first, and -1 means nothing is selected.
            if (index == 0 || index==-1)
            {
                return;
            }
            _visibleItems.Move(index, index - 1);
        }
        
        private void ButtonAfter_Click(object sender, RoutedEventArgs e)
        {
            int index = listVisible.SelectedIndex;
            if (index == listVisible.Items.Count-1||index == -1)
            {
                return;
            }
            _visibleItems.Move(index, index + 1);
        }

       

        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            isSetDefault = true;
            // Close raises Closed, and its handler applies the lists because the flag is now set.
            Close();
        }

        private void ButtonReset_Click(object sender, RoutedEventArgs e)
        {
            _visibleItems.Clear();
            _collapsedItems.Clear();
            // The grid is rebuilt into both lists from its unchanged state, discarding every edit
            // made in this window.
            Init();
        }

        private void ButtonDeny_Click(object sender, RoutedEventArgs e)
        {
            isSetDefault = false;
            Close();
        }

        private void BtnDefault_Click(object sender, RoutedEventArgs e)
        {
            _collapsedItems.Clear();
            _visibleItems.Clear();
            // Every headed column except the excluded one becomes visible, in Columns collection
            // order rather than display order. Like other edits, this reaches the grid only on
            // Accept.
            foreach (var column in dataGrid.Columns
                .Where(b => b.Header!=null && b.Header.ToString() != "操作").ToList())
            {
                _visibleItems.Add(column.Header.ToString());
            }
        }
    }
}
