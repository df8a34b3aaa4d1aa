using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// 鉴权组件的工厂
    /// </summary>
    public interface IAuthComponentFactory : IComponentFactory
    {
        /// <summary>
        /// 验证是否已对指定菜单授权
        /// </summary>
        /// <param name="tipMsg"></param>
        /// <returns></returns>
        bool HasMenuAccess(ref string tipMsg);
    }
}
