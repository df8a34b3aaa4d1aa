/*
 * Per-company module data: a containment check, a read returning groups and modules together as
 * one Tuple, and separate writes for the module list and the group list.
 */
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P1.P1030C012;
using System;
using System.Collections.Generic;

namespace Allemex.Common.Module
{
    public interface IModuleHandler 
    {
        bool IsContainsModule(string companyId);

        Tuple<List<ModuleGroupVo>, List<ModuleVo>> GetModuleInfo(string companyId);

        void PutModuleInfo(string companyId, List<ModuleVo> moduleList);
        void PutModuleGroupInfo(string companyId, List<ModuleGroupVo> moduleGroupList);
    }
}
