/*
 * Hosts five product setting view models and loads each one lazily. InitInfo marks this view model
 * loaded and selects the foreign exchange tab first. After that, SubTabSelectedCommand receives a
 * tab's SubFlowType, finds the setting with the matching SubFlowType, and calls that setting's
 * InitInfo only while its IsIntialized is false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// 交易流程视图模型
    /// </summary>
    public class TradingProcessViewModel : BaseViewModel, IAlterSettingViewModel
    {
        /// <summary>
        /// 产品页签选中命令
        /// </summary>
        private ICommand subTabSelectedCommand;

        /// <summary>
        /// 是否已加载
        /// </summary>
        public bool IsIntialized { get; private set; }

        /// <summary>
        /// 外汇
        /// </summary>
        public TPForeignSettingViewModel ForeignSettingVM { get; } = new TPForeignSettingViewModel();

        /// <summary>
        /// 利率
        /// </summary>
        public TPRateSettingViewModel RateSettingVM { get; } = new TPRateSettingViewModel();

        /// <summary>
        /// 货币
        /// </summary>
        public TPCcyMarketSettingViewModel CcyMarketSettingVM { get; } = new TPCcyMarketSettingViewModel();

        /// <summary>
        /// 大宗
        /// </summary>
        public TPCmdtySettingViewModel CmdtySettingVM { get; } = new TPCmdtySettingViewModel();

        /// <summary>
        /// 现货
        /// </summary>
        public TPSmbsncdSettingViewModel SmbsncdSettingVM { get; } = new TPSmbsncdSettingViewModel();

        /// <summary>
        /// 产品页签选中命令，参数为产品页签的SubFlowType
        /// </summary>
        public ICommand SubTabSelectedCommand
        {
            // The command is created on first read and then reused, so every binding gets the same
            // instance.
            get { return subTabSelectedCommand ?? (subTabSelectedCommand = new RelayCommand<string>(OnSubTabSelectedAction)); }
        }

        /// <summary>
        /// 各产品设置
        /// </summary>
        private IEnumerable<BaseSettingViewModel> Settings
        {
            // A new array is built on every read, but it holds the same five view model instances
            // created with this object.
            get { return new BaseSettingViewModel[] { ForeignSettingVM, RateSettingVM, CcyMarketSettingVM, CmdtySettingVM, SmbsncdSettingVM }; }
        }

        /// <summary>
        /// 初始化信息：加载默认的第一个产品页签
        /// </summary>
        public void InitInfo()
        {
            IsIntialized = true;
            OnSubTabSelectedAction(ForeignSettingVM.SubFlowType);
        }

        /// <summary>
        /// 产品页签选中：未加载的页签首次选中时加载
        /// </summary>
        private void OnSubTabSelectedAction(string subFlowType)
        {
            // An unknown or null SubFlowType matches nothing, and the call does nothing; if two
            // settings shared one value, only the first in the array would load.
            var setting = Settings.FirstOrDefault(p => p.SubFlowType == subFlowType);
            if (setting != null && !setting.IsIntialized)
            {
                setting.InitInfo();
            }
        }
    }
}
