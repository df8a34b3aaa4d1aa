/*
 * Builds and caches, per company, the menu modules and module groups the current user may see.
 * PutAllModule supplies the full module and group lists. SetModule then keeps modules matching the
 * company's signed products or the user's role id, and flags those whose products are not
 * empowered. It adds placeholder entries and stores sorted lists keyed by company id.
 * GetModuleInfo reads the cached pair back, and ValidateModuleVisible later sets IsMenuVisible on
 * cached modules through component factories found by MdlAttr. Nothing in the class removes a
 * company's entry, so each company is built once and later SetModule calls for it return early.
 */
using Allemex.Communication.VO.P1.P1030C012;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;

namespace Allemex.Common.Module
{
    /// <summary>
    /// 模块处理器
    /// </summary>
    public class ModuleHandler
    {
        /// <summary>
        /// Cached modules per company id, filled by PutModule; GetModuleInfo needs an entry here
        /// and in _modelGroupMap.
        /// </summary>
        private ConcurrentDictionary<string, List<ModuleVoEx>> _moduleMap;
        /// <summary>
        /// Cached groups per company id, filled by PutModuleGrp, holding the menu's groups together
        /// with their ancestor groups.
        /// </summary>
        private ConcurrentDictionary<string, List<ModuleGroupVoEx>> _modelGroupMap;
        /// <summary>
        /// Full group list from PutAllModule; GetModuleGrps and GetParentGrp search it by
        /// PgFcMdlGrpSn, and SetModule takes the groups with a blank SuprUsrGrpId from it.
        /// </summary>
        private List<ModuleGroupVo> _moduleGrpList;
        /// <summary>
        /// Full module list from PutAllModule; SetModule iterates it, so PutAllModule has to be
        /// called first.
        /// </summary>
        private List<ModuleVo> _moduleList;

        /// <summary>
        /// 模块处理器单例
        /// </summary>
        public static ModuleHandler Instance { get; }

        static ModuleHandler()
        {
            // Created once in the static constructor, so every caller shares the same caches.
            Instance = new ModuleHandler();
        }

        private ModuleHandler()
        {
            _moduleMap = new ConcurrentDictionary<string, List<ModuleVoEx>> ();
            _modelGroupMap = new ConcurrentDictionary<string, List<ModuleGroupVoEx>>();
        }

