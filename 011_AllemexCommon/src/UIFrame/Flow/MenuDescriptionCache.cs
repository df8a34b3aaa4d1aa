/*
 * Reads MenuDescriptionAttribute settings attached to FlowType values through reflection and keeps
 * them per FlowType in one process-wide ConcurrentDictionary. The single instance is built in the
 * static constructor, which also creates the dictionary, so Instance never hands out an object
 * without its cache. IsMenuVisible and IsMenuStatistic both go through
 * GetMenuDescriptionAttribute. They differ only in the default used when no attribute is found:
 * false for visibility, true for statistics.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Allemex.Common.UIFrame.Flow
{
    /// <summary>
    /// 功能菜单流程操作属性缓存
    /// </summary>
    public class MenuDescriptionCache
    {
        /// <summary>
        /// 功能菜单流程操作属性缓存实例
        /// </summary>
        private static MenuDescriptionCache cache;

        /// <summary>
        /// 功能菜单操作属性
        /// </summary>
        private ConcurrentDictionary<FlowType, MenuDescriptionAttribute> cacheAttrs;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MenuDescriptionCache()
        {
            // The instance constructor is empty, so the dictionary has to be assigned here, right
            // after construction and before Instance can be read.
            cache = new MenuDescriptionCache();

            cache.cacheAttrs = new ConcurrentDictionary<FlowType, MenuDescriptionAttribute>();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MenuDescriptionCache()
        {
        }

        /// <summary>
        /// 功能菜单流程操作属性缓存实例
        /// </summary>
        public static MenuDescriptionCache Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cache;
            }
        }

        /// <summary>
        /// 菜单合法性验证菜单是否可见
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsMenuVisible(FlowType flowType)
        {
            // With no attribute found, or for FlowType.UnKnown, the menu counts as not validated for
            // visibility.
            bool isValidateVisible = false;

            MenuDescriptionAttribute attr = GetMenuDescriptionAttribute(flowType);
            if (attr != null)
            {
                isValidateVisible = attr.IsValidateVisible;
            }

            return isValidateVisible;
        }

        /// <summary>
        /// 菜单合法性验证对流程是否统计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsMenuStatistic(FlowType flowType)
        {
            // Defaults to true, unlike IsMenuVisible: a FlowType with no attribute, or
            // FlowType.UnKnown, still counts toward statistics.
            bool isMenuStatistic = true;

            MenuDescriptionAttribute attr = GetMenuDescriptionAttribute(flowType);
            if (attr != null)
            {
                isMenuStatistic = attr.IsMenuStatistic;
            }

            return isMenuStatistic;
        }

        /// <summary>
        /// 获取功能菜单安全检查属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MenuDescriptionAttribute GetMenuDescriptionAttribute(FlowType flowType)
        {
            MenuDescriptionAttribute menuAttr = null;

            // FlowType.UnKnown is never looked up or cached; it always yields null.
            if (flowType != FlowType.UnKnown)
            {
                try
                {
                    // Entries are never removed once stored, so a cached null also skips the
                    // reflection on every later call.
                    if (cacheAttrs.ContainsKey(flowType))
                    {
                        menuAttr = cacheAttrs[flowType];
                    }
                    else 
                    {
                        // Looks up the public field on flowType's runtime type whose name equals
                        // flowType's string form. When no such field exists, info is null, nothing
                        // is cached and the next call repeats the reflection.
                        FieldInfo info = flowType.GetType().GetField(flowType.ToString());
                        if (info != null)
                        {
                            // inherit is false, so only an attribute placed directly on the field
                            // counts; a field without one yields null, and that null is still
                            // cached.
                            menuAttr = Attribute.GetCustomAttribute(info, typeof(MenuDescriptionAttribute), false) as MenuDescriptionAttribute;
                            cacheAttrs.AddOrUpdate(flowType, menuAttr, (t, v) => { return menuAttr; });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure during lookup or caching is logged and swallowed, and whatever
                    // menuAttr held at that point is returned.
                    Allemex.Core.Logger.LogHelper.Error(ex);
                }
            }

            return menuAttr;
        }
    }
}
