/*
 * View model contract exposing an InitInfo method and an IsIntialized flag.
 */
namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    public interface IAlterSettingViewModel
    {
        bool IsIntialized { get; }
        /// <summary>
        /// 初始化信息
        /// </summary>
        void InitInfo();
    }
}
