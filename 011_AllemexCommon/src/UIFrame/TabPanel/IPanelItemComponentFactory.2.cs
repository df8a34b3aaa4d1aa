using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// PanelItem组件工厂
    /// </summary>
    public interface IPanelItemComponentFactory : IComponentFactory
    {
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="parameter"></param>
        void SetParameter(ModuleItem parameter);

        /// <summary>
        /// 创建PanelItem,可传入适配器
        /// </summary>
        /// <param name="defaultPanelItemViewModel"></param>
        /// <returns></returns>
        PanelItem BuildPanelItem(IPanelItemViewModel defaultPanelItemViewModel = null);
    }
}
