/*
 * Factory for a FlowType whose component is a WPF Window, which BuildWindow returns.
 */
using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    public interface IWindowComponentFactory : IComponentFactory
    {
        /// <summary>
        /// 创建窗口
        /// </summary>
        /// <returns></returns>
        System.Windows.Window BuildWindow();
    }
}
