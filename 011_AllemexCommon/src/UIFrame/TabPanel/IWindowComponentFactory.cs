using System.Windows;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// 窗口抽象工厂接口
    /// </summary>
    public interface IWindowComponentFactory : IComponentFactory
    {
        /// <summary>
        /// 建造窗口
        /// </summary>
        /// <returns>窗口</returns>
        Window BuildWindow();
    }
}
