using Velritor.Plugin.Cmdty;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 参数设置变更处理事件
    /// </summary>
    /// <param name="ContractParamList">用户所选合约参数信息</param>
    public delegate void ParamChangeHandler(List<ParamSetModel> ContractParamList);
}
