/*
 * Base factory contract; each factory reports the FlowType its components belong to.
 */
using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    public interface IComponentFactory
    {
        /// <summary>
        /// 获取当前组件工厂流程类型
        /// </summary>
        /// <returns></returns>
        FlowType FlowType { get; }
    }
}
