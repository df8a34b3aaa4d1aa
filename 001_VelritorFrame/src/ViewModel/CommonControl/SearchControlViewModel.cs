/*
 * View model for a search box with a drop-down. Setting SearchText asks the overridable
 * FilterBySearchText2 for matches, keeps at most MaxRowCount of them in ListItems, and opens the
 * drop-down only when there is at least one match. DoNotTriggerTextChangeEvent lets callers write
 * the text back without running a query. The base filter returns nothing, so subclasses supply the
 * real lookup and selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allemex.Common.UIFrame.View;

namespace Velritor.Frame.ViewModel.CommonControl
{
    /// <summary>
    /// 搜索框VM：输入文本变化时调用FilterBySearchText2取下拉项，选中后调用OnSelectItem2
    /// </summary>
    public class SearchControlViewModel : BaseViewModel
    {
        private string searchText;
        private List<SearchListItem> listItems = new List<SearchListItem>();
        private bool isDropDownOpen;

        /// <summary>
        /// 下拉最多显示的行数
        /// </summary>
        public int MaxRowCount { get; set; } = 10;

        /// <summary>
        /// 为true时，设置SearchText不触发查询（控件回填选中值时使用）
        /// </summary>
        public bool DoNotTriggerTextChangeEvent { get; set; }

        /// <summary>
        /// 选中（或清空）后的回调
        /// </summary>
        public Action<string> SelectedItemCallBackAction { get; set; }

        /// <summary>
        /// 输入框文本
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set
            {
                // Stores the text even when queries are suppressed, so the box still shows it. The
                // field already holds the new value before the filter runs.
                Set(() => SearchText, ref searchText, value);
                if (!DoNotTriggerTextChangeEvent)
                {
                    // An empty or null text skips the filter entirely and yields no items.
                    List<SearchListItem> items = string.IsNullOrEmpty(value) ? new List<SearchListItem>() : FilterBySearchText2(value);
                    // A null result from an override becomes an empty list. For example, 25
                    // matches with the default limit of 10 keep the first 10, and a MaxRowCount of
                    // 0 or below leaves the list empty.
                    ListItems = (items ?? new List<SearchListItem>()).Take(MaxRowCount).ToList();
                    // The drop-down opens exactly when at least one item remains, so a query with
                    // no matches closes it.
                    IsDropDownOpen = ListItems.Count > 0;
                }
            }
        }

        /// <summary>
        /// 下拉项
        /// </summary>
        public List<SearchListItem> ListItems
        {
            get { return listItems; }
            set { Set(() => ListItems, ref listItems, value); }
        }

        /// <summary>
        /// 下拉是否打开
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return isDropDownOpen; }
            set { Set(() => IsDropDownOpen, ref isDropDownOpen, value); }
        }

        /// <summary>
        /// 根据输入文本查询下拉项
        /// </summary>
        protected virtual List<SearchListItem> FilterBySearchText2(string searchText)
        {
            // With this default, typing never opens the drop-down unless a subclass overrides the
            // filter.
            return new List<SearchListItem>();
        }

        /// <summary>
        /// 选中下拉项
        /// </summary>
        public virtual void OnSelectItem2(SearchListItem item)
        {
        }

        /// <summary>
        /// 无下拉项时回车，以输入文本为选中值
        /// </summary>
        public virtual void OnSelectItem(string text)
        {
        }

        public virtual void OnGotFocus()
        {
        }

        public virtual void OnLostFocus()
        {
            // Only the drop-down closes; ListItems keeps its last results.
            IsDropDownOpen = false;
        }
    }
}
