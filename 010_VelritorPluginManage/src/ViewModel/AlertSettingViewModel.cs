/*
 * Coordinates the alert settings screen, which holds four tabbed sub-view-models for trading
 * process, current market, new messages and economic events. Each sub-view-model is created up
 * front but loads its data lazily: InitInfo runs only when its tab is selected while its
 * IsIntialized flag is still false. Loading the view sets the title and marks the trading-process
 * tab as the default, initialising it right away. Tabs are identified by the string codes "01" to
 * "04", which arrive as the command parameter.
 */
using Velritor.Plugin.Manage.ViewModel.AlterSetting;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 提醒设置视图模型
    /// </summary>
    public class AlertSettingViewModel : BaseViewModel
    {
        private Bll.Interface.IAlertSettingBllService alertSettingBllService = null;

        /// <summary>
        /// tab框选中命令绑定
        /// </summary>
        private ICommand tabSelectedCommand;

        /// <summary>
        ///页签选中命令绑定
        /// </summary>
        public ICommand TabSelectedCommand
        {
            get
            {
                // The command takes the tab code string from the view and routes it to
                // OnTabSelectedAction.
                return tabSelectedCommand ?? (tabSelectedCommand = new RelayCommand<string>(OnTabSelectedAction));
            }
        }


        /// <summary>
        /// 当前的筛选条件
        /// </summary>
        private string tabFilter;

        /// <summary>
        /// 当页签发生变化时传入的参数
        /// </summary>
        public string TabFilter
        {
            get { return tabFilter; }
            // Holds the current tab code, and it is set to "01" whenever the view loads.
            set { Set(() => TabFilter, ref tabFilter, value); }
        }


        #region 交易流程

        /// <summary>
        /// 交易流程属性
        /// </summary>
        private TradingProcessViewModel tradingProcessVM = new TradingProcessViewModel();

        /// <summary>
        /// 交易流程-功能绑定模型
        /// </summary>
        public TradingProcessViewModel TradingProcessVM
        {
            get { return tradingProcessVM; }
            set { Set(() => TradingProcessVM, ref tradingProcessVM, value); }
        }

        #endregion 交易流程

        /// <summary>
        /// 当前市场属性
        /// </summary>
        private MarketConditionViewModel marketConditionVM = new MarketConditionViewModel();

        /// <summary>
        /// 当前市场-功能绑定模型
        /// </summary>
        public MarketConditionViewModel MarketConditionVM
        {
            get { return marketConditionVM; }
            set { Set(() => MarketConditionVM, ref marketConditionVM, value); }
        }


        /// <summary>
        /// 新消息提醒属性
        /// </summary>
        private NewMessageViewModel newMessageVM = new NewMessageViewModel();

        /// <summary>
        /// 新消息提醒-功能绑定模型
        /// </summary>
        public NewMessageViewModel NewMessageVM
        {
            get { return newMessageVM; }
            set { Set(() => NewMessageVM, ref newMessageVM, value); }
        }


        /// <summary>
        /// 经济事件属性
        /// </summary>
        private EconomicEventViewModel economicEventVM = new EconomicEventViewModel();

        /// <summary>
        /// 经济事件-功能绑定模型
        /// </summary>
        public EconomicEventViewModel EconomicEventVM
        {
            get { return economicEventVM; }
            set { Set(() => EconomicEventVM, ref economicEventVM, value); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AlertSettingViewModel()
        {
            this.alertSettingBllService = new Bll.Services.AlertSettingBllService();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // 设置标题
            Title = "提醒设置";
            // Runs after base.ViewLoaded on every load, and the IsIntialized guard keeps repeated
            // loads from re-initialising the trading data.
            SelectedDefaultTab();
        }

        /// <summary>
        /// 默认选中
        /// </summary>
        private void SelectedDefaultTab()
        {
            // Marks "01", the trading-process code, as the current filter and initialises that
            // tab's data here with the same guard the tab command uses, so it is not loaded twice.
            TabFilter = "01";
            if (!this.TradingProcessVM.IsIntialized)
            {
                this.TradingProcessVM.InitInfo();
            }
        }


        /// <summary>
        /// tab框选中触动的方法
        /// </summary>
        /// <param name="tabPara"></param>
        private void OnTabSelectedAction(string tabPara)
        {
            // Each code maps to exactly one sub-view-model, and any other value, including null,
            // matches no branch and does nothing. For example, selecting "02" a second time skips
            // MarketConditionVM.InitInfo once its IsIntialized flag is true.
            if (tabPara == "01")   // 交易流程
            {
                if (!this.TradingProcessVM.IsIntialized)
                {
                    this.TradingProcessVM.InitInfo();
                }
            }
            else if (tabPara == "02")  // 当前市场
            {
                if (!this.MarketConditionVM.IsIntialized)
                {
                    this.MarketConditionVM.InitInfo();
                }
            }
            else if (tabPara == "03")   // 新消息提醒
            {
                if (!this.NewMessageVM.IsIntialized)
                {
                    this.NewMessageVM.InitInfo();
                }
            }
            else if (tabPara == "04")   // 经济事件
            {
                if (!this.EconomicEventVM.IsIntialized)
                {
                    this.EconomicEventVM.InitInfo();
                }
            }
       

        }
    }
}
