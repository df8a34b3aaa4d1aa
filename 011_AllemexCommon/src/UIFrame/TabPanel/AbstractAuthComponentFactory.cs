using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// 权限核查抽象类
    /// </summary>
    public abstract class AbstractAuthComponentFactory : IAuthComponentFactory
    {
        #region 实现IComponentFactory

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flowType">业务类型</param>
        public AbstractAuthComponentFactory(FlowType flowType)
        {
            // The flow type is fixed at construction; the private setter keeps it from changing
            // for the factory's lifetime.
            this.FlowType = flowType;
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public FlowType FlowType { get; private set; }
        #endregion

        #region IAuthComponentFactory接口
        /// <summary>
        /// 具有菜单权限
        /// </summary>
        /// <param name="tipMsg">验证没通过提示信息</param>
        /// <returns>是否具有权限</returns>
        public abstract bool HasMenuAccess(ref string tipMsg);
        #endregion
    }
}
