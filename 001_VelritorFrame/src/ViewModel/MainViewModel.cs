/*
 * Runs the main window as a view model. On load it reads the logged-in user and company from the
 * environment singleton, builds the navigation and tool menus, opens the home tab, and starts
 * timers for the clock, the report refresh and the message-id upload. Background work runs on task
 * factories or timer threads and comes back to the UI thread through the dispatcher helper before
 * it touches bound collections. Visible tabs live in PanelItemDataSource and overflow tabs in
 * HiddenPanelItemDataSource, limited by MaxTabItemNums, which follows the tab control's width.
 * Trading reminders arrive over an MQ subscription, are merged into TradingMessageDataSource under
 * objLock and drive the unread badge. Closing or logging out stops the timers and MQ, saves local
 * settings and exits the process.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Velritor.Frame.Bll.Interface;
using Velritor.Frame.Bll.Services;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Helper;
using Velritor.Frame.Listener;
using Velritor.Frame.Model;
using Velritor.Frame.Model.CommonControl;
using Velritor.Frame.Model.MainWindow;
using Velritor.Frame.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.Module;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.ChromePanel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET26;
using Allemex.Communication.VO.P8.A0541ET32;
using Allemex.Communication.VO.P8.A0541ET49;
using Allemex.Communication.VO.P8.A0541H001;
using Allemex.Communication.VO.P8.A0591U308;
using Allemex.Communication.VO.P8.A0831BN19;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using Allemex.Core.Language;
using Allemex.Core.Logger;
using Allemex.Core.Resource;
using Allemex.Core.Server;
using Allemex.Core.Skin;
using Allemex.Core.Utils;
using Allemex.MQ.Comm;
using Allemex.MQ.Manager;

namespace Velritor.Frame.ViewModel
{
    /// <summary>
    /// Relies on the base class for SafeLoadOperation, MessengerInstance, Set and Window. Nearly
    /// all start-up work runs from ViewLoaded, so the constructor only creates service objects.
    /// </summary>
    public class MainViewModel : BasePanelItemViewModel
    {
        #region Field
        /// <summary>
        /// Cap on visible tabs. It starts at 6 and is recalculated from the tab control width in
        /// MainTabcontrol_Loaded and MainTabcontrol_SizeChanged. OpenPanel compares the visible
        /// count with it to decide whether a tab must move to the hidden list.
        /// </summary>
        private int MaxTabItemNums = 6;
        /// <summary>
        /// Static, so every instance shares it. It is taken around inserting, updating and removing
        /// trading reminders and around the unread recount.
        /// </summary>
        private static object objLock = new object();
        private ILoginBllService loginService;
        private IMainFrameBllService mainFrameService;
        /// <summary>
        /// Holds the id of the newest MQ reminder received, set in RemindNotify, and the id last
        /// reported to the server, set in SendLastedMsgIdFunc.
        /// </summary>
        private MsgRecordModel LasedRcvMsgIdMgr;
        /// <summary>
        /// Factory cache keyed by flow type, holding both panel and window factories. Each flow
        /// type is looked up in the MEF container once. The result is stored, even when it is null,
        /// and reused on every later open.
        /// </summary>
        private IDictionary<FlowType, IComponentFactory> componentFactoryDict = new Dictionary<FlowType, IComponentFactory>();
        
        //更改时间.
        private System.Timers.Timer DateTimeTimer;

        //发送Lasted的Timer
        private System.Timers.Timer SendMsgIdTimer;

        //研报刷新的Timer
        private System.Timers.Timer ReportTimer;

        /// <summary>
        /// Indexed by (int)DayOfWeek, so index 0 is Sunday and index 6 is Saturday, in the enum's
        /// order.
        /// </summary>
        private readonly string[] WeekDayTextArray = new string[] { "周日", "周一", "周二", "周三", "周四", "周五", "周六" };
        /// <summary>
        /// Entry names that count as advertisement sources in IsLoadAdvertDirSource. Both sides are
        /// upper-cased before comparing, so case does not matter.
        /// </summary>
        private readonly List<string> imgDirNames = new List<string>() { "advertisement", "rtv", "graphic", "rcd" };

        //首页Module参数.
        private ModuleItem homePageParameter;

        //登录员工号.
        private string entpOprEmpeId;
        #endregion

        #region Bind Property
        /// <summary>
        /// 首页Module参数.
        /// </summary>
        protected ModuleItem HomePageParameter { get { return homePageParameter; } set { homePageParameter = value; } }

        /// <summary>
        /// 登录员工号.
        /// </summary>
        protected string EmpeIdLandNum { get { return entpOprEmpeId; } set { entpOprEmpeId = value; } }

        /// <summary>
        /// 交易员职位.
        /// </summary>
        string userRole;
        /// <summary>
        /// Display name of the trader role. UserInfo sets it by looking up the role id in the
        /// parameter table.
        /// </summary>
        public string UserRole
        {
            get
            {
                return userRole;
            }
            set
            {
                this.Set(() => UserRole, ref userRole, value);
            }
        }

        string item_userName;
        /// <summary>
        /// 用户姓名.
        /// </summary>
        public string UserName
        {
            get
            {
                return item_userName;
            }
            set
            {
                this.Set(() => UserName, ref item_userName, value);
            }
        }

        /// <summary>
        /// 是否交易员的职位.
        /// </summary>
        bool isTraderRole;
        /// <summary>
        /// True when the role id is blank or does not start with the prefix tested in UserInfo.
        /// </summary>
        public bool IsTraderRole
        {
            get
            {
                return isTraderRole;
            }
            set
            {
                this.Set(() => IsTraderRole, ref isTraderRole, value);
            }
        }

        /// <summary>
        /// 当前时间.
        /// </summary>
        string serverDateTime;
        /// <summary>
        /// Rewritten once a second by DateTimeTimer. It holds the date and time, the weekday text
        /// and an eight-digit date, joined by spaces.
        /// </summary>
        public string ServerDateTime
        {
            get { return serverDateTime; }
            set { this.Set(() => ServerDateTime, ref serverDateTime, value); }
        }

        /// <summary>
        /// 导航菜单项数据源.
        /// </summary>
        private ObservableCollection<MenuItem> navigationMenuItemDataSource = new ObservableCollection<MenuItem>();
        /// <summary>
        /// LoadNavigationMI appends to this collection. Before a company switch reloads it,
        /// ClearCompanyMenus removes every entry except the home ones.
        /// </summary>
        public ObservableCollection<MenuItem> NavigationMenuItemDataSource
        {
            get { return navigationMenuItemDataSource; }
            set
            {
                this.Set(() => NavigationMenuItemDataSource, ref navigationMenuItemDataSource, value);
            }
        }

        /// <summary>
        /// 工具栏导航数据源.
        /// </summary>
        private ObservableCollection<ModuleItem> toolNavigationDataSource = new ObservableCollection<ModuleItem>();
        /// <summary>
        /// LoadToolNavigationMI replaces this collection as a whole, and ClearCompanyMenus empties
        /// it.
        /// </summary>
        public ObservableCollection<ModuleItem> ToolNavigationDataSource
        {
            get { return toolNavigationDataSource; }
            set
            {
                this.Set(() => ToolNavigationDataSource, ref toolNavigationDataSource, value);
            }
        }

        /// <summary>
        /// 交易提醒数据源.
        /// </summary>
        private ObservableCollection<TradingMessageModel> tradingMessageDataSource = new ObservableCollection<TradingMessageModel>();
        /// <summary>
        /// The newest reminders sit at index 0 because PutTradingMsg inserts at the front. The
        /// whole collection is replaced when the history query returns.
        /// </summary>
        public ObservableCollection<TradingMessageModel> TradingMessageDataSource
        {
            get { return tradingMessageDataSource; }
            set
            {
                this.Set(() => TradingMessageDataSource, ref tradingMessageDataSource, value);
            }
        }

        string tradingMessageUnReadNum;
        /// <summary>
        /// Badge text set by CalculateUnReadMsg, capped at "99".
        /// </summary>
        public string TradingMessageUnReadNum
        {
            get
            {
                return tradingMessageUnReadNum;
            }
            set
            {
                this.Set(() => TradingMessageUnReadNum, ref tradingMessageUnReadNum, value);
            }
        }

        Visibility tradingMessageUnReadVisible = Visibility.Collapsed;
        /// <summary>
        /// Collapsed when nothing is unread and Visible otherwise. It is always set together with
        /// TradingMessageUnReadNum.
        /// </summary>
        public Visibility TradingMessageUnReadVisible
        {
            get
            {
                return tradingMessageUnReadVisible;
            }
            set
            {
                this.Set(() => TradingMessageUnReadVisible, ref tradingMessageUnReadVisible, value);
            }
        }


        TradingMessageModel selectedTradingMessage;
        /// <summary>
        /// Setting this raises PropertyChangedEx, which marks the message as read and recounts the
        /// unread reminders.
        /// </summary>
        public TradingMessageModel SelectedTradingMessage
        {
            get
            {
                return selectedTradingMessage;
            }
            set
            {
                this.Set(() => SelectedTradingMessage, ref selectedTradingMessage, value);
            }
        }

        private ObservableCollection<NewsMessageModel> newsMessageDatSource = new ObservableCollection<NewsMessageModel>();
        /// <summary>
        /// Merged list of reports and public-opinion items, at most 10 entries. LoadReportSource
        /// replaces it at load and then every hour.
        /// </summary>
        public ObservableCollection<NewsMessageModel> NewsMessageDatSource
        {
            get { return newsMessageDatSource; }
            set
            {
                this.Set(() => NewsMessageDatSource, ref newsMessageDatSource, value);
            }
        }

        /// <summary>
        /// Replaced as a whole on the UI thread once RetrieveBondNewIssueList gets a non-empty
        /// page.
        /// </summary>
        private ObservableCollection<BondNewIssueMoel> bondNewIssueDataSouce = new ObservableCollection<BondNewIssueMoel>();
        /// <summary>
        /// 债券新券投标时间数据源.
        /// </summary>
        public ObservableCollection<BondNewIssueMoel> BondNewIssueDataSouce
        {
            get
            {
                return bondNewIssueDataSouce;
            }
            set
            {
                this.Set(() => BondNewIssueDataSouce, ref bondNewIssueDataSouce, value);
            }
        }

        /// <summary>
        /// 债券新券发行播报更多按键Visible
        /// </summary>
        private Visibility bondInfoMoreVisible = Visibility.Collapsed;
        /// <summary>
        /// Visible only when the current company has access to the bond-issue module. It is
        /// recomputed on load and on every company switch.
        /// </summary>
        public Visibility BondInfoMoreVisible
        {
            get
            {
                return bondInfoMoreVisible;
            }
            set
            {
                this.Set(() => BondInfoMoreVisible, ref bondInfoMoreVisible, value);
            }
        }

        /// <summary>
        /// 服务模块及支持模块，资金信息模块，会议日历模块，快捷指标模块.
        /// </summary>
        private ServiceSupportModel serviceSupportModel = new ServiceSupportModel();
        public ServiceSupportModel ServiceSupportModel
        {
            get { return serviceSupportModel; }
            set
            {
                this.Set(() => ServiceSupportModel, ref serviceSupportModel, value);
            }
        }

        private MenuItem homePageMenuItem;
        /// <summary>
        /// 首页.
        /// </summary>
        public MenuItem HomePgeMenuItem
        {
            // Set once in LoadHomeMenuItem. Its command parameter is HomePageParameter.
            get { return homePageMenuItem; }
            set
            {
                this.Set(() => HomePgeMenuItem, ref homePageMenuItem, value);
            }
        }

        /// <summary>
        /// Tab控件业务数据源.
        /// </summary>
        private ObservableCollection<PanelItem> panelItemDataSource = new ObservableCollection<PanelItem>();
        /// <summary>
        /// Visible tabs in display order. ViewLoaded opens home first, so it sits at index 0. The
        /// overflow code in OpenPanel and MainTabcontrol_SizeChanged keeps index 0 in place by
        /// hiding the tab at index 1 or at the end.
        /// </summary>
        public ObservableCollection<PanelItem> PanelItemDataSource
        {
            get { return panelItemDataSource; }
            set
            {
                this.Set(() => PanelItemDataSource, ref panelItemDataSource, value);
            }
        }

        int panelItemSelectIndex;
        /// <summary>
        /// Index of the selected tab in PanelItemDataSource. ClosePanel can set it to -1 when no
        /// remaining tab is marked selected.
        /// </summary>
        public int PanelItemSelectIndex
        {
            get
            {
                return panelItemSelectIndex;
            }
            set
            {
                this.Set(() => PanelItemSelectIndex, ref panelItemSelectIndex, value);
            }
        }

        private ObservableCollection<CompanyInfo> companyInfoDataSource = new ObservableCollection<CompanyInfo>();
        /// <summary>
        /// Filled once in LoadCompanyInfo with Clone results of the environment's company list.
        /// </summary>
        public ObservableCollection<CompanyInfo> CompanyInfoDataSource
        {
            get { return companyInfoDataSource; }
            set
            {
                this.Set(() => CompanyInfoDataSource, ref companyInfoDataSource, value);
            }
        }

        CompanyInfo currentCompanyInfo;
        /// <summary>
        /// Changing this raises PropertyChangedEx, which asks the user to confirm. It then either
        /// switches company or restores the company still held by the environment.
        /// </summary>
        public CompanyInfo CurrentCompanyInfo
        {
            get { return currentCompanyInfo; }
            set
            {
                this.Set(() => CurrentCompanyInfo, ref currentCompanyInfo, value);
            }
        }

        private ObservableCollection<NewsMessageModel> newsInfoDatSource = new ObservableCollection<NewsMessageModel>();
        /// <summary>
        /// 资讯模块.
        /// </summary>
        public ObservableCollection<NewsMessageModel> NewsInfoDatSource
        {
            get { return newsInfoDatSource; }
            set
            {
                this.Set(() => NewsInfoDatSource, ref newsInfoDatSource, value);
            }
        }

        /// <summary>
        /// Set from news-info module access by both SetNewsInfoMoreVisible and
        /// SetNewsAndAnnMoreVisible.
        /// </summary>
        private Visibility newsInfoMoreVisible = Visibility.Collapsed;
        /// <summary>
        /// 是否显示更多
        /// </summary>
        public Visibility NewsInfoMoreVisible
        {
            get
            {
                return newsInfoMoreVisible;
            }
            set
            {
                this.Set(() => NewsInfoMoreVisible, ref newsInfoMoreVisible, value);
            }
        }

        /// <summary>
        /// Each entry carries a Guid key that is generated whenever the local images are read.
        /// </summary>
        private ObservableCollection<PictureModel> advertisePathDataSource = new ObservableCollection<PictureModel>();
        /// <summary>
        /// 广告模块地址源（需要不断替换为最新数据所以采用换行通知的方式）
        /// </summary>
        public ObservableCollection<PictureModel> AdvertisePathDataSource
        {
            get
            {
                return advertisePathDataSource;
            }
            set
            {
                this.Set(() => AdvertisePathDataSource, ref advertisePathDataSource, value);
            }
        }

        /// <summary>
        /// 广告滚动（需要不断替换为最新数据所以采用换行通知的方式）
        /// </summary>
        private bool advertisePlayStart;
        public bool AdvertisePlayStart
        {
            get
            {
                return advertisePlayStart;
            }
            set
            {
                this.Set(() => AdvertisePlayStart, ref advertisePlayStart, value);
            }
        }

        /// <summary>
        /// 广告滚动间隔
        /// </summary>
        private int advertiseRollInterval;
        /// <summary>
        /// Set to 5 by LoadAdvertisementSource once the local image entries have been read without
        /// error.
        /// </summary>
        public int AdvertiseRollInterval
        {
            get { return advertiseRollInterval; }
            set
            {
                this.Set(() => AdvertiseRollInterval, ref advertiseRollInterval, value);
            }
        }

        /// <summary>
        /// OnListbox_SelectionChangedCommand closes the dropdown after a hidden tab is picked.
        /// </summary>
        private bool isDropDownOpen;
        /// <summary>
        /// 动态菜单是否打开
        /// </summary>
        public bool IsDropDownOpen
        {
            get
            {
                return isDropDownOpen;
            }
            set
            {
                this.Set(() => IsDropDownOpen, ref isDropDownOpen, value);
            }
        }

        /// <summary>
        /// 隐藏显示Panel Items
        /// </summary>
        private ObservableCollection<PanelItem> hiddenPanelItemDataSource = new ObservableCollection<PanelItem>();
        /// <summary>
        /// Tabs pushed out of the visible strip, with the most recent at the end. ClosePanel and a
        /// widening resize bring back the last one first.
        /// </summary>
        public ObservableCollection<PanelItem> HiddenPanelItemDataSource
        {
            get { return hiddenPanelItemDataSource; }
            set
            {
                this.Set(() => HiddenPanelItemDataSource, ref hiddenPanelItemDataSource, value);
            }
        }


        /// <summary>
        /// 换肤菜单是否打开
        /// </summary>
        private bool isSkinDropDownOpen;
        public bool IsSkinDropDownOpen
        {
            get { return isSkinDropDownOpen; }
            set
            {
                this.Set(() => IsSkinDropDownOpen, ref isSkinDropDownOpen, value);
            }
        }


        /// <summary>
        /// 换肤菜单参数（Tag）
        /// </summary>
        private string skinParam = "淡蓝色";
        /// <summary>
        /// Tag of the current skin for the skin dropdown. OpenSkinCommand sets it, and
        /// OpenSwitchSkinCommand receives the chosen tag.
        /// </summary>
        public string SkinParam
        {
            get
            {
                return skinParam;
            }
            set
            {
                this.Set(() => SkinParam, ref skinParam, value);
            }
        }
        #endregion

        #region Bind Command
        private ICommand addNavigationCommand;
        /// <summary>
        /// 导航菜单项选中.
        /// </summary>
        public ICommand AddNavigationCommand
        {
            get
            {
                // Created once, on first use. The same instance goes to the menu factories and the
                // home menu item, so every navigation entry runs OnAddNavigation.
                return addNavigationCommand ??= new RelayCommand<ModuleItem>(OnAddNavigation);
            }
        }

        private ICommand removeNavigationCommand;
        /// <summary>
        /// 关闭当前选中Tag
        /// </summary>
        public ICommand RemoveNavigationCommand
        {
            get
            {
                // Closes a tab through OnRemoveNavigation, which matches on both flow type and
                // key.
                return removeNavigationCommand ??= new RelayCommand<PanelItem>(OnRemoveNavigation);
            }
        }

        private ICommand closeWindowCommand;
        /// <summary>
        /// 关闭主窗口.
        /// </summary>
        public ICommand CloseWindowCommand
        {
            get
            {
                return closeWindowCommand ??= new RelayCommand(() => { CloseWindow_Execute(); });
            }
        }

        private ICommand addToolNavigationCommand;
        /// <summary>
        /// 客戶端配置.
        /// </summary>
        public ICommand AddToolNavigationCommand
        {
            get
            {
                return addToolNavigationCommand ??= new RelayCommand(() => { OnAddToolNavigation(); });
            }
        }

        private ICommand removeToolNavigationCommand;
        /// <summary>
        /// 工具栏.
        /// </summary>
        public ICommand RemoveToolNavigationCommand
        {
            get
            {
                return removeToolNavigationCommand ??= new RelayCommand<ModuleItem>(OnRemoveToolNavigation);
            }
        }

        private ICommand personalCenterCommand;
        /// <summary>
        /// 个人中心.
        /// </summary>
        public ICommand PersonalCenterCommand
        {
            get
            {
                return personalCenterCommand ??= new RelayCommand(() =>
                {
                    PersonalCenterCommand_Executed();
                });
            }
        }

        private ICommand bondInfoMoreCommand;
        /// <summary>
        /// 债券信息更多
        /// </summary>
        public ICommand BondInfoMoreCommand
        {
            get
            {
                return bondInfoMoreCommand ??= new RelayCommand(() =>
                {
                    OnOpenBondInfodMore();
                });
            }
        }

        private ICommand removeTradingMessageCommand;
        /// <summary>
        /// 删除交易提醒.
        /// </summary>
        public ICommand RemoveTradingMessageCommand
        {
            get
            {
                // RemoveTradingMsg_Execute removes the reminder only after a matching Sn is found
                // in the list.
                return removeTradingMessageCommand ??= new RelayCommand<TradingMessageModel>(RemoveTradingMsg_Execute);
            }
        }

        private ICommand tradingMsgAlertCommand;
        /// <summary>
        /// 交易提醒报警框.
        /// </summary>
        public ICommand TradingMsgAlertCommand
        {
            get
            {
                return tradingMsgAlertCommand ??= new RelayCommand(() =>
                {
                    OnTradingMsgAlert();
                });
            }
        }

        private ICommand newsInfoMoreCommand;
        /// <summary>
        /// 新闻资讯更多
        /// </summary>
        public ICommand NewsInfoMoreCommand
        {
            get
            {
                // The integer passed by the view goes straight to OnOpenNewsInfoMore.
                return newsInfoMoreCommand ??= new RelayCommand<Int32>(param =>
                {
                    OnOpenNewsInfoMore(param);
                });
            }
        }

        private ICommand openNewsInfoDetailCommand;
        /// <summary>
        /// 新闻点击.
        /// </summary>
        public ICommand OpenNewsInfoDetailCommand
        {
            get
            {
                return openNewsInfoDetailCommand ??= new RelayCommand<NewsMessageModel>(OpenNewsInfoDetail);
            }
        }

        private ICommand openReportDetailCommand;
        /// <summary>
        /// 研报点击.
        /// </summary>
        public ICommand OpenReportDetailCommand
        {
            get
            {
                return openReportDetailCommand ??= new RelayCommand<NewsMessageModel>(OpenReportDetail);
            }
        }

        private ICommand systemSettingCommand;
        /// <summary>
        /// 系统设置.
        /// </summary>
        public ICommand SystemSettingCommand
        {
            get
            {
                return systemSettingCommand ??= new RelayCommand(OpenSystemSetting);
            }
        }

        private ICommand openTradingMsgCommand;
        /// <summary>
        /// 交易提醒.
        /// </summary>
        public ICommand OpenTradingMsgCommand
        {
            get
            {
                // Opens the module that the reminder's type maps to, if the company has access to
                // it.
                return openTradingMsgCommand ??= new RelayCommand<TradingMessageModel>(OpenTradingMsg);
            }
        }

        private ICommand skinOpenCommand;
        /// <summary>
        /// 换肤主菜单
        /// </summary>
        public ICommand SkinOpenCommand
        {
            get { return skinOpenCommand ??= new RelayCommand(OpenSkinCommand); }
        }

        private ICommand switchSkinCommand;
        /// <summary>
        /// 切换皮肤
        /// </summary>
        public ICommand SwitchSkinCommand
        {
            get
            {
                return switchSkinCommand ??= new RelayCommand<string>(OpenSwitchSkinCommand);
            }
        }


        private ICommand listbox_SelectionChangedCommand;
        /// <summary>
        /// 动态菜单选中事件
        /// </summary>
        public ICommand Listbox_SelectionChangedCommand
        {
            get
            {
                // Bound to the hidden-tab list. The picked PanelItem goes back into the strip
                // through OpenPanel.
                return listbox_SelectionChangedCommand ??= new RelayCommand<PanelItem>(pb => OnListbox_SelectionChangedCommand(pb));
            }
        }
        #endregion

        #region Constructor.
        /// <summary>
        /// 构造
        /// </summary>
        public MainViewModel()
        {
            // Only the services and the message-id tracker are built here. UI data, timers and
            // subscriptions wait for ViewLoaded.
            mainFrameService = new MainFrameBllService();
            loginService = new LoginBllService();
            LasedRcvMsgIdMgr = new MsgRecordModel();
        }
        #endregion

        #region Overwrite BaseViewModel Methods.
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The order matters. LoadCompanyInfo must run before every call that reads
            // CurrentCompanyInfo.CompanyId. LoadHomeMenuItem builds HomePageParameter before
            // AddNavigation opens it, which makes home the first tab at index 0. Timers, messenger
            // registration and MQ start only after that first tab exists.
            base.SafeLoadOperation(() =>
            {
                // Starts the behaviour upload timer and queues TimeUtil.Init in the background
                // before SetTimer begins reading TimeUtil every second.
                SendUploadMsgBuf();
                DefaultServiceInfo();
                UserInfo();
                LoadCompanyInfo();
                LoadHomeMenuItem();
                LoadNavigationMI(CurrentCompanyInfo.CompanyId, true);
                LoadToolNavigationMI(CurrentCompanyInfo.CompanyId);
                AddNavigation(this.HomePageParameter);
                LoadAdvertisementSource();
                // Logout exceptions raised through ExManager reach the same handler as logout
                // messages from the messenger.
                ExManager.RegisterLogoutExcepCallBack(LogoutMessageHandler_Messenger);
                SetTimer();
                SetBondInfoMoreVisible(CurrentCompanyInfo.CompanyId);
                SetNewsInfoMoreVisible(CurrentCompanyInfo.CompanyId);
                SetNewsAndAnnMoreVisible(CurrentCompanyInfo.CompanyId);
                BondNewIssueSource();
                LoadReportSourceTimer();
                LoadNewsInfoSource();
                LoadTradingMessageHistory();
                RegisterMessenger();
                StartMqService();
                SearchCapitalTemplateSetting();
            });
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // Only the messenger tokens are removed here. The timers and the MQ subscription keep
            // running until CloseWindow stops them.
            UnRegisterMessenger();
        }
        #endregion

        #region Messengers.
        /// <summary>
        /// UI层注册消息订阅者.
        /// </summary>
        private void RegisterMessenger()
        {
            // Browser requests come through a plain .NET event rather than the messenger, and each
            // one opens a new browser tab.
            Allemex.Common.UIFrame.ChromePanel.ChromeMessenger.Instance.MessageEventHandler += OpenChromePanel_Handler_Messenger;
            this.MessengerInstance.Register<string>(this, ApplicationContext.Instance.LogoutToken, LogoutMessageHandler_Messenger);
            this.MessengerInstance.Register<PanelMsgDefinition>(this, ApplicationContext.Instance.PanelMsgToken, OpenPanelMessageHandler_Messenger);
            this.MessengerInstance.Register<ClosePanelMsgDefinition>(this, ApplicationContext.Instance.ClosePanelMsgToken, ClosePanelMessageHandler_Messenger);
        }

        /// <summary>
        /// UI层注销消息订阅者.
        /// </summary>
        private void UnRegisterMessenger()
        {
            this.MessengerInstance.Unregister<string>(this, ApplicationContext.Instance.LogoutToken);
            this.MessengerInstance.Unregister<PanelMsgDefinition>(this, ApplicationContext.Instance.PanelMsgToken);
            this.MessengerInstance.Unregister<ClosePanelMsgDefinition>(this, ApplicationContext.Instance.ClosePanelMsgToken);
        }
        #endregion

        #region Property Event Method.
        protected override void PropertyChangedEx(string propertyName)
        {
            // Only this property and SelectedTradingMessage are handled here. A confirmed company
            // change switches at once; a declined one restores the previous company.
            if ("CurrentCompanyInfo" == propertyName)
            {
                if (ConfirmMessageBox.ShowConfirm(string.Format("登录确认：当前切换至【{0}】登录，原客户请退出重新登录。", CurrentCompanyInfo.CompanyNm)) == MessageBoxResult.OK)
                {
                    OnSwitchCompany();
                    return;
                }
                else
                {
                    // OnSwitchCompany has not run on this path, so the environment still holds the
                    // previous company, which is the value to restore.
                    string dataBeforCompanyId = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                    // The reset is queued to run later on the UI thread instead of inside this
                    // handler. It is wrapped in SafeLoadOperation, the same wrapper ViewLoaded
                    // uses for its first assignment.
                    Task.Factory.StartNew(() =>
                    {
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            this.SafeLoadOperation(() =>
                            {
                                this.CurrentCompanyInfo = this.CompanyInfoDataSource.FirstOrDefault(p => p.CompanyId == dataBeforCompanyId);
                            });
                        });
                    });
                    return;
                }
            }

            // Picking a reminder in the list marks it as read.
            if ("SelectedTradingMessage" == propertyName)
            {
                ReadTradingMessageStatus();
            }
        }
        #endregion

        #region Messenger_Handler Method
        /// <summary>
        /// A message equal to the logout token means the session has already ended, so the server
        /// logout call is skipped. The app then starts Tellanex.exe from its own folder and exits
        /// this process.
        /// </summary>
        private void LogoutMessageHandler_Messenger(string message)
        {
            bool hasLogin = Const.ConstInitValue.LogoutToken == message;
            // CloseWindow stops the timers and MQ and closes the window before a new client
            // process is started.
            CloseWindow(hasLogin);
            FailureRestartApp();
            // The process exits right after the restart attempt, whether or not the restart
            // worked.
            System.Environment.Exit(System.Environment.ExitCode);
        }
        
        private void FailureRestartApp()
        {
            try
            {
                // Builds the executable path in the folder of the running process's main module. A
                // start failure is only logged, and the caller exits anyway.
                string appPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName) + "\\Tellanex.exe";
                LogHelper.InfoFormat("启动客户端 {0}", appPath);
                System.Diagnostics.Process.Start(appPath);
                LogHelper.Info("退出当前客户端");
            }
            catch (Exception ex)
            {
                LogHelper.Error("客户端退出失败!", ex);
            }
        }
        #endregion

        #region Tasks
        /// <summary>
        /// 启动MQ服务并订阅交易提醒.
        /// </summary>
        private void StartMqService()
        {
            // LongRunning gives the MQ start its own thread, so ViewLoaded does not wait for the
            // broker connection.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    MQContext mqContext = new MQContext();
                    // Client id, session id and tenancy id are taken from the environment filled
                    // at login.
                    mqContext.ClientId = Environments.Instance.CurUser.EmpeIdLandNm;
                    mqContext.SessionId = Environments.Instance.SessionId;
                    mqContext.MultiTenancyId = Environments.Instance.MultiTenancyId;
                    MQManager.Instance.Start(mqContext);
                    // A dropped market-quote connection ends up in MarketQuoteConnBreak_Handler,
                    // which shows a message box.
                    mqContext.OnMarketQuoteConnBreak += new MQContext.OnMarketQuoteConnBreakDel(MarketQuoteConnBreak_Handler);
                    // With a proxy enabled, the thread waits 2 seconds after Start before it
                    // subscribes.
                    if (ServerManager.Instance.ProxyServerInfo.IsEnable())
                    {
                        Thread.Sleep(2000);
                    }
                    // If Subscribe returns null, none of the three follow-up steps run: the
                    // reminder handler, the id-upload timer and the offline fetch.
                    MsgHandler trandingTopic = MQManager.Instance.Subscribe(new string[] { ApplicationContext.Instance.TradingMessageTopic });
                    if (trandingTopic != null)
                    {
                        trandingTopic.OnMsg += new MsgHandler.OnMsgDel(RemindNotify);
                        RetrieveUploadTimer();
                        RetriveTradingMessageHistory();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }, System.Threading.Tasks.TaskCreationOptions.LongRunning);
            // Set as soon as the task is scheduled, before MQ has started. QuitMqService uses this
            // flag to decide whether to call MQManager.Stop.
            ApplicationContext.Instance.IsLoginSucceess = true;
        }

        private void SearchCapitalTemplateSetting()
        {
            // Runs only for companies that SignCache reports as signed. The wait before loading
            // trading-view data is 3 seconds with a proxy and 1 second without one.
            string msTradingAcId = CurrentCompanyInfo.CompanyId;
            bool isShowModule = SignCache.Instance.IsSignFX(msTradingAcId);
            if (isShowModule)
            {
                Task.Factory.StartNew(() =>
                {
                    if (ServerManager.Instance.ProxyServerInfo.IsEnable())
                    {
                        Thread.Sleep(3000);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                    TradingViewCache.Instance.LoadData();
                });
            }
        }

        /// <summary>
        /// 行情连接断开提示.
        /// </summary>
        private void MarketQuoteConnBreak_Handler()
        {
            // Raised from the MQ side, so the message box is marshalled onto the UI thread.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ConfirmMessageBox.Show("连接服务器失败，请检查网络状态！");
            });
        }

        /// <summary>
        /// 查交易提醒离线消息.
        /// </summary>
        private void RetriveTradingMessageHistory()
        {
            try
            {
                string ronInId = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
                LogHelper.InfoFormat("查询交易提醒离线消息，Topic:{0}，用户:{1}", ApplicationContext.Instance.TradingMessageTopic, ronInId);
                // Requests the offline reminders for this user and the reminder topic, with "0" as
                // the last argument.
                mainFrameService.RecvOfflineMsg(ronInId, ApplicationContext.Instance.TradingMessageTopic, "0");
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 传输消息并发送交易提醒seqID定时器
        /// </summary>
        private void RetrieveUploadTimer()
        {
            // 600000 ms is 10 minutes, so the first upload check comes 10 minutes after the
            // subscription succeeds and then repeats every 10 minutes.
            SendMsgIdTimer = new System.Timers.Timer(600000);

            SendMsgIdTimer.Elapsed += new ElapsedEventHandler(SendLastedMsgIdFunc);

            SendMsgIdTimer.Start();
        }

        private void SendLastedMsgIdFunc(object source, ElapsedEventArgs e)
        {
            try
            {
                // Check decides whether an upload is due. After a send, SendedMsgId records the id
                // the server now has.
                if (LasedRcvMsgIdMgr.Check())
                {
                    string queryUserEntId = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
                    mainFrameService.SendLastedMsgId(queryUserEntId, LasedRcvMsgIdMgr.LastedRcvMsgId);
                    LasedRcvMsgIdMgr.SendedMsgId = LasedRcvMsgIdMgr.LastedRcvMsgId;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("发送LastedMsgId Failed.", ex);
            }
        }

        /// <summary>
        /// 设置系统时间功能.
        /// </summary>
        private void SetTimer()
        {
            // Fires every 1000 ms on a thread-pool thread. The text is built off the UI thread,
            // and only the property assignment is dispatched.
            DateTimeTimer = new System.Timers.Timer(1000);
            DateTimeTimer.Elapsed += new ElapsedEventHandler(DateTimeTimer_OnTimedEvent);
            DateTimeTimer.Start();
        }

        private void DateTimeTimer_OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Reads TimeUtil's current time each tick; TimeUtil.Init was queued earlier in
            // SendUploadMsgBuf.
            DateTime now = TimeUtil.GetCurrentTime();
            string systemTime = now.ToString("yyyy年MM月dd日 HH:mm:ss");
            string weekday = this.WeekDayTextArray[(int)now.DayOfWeek];
            string holoday = now.ToString("yyyyMMdd");
            // The result is the long date and time, then the weekday from WeekDayTextArray, then
            // the same date as eight digits (yyyyMMdd), separated by spaces.
            string dateTimeText = $"{systemTime} {weekday} {holoday}";
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ServerDateTime = dateTimeText;
            });
        }

        /// <summary>
        /// 研报刷新的Timer
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void ReportTimer_OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Runs on a timer thread. LoadReportSource does its own dispatch to the UI for the
            // final assignment.
            LoadReportSource();
        }

        /// <summary>
        /// 获取当前登录员工信息.
        /// </summary>
        private void UserInfo()
        {
            UserName = Environments.Instance.CurUser.EntpOprNm;
            EmpeIdLandNum = Environments.Instance.CurUser.EmpeIdLandNm;

            string trderRleId = Environments.Instance.CurUser.TrdrIdntRlId;
            // The role name comes from parameter table FP0112, keyed by the role id.
            UserRole = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("FP0112", trderRleId);
            // True for a blank role id or one that does not start with "010"; any id starting with
            // "010" gives false.
            IsTraderRole = string.IsNullOrWhiteSpace(trderRleId) || !trderRleId.StartsWith("010");
        }

        /// <summary>
        /// 加载客户信息.
        /// </summary>
        private void LoadCompanyInfo()
        {
            // If the environment's list is null, nothing is added and CurrentCompanyInfo is left
            // as it was.
            var items = Environments.Instance.CompanyList;
            var userCompany = Environments.Instance.CurCompany;
            if (null != items)
            {
                foreach (var item in items)
                {
                    CompanyInfoDataSource.Add(item.Clone());
                }
                // Matched by CompanyId rather than by reference, because the bound list holds
                // Clone results.
                CurrentCompanyInfo = CompanyInfoDataSource.FirstOrDefault(p => p.CompanyId == userCompany.CompanyId);
            }
        }

        /// <summary>
        /// 加载上传埋点缓存.
        /// </summary>
        private void SendUploadMsgBuf()
        {
            //开始定时器，任务轮询
            BehaviorManager.Instance.StarUploadTimer();

            //初始化服务器时间
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                // A failure to initialize the server time is logged and does not stop the rest of
                // ViewLoaded.
                try
                {
                    TimeUtil.Init();
                }
                catch (Exception ex)
                {
                    LogHelper.Error("初始化服务器时间失败", ex);
                }
            });
        }

        /// <summary>
        /// 加载默认服务信息
        /// </summary>
        private void DefaultServiceInfo()
        {
            ServiceSupportModel.Disclaimer = "本文件将通过电子邮件发送，此电子邮件可能属于敏感资料，请阁下阅读时对此绝对保密。若阁下并非指定收件人，请现在将此邮件删除，谢谢您的合作。未经作者许可，任何人均不得将此邮件进一步披露，复制或分发。";
            ServiceSupportModel.ServicePhone = "08000000000";
            ServiceSupportModel.ServiceEmail = "service@broker.example";
            // Called after the disclaimer, phone and email have been assigned.
            ServiceSupportModel.InitDisclaimerInfo();
        }

        /// <summary>
        /// 标记交易提醒的状态为已读.
        /// </summary>
        private void ReadTradingMessageStatus()
        {
            // Only an unread selection causes any work, so selecting a message that is already
            // read sends nothing.
            if (null != SelectedTradingMessage)
            {
                if (!SelectedTradingMessage.IsReaded)
                {
                    // The local flag is set before the server call, so the badge updates at once.
                    // The queued update reads SelectedTradingMessage when it runs, not when it is
                    // queued.
                    SelectedTradingMessage.IsReaded = true;
                    TaskQueryFactory.Instance.CreateTask().QueryAction(this.UpdateTradingMessageReadStatus);
                    lock (objLock)
                    {
                        this.CalculateUnReadMsg();
                    }
                }
            }
        }

        /// <summary>
        /// 更新交易提醒的已读状态.
        /// </summary>
        private void UpdateTradingMessageReadStatus()
        {
            try
            {
                // A failure is only logged, and the local IsReaded flag stays true.
                mainFrameService.MarkTradingMsgStatus(SelectedTradingMessage.Sn);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 计算未读的交易提醒.
        /// </summary>
        private void CalculateUnReadMsg()
        {
            // Counts the non-null reminders that are still unread. For example, 0 gives "0" and
            // Collapsed, 7 gives "7" and Visible, and 150 gives "99" and Visible.
            int unRead = this.TradingMessageDataSource.Count((p) =>
            {
                return (p != null && !p.IsReaded);
            });
            if (unRead < 1)
            {
                TradingMessageUnReadNum = unRead.ToString();
                TradingMessageUnReadVisible = Visibility.Collapsed;
                return;
            }
            else if (unRead > 99)
            {
                TradingMessageUnReadNum = "99";
                TradingMessageUnReadVisible = Visibility.Visible;
                return;
            }
            else
            {
                TradingMessageUnReadNum = unRead.ToString();
                TradingMessageUnReadVisible = Visibility.Visible;
                return;
            }
        }

        /// <summary>
        /// 删除交易提醒.
        /// </summary>
        /// <param name="traddingMsg"></param>
        private void RemoveTradingMsg_Execute(TradingMessageModel traddingMsg)
        {
            if (traddingMsg != null)
            {
                lock (objLock)
                {
                    try
                    {
                        // An Sn match is required first, then the exact object is removed by
                        // reference. The whole check runs under objLock, together with the other
                        // changes to the list.
                        if (this.TradingMessageDataSource.Any((p) =>
                         {
                             return p.Sn == traddingMsg.Sn;
                         }))
                        {
                            this.TradingMessageDataSource.Remove(traddingMsg);
                            traddingMsg = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("删除交易提醒出错！", ex);
                    }
                }
            }
        }

        private void OnOpenBondInfodMore()
        {
            // Looks up the bond-issue module for the current company and opens it through the same
            // checks as a menu click.
            ModuleItem moduleItem = ModuleItemHandler.Instance.GetModuleItem(CurrentCompanyInfo?.CompanyId, FlowType.BondIssue);
            if (moduleItem != null)
            {
                OnAddNavigation(moduleItem);
            }
        }

        private void SetBondInfoMoreVisible(string companyId)
        {
            // Access is checked per company, so the link can appear or disappear on a company
            // switch.
            bool isVisible = ModuleItemHandler.Instance.HasModuleItemAccess(companyId, FlowType.BondIssue);
            this.BondInfoMoreVisible = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SetNewsAndAnnMoreVisible(string companyId)
        {
            bool isVisible = ModuleItemHandler.Instance.HasModuleItemAccess(companyId, FlowType.NewsInfo);
            this.NewsInfoMoreVisible = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SetNewsInfoMoreVisible(string companyId)
        {
            bool isVisible = ModuleItemHandler.Instance.HasModuleItemAccess(companyId, FlowType.NewsInfo);
            this.NewsInfoMoreVisible = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        //开始加载债券新券数据
        private void BondNewIssueSource()
        {
            // The old list is cleared at once. The new data arrives asynchronously and replaces
            // the collection.
            if (this.BondNewIssueDataSouce != null && this.BondNewIssueDataSouce.Count > 0)
            {
                this.BondNewIssueDataSouce.Clear();
            }

            TaskQueryFactory.Instance.CreateTask().QueryAction(RetrieveBondNewIssueList);
        }

        /// <summary>
        /// 查询债券新券发行数据.
        /// </summary>
        private void RetrieveBondNewIssueList()
        {
            try
            {
                // The issue window runs from today to three days ahead, both as yyyyMMdd, and the
                // request asks for page 1 with 14 rows.
                string issueStartDate = DateTime.Now.ToString("yyyyMMdd");
                string issueEndDate = DateTime.Now.AddDays(3).ToString("yyyyMMdd");
                RequestA0541H001 request = new RequestA0541H001()
                {
                    IssuStDt = issueStartDate,
                    IssuEdDt = issueEndDate,
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    CstNm = Environments.Instance.CurCompany.CompanyNm,
                    EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm
                };
                ResponseMsgBodyComb msgComb = null;
                List<ZbGrp> list = mainFrameService.RetriveBondNewIssues(request, 1, 14, ref msgComb);
                if (list != null && list.Count > 0)
                {
                    var bondNewIssues = new ObservableCollection<BondNewIssueMoel>();
                    foreach (ZbGrp item in list)
                    {
                        BondNewIssueMoel model = new BondNewIssueMoel();
                        model.BondShrtNm = item.BondShrtNm;
                        model.TrmYr = item.TrmYr;
                        // IssuNum goes through ToNullableMillion. BidInvDt is kept raw and is also
                        // reformatted from yyyyMMdd to yyyy-MM-dd for display.
                        model.IssuNum = item.IssuNum.ToNullableMillion();
                        model.BidInvDt = item.BidInvDt;
                        model.BidInvDtDisplay = item.BidInvDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                        model.BidStTm = item.BidStTm;
                        model.BidTime = item.BidEdTm;
                        // BidTime ends up as the start-end range built by ComposeTime from the bid
                        // start and end times.
                        model.BidTime = ComposeTime(item.BidStTm, item.BidEdTm);
                        model.BondTpCd = item.BondTpCd;
                        // The bond type code is shown as its parameter-table name.
                        model.BondTpVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("<bond-type-param-id>", item.BondTpCd);
                        bondNewIssues.Add(model);
                    }
                    // The bound collection is swapped on the UI thread. A null or empty result
                    // leaves the list as it was cleared.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        BondNewIssueDataSouce = bondNewIssues;
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询债券新券发行数据失败", ex);
            }
        }

        /// <summary>
        /// 开始加载新闻资讯数据.
        /// </summary>
        private void LoadNewsInfoSource()
        {
            if (this.NewsInfoDatSource != null && this.NewsInfoDatSource.Count > 0)
            {
                this.NewsInfoDatSource.Clear();
            }

            TaskQueryFactory.Instance.CreateTask().QueryAction(GetNewsInfo);
        }

        /// <summary>
        /// 查询新闻资讯数据.
        /// </summary>
        private void GetNewsInfo()
        {
            try
            {
                RequestA0591U308 request = new RequestA0591U308();
                ResponseMsgBodyComb msgComb = null;
                // A default request for page 1 with 10 news rows.
                ResponseA0591U308 response = mainFrameService.SearchDetail(request, 1, 10, ref msgComb);
                if (response != null && response.InfGrp != null && response.InfGrp.Count > 0)
                {
                    var newsInfos = new ObservableCollection<NewsMessageModel>();
                    foreach (InfVo item in response.InfGrp)
                    {
                        NewsMessageModel model = new NewsMessageModel();
                        model.Title = item.InfTtlNm;
                        // Content is the title again. GetFilePath later writes Content into the
                        // page's title placeholder.
                        model.Content = item.InfTtlNm;
                        // The date and creation time are joined and reformatted to yyyyMMddHHmm,
                        // the 12-character form that GetFilePath slices into day and time.
                        model.Time = (item.InfDt + item.RcrdCrtTm).ParseExactValueToStr("yyyy年MM月dd日 HH:mm:ss", "yyyyMMddHHmm");
                        model.Type = "FP2288";
                        model.TypeName = "资讯";
                        model.Url = item.NtwAdrCntnt;
                        model.KeyWords = item.SpSbjKeyWrd;
                        newsInfos.Add(model);
                    }
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        NewsInfoDatSource = newsInfos;
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询资讯数据失败", ex);
            }
        }

        private void LoadTradingMessageHistory()
        {
            // Queued on a background task, and the result is applied on the UI thread.
            TaskQueryFactory.Instance.CreateTask().QueryAction(RetrieveTradingMsgHistoryList);
        }

        /// <summary>
        /// 查交易提醒历史数据.
        /// </summary>
        private void RetrieveTradingMsgHistoryList()
        {
            try
            {
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                string topicName = ApplicationContext.Instance.TradingMessageTopic;
                List<TopicNameVO> topicNames = new List<TopicNameVO>() { new TopicNameVO() { TopicName = topicName } };
                RequestA0541ET32 request = new RequestA0541ET32() { EmpeIdLandNm = empeIdLandNm, TopicNameGrp = topicNames };
                ResponseMsgBodyComb msgComb = null;
                // Asks for page 1 with 30 rows for this user and the reminder topic.
                // AlertMsgHelper turns the raw messages into list models.
                List<EdaMsgCntntVO> msgList = mainFrameService.RetriveTradingMsgHistory(request, 1, 30, ref msgComb);
                var tradingMessages = AlertMsgHelper.DealEdaMsgData(msgList);
                if (tradingMessages != null && tradingMessages.Count > 0)
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Replaces the collection and then recounts the unread reminders so the
                        // badge matches.
                        TradingMessageDataSource = tradingMessages;
                        CalculateUnReadMsg();
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询交易提醒历史数据失败", ex);
            }
        }

        private void LoadReportSourceTimer()
        {
            //开始加载研报数据
            TaskQueryFactory.Instance.CreateTask().QueryAction(LoadReportSource);
            // The first load is queued at once. The timer then repeats every 3600000 ms, which is
            // one hour.
            ReportTimer = new System.Timers.Timer(3600000);
            ReportTimer.Elapsed += new ElapsedEventHandler(ReportTimer_OnTimedEvent);
            ReportTimer.Start();
        }

        /// <summary>
        /// 加载研报及舆情数据.
        /// </summary>
        private void LoadReportSource()
        {
            RequestA0541ET49 reportQuery = new RequestA0541ET49();
            ResponseMsgBodyComb reportMsgComb = null;
            List<RptPo> list = null;
            // Reports and public-opinion items are queried separately. A failure in either one is
            // logged, and the rows from the other are still shown.
            try
            {
                list = mainFrameService.SearchReports(reportQuery, 1, 10, ref reportMsgComb);
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询研报失败", ex);
            }

            RequestA0831BN19 opinionQuery = new RequestA0831BN19();
            opinionQuery.AcsStmEcrptKeyCntnt = "<access-system-key>";
            opinionQuery.AcsStmID = "<access-system-id>";
            // Asks for page 1 with 10 items per page, using fixed access and filter values.
            opinionQuery.CurPgCD = "1";
            opinionQuery.EachPgsNewsNum = "10";
            opinionQuery.PblOpnMdChnl = "<media-channel>";
            opinionQuery.PblOpnCntntTrndPrp = "<content-trend>";
            ResponseA0831BN19 opinionResult = null;
            try
            {
                opinionResult = mainFrameService.SearchList(opinionQuery);
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询舆情资讯失败", ex);
            }

            var advertiseModels = new List<NewsMessageModel>();
            if (list != null && list.Count > 0)
            {
                foreach (RptPo item in list)
                {
                    NewsMessageModel model = new NewsMessageModel();
                    model.Title = item.RptNm;
                    model.ReadCount = item.ClckCnt.ToNullableDecimal();
                    model.Content = item.RptCntnt;
                    model.Time = item.RcrdUdtDtTm.ParseExactValueToStr(null, "yyyyMMddHHmm");
                    model.FullTime = item.RcrdUdtDtTm.ParseExactValueToStr(null, "yyyy年MM月dd日 HH:mm:ss");
                    model.Type = "FP2288";
                    model.TypeName = "研报";
                    model.P9DownloadId = item.P9FileIndxNo;
                    model.AttachFileName = item.AtchFileNm;
                    // The file type starts as FX1771 and changes only when both a download id and
                    // a file name exist.
                    model.FileType = "FX1771";

                    if (!string.IsNullOrEmpty(model.P9DownloadId) && !string.IsNullOrEmpty(model.AttachFileName))
                    {
                        // Lower-casing makes the extension test ignore case, so "A.PDF" becomes
                        // FX1770 and "B.PNG" becomes FX1773.
                        string lowerFileName = model.AttachFileName.ToLower();
                        if (lowerFileName.EndsWith(".pdf"))
                        {
                            model.FileType = "FX1770"; //PDF
                        }
                        else if (lowerFileName.EndsWith(".jpg") || lowerFileName.EndsWith(".png"))
                        {
                            model.FileType = "FX1773";//图片
                        }
                    }
                    advertiseModels.Add(model);
                }
            }
            if (opinionResult != null && opinionResult.PblOpnInfo != null && opinionResult.PblOpnInfo.Count > 0)
            {
                foreach (PblOpnVo item in opinionResult.PblOpnInfo)
                {
                    NewsMessageModel model = new NewsMessageModel();
                    model.Title = item.PblOpnDataTtl;
                    model.ReadCount = item.RdCnt.ToNullableDecimal();
                    model.Content = "";
                    // The first 19 characters of the announce time are parsed as yyyyMMddHHmmss
                    // into the short and the full display forms.
                    model.Time = item.PblOpnAtAncTm.Substring(0, 19).ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMddHHmm");
                    model.FullTime = item.PblOpnAtAncTm.Substring(0, 19).ParseExactValueToStr("yyyyMMddHHmmss", "yyyy年MM月dd日 HH:mm:ss");
                    model.Type = "FP2288";
                    model.TypeName = "研报";

                    // Opinion items are links (FX1772), which OpenReportDetail opens by URL.
                    model.FileType = "FX1772";
                    model.Url = item.PblOpnDtSrLinks;
                    advertiseModels.Add(model);
                }
            }

            // Sorted with NewsMessageModel's own comparison and then cut to 10. For example, 10
            // reports plus 10 opinion items give 20 entries, and only the first 10 after sorting
            // remain.
            advertiseModels.Sort();

            if (advertiseModels.Count > 10)
            {
                advertiseModels.RemoveRange(10, (advertiseModels.Count - 10));
            }


            var outPutList = new ObservableCollection<NewsMessageModel>(advertiseModels);

            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                NewsMessageDatSource = outPutList;
            });
        }

        private void LoadAdvertisementSource()
        {
            if (IsLoadAdvertDirSource())
            {
                // Scrolling starts only if reading the image folder did not throw.
                AdvertiseRollInterval = 5;
                AdvertisePlayStart = true;
            }
        }

        private bool IsLoadAdvertDirSource()
        {
            bool isLoaded = false;
            try
            {
                // Looks in Resource\Images next to the entry assembly, at the top level only.
                string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Resource\\Images";

                string searchPattern = "*.*";


                var fileFullPathList = FileUtil.GetCategoryFullPath(path, searchPattern, SearchOption.TopDirectoryOnly);

                if (fileFullPathList != null && fileFullPathList.Count > 0)
                {
                    List<string> advercelist = new List<string>();
                    foreach (string filePath in fileFullPathList)
                    {
                        try
                        {
                            string dirName = Path.GetFileNameWithoutExtension(filePath);
                            // An entry is kept when its name without extension matches one of
                            // imgDirNames, ignoring case.
                            if (imgDirNames.Any(p => p.ToUpper() == dirName.ToUpper()))
                            {
                                advercelist.Add(filePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error(ex);
                        }
                    }
                    // If nothing matched, every entry found is used instead.
                    List<string> adverceFinalList = (advercelist != null && advercelist.Count > 0) ? advercelist : fileFullPathList;
                    var outputlist = new ObservableCollection<PictureModel>();
                    foreach (string filePath in adverceFinalList)
                    {
                        PictureModel model = new PictureModel();
                        // Each entry gets a fresh Guid key, so reading the folder again gives new
                        // keys even for the same paths.
                        model.Key = Guid.NewGuid().ToString();
                        model.FullPath = filePath;
                        outputlist.Add(model);
                    }
                    AdvertisePathDataSource = outputlist;
                }
                // Returns true even when nothing was found. In that case AdvertisePathDataSource
                // keeps its previous value.
                isLoaded = true;
            }
            catch (Exception ex)
            {
                LogHelper.Error("读取本地广告文件异常", ex);
            }
            return isLoaded;
        }
        #endregion

        #region Navigation Menu Command Method.
        /// <summary>
        /// 切换登录客户：重新加载菜单.
        /// </summary>
        private void OnSwitchCompany()
        {
            if (this.CurrentCompanyInfo != null)
            {
                // The current user and company are cloned before anything changes, so a failure
                // can restore them.
                UserInfo userInfoBackUp = Environments.Instance.CurUser.Clone();
                CompanyInfo companyInfoBackUp = Environments.Instance.CurCompany.Clone();
                try
                {
                    //获取客户机构信息.
                    var companyId = CurrentCompanyInfo.CompanyId;
                    // Updates the environment's user fields for the new company before the
                    // environment's company is replaced.
                    UserItemsBySelectedCompanies(companyId);
                    Environments.Instance.CurCompany = CurrentCompanyInfo.Clone();

                    // Modules and their visibility are recomputed for the new company before the
                    // menus are rebuilt from them.
                    ModuleHandler.Instance.SetModule();
                    ModuleHandler.Instance.ValidateModuleVisible(companyId);

                    RefreshCompanyMenus(companyId);

                    // The switch notification goes out last, after the environment and the menus
                    // reflect the new company.
                    this.SetVarificationStatus();
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "切换客户失败!", true);

                    // The user backup is restored, and the company is taken back from the bound
                    // list by the backed-up id.
                    Environments.Instance.CurUser = userInfoBackUp;

                    //还原客户信息.
                    CompanyInfo defCompanyInfo = this.CompanyInfoDataSource.FirstOrDefault((p) =>
                    {
                        return p.CompanyId == companyInfoBackUp.CompanyId;
                    });
                    Environments.Instance.CurCompany = defCompanyInfo;

                    //还原当前客户菜单.
                    RefreshCompanyMenus(defCompanyInfo.CompanyId);

                    // The bound selection is reset later on the UI thread, inside
                    // SafeLoadOperation, the same way as the declined-switch path in
                    // PropertyChangedEx.
                    Task.Factory.StartNew(() =>
                    {
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            this.SafeLoadOperation(() =>
                            {
                                this.CurrentCompanyInfo = defCompanyInfo;
                            });
                        });
                    });
                }
            }
        }

        /// <summary>
        /// 重新加载客户的菜单及首页模块.
        /// </summary>
        /// <param name="companyId"></param>
        private void RefreshCompanyMenus(string companyId)
        {
            try
            {
                // Clears the old menus and tabs, selects the first remaining tab, and then reloads
                // the menus and the More links for companyId. An exception is logged and stops the
                // rest of the reload.
                ClearCompanyMenus();
                if (PanelItemDataSource != null && PanelItemDataSource.Count > 0)
                {
                    PanelItemSelectIndex = 0;
                }
                LoadNavigationMI(companyId, false);
                LoadToolNavigationMI(companyId);
                SetBondInfoMoreVisible(companyId);
                SetNewsInfoMoreVisible(companyId);
                SetNewsAndAnnMoreVisible(companyId);
            }
            catch (Exception ex)
            {
                LogHelper.Error("重新加载客户菜单失败", ex);
            }
        }

        /// <summary>
        /// 清除上一个客户的菜单、工具栏及已打开的Panel.
        /// </summary>
        private void ClearCompanyMenus()
        {
            // Runs only when more than one menu item exists. Items whose command parameter
            // IsLockedFlowType reports as home are kept.
            if (NavigationMenuItemDataSource != null && NavigationMenuItemDataSource.Count > 1)
            {
                List<MenuItem> removeMenuItems = NavigationMenuItemDataSource.Where(p => !IsLockedFlowType(p.CommandParameter)).ToList();
                if (removeMenuItems != null && removeMenuItems.Count > 0)
                {
                    foreach (var menuItem in removeMenuItems)
                    {
                        try
                        {
                            NavigationMenuItemDataSource.Remove(menuItem);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error(ex);
                        }
                    }
                }
            }

            if (ToolNavigationDataSource != null)
            {
                ToolNavigationDataSource.Clear();
            }

            if (PanelItemDataSource != null && PanelItemDataSource.Count > 1)
            {
                // Non-home tabs are removed. Before ViewUnLoaded, each view model gets
                // OrignFlowType set to Homepage as the origin of the close.
                List<PanelItem> removePanelItems = PanelItemDataSource.Where(p => !IsLockedFlowType(p)).ToList();
                if (removePanelItems != null && removePanelItems.Count > 0)
                {
                    foreach (var panelItem in removePanelItems)
                    {
                        try
                        {
                            PanelItemDataSource.Remove(panelItem);
                            if (panelItem.DataContext != null && panelItem.DataContext is IViewViewModel)
                            {
                                var vm = panelItem.DataContext as IViewViewModel;
                                vm.OrignFlowType = FlowType.Homepage;
                                vm.ViewUnLoaded();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error(ex);
                        }
                    }
                }

                // The hidden tabs are cleared as well, in this same branch.
                if (HiddenPanelItemDataSource.Count > 0)
                {
                    HiddenPanelItemDataSource.Clear();
                }
            }
        }

        /// <summary>
        /// 通知切换客户.
        /// </summary>
        private void SetVarificationStatus()
        {
            // The payload is an empty string; only the switch-company token identifies the
            // notification.
            MessengerInstance.Send<string>("", ApplicationContext.Instance.SwitchCompanyToken);
        }

        private void LoadNavigationMI(string companyId, bool isStart = false)
        {
            // 获取导航数据源
            var moduleInfo = ModuleHandler.Instance.GetModuleInfo(companyId);
            if (moduleInfo != null)
            {
                var modGrps = moduleInfo.Item1;
                var mods = moduleInfo.Item2;
                try
                {
                    // 构造导航
                    var ModuleItems = ModuleItemFactory.Instance.BuildNavigationModuleItem(modGrps, mods);
                    // Every menu item that is built runs AddNavigationCommand.
                    var MenuItems = MenuItemFactory.Instance.BuildMenuItem(ModuleItems, AddNavigationCommand);
                    // 开始加载菜单
                    if (NavigationMenuItemDataSource == null)
                    {
                        NavigationMenuItemDataSource = new ObservableCollection<MenuItem>();
                    }
                    // Items are appended, so after ClearCompanyMenus the kept home entries stay in
                    // front of the new ones.
                    if (MenuItems != null && MenuItems.Count > 0)
                    {
                        foreach (var menuItem in MenuItems)
                        {
                            NavigationMenuItemDataSource.Add(menuItem);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("加载工作区菜单出错！", ex);
                }
            }
        }

        /// <summary>
        /// 添加工具栏菜单.
        /// </summary>
        /// <param name="companyId"></param>
        private void LoadToolNavigationMI(string companyId)
        {
            try
            {
                var moduleInfo = ModuleHandler.Instance.GetModuleInfo(companyId);
                if (moduleInfo != null)
                {
                    var modGrps = moduleInfo.Item1;
                    var mods = moduleInfo.Item2;
                    // Tool items receive both the remove and the add command. The collection is
                    // replaced rather than appended to.
                    ObservableCollection<ModuleItem> ModuleItems = ModuleItemFactory.Instance.BuildToolMenuItem
                        (RemoveToolNavigationCommand, AddNavigationCommand, modGrps, mods);
                    ToolNavigationDataSource = ModuleItems;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("加载工具栏菜单！", ex);
            }
        }

        /// <summary>
        /// Add Home ModuleItem.
        /// </summary>
        private void HomeItem()
        {
            // ParmAhnInd holds the resource value OnAddNavigation requires. MdlAttr and EngNm are
            // the two fields IsLockedFlowType checks to keep this item through a company switch.
            ModuleItem moduleItem = new ModuleItem
            {
                IsMouduleGrop = true,
                ChnNm = "首页",
                EngNm = "首页",
                ParmAhnInd = Allemex.Common.Resources.Instance.FindString("ConstString.N"),
                FlowType = FlowType.Homepage,
                MdlAttr = "链接",
            };
            this.HomePageParameter = moduleItem;
        }

        private void LoadHomeMenuItem()
        {
            // The header falls back to the home text when ImageControl returns null.
            string imageUrl = "/Resource/Images/HomeM.png";
            System.Windows.Controls.Image Img = ImageControl(imageUrl, Stretch.None);
            MenuItem homeMenuItem = new MenuItem();
            if (Img != null)
            {
                homeMenuItem.Header = Img;
            }
            else
            {
                homeMenuItem.Header = "首页";
            }
            this.HomeItem();
            homeMenuItem.Command = AddNavigationCommand;
            homeMenuItem.CommandParameter = this.HomePageParameter;
            HomePgeMenuItem = homeMenuItem;
        }

        private Image ImageControl(string path, Stretch stretch)
        {
            try
            {
                System.Windows.Controls.Image img = new System.Windows.Controls.Image()
                {
                    Stretch = stretch
                };
                // UriSource is set between BeginInit and EndInit, and the relative URI resolves
                // against the application. Any exception returns null, so the caller uses text
                // instead.
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(path, UriKind.Relative);
                image.EndInit();
                img.Source = image;
                return img;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 主页中点击更多及更多，打开新闻分析界面.
        /// </summary>
        /// <param name="v"></param>
        private void OnOpenNewsInfoMore(int v)
        {
            ModuleItem moduleItem;
            FlowType flowType = v == 1 ? FlowType.NewsInfo : FlowType.NewsInfo;
            // Opens the news module for the current company, but only when a module item comes
            // back.
            moduleItem = ModuleItemHandler.Instance.GetModuleItem(CurrentCompanyInfo?.CompanyId, flowType);
            if (moduleItem != null)
            {
                this.OnAddNavigation(moduleItem);
            }
        }

        /// <summary>
        /// OpenNewsInfoDetail.
        /// </summary>
        /// <param name="newsMessageModel"></param>
        private void OpenNewsInfoDetail(NewsMessageModel newsMessageModel)
        {
            if (null != newsMessageModel)
            {
                string newsInfoPrefix = ServerManager.Instance.NewsInfoPrefix;
                // Without a configured prefix, nothing is requested and a message box is shown.
                if (string.IsNullOrWhiteSpace(newsInfoPrefix))
                {
                    ConfirmMessageBox.Show("网址前缀为空！请联系管理员进行配置查看。");
                    return;
                }
                // The prefix and the item's relative Url are joined. RequestUrl's result is used
                // as the HTML body.
                string url = mainFrameService.RequestUrl(newsInfoPrefix + newsMessageModel.Url);
                // An empty path covers no content, a missing template or an error, and the user is
                // told there is nothing to show.
                string filePath = GetFilePath(url, newsMessageModel);

                if (!string.IsNullOrEmpty(filePath))
                {
                    ChromeMsgModel chromeMsgModel = new ChromeMsgModel
                    {
                        MsgType = ChromeTabType.Html,
                        ContentType = ChromeContentType.Url,
                        Content = filePath,
                        Title = "浏览器"
                    };
                    ChromeMessenger.Instance.Send(chromeMsgModel);
                }
                else
                {
                    ConfirmMessageBox.Show("当前没有需要展示的数据");
                }
            }
        }
        /// <summary>
        /// OpenReportDetail.
        /// </summary>
        /// <param name="model"></param>
        private void OpenReportDetail(NewsMessageModel model)
        {
            if (null != model)
            {
                // FX1770 items are downloaded and shown in the PDF viewer, and FX1772 items open
                // their URL. FX1771 and FX1773 items do nothing here.
                if (model.FileType == "FX1770")//PDF
                {
                    ShowChrome(mainFrameService, model.P9DownloadId, model.AttachFileName);
                }
                else if (model.FileType == "FX1772")//链接
                {
                    ChromeMsgModel chromeMsgModel = new ChromeMsgModel
                    {
                        MsgType = ChromeTabType.Pdf,
                        ContentType = ChromeContentType.Url,
                        Content = model.Url,
                        Title = "浏览器"
                    };
                    ChromeMessenger.Instance.Send(chromeMsgModel);
                }
            }
        }

        public static void ShowChrome(IMainFrameBllService service, string downloadId, string fileName)
        {
            // baseDir and fileName are combined and normalized with GetFullPath, so the StartsWith
            // test rejects names that resolve outside PdfJs\files, such as ones with ..\ segments.
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + @"PdfJs\files\");
            string filePath = Path.GetFullPath(baseDir + fileName);
            if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                LogHelper.Error("研报附件文件名无效：" + fileName);
                return;
            }
            // Without a download id, nothing is downloaded or opened.
            if (!string.IsNullOrEmpty(downloadId))
            {
                // DownloadReport writes to filePath before the viewer receives that same path.
                service.DownloadReport(downloadId, filePath);

                ChromeMsgModel chromeMsgModel = new ChromeMsgModel
                {
                    MsgType = ChromeTabType.Pdf,
                    ContentType = ChromeContentType.Pdf,
                    Content = filePath
                };
                ChromeMessenger.Instance.Send(chromeMsgModel);
            }
        }

        /// <summary>
        /// GetFilePath.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="newsMessageModel"></param>
        /// <returns></returns>
        private string GetFilePath(string msg, NewsMessageModel newsMessageModel)
        {
            string filePath = "";
            try
            {
                // Returns "" for empty content, a missing template or any exception.
                if ((string.IsNullOrEmpty(msg)))
                {
                    return filePath;
                }

                string filePathTemplate = AppDomain.CurrentDomain.BaseDirectory + @"Resource\Html\newsInfo.html";
                if (!File.Exists(filePathTemplate))
                {
                    LogHelper.Error("浏览器资源文件不存在！:" + filePathTemplate);
                    return filePath;
                }
                string contentHtml = "";
                using (FileStream fileStream = File.OpenRead(filePathTemplate))
                {
                    StreamReader strReader = new StreamReader(fileStream);
                    contentHtml = strReader.ReadToEnd();
                    strReader.Close();
                }

                // The DarkBlue skin maps to the "animate" class, and every other skin to "animate
                // blue".
                var skin = Allemex.Core.Skin.ThemeManager.Instance.CurrentSkin == Allemex.Core.Skin.SkinEnum.DarkBlue.ToString() ? "animate" : "animate blue";
                contentHtml = contentHtml.Replace("#skin", skin);
                contentHtml = contentHtml.Replace("#title", newsMessageModel.Content);
                // Time must have at least 12 characters in yyyyMMddHHmm order. Characters 0–3, 4–5
                // and 6–7 form the day as yyyy-MM-dd, and characters 8–9 and 10–11 form the time
                // as HH:mm.
                contentHtml = contentHtml.Replace("#day", newsMessageModel.Time.Substring(0, 4) + '-' + newsMessageModel.Time.Substring(4, 2) + '-' + newsMessageModel.Time.Substring(6, 2));
                contentHtml = contentHtml.Replace("#time", newsMessageModel.Time.Substring(8, 2) + ':' + newsMessageModel.Time.Substring(10, 2));
                contentHtml = contentHtml.Replace("#keyWords", newsMessageModel.KeyWords);
                // Body tags are stripped from the fetched content before it goes into the
                // template.
                contentHtml = contentHtml.Replace("#content", msg.Replace("<body>", "").Replace("</body>", ""));

                // Output goes to one fixed file name, which is overwritten each time an item is
                // opened.
                string tempPath = AppDomain.CurrentDomain.BaseDirectory + @"Resource\Html\newsInfod9nct5w6.html";
                File.WriteAllText(tempPath, contentHtml);
                filePath = tempPath;
            }
            catch (Exception ex)
            {
                LogHelper.Error("获取ETF本日交易数据失败 " + ex);
            }

            return filePath;
        }

        /// <summary>
        /// OnAddNavigation Event.
        /// </summary>
        /// <param name="par"></param>
        private void OnAddNavigation(ModuleItem par)
        {
            // Checks run in order. Null is ignored. A module whose ParmAhnInd differs from the
            // ConstString.N resource is reported as closed. One whose MdlList equals that resource
            // opens as a modal window, and everything else opens as a tab.
            if (null == par)
            {
                return;
            }
            //检测是否启用.
            if (par.ParmAhnInd != Allemex.Common.Resources.Instance.FindString("ConstString.N"))
            {
                ConfirmMessageBox.Show("该功能暂不开放!");
                return;
            }

            //如果是目录模块，则以窗口方式打开.
            if (par.MdlList == Allemex.Common.Resources.Instance.FindString("ConstString.N"))
            {
                OnAddWindow(par);
                return;
            }

            AddNavigation(par);
        }

        private void AddNavigation(ModuleItem par, object param = null)
        {
            try
            {
                // The flow type identifies the tab, so an existing tab with that flow type is
                // reused instead of being opened again.
                var flowType = par.FlowType;
                //埋点：记录左侧导航栏点击次数
                BehaviorManager.Instance.PutMenu(flowType, par.ChnNm);

                var panelItem = PanelItemDataSource.FirstOrDefault(p =>
                {
                    return p != null && p.FlowType == flowType;
                });
                bool isLock = false;

                if (panelItem == null)
                {
                    // isLock comes back true only on the first lookup of a flow type, when the
                    // factory is fetched and cached. Only then does the factory get this module
                    // item as its parameter, and the header rename below is skipped.
                    IPanelItemComponentFactory factory = getPanelItemCompentFactory(flowType, out isLock);
                    if (factory != null)
                    {
                        if (isLock) {
                            factory.SetParameter(par);
                        }
                        // Only the home tab's factory receives this view model.
                        panelItem = flowType == FlowType.Homepage ? factory.BuildPanelItem(this) : factory.BuildPanelItem(null);
                        OpenPanel(panelItem);
                    }
                    else
                    {
                        // When no factory exists, panelItem stays null and nothing is selected.
                        ConfirmMessageBox.Show("功能开发中，暂未开放!");
                    }
                }

                if (panelItem != null)
                {
                    // A tab found in the list with IsNameChanged set takes the module's ChnNm as
                    // its header.
                    if (!isLock && par.IsNameChanged)
                    {
                        panelItem.Header = par.ChnNm;
                    }
                    int index = PanelItemDataSource.IndexOf(panelItem);
                    PanelItemSelectIndex = index;
                    // param reaches the tab's view model every time, whether the tab is new or
                    // reused. Menu clicks pass null.
                    panelItem.SetVMParam(param);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, $"打开功能【{par.ChnNm}】失败!", new ExceptonMessageWindow());
            }

        }

        /// <summary>
        /// OpenChromePanel_Handler_Messenger.
        /// </summary>
        /// <param name="chromeParams"></param>
        private void OpenChromePanel_Handler_Messenger(ChromeMsgModel chromeParams)
        {
            try
            {
                bool isLock = false;
                // Unlike AddNavigation, this builds a new browser tab for every message and does
                // not look for an existing one.
                IPanelItemComponentFactory factory = getPanelItemCompentFactory(FlowType.ChromeBrowser, out isLock);
                if (factory != null)
                {
                    PanelItem chromePanel = factory.BuildPanelItem(null);
                    chromePanel.Header = chromeParams.Title;
                    OpenPanel(chromePanel);
                    (chromePanel as IChromePanelItem).ChromeTabType = chromeParams.MsgType;
                    // The tab type is set after OpenPanel has added the tab, and the message
                    // itself becomes the view model's parameter.
                    chromePanel.SetVMParam(chromeParams);
                }
                else
                {
                    ConfirmMessageBox.Show("功能开发中，暂未开放!");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打开浏览器服务失败", new ExceptonMessageWindow());
            }
        }

        private IPanelItemComponentFactory getPanelItemCompentFactory(FlowType flowType, out bool isLock)
        {
            isLock = false;
            IPanelItemComponentFactory panelItemComponentFactory = null;

            // On a cache miss the MEF container is asked for an export named after the flow type,
            // and the result, even null, is cached. A cached entry is cast with as, which gives
            // null when it is not a panel factory, for example when OnAddWindow cached a window
            // factory under that flow type.
            if (!componentFactoryDict.ContainsKey(flowType))
            {
                panelItemComponentFactory = MEFContainer.Instance.Container.GetExportedValueOrDefault<IPanelItemComponentFactory>(flowType.ToString());
                componentFactoryDict.Add(flowType, panelItemComponentFactory);
                isLock = true;
            }
            else
            {
                panelItemComponentFactory = componentFactoryDict[flowType] as IPanelItemComponentFactory;
            }

            return panelItemComponentFactory;
        }

        /// <summary>
        /// FVM的模块消息传递时响应.
        /// </summary>
        /// <param name="message"></param>
        private void OpenPanelMessageHandler_Messenger(PanelMsgDefinition message)
        {
            if (message != null)
            {
                ModuleItem moduleItem = null;
                // IsUseServiceModule selects the company's own module item, which is null without
                // access. Otherwise a module item is built from the names in the message.
                if (message.IsUseServiceModule)
                {
                    moduleItem = ModuleItemHandler.Instance.GetModuleItem(CurrentCompanyInfo?.CompanyId, message.FlowType);
                }
                else
                {
                    moduleItem = ModuleItemHandler.Instance.FakeModuleItem(message.FlowType, message.ChnNm, message.EngNm, null);
                }
                if (moduleItem != null)
                {
                    // OriginalData reaches the tab's view model through SetVMParam in
                    // AddNavigation.
                    this.AddNavigation(moduleItem, message.OriginalData);
                }
            }
        }

        void ClosePanelMessageHandler_Messenger(ClosePanelMsgDefinition message)
        {
            if (message != null)
            {
                var flowTypeList = message.FlowTypeList;
                if (flowTypeList != null && flowTypeList.Count > 0)
                {
                    foreach (var flowType in flowTypeList)
                    {
                        // Unknown and home flow types are not closed by this message.
                        if (flowType != FlowType.UnKnown && flowType != FlowType.Homepage)
                        {
                            var filterPanelItem = PanelItemDataSource.FirstOrDefault(p =>
                            {
                                return p != null && p.FlowType == flowType;
                            });

                            if (filterPanelItem != null)
                            {
                                // ClosePanel runs first. The message's OrignFlowType is then
                                // handed to the view model before ViewUnLoaded.
                                ClosePanel(filterPanelItem);
                                //调用VM中，关闭Panel后所需的处理动作（心态头寸的取消查询）
                                if (filterPanelItem.DataContext != null && filterPanelItem.DataContext is IViewViewModel)
                                {
                                    var vm = filterPanelItem.DataContext as IViewViewModel;
                                    vm.OrignFlowType = message.OrignFlowType;
                                    vm.ViewUnLoaded();
                                }
                                filterPanelItem = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更换客户.
        /// </summary>
        /// <param name="companyId"></param>
        private void UserItemsBySelectedCompanies(string companyId)
        {
            // When the service returns null, the environment's user is left unchanged and the
            // switch goes on.
            ResponseA0541ET26 result = loginService.GetUserInfos(EmpeIdLandNum, companyId);

            if (null != result)
            {
                var entInfo = Allemex.Common.Env.Environments.Instance.CurUser;
                entInfo.EntpOprNm = result.EntpOprNm;
                entInfo.UserId = result.TrdrId;
                entInfo.EntpOprId = result.EntpOprId;
                entInfo.UserNmCpaFullnm = result.UsrNmCpaFullnm;
                entInfo.IdvNmSalutCd = result.IdvNmSalutCd;
                entInfo.TrdrIdntRlId = result.TrdrIdntRlId;
                entInfo.MoveTelNo = result.MoveTelNo;
                entInfo.EntpOprStCd = result.EntpOprStCd;
            }
        }

        void OpenPanel(PanelItem panelItem)
        {
            try
            {
                if (panelItem != null)
                {
                    // Placement with MaxTabItemNums 6: while fewer than 6 are visible, the new tab
                    // goes right after the selected one, or at the end if the last tab is
                    // selected. With 6 visible and the last selected, the tab at index 1 moves to
                    // the hidden list and the new one is appended. Otherwise the new tab is
                    // inserted after the selection and the last tab is pushed to the hidden list.
                    if (PanelItemDataSource.Count == 0)
                    {
                        PanelItemDataSource.Add(panelItem);
                    }
                    else
                    {                
                        int count = PanelItemDataSource.Count;
                        if (MaxTabItemNums > count)
                        { 
                            if (PanelItemSelectIndex + 1 == count)
                            {
                                PanelItemDataSource.Add(panelItem);
                            }
                            else
                            {
                                PanelItemDataSource.Insert(this.PanelItemSelectIndex + 1, panelItem);
                            }
                        }
                        else
                        {
                            // 当前选中项为最后一个元素
                            if (PanelItemSelectIndex + 1 == count)
                            {
                                // Index 1 is used so that the first tab, which is home after
                                // ViewLoaded, stays visible.
                                PanelItem lastindex = PanelItemDataSource[1];
                                PanelItemDataSource.Remove(lastindex);
                                PanelItemDataSource.Add(panelItem);
                                HiddenPanelItemDataSource.Add(lastindex);
                            }
                            else
                            {
                                PanelItemDataSource.Insert(this.PanelItemSelectIndex + 1, panelItem);
                                var lastItem = PanelItemDataSource.LastOrDefault();

                                PanelItemDataSource.Remove(lastItem);
                                HiddenPanelItemDataSource.Add(lastItem);
                            }
                        }
                    }

                    // A tab picked from the hidden dropdown has just been added back above, so it
                    // is taken out of the hidden list here.
                    if (HiddenPanelItemDataSource.Contains(panelItem))
                    {
                        HiddenPanelItemDataSource.Remove(panelItem);
                    }

                    panelItem.IsSelected = true;
                    // The selection index follows the tab to wherever it was placed.
                    PanelItemSelectIndex = PanelItemDataSource.IndexOf(panelItem);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 关闭指定Panel.
        /// </summary>
        /// <param name="param"></param>
        void ClosePanel(PanelItem param)
        {
            // Example: closing the selected tab at index 3 of 5 first selects index 2, and closing
            // a selected first tab selects index 1. After removal, the index is recomputed from
            // IsSelected, and the last hidden tab, if any, is appended to fill the strip.
            int removeIndex = PanelItemDataSource.IndexOf(param);
            if (param.IsSelected && PanelItemDataSource.Count != 1 && PanelItemDataSource.Count > 1)
            {
                //找到要移除Item的前一个Item.
                if (removeIndex == 0)
                {
                    PanelItemDataSource[removeIndex + 1].IsSelected = true;
                }
                else
                {
                    PanelItemDataSource[removeIndex - 1].IsSelected = true;
                }
            }
            PanelItemDataSource.Remove(param);

            var firstItem = PanelItemDataSource.FirstOrDefault(p => p.IsSelected);//找选中项，重新设置SelectedIndex

            // IndexOf gives -1 when no remaining tab is selected.
            this.PanelItemSelectIndex = PanelItemDataSource.IndexOf(firstItem);

            if (HiddenPanelItemDataSource.Count > 0)
            {
                var lastItem = HiddenPanelItemDataSource.LastOrDefault();

                PanelItemDataSource.Add(lastItem);

                HiddenPanelItemDataSource.Remove(lastItem);
            }
        }

        /// <summary>
        /// 打开带参模块.
        /// </summary>
        /// <param name="par"></param>
        private void OnAddWindow(ModuleItem par)
        {
            try
            {
                var flowType = par.FlowType;

                //埋点：记录左侧导航栏点击次数
                BehaviorManager.Instance.PutMenu(flowType, par.ChnNm);

                // Window factories share the cache with panel factories, and the first lookup of a
                // flow type decides what is stored.
                if (!componentFactoryDict.ContainsKey(flowType))
                {
                    var factory = MEFContainer.Instance.Container.GetExportedValueOrDefault<IWindowComponentFactory>(flowType.ToString());
                    componentFactoryDict.Add(flowType, factory);
                }

                IWindowComponentFactory windowFactory = componentFactoryDict[flowType] as IWindowComponentFactory;
                if (windowFactory != null)
                {
                    // The window is owned by this view's window and shown modally, so this call
                    // blocks until the window closes.
                    Window win = windowFactory.BuildWindow();
                    win.Owner = base.Window;
                    win.ShowDialog();
                }
                else
                {
                    ConfirmMessageBox.Show("功能开发中，暂未开放!");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打开列表权限管理失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// OpenSystemSetting.
        /// </summary>
        private void OpenSystemSetting()
        {
            //系统参数配置
            SystemSettingWindow setting = new SystemSettingWindow();
            // Each call builds a new settings window and view model. It is shown modally, owned by
            // the application's main window when one exists.
            SystemSettingViewModel systemSettingVM = new SystemSettingViewModel();
            setting.DataContext = systemSettingVM;
            var mainWindow = Application.Current.MainWindow;
            if (mainWindow != null)
            {
                setting.Owner = mainWindow;
            }
            setting.ShowDialog();
        }

        /// <summary>
        /// 交易提醒.
        /// </summary>
        /// <param name="par"></param>
        private void OpenTradingMsg(TradingMessageModel par)
        {
            try
            {
                if (par != null)
                {
                    // The reminder type maps to a flow type. Unmapped or Unknown types, and
                    // modules the company cannot access, open nothing.
                    AlertMsgMapingModel popUp = MsgPopupController.Instance.GetMsgMappperByMTpId(par.RmndrTpId);
                    if (popUp != null && popUp.FlowType != FlowType.UnKnown)
                    {
                        var companyId = this.CurrentCompanyInfo.CompanyId;
                        if (ModuleItemHandler.Instance.HasModuleItemAccess(companyId, popUp.FlowType))
                        {
                            PanelMsgDefinition panelMsgParams = new PanelMsgDefinition()
                            {
                                FlowType = popUp.FlowType,
                                IsUseServiceModule = true
                            };
                            this.OpenPanelMessageHandler_Messenger(panelMsgParams);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        #endregion
        #region Other Command Method.
        /// <summary>
        /// 动态菜单选中事件.
        /// </summary>
        /// <param name="pb"></param>
        void OnListbox_SelectionChangedCommand(Allemex.Common.UIFrame.TabPanel.PanelItem pb)
        {
            // OpenPanel puts the chosen hidden tab back into the strip and removes it from the
            // hidden list.
            OpenPanel(pb);
            this.IsDropDownOpen = false;
        }

        bool IsLockedFlowType(object obj)
        {
            bool isLock = false;
            if (obj != null && obj is ModuleItem)
            {
                var moduleItem = obj as ModuleItem;
                // A module item counts as locked when its attribute and English name equal the
                // values HomeItem assigns. A panel item counts as locked when its flow type is
                // Homepage. Anything else, null included, is not locked.
                isLock = moduleItem.MdlAttr == "链接" && moduleItem.EngNm == "首页";
            }
            else if (obj != null && obj is PanelItem)
            {
                isLock = (obj as PanelItem).FlowType == FlowType.Homepage;
            }

            return isLock;
        }

        /// <summary>
        /// 移除菜单项.
        /// </summary>
        /// <param name="par"></param>
        private void OnRemoveNavigation(PanelItem par)
        {
            if (par == null)
            {
                return;
            }
            var flowType = par.FlowType;
            // Home and unknown tabs cannot be closed.
            if (flowType == FlowType.Homepage || flowType == FlowType.UnKnown)
            {
                return;
            }
            var panelItem = PanelItemDataSource.FirstOrDefault(p =>
            {
                // A match needs both the flow type and the key.
                return p != null && p.FlowType == flowType && p.Key == par.Key;
            });
            if (panelItem != null)
            {
                // The view model is unloaded after its tab has left the list.
                ClosePanel(panelItem);
                if (panelItem.DataContext != null && panelItem.DataContext is IViewViewModel)
                {
                    (panelItem.DataContext as IViewViewModel).ViewUnLoaded();
                }
            }
        }

        /// <summary>
        /// 关闭主窗口.
        /// </summary>
        private void CloseWindow_Execute()
        {
            // On OK, the normal close path runs with isLogout false, so the server logout is sent,
            // and then the process exits.
            if (ConfirmMessageBox.ShowConfirm("确认退出？") == MessageBoxResult.OK)
            {
                CloseWindow(false);
                System.Environment.Exit(System.Environment.ExitCode);
            }
        }

        /// <summary>
        /// 工具栏：添加配置栏.
        /// </summary>
        private void OnAddToolNavigation()
        {
        }

        /// <summary>
        /// 工具栏：删除配置栏.
        /// </summary>
        /// <param name="par"></param>
        private void OnRemoveToolNavigation(ModuleItem par)
        {
        }

        /// <summary>
        /// 个人中心.
        /// </summary>
        private void PersonalCenterCommand_Executed()
        {
            // Builds a module item for the personal-centre page, which then goes through
            // OnAddNavigation's enabled and window checks.
            ModuleItem item = ModuleItemHandler.Instance.FakeModuleItem(FlowType.PersonalCenterSetting,
                FlowType.PersonalCenterSetting.ToString(), "个人中心", Allemex.Common.Resources.Instance.FindString("ConstString.N"));
            if (null != item)
            {
                this.OnAddNavigation(item);
            }
        }

        private void OnTradingMsgAlert()
        {
            // This item is opened through AddNavigation directly, without OnAddNavigation's
            // ParmAhnInd and MdlList checks.
            ModuleItem moduleTradingMessageAlert = ModuleItemHandler.Instance.FakeModuleItem(FlowType.TradingMsgAlert,
                 "交易提醒", "交易提醒", "0");
            if (null != moduleTradingMessageAlert)
            {
                this.AddNavigation(moduleTradingMessageAlert);
            }
        }

        /// <summary>
        /// 关闭窗口.
        /// </summary>
        /// <param name="isLogout"></param>
        private void CloseWindow(bool isLogout)
        {
            try
            {
                // The null-conditional stops cover timers that were never created, such as
                // SendMsgIdTimer when the MQ subscription returned no handler.
                SendMsgIdTimer?.Stop();
                DateTimeTimer?.Stop();
                ReportTimer?.Stop();
                QuitMqService();
                // The server logout is skipped when the session has already ended.
                if (!isLogout)
                {
                    QuitLogin();
                }
                // Settings are saved before the window closes. Any exception stops the remaining
                // steps and is logged.
                SkinIdLanguageId();
                BehaviorManager.Instance.StopUploadTimer();
                this.Window.Close();
                // The process mutex is released and the browser subprocesses are shut down after
                // the window has closed.
                ProcessMutex.Instance.DisposeMutex();

                CefHelper.KillBrowserSubProcess();
                CefHelper.ShutDown();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        private void SkinIdLanguageId()
        {
            try
            {
                Dictionary<string, string> configData = new Dictionary<string, string>();
                // Saves the last user id, company id, skin and language for the next start.
                configData.Add(LocalDataConst.KEY_EmpId, Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm);
                configData.Add(LocalDataConst.KEY_Account, Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId);
                configData.Add(LocalDataConst.KEY_Skin, ThemeManager.Instance.LastSkin.ToString());
                configData.Add(LocalDataConst.KEY_Language, LanguageManager.Instance.CurLanguage.ToString());
                LocalResManager.Instance.SaveLoadData(configData);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 退出登录.
        /// </summary>
        private void QuitLogin()
        {
            try
            {
                string ronInId = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
                loginService.Logout(ronInId);
            }
            catch (Exception ex)
            {
                LogHelper.Error("退出登录失败！", ex);
            }
        }

        /// <summary>
        /// 移除MQ服务.
        /// </summary>
        private void QuitMqService()
        {
            try
            {
                // MQ is stopped only after StartMqService has set the login flag.
                if (ApplicationContext.Instance.IsLoginSucceess)
                {
                    MQManager.Instance.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("登出MQ失败", ex);
            }
        }

        private void RemindNotify(string msgId, string msgTopic, string msgContent)
        {
            // Messages without content or id are logged at debug level and dropped.
            if (!string.IsNullOrWhiteSpace(msgContent) && !string.IsNullOrWhiteSpace(msgId))
            {
                // The id is recorded before parsing, so even a message that fails to deserialize
                // moves forward the id that SendLastedMsgIdFunc uploads.
                LasedRcvMsgIdMgr.SetLastedRcvMsgId(msgId);

                try
                {
                    //重序列化过滤字段
                    TradingMessageSysRmndr trdMsgModel = JsonConvert.DeserializeObject<TradingMessageSysRmndr>(msgContent);

                    // The popup controller gets two separate clones, one stored and one for the
                    // popup flow, while the original model goes on to the list.
                    MsgPopupController.Instance.PutEdaMsg(trdMsgModel.Clone());

                    //交易提醒流系统处理
                    MsgPopupController.Instance.Say(trdMsgModel.Clone());

                    TradingMQMessage mqMessage = new TradingMQMessage();
                    mqMessage.MsgTraceId = msgId;
                    mqMessage.Msg = trdMsgModel;
                    // The list update is handed to the thread pool, which frees the MQ callback
                    // thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(PutTradingMsg, mqMessage);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
            else
            {
                LogHelper.DebugFormat("交易提醒推送数据异常：{0}_{1}", msgTopic, msgId);
            }
        }

        private void PutTradingMsg(object param)
        {
            try
            {
                TradingMQMessage mqmsg = (TradingMQMessage)param;
                TradingMessageSysRmndr trdMsgModel = mqmsg.Msg;
                // Sn is the MQ trace id, the key used to merge repeated messages.
                TradingMessageModel newMsg = new TradingMessageModel()
                {
                    Sn = mqmsg.MsgTraceId,
                    PdId = trdMsgModel.PdId,
                    RmndrTpId = trdMsgModel.RmndrTpId,
                    RmndrTp = GetParaValue(trdMsgModel.RmndrTpId),
                    CstWarnGrd = trdMsgModel.CstWarnGrd,
                    MsgTtl = trdMsgModel.MsgTtl,
                    RmndrCntDsc = trdMsgModel.RmndrCntDsc,
                    Time = trdMsgModel.SndTm.ParseDateNullValue()
                };

                newMsg.Source = AlertMsgHelper.GetAlertSource(trdMsgModel.PdId, trdMsgModel.RmndrTpId);

                // ContextIdle priority makes the list change wait until the dispatcher has
                // finished its higher-priority work.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, new Action(() =>
                {
                    //先查找Sn相同的MQ消息.
                    var oldMsg = this.TradingMessageDataSource.FirstOrDefault((p) =>
                    {
                        // A blank Sn never matches, so such messages are always inserted as new
                        // entries.
                        return p.Sn == newMsg.Sn && !string.IsNullOrWhiteSpace(newMsg.Sn);
                    });
                    lock (objLock)
                    {
                        // A repeated Sn updates the existing entry in place and keeps its read
                        // state. A new Sn goes to index 0.
                        if (oldMsg != null)
                        {
                            oldMsg.PdId = newMsg.PdId;
                            oldMsg.RmndrTpId = newMsg.RmndrTpId;
                            oldMsg.RmndrTp = newMsg.RmndrTp;
                            oldMsg.CstWarnGrd = newMsg.CstWarnGrd;
                            oldMsg.MsgTtl = newMsg.MsgTtl;
                            oldMsg.RmndrCntDsc = newMsg.RmndrCntDsc;
                            oldMsg.Time = newMsg.Time;
                            oldMsg.Source = newMsg.Source;
                        }
                        else
                        {
                            //添加至高优先级
                            this.TradingMessageDataSource.Insert(0, newMsg);
                        }
                    }
                    this.CalculateUnReadMsg();
                }));
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        string GetParaValue(String val)
        {
            // Falls back to the raw value when the CN1941 lookup returns nothing.
            String rs = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("CN1941", val);
            if (!string.IsNullOrWhiteSpace(rs))
            {
                return rs;
            }
            return val;
        }

        private string ComposeTime(string beginTime, string endTime)
        {
            // Returns null only when both times are blank. Otherwise each passes through
            // ParseTimeValueToStr, and the two are joined with a hyphen.
            if (string.IsNullOrWhiteSpace(beginTime) && string.IsNullOrWhiteSpace(endTime))
            {
                return null;
            }
            string beginTimeFormat = beginTime.ParseTimeValueToStr("hh:mm:ss", "hh:mm");
            string endTimeFormat = endTime.ParseTimeValueToStr("hh:mm:ss", "hh:mm");
            return string.Format("{0}-{1}", beginTimeFormat, endTimeFormat);
        }

        public void MainTabcontrol_Loaded(object sender, RoutedEventArgs e)
        {
            var tabcontrol = sender as MenuTabControl;
            if (tabcontrol != null)
            {
                // Example: ActualWidth 1000 and MenuContextWidth 180 give (1000 − 180 − 40) / 130
                // = 6, plus one, so 7 tabs fit.
                double totalMarginWidth = 40;
                double itemWidth = 130;
                this.MaxTabItemNums = (int)((tabcontrol.ActualWidth - tabcontrol.MenuContextWidth - totalMarginWidth) / itemWidth) + 1;
            }
        }

        /// <summary>
        /// 窗口尺寸改变时，重新计算可现实的Panel.
        /// </summary>
        public void MainTabcontrol_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // With one tab or none there is nothing to rebalance.
            if (PanelItemDataSource.Count <= 1)
            {
                return;
            }
            var tabcontrol = sender as MenuTabControl;
            if (tabcontrol != null)
            {
                //计算底部按键宽度
                double totalMarginWidth = 40;
                double itemWidth = 130;
                // Same formula as MainTabcontrol_Loaded, applied before the tabs are moved.
                this.MaxTabItemNums = (int)((tabcontrol.ActualWidth - tabcontrol.MenuContextWidth - totalMarginWidth) / itemWidth) + 1;
            }

            //增大--隐藏变显示.
            if (e.NewSize.Width > e.PreviousSize.Width)
            {
                // When the window grows, hidden tabs come back from the end of the hidden list
                // until the cap is reached or none remain.
                while (MaxTabItemNums > this.PanelItemDataSource.Count && HiddenPanelItemDataSource.Count > 0)
                {
                    var item = HiddenPanelItemDataSource.LastOrDefault();
                    this.PanelItemDataSource.Add(item);
                    HiddenPanelItemDataSource.Remove(item);
                }
            }
            else
            {
                //减小--显示变隐藏.
                while (MaxTabItemNums < this.PanelItemDataSource.Count && this.PanelItemDataSource.Count > 1)
                {
                    PanelItem selectItem = PanelItemDataSource[PanelItemSelectIndex];
                    if (PanelItemSelectIndex == this.PanelItemDataSource.Count - 1)
                    {
                        PanelItem lastindex = PanelItemDataSource[1];
                        PanelItemDataSource.Remove(lastindex);
                        HiddenPanelItemDataSource.Add(lastindex);
                        if (selectItem == lastindex)
                        {
                            PanelItemSelectIndex = 0;
                        }
                        else
                        {
                            PanelItemSelectIndex = PanelItemDataSource.IndexOf(selectItem);
                        }
                    }
                    else
                    {
                        var lastItem = PanelItemDataSource.LastOrDefault();
                        PanelItemDataSource.Remove(lastItem);
                        HiddenPanelItemDataSource.Add(lastItem);
                        PanelItemSelectIndex = PanelItemDataSource.IndexOf(selectItem);
                    }
                    // Stops once one tab remains or the count equals the cap.
                    if (this.PanelItemDataSource.Count == 1 || MaxTabItemNums == this.PanelItemDataSource.Count)
                    {
                        break;
                    }
                }

            }
        }


        /// <summary>
        /// 换肤菜单处理
        /// </summary>
        private void OpenSkinCommand()
        {
            SkinEnum curSkin = ThemeManager.Instance.LastSkin;
            // The dropdown tag reflects the current skin: DarkBlue shows "淡蓝色", anything else shows
            // "天蓝色".
            this.SkinParam = curSkin == SkinEnum.DarkBlue ? "淡蓝色" : "天蓝色";
            this.IsSkinDropDownOpen = true;
        }


        private void OpenSwitchSkinCommand(String param)
        {
            // The dropdown closes before any theme change.
            this.IsSkinDropDownOpen = false;
            // Any value other than "淡蓝色" selects White. The theme is only switched when it
            // differs from the last one.
            SkinEnum skin = param == "淡蓝色" ? SkinEnum.DarkBlue : SkinEnum.White;
            if (skin != ThemeManager.Instance.LastSkin)
            {
                ThemeManager.Instance.SwitchTheme(skin);
            }
        }
        #endregion
    }
}
