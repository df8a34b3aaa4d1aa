using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// Panel工厂抽象类
    /// </summary>
    public interface IPanelItemComponentFactory : IComponentFactory
    {
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="parameter">调用参数</param>
        void SetParameter(ModuleItem parameter);

        /// <summary>
        /// 建造PanelItem
        /// </summary>
        /// <returns>PanelItem</returns>
        PanelItem BuildPanelItem(IPanelItemViewModel defaultPanelViewModel = null);
    }
}
