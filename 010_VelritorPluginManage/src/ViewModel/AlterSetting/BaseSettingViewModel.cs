using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// 交易流程各产品提醒设置视图模型基类
    /// </summary>
    public abstract class BaseSettingViewModel : BaseViewModel, IAlterSettingViewModel
    {
        /// <summary>
        /// 是否已加载
        /// </summary>
        public bool IsIntialized { get; set; }

        /// <summary>
        /// 初始化信息
        /// </summary>
        public abstract void InitInfo();
    }
}
