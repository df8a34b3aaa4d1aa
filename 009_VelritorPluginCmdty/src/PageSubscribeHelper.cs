/*
 * Keeps a shared name-to-subscriber map for the tabs below the default page. Add registers or
 * replaces a tab by name. Subscribe calls a page's Subscribe only when it is not yet subscribed.
 * SetPageActive marks exactly the named tab active.
 */
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 管理默认页下方各页签的订阅者：订阅一次，只有当前显示的页签处理推送
    /// </summary>
    public static class PageSubscribeHelper
    {
        private static readonly Dictionary<string, IPageSubscribe> pages = new Dictionary<string, IPageSubscribe>();

        /// <summary>
        /// 添加订阅者
        /// </summary>
        public static void Add(string pageName, IPageSubscribe page)
        {
            if (page != null)
            {
                pages[pageName] = page;
            }
        }

        /// <summary>
        /// 订阅(已订阅的不重复订阅)
        /// </summary>
        public static void Subscribe(IPageSubscribe page)
        {
            if (page != null && !page.IsSubscribed)
            {
                page.Subscribe();
            }
        }

        /// <summary>
        /// 激活指定页签，其余页签置为未激活
        /// </summary>
        public static void SetPageActive(string pageName)
        {
            foreach (var item in pages)
            {
                // A name that is not in the map leaves every registered tab inactive.
                item.Value.IsActive = item.Key == pageName;
            }
        }

        /// <summary>
        /// 清除订阅者
        /// </summary>
        public static void Clear()
        {
            pages.Clear();
        }
    }
}
