/*
 * Keeps a process-wide cache that maps each FlowType to the ModuleItem found for it; permission
 * checks and fake-item creation fill it. HasModuleItemAccess and the ref-access GetModuleItem get
 * a company's module list from ModuleHandler and the permission result from ModuleItemFactory,
 * then store the matched item. The other GetModuleItem only reads what those calls stored, and
 * Clear empties the cache. The key is FlowType alone, so a cached entry is returned whatever
 * companyId a later caller passes, until Clear runs.
 */
using Allemex.Common.Module;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Allemex.Common.UIFrame.Flow
{
    /// <summary>
    /// 模块项处理者（用于缓存）
    /// </summary>
    public class ModuleItemHandler
    {
        /// <summary>
        /// 功能菜单和模块对应项两者关系的字典对象
        /// </summary>
        private ConcurrentDictionary<FlowType, ModuleItem> dictMenuTypeModuleItem;

        /// <summary>
        /// 私有对象
        /// </summary>
        private static ModuleItemHandler instance;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleItemHandler()
        {
            instance = new ModuleItemHandler();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ModuleItemHandler()
        {
            // The dictionary is created here, before the static constructor stores the instance
            // that Instance returns.
            dictMenuTypeModuleItem = new ConcurrentDictionary<FlowType, ModuleItem>();
        }

        /// <summary>
        /// 模块项处理者实例
        /// </summary>
        public static ModuleItemHandler Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// 菜单类型是否有访问权限
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasModuleItemAccess(string companyId, FlowType flowType)
        {
            bool hasAccess = false;

            // Module info is looked up per company; a null result, or FlowType.UnKnown, denies access
            // without touching the cache.
            var moduleInfo = ModuleHandler.Instance.GetModuleInfo(companyId);
            if (moduleInfo != null && flowType != FlowType.UnKnown)
            {
                ModuleItem moduleItem = null;
                var lstModule = moduleInfo.Item2;
                // moduleItem comes back filled only when the factory finds a match, and only then
                // is anything cached.
                hasAccess = ModuleItemFactory.Instance.HasModuleAccessPermission(lstModule, flowType, true, ref moduleItem);
                if (moduleItem != null)
                {
                    flowType = moduleItem.FlowType;
                    // The key is the matched item's own FlowType, which need not be the argument,
                    // and a later check for the same key replaces the earlier entry.
                    dictMenuTypeModuleItem.AddOrUpdate(moduleItem.FlowType, moduleItem, (t, v) => { return moduleItem; });
                }
            }

            return hasAccess;
        }

        /// <summary>
        /// 获取模块项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleItem GetModuleItem(string companyId, FlowType flowType)
        {
            ModuleItem item = null;
            // Reads the cache only; returns null until another lookup has stored an entry for
            // flowType.
            if (dictMenuTypeModuleItem.ContainsKey(flowType))
            {
                item = dictMenuTypeModuleItem[flowType];
            }

            return item;
        }

        /// <summary>
        /// 获取模块项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleItem GetModuleItem(FlowType flowType, string companyId, ref bool access)
        {
            ModuleItem item = null;
            if (!dictMenuTypeModuleItem.ContainsKey(flowType))
            {
                var moduleInfo = ModuleHandler.Instance.GetModuleInfo(companyId);
                // When the company has no module info, access keeps the caller's value, and a null
                // item is still cached below.
                if (moduleInfo != null)
                {
                    var lstModule = moduleInfo.Item2;
                    access = ModuleItemFactory.Instance.HasModuleAccessPermission(lstModule, flowType, true, ref item);
                }

                // Caching null means later calls take the hit branch, return null and set access
                // to false without a new permission check, until Clear runs.
                dictMenuTypeModuleItem.AddOrUpdate(flowType, item, (t, v) => { return item; });
            }
            else 
            {
                item = dictMenuTypeModuleItem[flowType];
                // A cache hit works out access again from ParmAhnInd, with the same "N" value that
                // the factory check uses.
                access = item == null ? false : item.ParmAhnInd == Common.Resources.Instance.FindString("ConstString.N");
            }

            return item;
        }

        /// <summary>
        /// 生成假的虚拟菜单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleItem FakeModuleItem(FlowType flowType, string chnNm, string engNm, string mdlList)
        {
            ModuleItem item = null;
            // An existing entry wins: the names and mdlList given here are then ignored, and a
            // null cached by GetModuleItem is returned as it is.
            if (!dictMenuTypeModuleItem.ContainsKey(flowType))
            {
                item = ModuleItemFactory.Instance.FakeModuleItem(chnNm, engNm, flowType, mdlList);
                dictMenuTypeModuleItem.AddOrUpdate(flowType, item, (t, v) => { return item; });
            }
            else
            {
                item = dictMenuTypeModuleItem[flowType];
            }

            return item;        
        }

        /// <summary>
        /// 清理缓存
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Removes every entry, cached nulls included, so the next lookups work out permissions
            // again.
            dictMenuTypeModuleItem.Clear();
        }
    }
}
