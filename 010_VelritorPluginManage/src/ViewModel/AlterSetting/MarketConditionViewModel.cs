/*
 * Alert-setting view model whose InitInfo does nothing and whose IsIntialized flag is set by the
 * outside only.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// 行情视图模型
    /// </summary>
    public class MarketConditionViewModel : BaseViewModel, IAlterSettingViewModel
    {

        public bool IsIntialized { get; set; }

        public void InitInfo()
        {
        }
    }
}
