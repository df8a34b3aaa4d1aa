/*
 * Filters a ComboBoxEx's items as the user types and checks the typed text when focus leaves;
 * subclasses supply the matching rules. OnAttached keeps the attached control in ComboBoxEx and
 * hooks KeyUp and LostFocus. On each key release, the KeyUp handler installs a predicate on the
 * items' default collection view, and that predicate calls SearchTextFilter. On focus loss,
 * LostFocusSrchTxt decides whether the text is kept or cleared, and the filter is then reset to
 * show every item. IsStartWithFilter starts as true, and subclasses may change it to pick prefix
 * or substring matching.
 */
using Allemex.Core.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Velritor.Frame.CommonControl.Behaviors
{
    public abstract class AbstComboBoxExFilterBehavior : Behavior<ComboBoxEx>
    {
        /// <summary>
        /// Only read by subclass SearchTextFilter implementations; the base class sets it but never
        /// checks it.
        /// </summary>
        protected bool IsStartWithFilter;

        /// <summary>
        /// 通用下拉框
        /// </summary>
        protected ComboBoxEx ComboBoxEx;

        protected AbstComboBoxExFilterBehavior()
        {
            this.IsStartWithFilter = true;
        }

        /// <summary>
        /// 搜索文本过滤
        /// </summary>
        /// <param name="searchText">搜索文本</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public abstract bool SearchTextFilter(string searchText, object param);

        /// <summary>
        /// 输入框失去焦点时查询文本
        /// </summary>
        /// <param name="searchText">搜索文本</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="comboBoxEx"> 通用下拉框</param>
        /// <returns>是否输入值为空,为空则为true，不为空则为false</returns> 
        public abstract bool LostFocusSrchTxt(string searchText, IEnumerable dataSource, ComboBoxEx comboBoxEx);

        /// <summary>
        /// Both handlers use the ComboBoxEx field, so it is assigned here before either event can
        /// fire.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.ComboBoxEx = this.AssociatedObject;
            this.ComboBoxEx.LostFocus += new RoutedEventHandler(ComboBoxEx_LostFocus);
            this.ComboBoxEx.KeyUp += new KeyEventHandler(ComboBoxEx_KeyUp);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
        }

        /// <summary>
        /// 按键抬起时按输入文本过滤下拉项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxEx_KeyUp(object sender, KeyEventArgs e)
        {
            // Up, Down and Enter leave the current filter and selection untouched, so moving
            // through the list or confirming an item does not re-filter it.
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Enter)
                return;
            if (this.ComboBoxEx.StaysOpenOnEdit)
                this.ComboBoxEx.IsDropDownOpen = true;

            // The text is captured before the selection is cleared below, and is written back
            // afterwards so the user's typing is kept.
            string tmpSearchText = this.ComboBoxEx.Text;

            // The cast assumes a ListCollectionView, which WPF returns for IList sources; a null
            // ItemsSource gives a null view and the handler returns. The default view is shared by
            // every control bound to the same collection.
            ListCollectionView itemSource = (ListCollectionView)CollectionViewSource.GetDefaultView(this.ComboBoxEx.ItemsSource);
            if (itemSource == null)
                return;

            // Typing while an item is selected drops the selection, restores the typed text and
            // puts the caret after its last character.
            if (this.ComboBoxEx.SelectedValue != null)
            {
                #region 就数据处理

                this.ComboBoxEx.SelectedIndex = -1;

                this.ComboBoxEx.Text = tmpSearchText;
                if (this.ComboBoxEx.EditTextBox != null && !string.IsNullOrWhiteSpace(tmpSearchText))
                {
                    this.ComboBoxEx.EditTextBox.CaretIndex = (tmpSearchText).Length;
                }

                #endregion
            }
            else if (!string.IsNullOrWhiteSpace(tmpSearchText))
            {
                // With nothing selected and part of the text highlighted, the caret is moved to
                // the end of the text.
                if (this.ComboBoxEx.EditTextBox != null && !string.IsNullOrWhiteSpace(this.ComboBoxEx.EditTextBox.SelectedText))
                {
                    this.ComboBoxEx.EditTextBox.CaretIndex = (tmpSearchText).Length;
                }
            }


            // The lambda captures this key release's text, so each release replaces the predicate.
            // Empty text keeps every item, and an item whose SearchTextFilter call throws is
            // logged and stays visible.
            itemSource.Filter = m =>
            {
                if (string.IsNullOrEmpty(tmpSearchText))
                    return true;
                else
                {
                    try
                    {
                        return SearchTextFilter(tmpSearchText, m);
                    }
                    catch (Exception error)
                    {
                        LogHelper.Error(error);
                    }

                    return true;
                }
            };

            // Refresh runs the new predicate over every item so the drop-down shows the new
            // subset.
            itemSource.Refresh();
        }

        /// <summary>
        /// Empty or whitespace text skips the check; any exception in these steps is caught and
        /// ignored.
        /// </summary>
        private void ComboBoxEx_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                string tmpSearchText = this.ComboBoxEx.Text;

                if (!string.IsNullOrWhiteSpace(tmpSearchText))
                {
                    if (this.ComboBoxEx.ItemsSource != null)
                    {
                        // A false result clears the text; the currency subclass, for example,
                        // returns false unless some name equals the text exactly.
                        bool isMatch = LostFocusSrchTxt(tmpSearchText, this.ComboBoxEx.ItemsSource, this.ComboBoxEx);

                        if (!isMatch)
                        {
                            this.ComboBoxEx.Text = null;
                        }
                    }
                }

                ListCollectionView itemSource = (ListCollectionView)CollectionViewSource.GetDefaultView(this.ComboBoxEx.ItemsSource);

                // Resetting to an accept-all predicate means the next time the list opens, it
                // shows every item.
                itemSource.Filter = m => { return true; };

                itemSource.Refresh();
            }
            catch (Exception)
            {

            }

        }

    }
}
