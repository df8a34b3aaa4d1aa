/*
 * Empty alert-setting view model: it reports itself as uninitialized, and InitInfo does nothing.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// 财经事件视图模型
    /// </summary>
    public class EconomicEventViewModel : BaseViewModel, IAlterSettingViewModel
    {
        public bool IsIntialized { get; private set; }

        public void InitInfo()
        {
        }
    }
}
