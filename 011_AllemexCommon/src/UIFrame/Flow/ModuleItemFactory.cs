/*
 * Turns flat lists of module groups and modules into menu trees for a navigation area and a tool
 * menu. A group points to its parent when its SuprUsrGrpId matches the parent's PgFcMdlGrpSn, and
 * a module belongs to the group whose PgFcMdlGrpSn it carries. Both builders start from top-level
 * groups, which have a blank parent, and recurse downward. The navigation builder keeps a nested
 * tree, while the tool builder flattens each tool group's descendants into one list ordered by a
 * per-subgroup key. Two private mappers copy record fields into ModuleItem objects, and an access
 * check looks up a module by FlowType.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Allemex.Common.Module;

namespace Allemex.Common.UIFrame.Flow
{
    public class ModuleItemFactory
    {
        /// <summary>
        /// Created by the static initializer; the class keeps no per-call state, so this one shared
        /// instance can serve every caller of Instance.
        /// </summary>
        static ModuleItemFactory instance = new ModuleItemFactory();

        public static ModuleItemFactory Instance
        {
            get { return instance; }  // 返回静态私有实例
        }

        /// <summary>
        /// 构建整个导航区菜单项
        /// </summary>
        /// <param name="moduleGroupVoList"></param>
        /// <param name="moduleVoList"></param>
        /// <returns></returns>
        public List<ModuleItem> BuildNavigationModuleItem(List<ModuleGroupVoEx> moduleGroupVoList, List<ModuleVoEx> moduleVoList)
        {
            // Stays null, not empty, when no group list is given or no group qualifies as top
            // level, so callers must check for null.
            List<ModuleItem> moduleItemList = null;
            // 获取第一层菜单（条件：非特权权限组，上权限组为空串）
            if (moduleGroupVoList != null && moduleGroupVoList.Count() > 0)
            {
                // Top level means no parent id and a non-blank own code; null entries are skipped,
                // and the stable OrderBy keeps input order among equal MenuDsplSeqNo values.
                var firstModuleGroup = moduleGroupVoList.Where(p => p != null && string.IsNullOrWhiteSpace(p.SuprUsrGrpId) && !string.IsNullOrWhiteSpace(p.PgFcMdlGrpSn))
                                                        .OrderBy(p => p.MenuDsplSeqNo)
                                                        .ToList();
                if (firstModuleGroup != null && firstModuleGroup.Count() > 0)
                {
                    moduleItemList = new List<ModuleItem>();

                    foreach (var sg in firstModuleGroup)
                    {
                        ModuleItem moduleItem = BuildModuleItemFromMouduleGroup(sg);

                        // 构建子菜单
                        var subItemList = BuildNavigationSubModuleItem(sg, moduleGroupVoList, moduleVoList);

                        // A top-level group is still added when the recursion returns null;
                        // SubItemList is only assigned when there are children.
                        if (subItemList != null && subItemList.Count > 0)
                        {
                            moduleItem.SubItemList = subItemList;
                        }

                        moduleItemList.Add(moduleItem);
                    }
                }
            }

            return moduleItemList;
        }

        /// <summary>
        /// Builds one level below firstGroup: child groups that end up with content, plus the
        /// group's own visible modules, sorted together by MenuDsplSeqNo. Returns null rather than
        /// an empty collection when nothing qualifies. Each call descends one parent link and stops
        /// at groups with no children, so the parent links must not loop.
        /// </summary>
        private ObservableCollection<ModuleItem> BuildNavigationSubModuleItem(ModuleGroupVoEx firstGroup, List<ModuleGroupVoEx> allModuleGroupList, List<ModuleVoEx> allModuleList)
        {
            List<ModuleItem> subModuleItemList = null;

            // 获取授权组列表
            var subModuleGroupList = allModuleGroupList.Where(p => !string.IsNullOrWhiteSpace(p.SuprUsrGrpId) && p.SuprUsrGrpId.Trim() == firstGroup.PgFcMdlGrpSn)
                                                       .ToList();

            // 构造组菜单
            if (subModuleGroupList != null && subModuleGroupList.Count() > 0)
            {
                subModuleItemList = new List<ModuleItem>();

                foreach (var sg in subModuleGroupList)
                {
                    ModuleItem moduleItem = BuildModuleItemFromMouduleGroup(sg);

                    // 抽出当前组的子菜单
                    var sgSubItemList = BuildNavigationSubModuleItem(sg, allModuleGroupList, allModuleList);
                    // A child group with no visible modules anywhere below it is dropped, so empty
                    // branches never appear in the menu.
                    if (sgSubItemList != null && sgSubItemList.Count > 0)
                    {
                        subModuleItemList.Add(moduleItem);
                        moduleItem.SubItemList = sgSubItemList;

                        if (sgSubItemList != null && sgSubItemList.Count > 0)
                        {
                            // The group takes the smallest order number among its children, so it
                            // sorts beside its earliest entry: children at 5 and 3 give the group
                            // 3, placing it before a sibling module at 4.
                            moduleItem.MenuDsplSeqNo = sgSubItemList.Min(p => p.MenuDsplSeqNo);
                        }
                    }
                }
            }

            // 构造非组菜单
            if (allModuleList != null && allModuleList.Count() > 0)
            {
                // Only modules filed directly under this group with IsMenuVisible true become
                // leaves.
                List<ModuleVoEx> mvxList = allModuleList.Where(p => p.PgFcMdlGrpSn == firstGroup.PgFcMdlGrpSn && p.IsMenuVisible == true).ToList();
                if (mvxList != null && mvxList.Count > 0)
                {
                    if (subModuleItemList == null)
                    {
                        subModuleItemList = new List<ModuleItem>();
                    }

                    foreach (var sm in mvxList)
                    {
                        ModuleItem moduleItem = BuildModuleItemFromMouduleVo(sm);
                        subModuleItemList.Add(moduleItem);
                    }
                }
            }

            // Group items and module items are sorted together; at equal numbers groups stay ahead
            // of modules because they were added first and OrderBy is stable.
            return subModuleItemList == null ? null : new ObservableCollection<ModuleItem>(subModuleItemList.OrderBy(o => o.MenuDsplSeqNo));
        }

        /// <summary>
        /// 构建工具菜单项
        /// </summary>
        /// <param name="moduleGroupVoList"></param>
        /// <param name="moduleVoList"></param>
        /// <returns></returns>
        public ObservableCollection<ModuleItem> BuildToolMenuItem(List<ModuleGroupVoEx> moduleGroupVoList, List<ModuleVoEx> moduleVoList)
        {
            // Passes null for both commands, so neither the group items nor their modules are
            // given a Command.
            return BuildToolMenuItem(null, null, moduleGroupVoList, moduleVoList);
        }

        /// <summary>
        /// 构建工具菜单项
        /// </summary>
        /// <param name="removeCommand">移除命令</param>
        /// <param name="addCommand">添加命令</param>
        /// <param name="moduleGroupVoList"></param>
        /// <param name="moduleVoList"></param>
        /// <returns></returns>
        public ObservableCollection<ModuleItem> BuildToolMenuItem(ICommand removeCommand, ICommand addCommand, List<ModuleGroupVoEx> moduleGroupVoList, List<ModuleVoEx> moduleVoList)
        {
            // 工具类菜单，小众菜单；直接写死，就不再从代码获取了。
            string[] toolGroupCodeList = Common.Resources.Instance.FindString("ModuleItemFactory.ToolGroupCodeList").Split(new char[] { ',' });
            // Null unless at least one top-level group exists; then it is an empty collection even
            // if no group passes the tool filter.
            ObservableCollection<ModuleItem> toolItemList = null;


            // 获取第一层菜单（条件：非特权权限组，上权限组为空串）
            if (moduleGroupVoList != null && moduleGroupVoList.Count() > 0)
            {
                // Unlike the navigation builder, a blank own code does not exclude a group here.
                var firstModuleGroup = moduleGroupVoList.Where(p => p != null && string.IsNullOrWhiteSpace(p.SuprUsrGrpId))
                                                        .OrderBy(p => p.MenuDsplSeqNo)
                                                        .ToList();
                if (firstModuleGroup != null && firstModuleGroup.Count() > 0)
                {
                    toolItemList = new ObservableCollection<ModuleItem>();

                    foreach (var group in firstModuleGroup)
                    {
                        // True when any module of this group has FlowType.NoSign; such groups are
                        // kept out of the tool menu.
                        var moduleNoSignList = moduleVoList.Any(p => p.PgFcMdlGrpSn == group.PgFcMdlGrpSn && p.FlowType == FlowType.NoSign);

                        // The codes come from splitting a comma-separated resource string with no
                        // trimming, so a group matches only when its code equals one entry
                        // exactly.
                        if (toolGroupCodeList.Contains(group.PgFcMdlGrpSn) & !moduleNoSignList)
                        {
                            ModuleItem moduleItem = BuildModuleItemFromMouduleGroup(group);
                            // Group items carry removeCommand, which is null when called through
                            // the two-argument overload.
                            moduleItem.Command = removeCommand;
                            toolItemList.Add(moduleItem);

                            // 构造工具菜单
                            var subItemList = BuildToolNavigationSubModuleItem(group, moduleGroupVoList, moduleVoList);

                            if (subItemList != null && subItemList.Count > 0)
                            {
                                // Sorting on GrpMenuDsplSeqNo first keeps each subgroup's modules
                                // together in one block, placed by that block's smallest number,
                                // with MenuDsplSeqNo ordering inside the block.
                                var subItems = subItemList.OrderBy(o => o.GrpMenuDsplSeqNo).ThenBy(t => t.MenuDsplSeqNo).ToList();
                                if (addCommand != null)
                                {
                                    // Without an addCommand the leaves keep no Command, since the
                                    // module mapper does not set one.
                                    subItems.ForEach(s => s.Command = addCommand);
                                }

                                moduleItem.SubItemList = new ObservableCollection<ModuleItem>(subItems);
                            }
                        }
                    }
                }
            }

            return toolItemList;
        }

        /// <summary>
        /// Returns a flat list of the visible modules under firstGroup and all its descendant
        /// groups, with no group items in it. Each module's GrpMenuDsplSeqNo is set so the caller's
        /// two-key sort keeps subgroups together. Returns null, never an empty list, when nothing
        /// is found or the module list is null or empty; subgroups are not walked in the latter
        /// case.
        /// </summary>
        private List<ModuleItem> BuildToolNavigationSubModuleItem(ModuleGroupVoEx firstGroup, List<ModuleGroupVoEx> allModuleGroupList, List<ModuleVoEx> allModuleList)
        {
            List<ModuleItem> subModuleItemList = null;

            if (allModuleList != null && allModuleList.Count() > 0)
            {
                var subModuleGroupList = allModuleGroupList.Where(p => !string.IsNullOrWhiteSpace(p.SuprUsrGrpId) && p.SuprUsrGrpId.Trim() == firstGroup.PgFcMdlGrpSn).ToList();
                List<ModuleVoEx> mvxList = null;

                if (subModuleGroupList != null && subModuleGroupList.Count() > 0)
                {
                    foreach (var smg in subModuleGroupList)
                    {
                        var subItemList = BuildToolNavigationSubModuleItem(smg, allModuleGroupList, allModuleList);
                        // A non-null result always holds at least one item, because the list is
                        // created only just before an add, so Min below never runs on an empty
                        // sequence.
                        if (subItemList != null)
                        {
                            if (subModuleItemList == null)
                            {
                                subModuleItemList = new List<ModuleItem>();
                            }
                            var moduleSeq = subItemList.Min(p => p.MenuDsplSeqNo);

                            foreach (var sminner in subItemList)
                            {
                                // Every item from a subgroup, including those from deeper levels,
                                // is restamped with that subgroup's smallest order number.
                                // Example: subgroup items at 7 and 4 both get 4, and a direct
                                // module at 5 keeps 5, so the caller orders them 4, 7, then 5.
                                sminner.GrpMenuDsplSeqNo = moduleSeq;
                                subModuleItemList.Add(sminner);
                            }
                        }
                    }
                }
                mvxList = allModuleList.Where(p => p.PgFcMdlGrpSn == firstGroup.PgFcMdlGrpSn && p.IsMenuVisible).ToList();

                if (mvxList != null && mvxList.Count > 0)
                {
                    if (subModuleItemList == null)
                    {
                        subModuleItemList = new List<ModuleItem>();
                    }

                    foreach (var sm in mvxList)
                    {
                        ModuleItem moduleItem = BuildModuleItemFromMouduleVo(sm);
                        // 模块分组排序和模块的名称一理。
                        moduleItem.GrpMenuDsplSeqNo = moduleItem.MenuDsplSeqNo;
                        subModuleItemList.Add(moduleItem);
                    }

                    // The list is returned here when this group has direct visible modules;
                    // otherwise control reaches the return below.
                    return subModuleItemList;
                }
            }
            // A group with no direct visible modules still returns the items its subgroups
            // produced, or null when nothing was collected.
            return subModuleItemList;
        }


        /// <summary>
        /// Builds a standalone non-group item from the given values instead of from a module
        /// record: MdlAttr is the enum name of flowType, ParmAhnInd is the resource value for
        /// ConstString.N, and no MdlId is assigned.
        /// </summary>
        public ModuleItem FakeModuleItem(string chnNm, string engNm, FlowType flowType, string mdlList)
        {
            return new ModuleItem()
            {
                IsMouduleGrop = false,
                ParmAhnInd = Common.Resources.Instance.FindString("ConstString.N"),
                MdlList = mdlList,
                ChnNm = chnNm,
                EngNm = engNm,
                FlowType = flowType,
                MdlAttr = flowType.ToString()
            };
        }

        /// <summary>
        /// 获得模块菜单项
        /// </summary>
        /// <param name="moduleVoList"></param>
        /// <param name="flowType"></param>
        /// <param name="checkParmAhnInd"></param>
        /// <returns></returns>
        public bool HasModuleAccessPermission(List<ModuleVoEx> moduleVoList, FlowType flowType, bool checkParmAhnInd, ref ModuleItem moduleItem)
        {
            // Only the first module with the requested FlowType is examined. With checkParmAhnInd,
            // access requires its ParmAhnInd to equal the ConstString.N resource value; otherwise
            // finding the module is enough.
            bool hasAccess = false;

            if (moduleVoList != null && moduleVoList.Count > 0)
            {
                var msgFlowModule = moduleVoList.FirstOrDefault(p => p.FlowType == flowType);

                if (msgFlowModule != null)
                {
                    if (checkParmAhnInd)
                    {
                        hasAccess = (msgFlowModule.ParmAhnInd == Common.Resources.Instance.FindString("ConstString.N"));
                    }
                    else
                    {
                        hasAccess = true;
                    }

                    // moduleItem is replaced whenever a matching module exists, even if access is
                    // denied; when none matches it keeps the caller's value and false is returned.
                    moduleItem = BuildModuleItemFromMouduleVo(msgFlowModule);
                }
            }

            return hasAccess;

        }

        /// <summary>
        /// 构建组菜单项
        /// </summary>
        /// <param name="moduleGroup"></param>
        /// <returns></returns>
        ModuleItem BuildModuleItemFromMouduleGroup(ModuleGroupVoEx moduleGroup)
        {
            // Group items use the group code as MdlId and copy MenuDsplSeqNo into both order
            // fields, so a group's GrpMenuDsplSeqNo starts equal to its own number.
            ModuleItem groupModuleItem = new ModuleItem
            {
                IsMouduleGrop = true,
                MdlId = moduleGroup.PgFcMdlGrpSn,
                PgfcMdlNm = moduleGroup.PgFcMdlGrpChnNm,
                ChnNm = moduleGroup.ChnNm,
                EngNm = moduleGroup.EngNm,
                GrpMenuDsplSeqNo = moduleGroup.MenuDsplSeqNo,
                MenuDsplSeqNo = moduleGroup.MenuDsplSeqNo,
                MultiTenancyId = moduleGroup.MultiTenancyId
            };

            return groupModuleItem;
        }

        /// <summary>
        /// 构建模块菜单项
        /// </summary>
        /// <param name="moduleVo"></param>
        /// <returns></returns>
        ModuleItem BuildModuleItemFromMouduleVo(ModuleVoEx moduleVo)
        {
            // Module items leave GrpMenuDsplSeqNo and Command unset; the tool builder fills
            // GrpMenuDsplSeqNo afterwards.
            ModuleItem moduleItem = new ModuleItem
            {
                IsMouduleGrop = false,
                MdlId = moduleVo.MdlId,
                PgfcMdlNm = moduleVo.PgfcMdlNm,
                ChnNm = moduleVo.ChnNm,
                EngNm = moduleVo.EngNm,
                MenuDsplSeqNo = moduleVo.MenuDsplSeqNo,
                MultiTenancyId = moduleVo.MultiTenancyId,
                ParmAhnInd = moduleVo.ParmAhnInd,
                ParmChnNm = moduleVo.ParmChnNm,
                MdlList = moduleVo.MdlList,
                MdlAttr = moduleVo.MdlAttr,
                FlowType = moduleVo.FlowType
            };

            return moduleItem;
        }
    }
}
