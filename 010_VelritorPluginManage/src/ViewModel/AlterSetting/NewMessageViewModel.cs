/*
 * Alert-setting view model whose IsIntialized stays false, since nothing here sets it, and whose
 * InitInfo does nothing.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// 新消息视图模型
    /// </summary>
    public class NewMessageViewModel : BaseViewModel, IAlterSettingViewModel
    {
        public bool IsIntialized { get; private set; }

        public void InitInfo()
        {
        }
    }
}