        /// <summary>
        /// 设置模块相关信息
        /// </summary>
        /// <param name="moduleGrpList">模块组</param>
        /// <param name="moduleList">模块集合</param>
        public void PutAllModule(List<ModuleGroupVo> moduleGrpList, List<ModuleVo> moduleList)
        {
            // Only the references are kept; a company already cached by SetModule is not rebuilt
            // from lists passed later.
            this._moduleGrpList = moduleGrpList;
            this._moduleList = moduleList;
        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <returns>模块信息</returns>
        public Tuple<List<ModuleGroupVoEx>, List<ModuleVoEx>> GetModuleInfo(string companyId)
        {
            // Both maps must hold the company, which SetModule provides; otherwise an
            // ArgumentNullException is thrown with the formatted text as its argument.
            if (_moduleMap.ContainsKey(companyId) && _modelGroupMap.ContainsKey(companyId))
            {
                return new Tuple<List<ModuleGroupVoEx>, List<ModuleVoEx>>(_modelGroupMap[companyId], _moduleMap[companyId]);
            }

            throw new ArgumentNullException(string.Format("module of companyId:{0} is null", companyId));
        }

        /// <summary>
        /// 获取某个认证角色拥有的模块相关信息.
        /// </summary>
        public void SetModule()
        {
            var companyId =Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            var userId = Allemex.Common.Env.Environments.Instance.CurUser.TrdrIdntRlId;

            // A company already built is served from the cache, so changes to its products or the
            // user's roles are not picked up for it.
            if (_moduleMap.ContainsKey(companyId) && _modelGroupMap.ContainsKey(companyId))
            {
                return;
            }

            // 获取证书产品ID集合
            var signProducts = SignCache.Instance.GetSignProducts(companyId);

            // 获取授权产品ID集合
            var empowerProductIds = EmpowerCache.Instance.GetEmpowerProductIds();

            // Keyed by MdlId so a module matched by both the product and the role test is stored
            // once; the first copy added wins.
            var moduleDictionary = new Dictionary<string, ModuleVoEx>();

            foreach (var m in _moduleList)
            {
                // Product test: the module is kept when any of its PdIdGrp products is among the
                // company's signed products.
                if (m.PdIdGrp != null && m.PdIdGrp.Count > 0)
                {
                    if (IsProductAuthed(m, signProducts))
                    {
                        var mod = ConvertToModuleVoEx(m);
                        mod.ParmAhnInd = "0";
                        if (!moduleDictionary.ContainsKey(mod.MdlId))
                        {
                            moduleDictionary.Add(mod.MdlId, mod);
                        }
                    }
                }

                // Role test, independent of the product test: the module is kept when any entry of
                // TrdrIdntRlIdGrp matches the current user's id.
                if (m.TrdrIdntRlIdGrp != null && m.TrdrIdntRlIdGrp.Count > 0)
                {
                    if (m.TrdrIdntRlIdGrp.Any(u => u.TrdrIdntRlId == userId))
                    {
                        var mod = ConvertToModuleVoEx(m);
                        mod.ParmAhnInd = "0";
                        if (!moduleDictionary.ContainsKey(mod.MdlId))
                        {
                            moduleDictionary.Add(mod.MdlId, mod);
                        }
                    }
                }
            }
            if (moduleDictionary.Values != null && moduleDictionary.Values.Count > 0)
            {
                // Second pass over the kept modules: one with products, none of them in the
                // empowered set, stays in the menu with ParmAhnInd "2"; modules without products,
                // kept only by role, stay "0". Example: PdIdGrp {A,B} with empowered {B} keeps
                // "0"; empowered {C}, empty or null gives "2".
                foreach (var keyValuePair in moduleDictionary)
                {
                    var pdIdGrp = keyValuePair.Value.PdIdGrp;
                    //用户没有一张可用证书产品的操作权限，则隐藏
                    if (pdIdGrp != null && pdIdGrp.Count > 0)
                    {
                        var findValue = false;

                        if (empowerProductIds != null && empowerProductIds.Count > 0)
                        {
                            foreach (var dPdIdGrp in pdIdGrp)
                            {
                                if (empowerProductIds.Any(u => u == dPdIdGrp.PdId))
                                {
                                    findValue = true;
                                    break;
                                }
                            }
                        }
                        if (findValue == false)
                        {
                            keyValuePair.Value.ParmAhnInd = "2";
                        }
                    }
                }
            }

            // Top-level groups (blank SuprUsrGrpId); this is a lazy query, re-evaluated by each
            // Count() and foreach below.
            var tenantNoneGrps = _moduleGrpList.Where(u => string.IsNullOrWhiteSpace(u.SuprUsrGrpId));
            var currCompanyId = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;

            if (moduleDictionary.Values != null && moduleDictionary.Values.Count > 0)
            {
                // Extra TradingMsgAlert tab with no group and an empty MdlId; the empty id keeps
                // GetModuleGrps from looking up a group for it.
                var curCompanyIdAuthMenuTab = CreateModuleVoEx(FlowType.TradingMsgAlert, null, "提示", "Trading alert", "2", "");
                var moduleList = moduleDictionary.Values.ToList();
                moduleList.Add(curCompanyIdAuthMenuTab);
                // PutModule sorts this list in place and caches the same instance, so the
                // placeholders added below also appear in the cache, after the sorted entries.
                PutModule(currCompanyId, moduleList);

                // Groups come from the kept modules plus all their ancestors.
                var moduleGrpMenuList = GetModuleGrps(moduleList);

                if (tenantNoneGrps != null && tenantNoneGrps.Count() > 0)
                {
                    // 将SuprUsrGrpId为空且尚未加入的组添加入moduleGrpMenuList
                    var exitingGrpIds = moduleGrpMenuList.Where(u => string.IsNullOrWhiteSpace(u.SuprUsrGrpId)).Select(u => u.PgFcMdlGrpSn).ToList();
                    foreach (var grp in tenantNoneGrps)
                    {
                        // Only top-level groups are compared, so one already added as an ancestor
                        // is not added twice; each missing one gets a NoSign "Unauthorized"
                        // placeholder module with MdlId "20" so the group has an entry.
                        if (exitingGrpIds.All(u => u != grp.PgFcMdlGrpSn))
                        {
                            var moduleGrpVoEx = ConvertToModuleGroupVoEx(grp);
                            var moduleExTemp = CreateModuleVoEx(FlowType.NoSign, grp.PgFcMdlGrpSn, "未授权", "Unauthorized", "0", "20");
                            moduleGrpMenuList.Add(moduleGrpVoEx);
                            moduleList.Add(moduleExTemp);
                        }
                    }
                }

                // Groups are sorted and cached after the placeholder loop, so they include every
                // top-level group, in display order.
                PutModuleGrp(currCompanyId, moduleGrpMenuList);
                return;
            }
            
            
            {
                // No module passed either test: the menu consists only of top-level groups, each
                // holding one NoSign placeholder.
                var moduleList = new List<ModuleVoEx>();
                var moduleGrpMenuList = new List<ModuleGroupVoEx>();
                if (tenantNoneGrps != null && tenantNoneGrps.Count() > 0)
                {
                    foreach (var grp in tenantNoneGrps)
                    {
                        var moduleExTemp = CreateModuleVoEx(FlowType.NoSign, grp.PgFcMdlGrpSn, "未授权", "Unauthorized", "0", "20");
                        moduleList.Add(moduleExTemp);

                        var moduleGrpVoEx = ConvertToModuleGroupVoEx(grp);
                        moduleGrpMenuList.Add(moduleGrpVoEx);
                    }
                }

                PutModule(currCompanyId, moduleList);
                PutModuleGrp(currCompanyId, moduleGrpMenuList);
            }
        }

        /// <summary>
        /// 验证模块可视性
        /// </summary>
        /// <param name="companyId">公司ID</param>
        public void ValidateModuleVisible(string companyId)
        {
            // A company without cached modules is skipped with no error.
            if (_moduleMap.ContainsKey(companyId))
            {
                // 对当前公司存放的模块集合进行验证模块是否可视
                var moduleVos = _moduleMap[companyId];

                if (moduleVos != null && moduleVos.Count > 0)
                {
                    foreach (var moduleVo in moduleVos)
                    {
                        try
                        {
                            // Placeholders built by CreateModuleVoEx never set IsValateVisible, so
                            // they are skipped and keep their IsMenuVisible value.
                            if (moduleVo.IsValateVisible == true)// 如果模块需要验证可视性，则进行验证
                            {
                                // The factory is looked up in the MEF container with MdlAttr as
                                // the contract name; a module whose attribute has no export is
                                // hidden.
                                var authCompFactory = Core.Utils.MEFContainer.Instance.Container.GetExportedValueOrDefault<UIFrame.TabPanel.IAuthComponentFactory>(moduleVo.MdlAttr);
                                if (authCompFactory != null)
                                {
                                    // The hint message returned through ref is not used here.
                                    string hintMessage = null;
                                    moduleVo.IsMenuVisible = authCompFactory.HasMenuAccess(ref hintMessage);
                                }
                                else
                                {
                                    moduleVo.IsMenuVisible = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged and the loop moves on, so that module's
                            // IsMenuVisible stays as it was and the remaining modules are still
                            // checked.
                            Core.Logger.LogHelper.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 存入模块
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="moduleVos">模块集合</param>
        private void PutModule(string companyId, List<ModuleVoEx> moduleVos)
        {
            // Ascending by MenuDsplSeqNo, in place on the caller's list; List.Sort is unstable, so
            // modules with equal numbers may come out in any order. Example: numbers 3, 1, 2
            // become 1, 2, 3.
            moduleVos.Sort((ModuleVoEx x, ModuleVoEx y) =>
            {
                if (x.MenuDsplSeqNo != y.MenuDsplSeqNo)
                {
                    return x.MenuDsplSeqNo > y.MenuDsplSeqNo ? 1 : -1;
                }

                return 0;
            });

            // Any earlier list for the company is replaced, not merged.
            this._moduleMap.AddOrUpdate(companyId, moduleVos, (key, oldValue) => moduleVos);
        }

        /// <summary>
        /// 存入模块组
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="moduleGrps">模块组集合</param>
        private void PutModuleGrp(string companyId, List<ModuleGroupVoEx> moduleGrps)
        {
            // Same ascending order as PutModule, applied to groups.
            moduleGrps.Sort((ModuleGroupVoEx x, ModuleGroupVoEx y) =>
            {
                if (x.MenuDsplSeqNo != y.MenuDsplSeqNo)
                {
                    return x.MenuDsplSeqNo > y.MenuDsplSeqNo ? 1 : -1;
                }
                return 0;
            });
            
            this._modelGroupMap.AddOrUpdate(companyId, moduleGrps, (key, oldValue) => moduleGrps);
        }

        /// <summary>
        /// 获取模块组集合
        /// </summary>
        /// <param name="moduleVos">模块集合</param>
        /// <returns>模块组集合</returns>
        private List<ModuleGroupVoEx> GetModuleGrps(List<ModuleVoEx> moduleVos)
        {
            var moduleGrpVos = new List<ModuleGroupVoEx>();

            foreach (var moduleVo in moduleVos)
            {
                // Modules with an empty MdlId, such as the TradingMsgAlert tab, contribute no
                // group.
                if (!string.IsNullOrEmpty(moduleVo.MdlId))
                {
                    var moduleGroup = this._moduleGrpList.FirstOrDefault(u => u.PgFcMdlGrpSn == moduleVo.PgFcMdlGrpSn);
                    // A group already in the result had its ancestors added at that time, so it is
                    // skipped whole.
                    if (moduleGroup != null && moduleGrpVos.All(u => u.PgFcMdlGrpSn != moduleGroup.PgFcMdlGrpSn))
                    {
                        var moduleGroupVo = ConvertToModuleGroupVoEx(moduleGroup);
                        moduleGrpVos.Add(moduleGroupVo);
                        // Ancestors follow the group, nearest first. Example: a module in C, C's
                        // parent B, B's parent A gives C, B, A, and a later module in D under B
                        // adds only D.
                        var parentGrpList = GetParentGrp(moduleGroup);

                        if (parentGrpList != null && parentGrpList.Count > 0)
                        {
                            foreach (var t in parentGrpList)
                            {
                                if (moduleGrpVos.All(u => u.PgFcMdlGrpSn != t.PgFcMdlGrpSn))
                                {
                                    moduleGrpVos.Add(t);
                                }
                            }
                        }
                    }
                }
            }

            return moduleGrpVos;
        }

        /// <summary>
        /// 获取父组
        /// </summary>
        /// <param name="moduleGroup">模块组</param>
        /// <returns>父组集合</returns>
        private List<ModuleGroupVoEx> GetParentGrp(ModuleGroupVo moduleGroup)
        {
            var moduleGroupVos = new List<ModuleGroupVoEx>();

            // A blank parent id becomes null; the parent id is trimmed before matching, while
            // PgFcMdlGrpSn is compared as stored.
            var suprUsrGrpId = string.IsNullOrWhiteSpace(moduleGroup.SuprUsrGrpId) ? null : moduleGroup.SuprUsrGrpId.Trim();

            var currentModuleGroup = this._moduleGrpList.FirstOrDefault(u => u.PgFcMdlGrpSn == suprUsrGrpId);

            if (currentModuleGroup!=null)
            {
                moduleGroupVos = new List<ModuleGroupVoEx>();
                var moduleGroupVo = ConvertToModuleGroupVoEx(currentModuleGroup);
                moduleGroupVos.Add(moduleGroupVo);

                // Recurses up the SuprUsrGrpId chain, appending each further ancestor after this
                // parent until a group with no matching parent is reached.
                var cList = GetParentGrp(currentModuleGroup);
                if (cList != null)
                {
                    moduleGroupVos.AddRange(cList);
                }

                return moduleGroupVos;
            }

            // Null, not an empty list, means no parent; both callers check for null.
            return null;
        }

        /// <summary>
        /// 验证产品权限
        /// </summary>
        /// <param name="moduleVo">模块</param>
        /// <param name="productInfos">产品集合</param>
        /// <returns></returns>
        private bool IsProductAuthed(ModuleVo moduleVo, List<ProductInfo> productInfos)
        {
            if (moduleVo != null && moduleVo.PdIdGrp != null)
            {
                // Returns on the first product id found in productInfos; a null module or a null
                // or empty PdIdGrp gives false.
                foreach (var t in moduleVo.PdIdGrp)
                {
                    if (productInfos.Any(u => u.PdId == t.PdId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 创建模块数据对象拓展类
        /// </summary>
        /// <param name="flowType">功能类型</param>
        /// <param name="pgFcMdlGrpSn">模块组编号</param>
        /// <param name="chnNm">中文名</param>
        /// <param name="engNm">英文名</param>
        /// <param name="mdlList">模块列表</param>
        /// <param name="mdlId">模块ID</param>
        /// <returns>模块数据对象拓展类</returns>
        private ModuleVoEx CreateModuleVoEx(FlowType flowType, string pgFcMdlGrpSn, string chnNm, string engNm, string mdlList, string mdlId)
        {
            // ParmAhnInd is always "0", and fields such as MenuDsplSeqNo and IsValateVisible keep
            // their defaults; the mdlList argument comes before mdlId.
            return new ModuleVoEx
            {
                FlowType = flowType,
                PgFcMdlGrpSn = pgFcMdlGrpSn,
                ChnNm = chnNm,
                EngNm = engNm,
                MdlList = mdlList,
                ParmAhnInd = "0",
                MdlId = mdlId
            };
        }

        /// <summary>
        /// 模块组数据对象转换模块组数据对象拓展类
        /// </summary>
        /// <param name="moduleGrp">模块组数据对象</param>
        /// <returns>模块组数据对象拓展类</returns>
        private ModuleGroupVoEx ConvertToModuleGroupVoEx(ModuleGroupVo moduleGrp)
        {
            // A new object per call, so each company's cached groups are separate instances from
            // the entries of _moduleGrpList.
            return new ModuleGroupVoEx
            {
                PgFcMdlGrpSn = moduleGrp.PgFcMdlGrpSn,
                PgFcMdlGrpChnNm = moduleGrp.PgFcMdlGrpChnNm,
                MenuDsplSeqNo = moduleGrp.MenuDsplSeqNo,
                ChnNm = moduleGrp.ChnNm,
                EngNm = moduleGrp.EngNm,
                SuprUsrGrpId = moduleGrp.SuprUsrGrpId,
                MultiTenancyId = moduleGrp.MultiTenancyId
            };
        }

        /// <summary>
        /// 模块数据对象转换模块数据对象拓展类
        /// </summary>
        /// <param name="moduleVo">模块数据对象</param>
        /// <returns>模块数据对象拓展类</returns>
        private ModuleVoEx ConvertToModuleVoEx(ModuleVo moduleVo)
        {
            ModuleVoEx mod = new ModuleVoEx();

            mod.PgFcMdlGrpSn = moduleVo.PgFcMdlGrpSn;
            mod.MdlId = moduleVo.MdlId;
            mod.MenuDsplSeqNo = moduleVo.MenuDsplSeqNo;
            mod.MdlAttr = moduleVo.MdlAttr;
            mod.MdlList = moduleVo.MdlList;
            mod.ChnNm = moduleVo.ChnNm;
            mod.EngNm = moduleVo.EngNm;
            mod.ParmChnNm = moduleVo.ParmChnNm;
            mod.MultiTenancyId = moduleVo.MultiTenancyId;
            // The product and role lists are assigned by reference, shared with the source
            // ModuleVo.
            mod.PdIdGrp = moduleVo.PdIdGrp;
            mod.TrdrIdntRlIdGrp = moduleVo.TrdrIdntRlIdGrp;

            //获取菜单的功能类型
            FlowType flowType = Core.Extension.Extensions.ParseEnum<FlowType>(moduleVo.MdlAttr);
            // FlowType is parsed from MdlAttr, the same string ValidateModuleVisible uses as the
            // MEF contract name.
            mod.FlowType = flowType;

            // 需要根据用户的权限验证菜单是否可以显示，如果菜单功能未授权给当前用户
            var isVisible = MenuDescriptionCache.Instance.IsMenuVisible(flowType);
            // The cache's answer for this FlowType becomes the flag that makes
            // ValidateModuleVisible consult a factory for this module.
            mod.IsValateVisible = isVisible;

            return mod;
        }
    }
}
