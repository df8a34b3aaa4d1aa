/*
 * Drives a trading page made of a grid of quote blocks and one switchable content area for order,
 * holding, deal, expiry, funds, capital detail and K-line views. ViewLoaded sets up once. A
 * background task loads contracts and parameters, after which saved blocks may be rebuilt on the
 * UI thread and the risk warning check runs, while a second task polls fund figures about every
 * five seconds. Block panels live in AllOrderControls for display and in _TempFrameworkElementList
 * for creation order. Views are cached in _pagesCache, and viewModelObject plus the TabFilter key
 * tell the toolbar commands which one to call. ViewUnLoaded disposes blocks, detaches static
 * handlers and cancels polling.
 */
using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Helper;
using Velritor.Plugin.Cmdty;
using Allemex.Common.Cache;
using Allemex.Common.Constants;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551C428;
using Allemex.Communication.VO.P8.A0551C508;
using Allemex.Core;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 定义交易页面数据模型
    /// </summary>
    public class DefaultPageViewModel : BasePanelItemViewModel
    {
        #region 变量声明

        /// <summary>
        /// 交易视图及视图下的业务
        /// </summary>
        private IDefaultPageBllService m_service;
        /// <summary>
        /// View model of the page now shown in KLineOrMessageControlContent. The navigation actions
        /// and OnCapitalDetailAction set it, and the toolbar commands cast it to the type they
        /// expect for the current TabFilter, so the tab key and this field must be set together. A
        /// cast to the wrong type yields null. ChangeMessageToKLinePage does not touch it.
        /// </summary>
        private BasePanelItemViewModel viewModelObject;
        /// <summary>
        /// 交易视图是否已加载
        /// </summary>
        private bool m_IsLoaded;
        /// <summary>
        /// Created in ViewLoaded before InitConfigMessage and StartCaptionInfoTask, both of which
        /// read its Token, so it must exist before either call. ViewUnLoaded cancels it, which ends
        /// the funds polling loop after its current pass.
        /// </summary>
        private CancellationTokenSource _cancellTokenSource;
        /// <summary>
        /// Keeps the funds polling task started by StartCaptionInfoTask; the loop inside ends
        /// through _cancellTokenSource, not through this reference.
        /// </summary>
        private Task captionInfoTask;
        /// <summary>
        /// Sent as AtchVNo in the risk warning request and passed to RiskWarningViewModel. It
        /// starts as "0", and IsShowedRiskWarningWindow switches it to "55" before building the
        /// request when the local read flag is "1".
        /// </summary>
        private string atchVNo = "0";
        /// <summary>
        /// Fixed identifier sent as RskInfID in the risk warning request and handed to
        /// RiskWarningViewModel together with atchVNo.
        /// </summary>
        private string rskInfID = "ABC123456";

        /// <summary>
        /// 定义交易自定义列表为空
        /// </summary>
        private List<RiskWarningInfo> _riskWarngingList = new List<RiskWarningInfo>();
        /// <summary>
        /// 是否所有的合约和挂单类型配置加载成功
        /// </summary>
        private EnumLoadedMessageInfo _IsAllContractsSucceed = EnumLoadedMessageInfo.Null;

        /// <summary>
        /// 缓存本地所有的报价块临时对象
        /// </summary>
        private List<FrameworkElement> _TempFrameworkElementList = new List<FrameworkElement>();
        /// <summary>
        /// 拖拽时缓存本地所有的报价块
        /// </summary>
        private List<FrameworkElement> _pagesCache = new List<FrameworkElement>();

        /// <summary>
        ///  报价块外边距
        /// </summary>
        private Thickness _orderControlMargin = new Thickness(3);
        /// <summary>
        /// 美元/离岸人民币(中间汇率)
        /// </summary>
        private string spotExRt = "";
        /// <summary>
        /// 美元/离岸人民币(中间汇率)可视化
        /// </summary>
        private Visibility spotExRtVisibility = Visibility.Collapsed;
        /// <summary>
        /// WPF控件告警线集合
        /// </summary>
        private ObservableCollection<Param> lcscdList = new ObservableCollection<Param>();
        /// <summary>
        ///交易员名称集合
        /// </summary>
        private ObservableCollection<string> trdrNmList = new ObservableCollection<string>();
        /// <summary>
        /// 报价块单元
        /// </summary>
        private ObservableCollection<FrameworkElement> allOrderControls = new ObservableCollection<FrameworkElement>();
        /// <summary>
        /// 报价块列数
        /// </summary>
        private int uniformGridColumns = 4;
        /// <summary>
        /// 风险度值颜色：超过100变红，否则黑色
        /// </summary>
        private string rskWgtValForeground = "0";

        /// <summary>
        /// 当日成交->对手方
        /// </summary>
        private ObservableCollection<string> _CurrentDealTrdrNmList = new ObservableCollection<string>();
        /// <summary>
        /// 七日到期交易->对手方
        /// </summary>
        private ObservableCollection<string> expireTradeTrdrNmList = new ObservableCollection<string>();

        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化DefaultPageViewModel类新实例
        /// </summary>
        public DefaultPageViewModel(IDefaultPageBllService service)
        {
            // Only stores the service, which SetCapitalInfo calls on every polling pass; nothing
            // is loaded or subscribed until ViewLoaded.
            m_service = service;
        }

        /// <summary>
        /// 初始化所有的界面报价块、报价块数据
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Guards the setup so it runs once per instance. Without it, a second ViewLoaded would
            // add every handler below to the static events again, so each event would run twice,
            // and it would also start a second polling loop on a new token source.
            if (!m_IsLoaded)
            {
                CmdtyCache.Instance.ClearCach();
                // The token source is created before InitConfigMessage and StartCaptionInfoTask
                // because both build tasks from its Token.
                _cancellTokenSource = new CancellationTokenSource();
                InitQtnPageInfo();
                InitConfigMessage();
                StartCaptionInfoTask();
                // Opens the current-orders tab, so TabFilter is "1" and viewModelObject is set
                // before any toolbar command can run.
                CurrentEntrustAction();
                CommonOperator.IsShowCoverPanel = false;
                // These handlers sit on static events that outlive this view model. ViewUnLoaded
                // detaches the ones it names with -= and also calls CommonOperator's Remove and
                // Release methods.
                CommonDelegate.IsEnbledEvent += ActiveEvent;//鼠标右键事件
                CommonOperator.OnAfterEntrustRefreshData += CommonOperator_OnAfterEntrustRefreshData;
                CommonOperator.OnRemoveBlockEvent += CloseBlockEvent;
                CommonOperator.OnReleaseBlockResource += CommonOperator_OnReleaseBlockResource;
                CommonOperator.OnShowOrderWindowEvent += CommonOperator_OnShowOrderWindowEvent;
                CommonOperator.OnRestoredOrderControlEvevt += CommonOperator_OnRestoredOrderControlEvevt;
                // Set last, so an exception above leaves the flag false and the next ViewLoaded
                // tries the whole setup again.
                m_IsLoaded = true;
            }
        }

        /// <summary>
        /// Puts a block's cover panel back into AllOrderControls at the place implied by its
        /// creation order in _TempFrameworkElementList. It walks back from the panel's own index to
        /// the nearest earlier panel still shown and inserts right after it, or at the front when
        /// none is shown. Example: creation order is [A,B,C,D] and [A,D] is shown. Restoring C
        /// checks B (absent), then finds A at index 0, so C goes in at index 1, giving [A,C,D].
        /// </summary>
        private void CommonOperator_OnRestoredOrderControlEvevt(UserControl usercontrol)
        {
            // Only NormalOrderControl and QuickOrderControl carry a ParentPanel here; any other
            // control leaves this null and the method does nothing.
            UCtrlCoverPanel tempUCtrlCoverPanel = null;
            if (usercontrol is NormalOrderControl)
            {
                tempUCtrlCoverPanel = (usercontrol as NormalOrderControl).ParentPanel;
            }
            else if (usercontrol is QuickOrderControl)
            {
                tempUCtrlCoverPanel = (usercontrol as QuickOrderControl).ParentPanel;
            }

            var currentItem = tempUCtrlCoverPanel;
            if (currentItem != null)
            {
                // A panel missing from the creation list gives -1, so the loop below does not run
                // and nothing is inserted; index 0 goes straight to the front.
                int tempIndex = _TempFrameworkElementList.IndexOf(currentItem);
                if (tempIndex == 0)
                {
                    AllOrderControls.Insert(0, currentItem);
                }
                else
                {
                    for (int i = tempIndex; i > 0; i--)
                    {
                        int tempIndex2 = i - 1;
                        FrameworkElement previousFrameworkElement = _TempFrameworkElementList[tempIndex2];
                        if (AllOrderControls.Any(item => item == previousFrameworkElement))
                        {
                            //说明本次删除的窗体之前在排序集合中
                            int index = AllOrderControls.IndexOf(previousFrameworkElement);
                            AllOrderControls.Insert(index + 1, currentItem);
                            break;
                        }
                        else
                        {
                            // Reaching the first panel without finding a shown predecessor means
                            // every earlier block is hidden, so the panel goes to the front; the
                            // loop then ends because i reaches 0.
                            if (tempIndex2 == 0)
                            {
                                AllOrderControls.Insert(0, currentItem);
                            }
                            continue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Takes a block's cover panel out of AllOrderControls but leaves it in
        /// _TempFrameworkElementList, so CommonOperator_OnRestoredOrderControlEvevt can later find
        /// its original position. Unlike CloseBlockEvent, this neither disposes the block's view
        /// model nor removes it from local storage.
        /// </summary>
        private void CommonOperator_OnShowOrderWindowEvent(UserControl usercontrol)
        {
            if (usercontrol is NormalOrderControl)
            {
                //说明本次删除的窗体之前在排序集合中
                var entrust = usercontrol as NormalOrderControl;
                if (entrust.ParentPanel != null)
                {
                    AllOrderControls.Remove(entrust.ParentPanel);
                }
            }
            else if (usercontrol is QuickOrderControl)
            {
                //说明本次删除的窗体之前在排序集合中
                var quick = usercontrol as QuickOrderControl;
                if (quick.ParentPanel != null)
                {
                    AllOrderControls.Remove(quick.ParentPanel);
                }
            }
        }

        /// <summary>
        /// Decides whether the risk warning dialog appears at startup. It reads the local read
        /// flag, then builds and sends the request. When the reply's MsgRdInd is "1" it only
        /// records the flag locally; any other MsgRdInd opens the dialog. A null reply, which
        /// UpdateRequestA0551C508 returns after a failed call, skips both. InitConfigMessage's
        /// continuations run it on the UI thread right after IsBusy is cleared.
        /// </summary>
        private void IsShowedRiskWarningWindow()
        {
            try
            {
                // Stored values are strings; a missing setting reads as "0", which counts as not
                // read.
                var isFirstShow = ConfigureService.Get(EnumParamSavedLocalInfo.IsReadedRiskWarningMess.ToString(), "0");//是否是首次显示

                if (isFirstShow == "1")
                {
                    atchVNo = "55";
                }

                // Built after atchVNo may have changed above, so the local flag decides which
                // AtchVNo the server sees.
                ResponseA0551C508 dateDevice = UpdateRequestA0551C508();

                if (dateDevice != null)
                {
                    //如果不提示是否指定是第1条:是-不弹出  否-刷新依然显示,记录本地信息
                    if (dateDevice.MsgRdInd == "1")
                    {
                        // The flag is written and saved only when it was not already "1", which
                        // avoids a config save on every later start.
                        if (isFirstShow != "1")
                        {
                            ConfigureService.Set(EnumParamSavedLocalInfo.IsReadedRiskWarningMess.ToString(), "1");
                            ConfigureService.Save();
                        }
                    }
                    else
                    {
                        ShowRiskWarning();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }

        }

        /// <summary>
        /// 风险提示触发事件
        /// </summary>
        private void RiskWarningAction()
        {
            // Runs from RiskWarningCommand and opens the dialog without asking the server, unlike
            // the startup check.
            ShowRiskWarning();
        }

        /// <summary>
        /// 오픈윈도우
        /// </summary>
        private void ShowRiskWarning()
        {
            // The list is reloaded from the XML first, so each showing reflects the file's current
            // entries. If loading fails, the dialog still opens with whatever entries were read
            // before the error.
            InitRiskWarningInfo();
            RiskWarningWindow riskWarningWindow = new RiskWarningWindow();
            RiskWarningViewModel riskWarningViewModel = new RiskWarningViewModel(_riskWarngingList, atchVNo, rskInfID);
            riskWarningWindow.DataContext = riskWarningViewModel;
            // Owner ties the dialog to the main window, and ShowDialog blocks this call until the
            // user closes it.
            riskWarningWindow.Owner = this.MainWindow;
            riskWarningWindow.ShowDialog();
        }

        /// <summary>
        /// 发送风险提示确认请求
        /// </summary>
        public ResponseA0551C508 UpdateRequestA0551C508()
        {
            // Returns null when building or sending the request throws, after ExManager has
            // handled the exception. Company and trader come from Environments.Instance, so
            // CurCompany and CurUser must be set; otherwise the access throws and null is
            // returned.
            ResponseA0551C508 dateDevice = null;
            try
            {
                RequestA0551C508 requestA0551C508 = new RequestA0551C508();
                requestA0551C508.RskInfID = rskInfID;
                requestA0551C508.CstID = Environments.Instance.CurCompany.CompanyId;
                requestA0551C508.TrdrID = Environments.Instance.CurUser.UserId;
                requestA0551C508.AtchVNo = atchVNo;
                RiskWarningBllService riskWareningService = new RiskWarningBllService();
                dateDevice = riskWareningService.SearchRiskWarning(requestA0551C508);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "风险提示服务请求失败！", true);
            }
            return dateDevice;
        }

        /// <summary>
        /// 定义交易风险提示信息
        /// </summary>
        private void InitRiskWarningInfo()
        {
            // Rebuilds _riskWarngingList from an XML source named by a two-part string. Each
            // RiskWarningInfo node becomes one entry holding its optional Title and one line per
            // non-blank child of Contents, passed through DealSpecailChar. Errors go to ExManager
            // and leave the list with the entries read so far.
            try
            {
                // Cleared first so repeated showings do not stack copies of the same entries.
                _riskWarngingList.Clear();
                string tradeXmlConfigString = "Allemex.Core | Allemex.Core.Config.riskwarning.xml";
                // The string must hold a bar separating two parts; without one, the method logs
                // and leaves the list empty.
                if (string.IsNullOrWhiteSpace(tradeXmlConfigString) || !tradeXmlConfigString.Contains("|"))
                {
                    LogHelper.Error("风险揭示配置路径未配置");
                    return;
                }

                // Splitting "X | Y" on '|' gives "X " and " Y"; the Trim calls below drop the
                // spaces around the bar before XmlUtil receives them.
                string file = tradeXmlConfigString.Split('|')[0];
                string path = tradeXmlConfigString.Split('|')[1];
                XmlUtil riskWarningXml = new XmlUtil(file.Trim(), path.Trim());
                // Selects every RiskWarningInfo child of the RiskWarningInfos root. A null result
                // returns with the list still empty.
                XmlNodeList nodeList = riskWarningXml.GetNodeList("/RiskWarningInfos/RiskWarningInfo");
                if (nodeList == null)
                {
                    return;
                }

                foreach (XmlNode node in nodeList)
                {
                    RiskWarningInfo element = new RiskWarningInfo();

                    // Title is optional; a node without one is still added with the default title.
                    if (node.SelectSingleNode("Title") != null)
                    {
                        //"TITLE"文本参数赋值
                        element.Title = node.SelectSingleNode("Title").InnerText;
                    }

                    if (node.SelectSingleNode("Contents") != null)
                    {
                        XmlNodeList ContentNodeList = node.SelectSingleNode("Contents").ChildNodes;
                        // Children whose text is empty or whitespace only are skipped, so blank
                        // lines in the file add nothing to ContentsList.
                        for (int i = 0; i < ContentNodeList.Count; i++)
                        {
                            XmlNode xmlNode = ContentNodeList.Item(i);
                            if (xmlNode != null && !string.IsNullOrWhiteSpace(xmlNode.InnerText))
                            {
                                //"TITLE"文本参数赋值
                                string content = xmlNode.InnerText;
                                //处理特殊字符
                                string dealcontent = DealSpecailChar(content);
                                element.ContentsList.Add(dealcontent);
                            }
                        }
                    }

                    // Added even when it has neither a title nor content lines, so the entry count
                    // matches the number of RiskWarningInfo nodes.
                    _riskWarngingList.Add(element);
                }
            }

            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "读取风险揭示文件失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 处理特殊字符
        /// </summary>
        /// <returns></returns>
        private string DealSpecailChar(string content)
        {
            // Puts a backslash before each double quote and removes every CR LF pair; a lone CR or
            // LF stays. Example: the input ab"c followed by CR LF and d becomes ab, backslash,
            // quote, c, d, with no line break. Null or whitespace-only input comes back unchanged.
            if (!string.IsNullOrWhiteSpace(content) && content.Contains("\""))
            {
                content = content.Replace("\"", "\\\"");
            }
            if (!string.IsNullOrWhiteSpace(content) && content.Contains("\r\n"))
            {
                content = content.Replace("\r\n", "");
            }
            return content;
        }

        /// <summary>
        /// 添加报价块命令
        /// </summary>
        private ICommand addNewOrderCommand;
        public ICommand AddNewOrderCommand
        {
            get
            {
                // Created on first read and cached, so bindings always get the same command
                // instance; every command property below follows this pattern.
                return addNewOrderCommand ?? (addNewOrderCommand = new RelayCommand(AddNewOrderAction));
            }
        }

        /// <summary>
        /// 添加报价块
        /// </summary>
        public void AddNewOrderAction()
        {
            // When blocks have never been set up, the user first picks the block type and click
            // type in EntrustBlockTypeSetWindow and then confirms ParamSetWindow; cancelling
            // either one returns without adding a block. Completing both saves the choices, marks
            // setup as done and rebuilds any saved blocks before the new one is appended at the
            // end. Once setup is done, each call only adds one block.
            if (!CommonOperator.IsInitBlockSetting)
            {
                EntrustBlockTypeSetWindow entrustBlockTypeSetWindow = new EntrustBlockTypeSetWindow();
                var showDialog = entrustBlockTypeSetWindow.ShowDialog();
                if (showDialog.Value)
                {
                    CommonOperator.EntrustClickType = entrustBlockTypeSetWindow.ClickType;//保存报单点击方式：双击挂单/单击挂单
                    CommonOperator.BookOrderType = entrustBlockTypeSetWindow.BlockType;//保存报单类型：常规报单/快捷报单
                                                                                       //报价块方式
                    ConfigureService.Set("EntrustBlockType", Convert.ToInt32(entrustBlockTypeSetWindow.BlockType).ToString());
                    //报价方式
                    ConfigureService.Set("EntrustClickType", Convert.ToInt32(entrustBlockTypeSetWindow.ClickType).ToString());
                    // Choosing the common block sets IsFirstUseQuickBlock to "true", so the first
                    // switch to quick blocks in OnSwitchQuickOrderAction shows the setup dialog.
                    // Choosing quick here sets it to "false" because that setup has just been
                    // done.
                    if (entrustBlockTypeSetWindow.BlockType == EnumEntrustBlockType.Common)
                    {
                        ConfigureService.Set("IsFirstUseQuickBlock", "true");
                    }
                    else
                    {
                        ConfigureService.Set("IsFirstUseQuickBlock", "false");
                    }
                    ConfigureService.Save();
                }
                else
                {
                    return;
                }

                // Brings the toolbar toggles in line with the choice. The click-type setter
                // reached from here runs ChangeClickType, which returns early because
                // IsInitBlockSetting is still false at this point.
                BtnBlockTypeIsChecked = CommonOperator.BookOrderType == EnumEntrustBlockType.Quick;
                ShowClickTypeToUI(CommonOperator.EntrustClickType);
                var paramSetWindow = new ParamSetWindow() { DataContext = new ParamSetViewModel() };
                bool? isShowDialog = paramSetWindow.ShowDialog();
                // Only an explicit false stops here; a true or null result carries on and finishes
                // setup.
                if (isShowDialog == false) //点击取消按钮，不再继续下步动作
                {
                    return;
                }
                // Setup is recorded only after both dialogs are accepted, so cancelling the second
                // dialog shows both dialogs again next time.
                ConfigureService.Set("IsInitBlockSetting", "true");
                ConfigureService.Save();
                CommonOperator.IsInitBlockSetting = true;
                // Loads the blocks saved in the config before the new one is created; when none
                // are saved, the new block becomes the first.
                InitLocalAllOrderControls();
            }
            // Null info with false creates a new empty block and stores it locally through
            // StoreLocalBlockInfo("1").
            CreatOrderControl(null, false);
            // Called after the block is in place, as InitLocalAllOrderControls and ChangeClickType
            // also do after they change blocks or the click type.
            CommonOperator.ChangeBlockBindingEvent();
        }

        /// <summary>
        /// 创建报价块
        /// </summary>
        /// <returns></returns>
        private UCtrlCoverPanel CreatOrderControl(SavedOrderControlInfo orderControlInfo, bool initOrderControl)
        {
            // Wraps one block in a UCtrlCoverPanel, adds the panel to AllOrderControls and
            // _TempFrameworkElementList, and hooks it to the static style and binding events. The
            // block kind follows CommonOperator.BookOrderType at creation time: NormalOrderControl
            // for Common, QuickOrderControl otherwise. orderControlInfo holds a saved block, or
            // null for a new one. initOrderControl true means the block came from storage and is
            // not written back. Returns null when construction throws.
            UCtrlCoverPanel userControlGridSplitter = new UCtrlCoverPanel { Width = CurrentOrderWidth };
            userControlGridSplitter.Margin = OrderControlMargin;

            // The cover-state call is made only while the shared IsShowCoverPanel flag is set, and
            // it passes the negation of that flag.
            if (CommonOperator.IsShowCoverPanel)
            {
                userControlGridSplitter.CommonOperator_OnCoverPanelHideOrShow(!CommonOperator.IsShowCoverPanel);
            }
            try
            {
                if (CommonOperator.BookOrderType == EnumEntrustBlockType.Common)
                {
                    BlockOrderViewmodel Orderviewmodel = new BlockOrderViewmodel(true, orderControlInfo, false);
                    Orderviewmodel.SaveMainwindow(this.MainWindow);
                    //设置控件最佳高度比例
                    Orderviewmodel.SetUCtrlHeightBySetContract += SetUCtrlHeightBySetContract;
                    NormalOrderControl normalOrderControl = new NormalOrderControl();
                    normalOrderControl.DataContext = Orderviewmodel;
                    normalOrderControl.ParentPanel = userControlGridSplitter;
                    userControlGridSplitter.AddUserControl(normalOrderControl);

                    if (userControlGridSplitter != null)
                    {
                        // The panel joins both lists. _TempFrameworkElementList keeps the creation
                        // order that the restore handler uses to put hidden blocks back.
                        AllOrderControls.Add(userControlGridSplitter);
                        _TempFrameworkElementList.Add(userControlGridSplitter);
                        // Runs after the Add, so that if it leads to SetUCtrlHeightBySetContract,
                        // that handler can find this block in AllOrderControls by its GuidId.
                        Orderviewmodel?.SeCtrlHeightBySetContract();
                    }
                    if (!initOrderControl)
                    {
                        Orderviewmodel.StoreLocalBlockInfo("1");//如果是新增，更新缓存起来的当前界面的报价块，如果是初始化建立的，不用更新缓存
                    }
                }
                else
                {
                    BlockOrderViewmodel Orderviewmodel = new BlockOrderViewmodel(false, orderControlInfo, false);
                    Orderviewmodel.SaveMainwindow(this.MainWindow);
                    //设置控件最佳高度比例
                    Orderviewmodel.SetUCtrlHeightBySetContract += SetUCtrlHeightBySetContract;
                    QuickOrderControl quickOrderControl = new QuickOrderControl();
                    quickOrderControl.DataContext = Orderviewmodel;
                    quickOrderControl.ParentPanel = userControlGridSplitter;
                    userControlGridSplitter.AddUserControl(quickOrderControl);

                    if (userControlGridSplitter != null)
                    {
                        AllOrderControls.Add(userControlGridSplitter);
                        _TempFrameworkElementList.Add(userControlGridSplitter);
                        Orderviewmodel?.SeCtrlHeightBySetContract();
                    }
                    if (!initOrderControl)
                    {
                        Orderviewmodel.StoreLocalBlockInfo("1");//如果是新增，更新缓存起来的当前界面的报价块，如果是初始化建立的，不用更新缓存
                    }
                }
                // Static events hold these handlers and so keep each panel alive until
                // CloseBlockEvent or ClosePageDisposeBlock removes them.
                CommonOperator.OnChangeBlockStyleEvent += userControlGridSplitter.ChangeStyle;
                CommonOperator.OnChangeBlockBindingEvent += userControlGridSplitter.ChangeBindingEvent;
            }
            catch (Exception ex)
            {
                LogHelper.Error("添加报价块出错：" + ex);
                return null;
            }
            return userControlGridSplitter;
        }

        /// <summary>
        /// Sets the minimum height of the one block whose view model has the given GuidId, based on
        /// its contract. When BIOInd, FlrOTCIndCd and WthrStd3MARInd are all "1", a common block
        /// gets 490 and a quick block 370; any other contract, or none, gets 220. Example: a quick
        /// block whose contract has FlrOTCIndCd "0" gets 220. The search stops at the first match.
        /// </summary>
        private void SetUCtrlHeightBySetContract(string guid)
        {
            foreach (FrameworkElement f in AllOrderControls)
            {
                var UCtrlChild = f as UCtrlCoverPanel;
                if (UCtrlChild != null)
                {
                    UserControl bc;
                    // The cast follows the current BookOrderType, so a panel holding the other
                    // block kind yields null and is skipped.
                    if (CommonOperator.BookOrderType == EnumEntrustBlockType.Common)
                    {
                        bc = UCtrlChild.UserControlInner as NormalOrderControl;
                    }
                    else
                    {
                        bc = UCtrlChild.UserControlInner as QuickOrderControl;
                    }

                    if (bc != null)
                    {
                        var vm = bc.DataContext as BlockOrderViewmodel;
                        if (vm != null && vm.GuidId == guid)
                        {
                            var contract = vm.Contract;
                            //先判断是否为结算合约，如果是结算合约，则先兼顾是否全贴和是否有仅接受合约回报填写合约回报价

                            if (CommonOperator.BookOrderType == EnumEntrustBlockType.Common)
                            {
                                if (contract != null && contract.BIOInd == "1" && contract.FlrOTCIndCd == "1" && contract.WthrStd3MARInd == "1")
                                {
                                    UCtrlChild.UserControlInner.MinHeight = 490;
                                }
                                else
                                {
                                    UCtrlChild.UserControlInner.MinHeight = 220;
                                }
                            }
                            else
                            {
                                if (contract != null && contract.BIOInd == "1" && contract.FlrOTCIndCd == "1" && contract.WthrStd3MARInd == "1")
                                {
                                    UCtrlChild.UserControlInner.MinHeight = 370;
                                }
                                else
                                {
                                    UCtrlChild.UserControlInner.MinHeight = 220;
                                }
                            }
                            // Forces layout now so the new minimum height takes effect at once.
                            UCtrlChild.UserControlInner.UpdateLayout();
                            break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 报价块移除
        /// </summary>
        /// <param name="idx"></param>
        private void CloseBlockEvent(UserControl idx)
        {
            // Removes a block for good. It leaves both lists, loses its static style, binding and
            // height handlers, is deleted from local storage with StoreLocalBlockInfo("3") and is
            // disposed. ClosePageDisposeBlock is the page-closing variant, which leaves local
            // storage and AllOrderControls alone. The DataContext must be a BlockOrderViewmodel,
            // as CreatOrderControl sets it.
            if (idx is NormalOrderControl)
            {
                var entrust = idx as NormalOrderControl;
                if (entrust.ParentPanel != null)
                {
                    AllOrderControls.Remove(entrust.ParentPanel);
                    _TempFrameworkElementList.Remove(entrust.ParentPanel);
                    CommonOperator.OnChangeBlockStyleEvent -= entrust.ParentPanel.ChangeStyle;
                    CommonOperator.OnChangeBlockBindingEvent -= entrust.ParentPanel.ChangeBindingEvent;
                    var model = entrust.DataContext as BlockOrderViewmodel;
                    //取消监听
                    model.SetUCtrlHeightBySetContract -= SetUCtrlHeightBySetContract;
                    model.StoreLocalBlockInfo("3");//  如果是删除从删除处点击， 删除缓存的此报价块
                    model.Dispose();
                }
            }
            else if (idx is QuickOrderControl)
            {
                var quick = idx as QuickOrderControl;
                if (quick.ParentPanel != null)
                {
                    AllOrderControls.Remove(quick.ParentPanel);
                    _TempFrameworkElementList.Remove(quick.ParentPanel);
                    CommonOperator.OnChangeBlockStyleEvent -= quick.ParentPanel.ChangeStyle;
                    CommonOperator.OnChangeBlockBindingEvent -= quick.ParentPanel.ChangeBindingEvent;
                    var vmodle = quick.DataContext as BlockOrderViewmodel;
                    //取消监听
                    vmodle.SetUCtrlHeightBySetContract -= SetUCtrlHeightBySetContract;
                    vmodle.StoreLocalBlockInfo("3");// 如果是删除：删除缓存的此报价块
                    vmodle.Dispose();
                }
            }
        }

        /// <summary>
        /// 关闭页面移除内存[不更新本地数据]
        /// </summary>
        /// <param name="idx"></param>
        private void ClosePageDisposeBlock(UserControl idx)
        {
            // Releases a block while the page closes. It drops the panel from
            // _TempFrameworkElementList, detaches the static handlers and disposes the view model,
            // but keeps local storage so the blocks come back on the next load. It leaves
            // AllOrderControls alone because its caller is iterating that collection and clears it
            // afterwards.
            if (idx is NormalOrderControl)
            {
                var entrust = idx as NormalOrderControl;
                if (entrust.ParentPanel != null)
                {
                    _TempFrameworkElementList.Remove(entrust.ParentPanel);//用于拖动调整位置seq字段，顺序排序
                    CommonOperator.OnChangeBlockStyleEvent -= entrust.ParentPanel.ChangeStyle;
                    CommonOperator.OnChangeBlockBindingEvent -= entrust.ParentPanel.ChangeBindingEvent;
                    var model = entrust.DataContext as BlockOrderViewmodel;
                    model.Dispose();
                }
            }
            else if (idx is QuickOrderControl)
            {
                var quick = idx as QuickOrderControl;
                if (quick.ParentPanel != null)
                {
                    _TempFrameworkElementList.Remove(quick.ParentPanel);//用于拖动调整位置seq字段，顺序排序,关闭页面移除内存[不更新本地数据]
                    CommonOperator.OnChangeBlockStyleEvent -= quick.ParentPanel.ChangeStyle;
                    CommonOperator.OnChangeBlockBindingEvent -= quick.ParentPanel.ChangeBindingEvent;
                    var vmodle = quick.DataContext as BlockOrderViewmodel;
                    vmodle.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes every block on the page. For each panel it walks the visual tree to find the
        /// NormalOrderControl, or failing that the QuickOrderControl. AllOrderControls is cleared
        /// only after the loop, because removing items inside the foreach would break the
        /// enumeration. A panel in which neither control is found is simply dropped by the Clear.
        /// ViewUnLoaded calls this with null arguments.
        /// </summary>
        private void CommonOperator_OnReleaseBlockResource(object sender, EventArgs e)
        {
            foreach (UserControl v in AllOrderControls)
            {
                var normalOrderControls = GetChildObjects<NormalOrderControl>(v, typeof(NormalOrderControl));
                if (normalOrderControls != null && normalOrderControls.Count > 0)
                {
                    ClosePageDisposeBlock(normalOrderControls[0]);
                }
                else
                {
                    var quickControls = GetChildObjects<QuickOrderControl>(v, typeof(QuickOrderControl));
                    if (quickControls != null && quickControls.Count > 0)
                    {
                        ClosePageDisposeBlock(quickControls[0]);
                    }
                }
            }
            AllOrderControls.Clear();
        }

        /// <summary>
        /// 获取类型泛型的所有的子节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="typename"></param>
        /// <returns></returns>
        public List<T> GetChildObjects<T>(DependencyObject obj, Type typename) where T : FrameworkElement
        {
            // Depth-first walk of the visual tree under obj that collects every descendant whose
            // exact type is typename; a subclass of it does not match. The walk continues below a
            // match, so nested matches are found too, and each parent comes before its
            // descendants. An element with no visual children returns an empty list.
            DependencyObject child = null;
            List<T> childList = new List<T>();
            // i <= count - 1 is the same bound as i < count; the count is read again on every
            // pass.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && ((T)child).GetType() == typename)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child, typename));
            }
            return childList;
        }
        /// <summary>
        /// Tears the page down in this order: blocks are disposed while their handlers are still
        /// attached, page subscriptions are cleared, static events are detached, polling is
        /// cancelled, and cached pages get their own ViewUnLoaded. The polling loop checks the
        /// token only between passes, so it stops after at most its current pass and five-second
        /// sleep. An exception is logged, and the steps after it are skipped.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            try
            {
                //关闭此页面，销毁此页面的所有报价块
                CommonOperator_OnReleaseBlockResource(null, null);
                //清除订阅者
                PageSubscribeHelper.Clear();

                //解除事件：--------(先解除监听，再进行对象释放)
                CommonOperator.RemoveAddBlockCtrEvent();
                CommonOperator.RemoveBlockEvent();
                CommonOperator.RemoveChangeBlockStyleEvent();
                CommonOperator.RemoveChangeBlockBindingEvent();
                CommonDelegate.IsEnbledEvent -= ActiveEvent;//鼠标右键事件
                CommonOperator.OnAfterEntrustRefreshData -= CommonOperator_OnAfterEntrustRefreshData;
                //释放TabItem对象
                CommonOperator.ReleaseBlocks();
                CommonOperator.OnShowOrderWindowEvent -= CommonOperator_OnShowOrderWindowEvent;
                CommonOperator.OnRestoredOrderControlEvevt -= CommonOperator_OnRestoredOrderControlEvevt;

                // Added by CurrentEntrustAction when the current-orders page is first built.
                CommonOperator.OnUpdateTrdrNmListEvent -= CommonOperator_OnUpdateTrdrNmListEvent;

                //停止资金信息刷新任务
                _cancellTokenSource?.Cancel();
                //关闭页面时，释放所有页面资源
                if (_pagesCache.Count > 0)
                {
                    // Each cached page's view model gets its own ViewUnLoaded.
                    // ClearPageDicCacheObject catches errors per page, so one failure does not
                    // stop the rest.
                    foreach (var item in _pagesCache)
                    {
                        ClearPageDicCacheObject(item);
                    }
                    _pagesCache.Clear();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        /// <summary>
        /// Calls ViewUnLoaded on the view model of a cached page of a known type. CapitalDetailPage
        /// and FinancialPositionPage are skipped, and any other page type gets nothing. Exceptions
        /// are logged here, so the caller's loop continues with the next page.
        /// </summary>
        private void ClearPageDicCacheObject(FrameworkElement basepage)
        {
            try
            {
                if (!(basepage is CapitalDetailPage) && !(basepage is FinancialPositionPage))
                {
                    if (basepage is ExpireTradePage)
                    {
                        (((ExpireTradePage)basepage).DataContext as ExpireTradeViewModel).ViewUnLoaded();
                    }
                    else if (basepage is CurrentDealPage)
                    {
                        (((CurrentDealPage)basepage).DataContext as CurrentDealViewModel).ViewUnLoaded();
                    }
                    else if (basepage is CurrentHoldPositionPage)
                    {
                        (((CurrentHoldPositionPage)basepage).DataContext as CurrentHoldPositionViewModel).ViewUnLoaded();
                    }
                    else if (basepage is CurrentEntrustPage)
                    {
                        (((CurrentEntrustPage)basepage).DataContext as CurrentEntrustViewModel).ViewUnLoaded();
                    }
                    else if (basepage is KLinePage)
                    {
                        (((KLinePage)basepage).DataContext as KLineViewModel).ViewUnLoaded();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Shows the K-line page, building it once and caching it in _pagesCache for reuse.
        /// TabFilter and viewModelObject keep their previous values, so the toolbar commands still
        /// act on the page shown before.
        /// </summary>
        private void ChangeMessageToKLinePage()
        {
            KLinePage kline = null;
            foreach (var item in _pagesCache)
            {
                if (item is KLinePage)
                {
                    kline = item as KLinePage;
                    break;
                }
            }
            if (kline == null)
            {
                kline = new KLinePage();
                kline.DataContext = new KLineViewModel();
                _pagesCache.Add(kline);
            }

            this.KLineOrMessageControlContent = kline;
        }

        /// <summary>
        /// 提交交易后再刷新资金信息/当前挂单(只刷新对应页面、并更改提示信息显隐性)
        /// </summary>
        private void CommonOperator_OnAfterEntrustRefreshData()
        {
            // Refreshes only the page now shown, chosen by its DataContext type, after an order is
            // sent. The order, holding, deal and expiry views get Refresh(null, "0"), the same
            // call used when revisiting a tab, while FuzzySearchAction passes the search text and
            // "1". Capital detail and K-line pages, or an empty content area, are left alone.
            if (this.KLineOrMessageControlContent == null)
            {
                return;
            }
            var data = this.KLineOrMessageControlContent.DataContext;
            if (data is CurrentEntrustViewModel)
            {
                CurrentEntrustViewModel vm = data as CurrentEntrustViewModel;
                LogHelper.Debug("当前挂单下单刷新");
                vm.Refresh(null, "0");
            }
            else if (data is CurrentHoldPositionViewModel)
            {
                (data as CurrentHoldPositionViewModel).Refresh(null, "0");
            }
            else if (data is CurrentDealViewModel)
            {
                (data as CurrentDealViewModel).Refresh(null, "0");
            }
            else if (data is ExpireTradeViewModel)
            {
                (data as ExpireTradeViewModel).Refresh(null, "0");
            }
            else if (data is FinancialPositionViewModel)
            {
                (data as FinancialPositionViewModel).Refresh();
            }
        }

        /// <summary>
        /// Loads the local config and starts loading contracts and parameters on a long-running
        /// task, with IsBusy set until it finishes. When blocks were set up before, the saved block
        /// and click types are applied at once, and after a successful load the saved blocks are
        /// rebuilt on the UI thread. Otherwise only the busy flag and the risk check follow. Any
        /// exception here, such as an IsInitBlockSetting value other than true or false, clears
        /// IsBusy and is reported.
        /// </summary>
        private void InitConfigMessage()
        {
            try
            {
                // Default used when blocks were never set up; otherwise the stored value replaces
                // it below.
                CommonOperator.EntrustClickType = EnumEntrustClickType.DoubleClick;//默认是双击方式挂单
                string LocalPath = AppDomain.CurrentDomain.BaseDirectory;
                ConfigureService.InitializeService(LocalPath);
                ConfigureService.CreateOrLoadXmlFile(LocalPath);
                ConfigureService.Load();

                CommonOperator.IsInitBlockSetting = bool.Parse(ConfigureService.Get("IsInitBlockSetting", "false"));

                IsBusy = true;


                // Created unstarted so both continuations are attached before Start; LongRunning
                // asks the scheduler for a dedicated thread.
                Task<EnumLoadedMessageInfo> taskLoadedMessageInfo = new Task<EnumLoadedMessageInfo>(() =>
                {
                    return InitLocalAllContracts();
                }, _cancellTokenSource.Token, TaskCreationOptions.LongRunning);
                if (CommonOperator.IsInitBlockSetting)
                {
                    //1)读取报价块配置信息("0"表示普通报价块，"1"表示快捷报价块)
                    string entrustBlockType = ConfigureService.Get("EntrustBlockType", "0");
                    //2)报价方式("1"为双击快捷报单，"2"为单击寻价)
                    CommonOperator.EntrustClickType = ConfigureService.Get("EntrustClickType", "1").ParseEnum<EnumEntrustClickType>();
                    //报价块方式
                    CommonOperator.BookOrderType = entrustBlockType.ParseEnum<EnumEntrustBlockType>();
                    BtnBlockTypeIsChecked = CommonOperator.BookOrderType == EnumEntrustBlockType.Quick;
                    ShowClickTypeToUI(CommonOperator.EntrustClickType);

                    // Saved blocks are rebuilt only when the task ran to completion with Succeed;
                    // a failed or cancelled load leaves the grid empty.
                    taskLoadedMessageInfo.ContinueWith((t) =>
                    {
                        if (t.Status == TaskStatus.RanToCompletion && t.Result == EnumLoadedMessageInfo.Succeed)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                InitLocalAllOrderControls();
                            });
                        }
                    }).ContinueWith((p) =>
                    {
                        // Runs after the first continuation whatever its outcome, since a finished
                        // task is always completed, cancelled or faulted. Both continuations post
                        // to the UI dispatcher, so block rebuilding is queued first and the risk
                        // check runs after it.
                        if (p.IsCompleted || p.IsCanceled || p.IsFaulted)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                IsBusy = false;
                                IsShowedRiskWarningWindow();
                            });
                        }
                    });
                    taskLoadedMessageInfo.Start();
                }
                else
                {
                    // Without a saved setup no blocks are built. The continuation runs whatever
                    // the load result, and it only clears IsBusy and runs the risk check.
                    taskLoadedMessageInfo.ContinueWith((t) =>
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            IsBusy = false;
                            IsShowedRiskWarningWindow();
                        });
                    });
                    taskLoadedMessageInfo.Start();
                }

            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExManager.ProcessException(ex, "大宗配置文件初始化失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 展示报单方式到UI上
        /// </summary>
        /// <param name="clickType"></param>
        private void ShowClickTypeToUI(EnumEntrustClickType clickType)
        {
            // Maps block type and click type to the three-state toggle: a common block gives
            // false, quick with SingleClick gives false, quick with DoubleClick gives true, and
            // quick with any other click type gives null. Setting BtnClickTypeIsChecked runs
            // ChangeClickType. That method either returns early or, for SingleClick, DoubleClick
            // or None, finds nothing changed, so nothing is saved.
            bool? isChecked = false;
            //1)当为寻价快捷报价单，强制设置为单击挂单
            if (CommonOperator.BookOrderType == EnumEntrustBlockType.Common)//普通报价单
            {
                isChecked = false;
            }
            else if (clickType == EnumEntrustClickType.SingleClick) //快捷报价单_单击挂单
            {
                isChecked = false;
            }
            else if (clickType == EnumEntrustClickType.DoubleClick)//快捷报价单_双击挂单
            {
                isChecked = true;
            }
            else //快捷报价单_无状态(不可选)
            {
                isChecked = null;
            }

            BtnClickTypeIsChecked = isChecked;
        }

        /// <summary>
        /// Runs on the loading task. It initialises contracts and then parameters in
        /// TradeParamCache, and reports Succeed only when IsSucceed says so. The finally block
        /// stores the result in _IsAllContractsSucceed on every path, including the early return
        /// after an exception, which yields Unsuccessful.
        /// </summary>
        private EnumLoadedMessageInfo InitLocalAllContracts()
        {

            EnumLoadedMessageInfo result = EnumLoadedMessageInfo.Unsuccessful;
            try
            {
                //获取合约信息（已延缓加载?）
                TradeParamCache.Instance.InitContract();
                TradeParamCache.Instance.InitParameters();
                if (TradeParamCache.Instance.IsSucceed())
                {
                    result = EnumLoadedMessageInfo.Succeed;
                }
                else
                {
                    result = EnumLoadedMessageInfo.Unsuccessful;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "初始化大宗商品基础信息失败", new ExceptonMessageWindow());
                result = EnumLoadedMessageInfo.Unsuccessful;
                return result;
            }
            finally
            {
                _IsAllContractsSucceed = result;
            }
            return result;
        }

        /// <summary>
        /// 初始化本地的所有报价块
        /// </summary>
        private void InitLocalAllOrderControls()
        {
            try
            {
                // Each saved entry becomes a block created with initOrderControl true, so it is
                // not written back to storage; entries whose creation fails are skipped. With no
                // saved entries nothing happens, and the binding refresh runs only when at least
                // one block was built.
                var savedOrderControlInfos = ConfigureService.GetOrderControlInfos();//获取本地报价块信息
                List<UCtrlCoverPanel> temList = new List<UCtrlCoverPanel>();
                foreach (var orderControlInfo in savedOrderControlInfos)
                {
                    var item = CreatOrderControl(orderControlInfo, true);//快速加载本地所有的报价块
                    if (item != null)
                        temList.Add(item);
                }

                if (temList.Count > 0)
                {
                    CommonOperator.ChangeBlockBindingEvent();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "加载本地报价块失败!", new ExceptonMessageWindow());
            }
        }
        private void StartCaptionInfoTask()
        {
            // Polls fund figures on a dedicated thread. One pass runs at once, then the next
            // starts 5000 ms after the previous pass ends, so the period is five seconds plus
            // request time. The loop exits on the first check after cancellation.
            captionInfoTask = new Task(() =>
            {
                while (!_cancellTokenSource.Token.IsCancellationRequested)
                {
                    SetCapitalInfo();
                    Thread.Sleep(5000);
                }
            }, _cancellTokenSource.Token, TaskCreationOptions.LongRunning);
            captionInfoTask.Start();
        }
        /// <summary>
        /// 获取资金页面信息
        /// </summary>
        private void SetCapitalInfo()
        {
            #region 设置资金信息
            // Fetches funds for the current company on the polling thread, then posts the display
            // updates to the UI thread. Each figure changes only when the reply has a value for
            // it, so a missing field keeps its previous text. The two page refreshes at the end
            // run on every pass, even after a failed request.
            try
            {
                RequestA0551C428 vfber = new RequestA0551C428
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                };
                ResponseA0551C428 cptlInfo = m_service.GetCapitalDeital(vfber);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    const int RiskWarningVal = 100;
                    try
                    {
                        if (cptlInfo != null)
                        {
                            // Amounts use N2 (two decimals with the current culture's grouping)
                            // plus the 元 suffix; under a comma-grouping culture, 1234567.891 shows
                            // as 1,234,567.89元.
                            if (cptlInfo.WrntAmt != null)
                            {
                                //钱包金额?("<担保总额>")
                                AssuredTotal = $"{cptlInfo.WrntAmt?.ToString("N2")}元";
                            }
                            if (cptlInfo.AvlLmt != null)
                            {
                                //可用额度 ("<可用额度>")
                                AvailableCapital = $"{cptlInfo.AvlLmt?.ToString("N2")}元";
                            }
                            if (cptlInfo.RghtNum != null)
                            {
                                //可转让额度("<可转让权力>")
                                AvailableCapitalRights = $"{cptlInfo.RghtNum?.ToString("N2")}元";
                            }
                            if (cptlInfo.ClsposPftLossAmt != null)
                            {
                                //浮动盈亏($)("<浮动盈亏>")
                                FloatCapital = $"{cptlInfo.ClsposPftLossAmt?.ToString("N2")}元";
                            }
                            // The ratio gets a percent sign, so 85.5 reads 85.50%.
                            if (cptlInfo.RskWgtVal != null)
                            {
                                RskWgtVal = $"{cptlInfo.RskWgtVal?.ToString("N2") }%"; //风险权_比例  <=  <风险度_比例>
                            }
                            if (cptlInfo.CanDwMAmt != null)
                            {
                                //可提取金额("<可用资金>")
                                ExtractCapital = $"{cptlInfo.CanDwMAmt?.ToString("N2")}元";
                            }
                            // A null ratio compares as false, so a null ratio or any value up to
                            // 100 gives "0"; only a value above 100 gives "1". Example: 100 gives
                            // "0", 100.01 gives "1".
                            if (cptlInfo.RskWgtVal > RiskWarningVal)
                            {
                                RskWgtValForeground = "1"; //风险度值颜色超过100变红
                            }
                            else
                            {
                                RskWgtValForeground = "0";
                            }

                            // Visibility is reset only when a currency group list arrives; a null
                            // or empty list leaves the rate and its visibility as they were. The
                            // rate is shown only for an entry with CcyCd "840" that has a value,
                            // with four decimals, so 7.12344 shows as 7.1234.
                            if (cptlInfo.CcyGRP != null && cptlInfo.CcyGRP.Count > 0)
                            {
                                var vfexRt = cptlInfo.CcyGRP.FirstOrDefault(n => n.CcyCd == "840");
                                SpotExRtVisibility = Visibility.Collapsed;
                                if (vfexRt != null && vfexRt.RvalSpotExRt != null)
                                {
                                    SpotExRtVisibility = Visibility.Visible;
                                    SpotExRt = vfexRt.RvalSpotExRt?.ToString("N4");
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error($"客户资金信息UI刷新错误;{ex.ToString()}");
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.Error("[大宗商品获取客户资金信息失败]" + ex.ToString());
            }
            // These run on the polling thread after every pass. RefreshCapital posts its work to
            // the UI thread, while RefreshCapitalDetail calls Refresh directly on this thread.
            RefreshCapital();//刷新资金信息
            RefreshCapitalDetail();//刷新资金详情
            #endregion
        }

        //判断如果处于资金详情页面，刷新明细数据
        private void RefreshCapital()
        {
            // Acts only while the funds page is on screen, so hidden cached pages are not
            // refreshed by the poll.
            if (KLineOrMessageControlContent != null && KLineOrMessageControlContent is FinancialPositionPage)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        (KLineOrMessageControlContent.DataContext as FinancialPositionViewModel).Refresh();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error($"刷新资金详情有误;{ex}");
                    }
                });
            }
        }
        //判断如果处于资金详情页面，刷新明细数据
        private void RefreshCapitalDetail()
        {
            // Creates the shared capital detail view model on first use. OnCapitalDetailAction
            // shows this same instance, so every pass keeps it current whether or not its page is
            // shown. Refresh errors are logged and do not stop the polling loop.
            if (CurrentCapitalDetailViewModel == null)
            {
                CurrentCapitalDetailViewModel = new CapitalDetailViewModel(new CapitalDetailBllService());
            }
            try
            {
                CurrentCapitalDetailViewModel.Refresh();
            }
            catch (Exception ex)
            {
                LogHelper.Error($"刷新资金详情明细;{ex}");
            }
        }

        /// <summary>
        /// 双击选中行，右键菜单修改
        /// </summary>
        private void OnChangeOrderAction()
        {
            // Edit, cancel, copy and hang act only when the shown page's view model is a
            // CurrentEntrustViewModel; on any other page, or none, they do nothing.
            if (viewModelObject == null )
            {
                return;
            }
            var vm = viewModelObject as CurrentEntrustViewModel;
            if (vm != null)
            {
                vm.ChangeOrderAction();
            }
        }
        /// <summary>
        /// 撤单
        /// </summary>
        private void OnCancleOrderAction()
        {
            if (viewModelObject != null)
            {
                var vm = viewModelObject as CurrentEntrustViewModel;
                if (vm != null)
                {
                    vm.WithDrawManyOrdersAction();
                }
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        private void OnCopyeOrderAction()
        {
            if (viewModelObject != null)
            {
                var vm = viewModelObject as CurrentEntrustViewModel;
                if (vm != null)
                {
                    vm.CopySelectedOrdersAction();
                }
            }
        }
        /// <summary>
        /// 挂起/下单
        /// </summary>
        private void OnHangOrderAction()
        {
            if (viewModelObject != null)
            {
                var vm = viewModelObject as CurrentEntrustViewModel;
                if (vm != null)
                {
                    vm.HangSelectedOrdersAction();
                }
            }
        }
        /// <summary>
        /// 平仓
        /// </summary>
        private void OnClosePositionAction()
        {
            if (viewModelObject == null)
            {
                return;
            }
            // Enum.Parse accepts the numeric TabFilter strings and maps them by underlying value,
            // so the tab key chooses the case; keys matching neither case do nothing.
            var enumFrameworkElement = (EnumClosePosition)Enum.Parse(typeof(EnumClosePosition), this.TabFilter);
            switch (enumFrameworkElement)
            {
                case EnumClosePosition.CurrentHoldPosition://当前持仓
                    (viewModelObject as CurrentHoldPositionViewModel).OnClosePositionCommands();
                    break;
                case EnumClosePosition.ExpireTrade://7日到期交易
                    (viewModelObject as ExpireTradeViewModel).OnClosePositionCommands();
                    break;
            }
        }

        /// <summary>
        /// 报价块控制Command
        /// </summary>
        private ICommand _btnParamSetCommand;
        public ICommand BtnParamSetCommand
        {
            get { return _btnParamSetCommand ?? (_btnParamSetCommand = new RelayCommand(BtnParamSetAction)); }
        }
        /// <summary>
        /// 配置报价块方式和点击方式
        /// </summary>
        private void BtnParamSetAction()
        {
            // Opens the parameter window modally over the main window; its result is not used
            // here.
            var paramSetWindow = new ParamSetWindow() { Owner = this.MainWindow, DataContext = new ParamSetViewModel() };
            paramSetWindow.ShowDialog();
        }
        /// <summary>
        /// 改变点击方式
        /// </summary>
        /// <param name="ischecked"></param>
        private void ChangeClickType(bool? ischecked)
        {
            // Runs from the BtnClickTypeIsChecked setter, both for user clicks and for
            // ShowClickTypeToUI. Before block setup, or while common blocks are in use, it does
            // nothing. Otherwise null maps to None, true to DoubleClick and false to SingleClick,
            // and only a real change is applied, pushed to the blocks and saved. Example: with
            // DoubleClick stored, unchecking gives SingleClick, which differs, so it is saved; the
            // echo from ShowClickTypeToUI finds the same type and saves nothing.
            if (!CommonOperator.IsInitBlockSetting) //当下单测未初始化时禁止点击
            {
                return;
            }

            if (!BtnBlockTypeIsChecked) //当为常规报价块时，点击方式禁止点击
            {
                return;
            }
            EnumEntrustClickType clickType;
            if (!ischecked.HasValue)
            {
                clickType = EnumEntrustClickType.None;
            }
            else
            {
                if (ischecked.HasValue && ischecked.Value)
                {
                    clickType = EnumEntrustClickType.DoubleClick;
                }
                else
                {
                    clickType = EnumEntrustClickType.SingleClick;
                }
            }
            if (CommonOperator.EntrustClickType != clickType)
            {
                CommonOperator.EntrustClickType = clickType;//保存报单点击方式：双击挂单/单击挂单
                CommonOperator.ChangeBlockBindingEvent();
                ConfigureService.Set("EntrustClickType", Convert.ToInt32(CommonOperator.EntrustClickType).ToString());
                ConfigureService.Save();
            }
        }

        /// <summary>
        /// 切换报价块类型
        /// </summary>
        private void OnSwitchQuickOrderAction()
        {
            // Applies the block-type toggle, reading BtnBlockTypeIsChecked as the wanted state:
            // true means Quick, false means Common. Before block setup, it resets the toggle and
            // shows a message. Going from common to quick for the first time shows the setup
            // dialog, and cancelling that dialog resets the toggle. After that, the type and the
            // stored click type are applied and the blocks are told the style changed.
            try
            {
                if (!CommonOperator.IsInitBlockSetting) //未初始化时不许点击修改报价块方式
                {
                    ConfirmMessageBox.Show("请添加报价块,并设置报价块交易信息.");
                    BtnBlockTypeIsChecked = false;
                    return;
                }
                if (CommonOperator.BookOrderType == EnumEntrustBlockType.Common)
                {
                    // bool.Parse fails on any value other than true or false, which ends in the
                    // catch below and aborts the switch.
                    bool isFirstUserQuickBlock = bool.Parse(ConfigureService.Get("IsFirstUseQuickBlock"));
                    if (isFirstUserQuickBlock)
                    {
                        //增加：首次使用快捷报价块配置默认提示界面
                        EntrustBlockTypeSetWindow entrustBlockTypeSetWindow = new EntrustBlockTypeSetWindow();
                        entrustBlockTypeSetWindow.SetCommonButtonEnable();
                        bool? showResult = entrustBlockTypeSetWindow.ShowDialog();
                        if (showResult != null && showResult.Value == true)
                        {
                            // The dialog's choices are saved and the first-use flag is cleared, so
                            // this dialog appears only once.
                            CommonOperator.EntrustClickType = entrustBlockTypeSetWindow.ClickType;//保存报单点击方式：双击挂单/单击挂单
                            CommonOperator.BookOrderType = entrustBlockTypeSetWindow.BlockType;//保存报单类型：常规报单/快捷报单
                                                                                               //报价块方式
                            ConfigureService.Set("EntrustBlockType", Convert.ToInt32(CommonOperator.BookOrderType).ToString());

                            //报价方式
                            ConfigureService.Set("EntrustClickType", Convert.ToInt32(CommonOperator.EntrustClickType).ToString());

                            ConfigureService.Set("IsFirstUseQuickBlock", "false");
                            ConfigureService.Save();
                        }
                        else
                        {
                            BtnBlockTypeIsChecked = false;
                            return;
                        }
                    }
                }

                // The final type comes from the toggle and replaces the block type the dialog may
                // just have saved.
                if (BtnBlockTypeIsChecked == true)
                {
                    CommonOperator.BookOrderType = EnumEntrustBlockType.Quick;

                }
                else
                {
                    CommonOperator.BookOrderType = EnumEntrustBlockType.Common;
                }
                ConfigureService.Set("EntrustBlockType", Convert.ToInt32(CommonOperator.BookOrderType).ToString());
                ConfigureService.Save();

                //1)读取本地记录的点击方式，默认为双击挂单
                CommonOperator.EntrustClickType = ConfigureService.Get("EntrustClickType", "1").ParseEnum<EnumEntrustClickType>();
                ShowClickTypeToUI(CommonOperator.EntrustClickType);

                CommonOperator.RaiseBlockStyleChanged();//切换了方式
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "切换下单模式失败", true);
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void OnExportAction()
        {
            // Dispatches on the TabFilter key. viewModelObject must be the matching page's view
            // model, since a wrong cast gives null. Keys other than "1" to "5", including null, do
            // nothing.
            switch (TabFilter)
            {
                case "1":
                    (viewModelObject as CurrentEntrustViewModel).OnExportAction();
                    break;
                case "2":
                    (viewModelObject as CurrentHoldPositionViewModel).OnExportCommand();
                    break;
                case "3":
                    (viewModelObject as CurrentDealViewModel).OnExportCommand();
                    break;
                case "4":
                    (viewModelObject as ExpireTradeViewModel).OnExportCommand();
                    break;
                case "5":
                    (viewModelObject as FinancialPositionViewModel).OnExportCommand();
                    break;
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void OnPrintingAction()
        {
            // Printing covers only keys "2" to "4"; current orders and every other key do nothing.
            switch (TabFilter)
            {
                case "1":
                    //当前挂单页面，不能执行打印动作
                    break;
                case "2":
                    (viewModelObject as CurrentHoldPositionViewModel).OnPrintingCommand();
                    break;
                case "3":
                    (viewModelObject as CurrentDealViewModel).OnPrintingCommand();
                    break;
                case "4":
                    (viewModelObject as ExpireTradeViewModel).OnPrintingCommand();
                    break;
            }
        }

        /// <summary>
        /// 当选中行时，编辑菜单中的事件可使用
        /// </summary>
        /// <param name="paramValue"></param>
        private void ActiveEvent(string paramValue)
        {
            // Sets the edit buttons from the row selection in the grid named by paramValue. While
            // the cover panel is shown, every button is disabled. For "1" the current-order view
            // model decides each button. For "2" and "4" a selected row enables only closing, and
            // "2" also updates the row counter. Other values change nothing.
            if (CommonOperator.IsShowCoverPanel)
            {
                BtnCancleOrderIsEnable = false;
                BtnClosePositionIsEnable = false;
                BtnChangeOrderIsEnable = false;
                BtnCopyOrderIsEnable = false;
                BtnHangOrderIsEnable = false;
                return;
            }
            if (paramValue == "1") //当日挂单，选择数据行的时
            {
                CurrentEntrustViewModel currentEntrustVM = viewModelObject as CurrentEntrustViewModel;
                if (currentEntrustVM == null)
                {
                    return;
                }
                BtnClosePositionIsEnable = false;
                BtnCancleOrderIsEnable = currentEntrustVM.BtnCancleOrderIsEnable();
                BtnChangeOrderIsEnable = currentEntrustVM.BtnChangeOrderIsEnable();
                BtnCopyOrderIsEnable = currentEntrustVM.BtnCopyOrderIsEnable();
                // The hang check returns a code: "0" disables the button, "2" labels it 下单, and
                // any other code labels it 挂起. Example: "1" gives an enabled button reading 挂起.
                var resultCode = currentEntrustVM.BtnHangOrderIsEnable();
                BtnHangOrderIsEnable = resultCode == "0" ? false : true;
                if (resultCode == "2")
                {
                    this.HangOrderDisplay = "下单";
                }
                else
                {
                    this.HangOrderDisplay = "挂起";
                }
            }
            else if (paramValue == "2")//当前持仓
            {
                CurrentHoldPositionViewModel currentPositionVM = viewModelObject as CurrentHoldPositionViewModel;
                if (currentPositionVM?.SelectItem != null)
                {
                    this.BtnClosePositionIsEnable = true;
                    this.BtnCancleOrderIsEnable = false;
                    this.BtnChangeOrderIsEnable = false;
                    this.BtnCopyOrderIsEnable = false;
                    this.BtnHangOrderIsEnable = false;
                    // Example: QueryNum 12 shows 共12条; 0 clears the counter.
                    int num = currentPositionVM.QueryNum;
                    if (num != 0)
                    {
                        CurrentEntrustNum = "共" + num.ToString() + "条";
                    }
                    else
                    {
                        CurrentEntrustNum = "";
                    }
                }
            }
            else if (paramValue == "4")//七日到期
            {
                var vm = viewModelObject as ExpireTradeViewModel;
                if (vm?.SelectItem != null)
                {
                    this.BtnCancleOrderIsEnable = false;
                    this.BtnClosePositionIsEnable = true;
                    this.BtnChangeOrderIsEnable = false;
                    this.BtnCopyOrderIsEnable = false;
                    this.BtnHangOrderIsEnable = false;
                }
            }
        }

        #region 更换视图

        /// <summary>账户总览
        /// (交易界面中点击了账户总览上的"明细"按钮)
        /// </summary>
        private void OnCapitalDetailAction(Button button)
        {
            // Shows the capital detail page and hides the button that arrives as the command
            // parameter. The page is built once around the shared CurrentCapitalDetailViewModel
            // and reused later, with a refresh on reuse. TabFilter keeps its previous value, so
            // the tab-keyed commands still follow the earlier tab.
            try
            {
                if (button != null)
                {
                    button.Visibility = Visibility.Collapsed;
                }
                var page = _pagesCache.FirstOrDefault(item => item is CapitalDetailPage);
                if (page == null)
                {
                    if (CurrentCapitalDetailViewModel == null)
                    {
                        CurrentCapitalDetailViewModel = new CapitalDetailViewModel(new CapitalDetailBllService());
                    }
                    viewModelObject = CurrentCapitalDetailViewModel;
                    var tempObj = new CapitalDetailPage {DataContext = viewModelObject };
                    _pagesCache.Add(tempObj);
                    KLineOrMessageControlContent = tempObj;
                }
                else
                {
                    KLineOrMessageControlContent = page;
                    var model = page.DataContext as CapitalDetailViewModel;
                    this.viewModelObject = model;
                    model.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("查看明细请求失败" + ex);
            }
        }


        /// <summary>当日挂单
        /// (用户点击左侧导航菜单时触发)
        /// </summary>
        private void CurrentEntrustAction()
        {
            // Shows current orders under key "1". The first visit builds the alert-line filter,
            // the view model and the page, registers it with PageSubscribeHelper, and hooks the
            // trader-name and row-count events. Later visits reuse the cached page and refresh it
            // for the selected trader. Every visit marks the page active. The search text is
            // cleared while viewModelObject still points at the previous page, so leaving the
            // holdings tab also clears its search text.
            try
            {
                TabFilter = "1";
                TextFuzzySearch = string.Empty;
                var page = _pagesCache.FirstOrDefault(item => item is CurrentEntrustPage);
                if (page == null)
                {
                    LcscdList.Clear();

                    // The first filter entry is 全部 with a null ParVal, and it becomes the
                    // selection, so LcscdChangedAction sends a null ParVal until another line is
                    // chosen.
                    this.SelectedLcscd = new Param
                    {
                        ParVal = null,
                        ParmNm = "全部"
                    };

                    LcscdList.Add(SelectedLcscd);

                    var paramLst = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId("103791"));
                    if (paramLst != null && paramLst.Count > 0)
                    {
                        foreach (var item in paramLst)
                        {
                            // Only parameters whose ParVal is one of these codes are offered, in
                            // the order ParamHandler returns them.
                            if (item.ParVal == "091072" || item.ParVal == "097010" || item.ParVal == "171022"
                                 || item.ParVal == "091073" || item.ParVal == "171023" || item.ParVal == "091011"
                                 || item.ParVal == "171024" || item.ParVal == "171029"
                            )
                            {
                                LcscdList.Add(item);   //需求方要求的告警线
                            }
                        }
                    }

                    viewModelObject = new CurrentEntrustViewModel(new CurrentEntrustBllService());
                    CurrentEntrustPage tempCurrentEntrustPage = new CurrentEntrustPage { DataContext = viewModelObject };
                    _pagesCache.Add(tempCurrentEntrustPage);
                    KLineOrMessageControlContent = tempCurrentEntrustPage;
                    // Registered under the same key that is later passed to SetPageActive, then
                    // subscribed.
                    PageSubscribeHelper.Add("CurrentEntrustPage", viewModelObject as IPageSubscribe);

                    PageSubscribeHelper.Subscribe(viewModelObject as IPageSubscribe);

                    CommonOperator.OnUpdateTrdrNmListEvent += CommonOperator_OnUpdateTrdrNmListEvent;
                    // Runs on each Loaded of the page. It registers the grid with
                    // DataGridLayoutHelper under the key FormLayoutAction also uses, and copies
                    // the view model's trader names when this view model's TrdrNmList is
                    // non-empty.
                    tempCurrentEntrustPage.Loaded += (sender, e) =>
                    {
                        var grid = tempCurrentEntrustPage.BondDataGird;
                        Velritor.Frame.Helper.DataGridLayoutHelper.Instacne.SetDataGrid("CurrentEntrustPage", grid);
                        if (tempCurrentEntrustPage.DataContext != null && tempCurrentEntrustPage.DataContext is CurrentEntrustViewModel)
                        {
                            var vm = tempCurrentEntrustPage.DataContext as CurrentEntrustViewModel;
                            if (vm != null && vm.TrdrNmList != null && TrdrNmList.Count > 0)
                            {
                                TrdrNmList = new ObservableCollection<string>(vm.TrdrNmList.ToList());
                            }
                        }
                    };
                    //加载前
                    (viewModelObject as CurrentEntrustViewModel).TotalDtSourceCountEvent += CurrentEntrustTotalDtSourceCountEvent;
                }
                else
                {
                    KLineOrMessageControlContent = page;
                    var viewModel = (page.DataContext as CurrentEntrustViewModel);
                    viewModelObject = viewModel;
                    viewModel.RefreshBySelectedTrdrNm(SelectedTrdrNm);
                }

                PageSubscribeHelper.SetPageActive("CurrentEntrustPage");
            }
            catch (Exception ex)
            {
                LogHelper.Error("当日挂单查询请求失败" + ex);
            }
        }
        /// <summary>
        /// Updates the counter only while current orders are shown, so a count from that page does
        /// not overwrite another tab's counter. Example: 30 shows 共30条, and 0 clears it.
        /// </summary>
        private void CurrentEntrustTotalDtSourceCountEvent(int totalNum)
        {
            if (viewModelObject != null && viewModelObject is CurrentEntrustViewModel)
            {
                if (totalNum != 0)
                {
                    CurrentEntrustNum = "共" + totalNum.ToString() + "条";
                }
                else
                {
                    CurrentEntrustNum = "";
                }
            }
        }

        /// <summary>当前持仓
        ///(用户点击左侧导航菜单时触发)
        /// <summary>
        private void CurrentHoldPositionAction()
        {
            // Shows holdings under key "2", with closing disabled until ActiveEvent sees a
            // selected row. A reused page gets its own search text back and is refreshed. The row
            // counter is rebuilt from the grid each time the page loads.
            try
            {
                TabFilter = "2";
                BtnClosePositionIsEnable = false; //默认进来是不可以平仓的
                TextFuzzySearch = string.Empty;
                var page = _pagesCache.FirstOrDefault(item => item is CurrentHoldPositionPage);
                if (page == null)
                {
                    viewModelObject = new CurrentHoldPositionViewModel(new CurrentHoldPositionBllService());
                    CurrentHoldPositionPage tempCurrentHoldPositionPage = new CurrentHoldPositionPage { DataContext = viewModelObject };
                    _pagesCache.Add(tempCurrentHoldPositionPage);
                    KLineOrMessageControlContent = tempCurrentHoldPositionPage;
                    tempCurrentHoldPositionPage.Loaded += (sender, e) =>
                    {
                        var grid = tempCurrentHoldPositionPage.Sts_DbClkHoldPositionList;
                        Velritor.Frame.Helper.DataGridLayoutHelper.Instacne.SetDataGrid("CurrentHoldPositionPage", grid);
                        CurrentEntrustNum = "";
                        if (grid != null)
                        {
                            var itemCount = grid.Items.Count;
                            if (itemCount != 0)
                            {
                                CurrentEntrustNum = "共" + itemCount.ToString() + "条";
                            }
                        }
                    };
                }
                else
                {
                    KLineOrMessageControlContent = page;
                    var model = page.DataContext as CurrentHoldPositionViewModel;
                    this.viewModelObject = model;
                    // Restoring the text also writes it back to the model through the
                    // TextFuzzySearch setter, since viewModelObject is now this model. When coming
                    // from the holdings tab itself, the clear above has already emptied the
                    // model's text.
                    TextFuzzySearch = model.TextFuzzySearch;
                    model.Refresh(null, "0");
                }
                PageSubscribeHelper.SetPageActive("CurrentHoldPositionPage");
            }
            catch (Exception ex)
            {
                LogHelper.Error("当前持仓请求失败" + ex);
            }
        }

        /// <summary>当日成交
        /// (用户点击左侧导航菜单时触发)
        /// <summary>
        private void CurrentDealAction()
        {
            // Shows the day's deals under key "3". On the first visit, the view model's
            // trader-name updates fill CurrentDealTrdrNmList and select a default name, and
            // choosing a name filters the data; both handlers stay attached as long as the page is
            // cached. Later visits refresh the cached page.
            try
            {
                TabFilter = "3";
                TextFuzzySearch = string.Empty;
                var page = _pagesCache.FirstOrDefault(item => item is CurrentDealPage);
                if (page == null)
                {
                    viewModelObject = new CurrentDealViewModel(new CurrentDealBllService());
                    CurrentDealPage tempCurrentDealPage = new CurrentDealPage { DataContext = viewModelObject };
                    _pagesCache.Add(tempCurrentDealPage);
                    KLineOrMessageControlContent = tempCurrentDealPage;

                    PageSubscribeHelper.Add("CurrentDealPage", viewModelObject as IPageSubscribe);
                    PageSubscribeHelper.Subscribe(viewModelObject as IPageSubscribe);
                    (viewModelObject as CurrentDealViewModel).OnUpdateTrdrNmListEvent += (par) =>
                    {
                        CurrentDealTrdrNmList = par;
                        if (SelectedCurrentDealTrdrNm == null)
                        {
                            if (TrdrNmList != null && TrdrNmList.Count > 0)
                            {
                                SelectedCurrentDealTrdrNm = TrdrNmList[0];
                            }
                        }
                    };
                    // The handler reads viewModelObject when it fires, so a name chosen while
                    // another tab is shown does not filter the deals.
                    OnChangedSelectedCurrentDealTrdrNmEvent += (str) =>
                    {
                        if ((viewModelObject as CurrentDealViewModel) != null)
                        {
                            (viewModelObject as CurrentDealViewModel).FiltrateDataByTrdrNm(str);
                        }
                    };
                    tempCurrentDealPage.Loaded += (sender, e) =>
                      {
                          var grid = tempCurrentDealPage.BondDataGird;
                          Velritor.Frame.Helper.DataGridLayoutHelper.Instacne.SetDataGrid("CurrentDealPage", grid);
                          CurrentEntrustNum = "";
                          if (grid != null)
                          {
                              var itemCount = grid.Items.Count;
                              if (itemCount != 0)
                              {
                                  CurrentEntrustNum = "共" + itemCount.ToString() + "条";
                              }
                          }
                          if (tempCurrentDealPage.DataContext != null && tempCurrentDealPage.DataContext is CurrentDealViewModel)
                          {
                              var vm = tempCurrentDealPage.DataContext as CurrentDealViewModel;
                              if (vm != null && vm._TrdrNmList != null)
                              {
                                  TrdrNmList = new ObservableCollection<string>(vm._TrdrNmList.ToList());
                              }
                          }
                      };
                }
                else
                {
                    KLineOrMessageControlContent = page;
                    var model = page.DataContext as CurrentDealViewModel;
                    this.viewModelObject = model;
                    model.Refresh(null, "0");
                }
                PageSubscribeHelper.SetPageActive("CurrentDealPage");
            }
            catch (Exception ex)
            {
                LogHelper.Error("当日成交请求失败" + ex);
            }
        }

        /// <summary>七日到期交易
        /// (用户点击左侧导航菜单时触发)
        /// <summary>
        private void ExpireTradeAction()
        {
            // Seven-day expiring trades under key "4", wired like the deals tab. Trader-name
            // updates fill ExpireTradeTrdrNmList, a chosen name filters through
            // FiltrateDataByTrdrNm only while this tab is shown, and later visits refresh the
            // cached page.
            try
            {
                //要将这所有的界面缓存起来
                TabFilter = "4";
                BtnClosePositionIsEnable = false; //默认进来是不可以平仓的
                TextFuzzySearch = string.Empty;
                var page = _pagesCache.FirstOrDefault(item => item is ExpireTradePage);
                if (page == null)
                {
                    viewModelObject = new ExpireTradeViewModel(new ExpireTradeBllService());
                    ExpireTradePage tempExpireTradePage = new ExpireTradePage { DataContext = viewModelObject };
                    _pagesCache.Add(tempExpireTradePage);
                    KLineOrMessageControlContent = tempExpireTradePage;

                    PageSubscribeHelper.Add("ExpireTradePage", viewModelObject as IPageSubscribe);
                    PageSubscribeHelper.Subscribe(viewModelObject as IPageSubscribe);
                    (viewModelObject as ExpireTradeViewModel).OnUpdateTrdrNmListEvent += (par) =>
                    {
                        ExpireTradeTrdrNmList = par;
                        if (SelectedExpireTradeTrdrNm == null)
                        {
                            if (TrdrNmList != null && TrdrNmList.Count > 0)
                            {
                                SelectedExpireTradeTrdrNm = TrdrNmList[0];
                            }
                        }
                    };
                    OnChangedSelectedExpireTradeTrdrNmEvent += (str) =>
                    {
                        if ((viewModelObject as ExpireTradeViewModel) != null)
                        {
                            (viewModelObject as ExpireTradeViewModel).FiltrateDataByTrdrNm(str);
                        }
                    };
                    tempExpireTradePage.Loaded += (sender, e) =>
                      {
                          var grid = tempExpireTradePage.BondDataGird;
                          Velritor.Frame.Helper.DataGridLayoutHelper.Instacne.SetDataGrid("ExpireTradePage", grid);
                          CurrentEntrustNum = "";
                          if (grid != null)
                          {
                              var itemCount = grid.Items.Count;
                              if (itemCount != 0)
                              {
                                  CurrentEntrustNum = "共" + itemCount.ToString() + "条";
                              }
                          }
                          if (tempExpireTradePage.DataContext != null && tempExpireTradePage.DataContext is ExpireTradeViewModel)
                          {
                              var vm = tempExpireTradePage.DataContext as ExpireTradeViewModel;
                              if (vm != null && vm._TrdrNmList != null)
                              {
                                  TrdrNmList = new ObservableCollection<string>(vm._TrdrNmList.ToList());
                              }
                          }
                      };
                }
                else
                {
                    KLineOrMessageControlContent = page;
                    var model = page.DataContext as ExpireTradeViewModel;
                    this.viewModelObject = model;
                    model.Refresh(null, "0");
                }
                PageSubscribeHelper.SetPageActive("ExpireTradePage");
            }
            catch (Exception ex)
            {
                LogHelper.Error("七日到期交易请求失败" + ex);
            }
        }

        /// <summary>
        /// Zero leaves the counter as it is, unlike the other counter updates, which clear it.
        /// </summary>
        private void SetCurrentEntrustNum(int num)
        {
            if (num != 0)
            {
                CurrentEntrustNum = "共" + num.ToString() + "条";
            }
        }

        /// <summary>资金详情
        /// (用户点击左侧导航菜单时触发)
        /// <summary>
        private void FinancialPositionAction()
        {
            // Funds under key "5". Unlike the other tabs, it neither clears the search text nor
            // marks a page active with PageSubscribeHelper. While it is shown, the polling loop
            // refreshes it through RefreshCapital.
            try
            {
                TabFilter = "5";
                //要将这所有的界面缓存起来
                var page = _pagesCache.FirstOrDefault(item => item is FinancialPositionPage);
                if (page == null)
                {
                    viewModelObject = new FinancialPositionViewModel(new FinancialPositionBllService());
                    FinancialPositionPage tempFinancialPositionPage = new FinancialPositionPage { DataContext = viewModelObject };
                    _pagesCache.Add(tempFinancialPositionPage);
                    KLineOrMessageControlContent = tempFinancialPositionPage;
                }
                else
                {
                    KLineOrMessageControlContent = page;
                    var model = page.DataContext as FinancialPositionViewModel;
                    this.viewModelObject = model;
                    model.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("资金详情请求失败" + ex);
            }
        }
        /// <summary>
        /// Replaces the trader list with the one raised through CommonOperator and selects its
        /// first name only when nothing is selected yet. That selection goes through
        /// SelectedTrdrNm, which passes it on to CommonOperator.ChangedCombox.
        /// </summary>
        private void CommonOperator_OnUpdateTrdrNmListEvent(ObservableCollection<string> list)
        {
            TrdrNmList = list;
            if (SelectedTrdrNm == null)
            {
                SelectedTrdrNm = TrdrNmList[0];
            }
        }

        #endregion

        #region 定义交易模型和交易页面及视图关系
        /// <summary>
        /// 初始化定义交易模型和交易页面及视图关系
        /// </summary>
        private void InitQtnPageInfo()
        {

        }
        #endregion

        #region 交易成交的页面操作等命令

        /// <summary>
        /// 用户控件的边距
        /// </summary>
        public Thickness OrderControlMargin
        {
            get
            {
                return _orderControlMargin;
            }
        }

        /// <summary>
        /// 美元/离岸人民币(中间汇率)
        /// </summary>
        public string SpotExRt
        {
            get
            {
                return spotExRt;
            }

            set
            {
                // Set raises PropertyChanged only when the value differs; the bound properties
                // below follow the same pattern.
                Set(() => SpotExRt, ref spotExRt, value);
            }
        }

        /// <summary>
        /// 美元/离岸人民币(中间汇率)可视化
        /// </summary>
        public Visibility SpotExRtVisibility
        {
            get
            {
                return spotExRtVisibility;
            }

            set
            {
                Set(() => SpotExRtVisibility, ref spotExRtVisibility, value);
            }
        }

        /// <summary>
        /// 视图显示的内容
        /// </summary>
        private FrameworkElement kLineOrMessageControlContent;
        /// <summary>
        /// Element shown in the switchable content area; every page placed here comes from
        /// _pagesCache. RefreshCapital and OnAfterEntrustRefreshData decide what to refresh by
        /// looking at it.
        /// </summary>
        public FrameworkElement KLineOrMessageControlContent
        {
            get
            {
                return kLineOrMessageControlContent;
            }

            set
            {
                Set(() => this.KLineOrMessageControlContent, ref kLineOrMessageControlContent, value);
            }
        }

        /// <summary>
        /// 按告警线查询集合
        /// </summary>
        public ObservableCollection<Param> LcscdList
        {
            get
            {
                return lcscdList;
            }

            set
            {
                Set(() => LcscdList, ref lcscdList, value);
            }
        }

        /// <summary>
        /// 选中的各项告警线的值
        /// </summary>
        private Param selectedLcscd;
        public Param SelectedLcscd
        {
            get
            {
                return selectedLcscd;
            }

            set
            {
                Set(() => SelectedLcscd, ref selectedLcscd, value);
            }
        }

        /// <summary>
        /// 交易员名称集合
        /// </summary>
        public ObservableCollection<string> TrdrNmList
        {
            get
            {
                return trdrNmList;
            }

            set
            {
                Set(() => TrdrNmList, ref trdrNmList, value);
            }
        }

        /// <summary>
        /// 当前挂单总计笔数
        /// </summary>
        private string currentEntrustNum;
        public string CurrentEntrustNum
        {
            get { return currentEntrustNum; }
            set { Set(() => CurrentEntrustNum, ref currentEntrustNum, value); }
        }

        /// <summary>
        /// 选中的交易员名称
        /// </summary>
        private string selectedTrdrNm;
        public string SelectedTrdrNm
        {
            get { return selectedTrdrNm; }
            set
            {
                Set(() => SelectedTrdrNm, ref selectedTrdrNm, value);
                // ChangedCombox runs on every set, even when Set found no change.
                CommonOperator.ChangedCombox(SelectedTrdrNm);
            }
        }

        /// <summary>
        /// 报价块单元
        /// </summary>
        public ObservableCollection<FrameworkElement> AllOrderControls
        {
            get
            {
                return allOrderControls;
            }

            set
            {
                Set(() => AllOrderControls, ref allOrderControls, value);
            }
        }

        /// <summary>
        /// 报价块列数
        /// </summary>
        public int UniformGridColumns
        {
            get { return uniformGridColumns; }
            // Column count for the block grid, 4 by default; nothing in this class changes it.
            set { Set(() => this.UniformGridColumns, ref uniformGridColumns, value); }
        } 

        /// <summary>
        /// 当前显示的资金详情明细页面视图模型
        /// </summary>
        private CapitalDetailViewModel currentCapitalDetailViewModel;
        public CapitalDetailViewModel CurrentCapitalDetailViewModel
        {
            get { return currentCapitalDetailViewModel; }
            set { Set(() => CurrentCapitalDetailViewModel, ref currentCapitalDetailViewModel, value); }
        }

        #region 资金信息字段
        /// <summary>
        /// 风险权_比例  <=  <风险度_比例>
        /// </summary>
        private string rskWgtVal;
        public string RskWgtVal
        {
            get { return rskWgtVal; }
            // Filled by SetCapitalInfo with two decimals and a percent sign; stays null until the
            // first reply that carries a ratio.
            set { Set(() => RskWgtVal, ref rskWgtVal, value); }
        }

        /// <summary>
        /// 风险度值颜色：超过100变红，否则黑色
        /// </summary>
        public string RskWgtValForeground
        {
            get { return rskWgtValForeground; }
            set { Set(() => RskWgtValForeground, ref rskWgtValForeground, value); }
        }
        #endregion

        /// <summary>tab页面标识(1_当日挂单/2_当前持仓/3_当日成交/4_七日到期交易/5_资金详情/null_其他标签页)
        /// </summary>
        private string tabFilter;
        public string TabFilter
        {
            get { return tabFilter; }
            // Tab key "1" to "5", set by the navigation actions. The export, print, search, layout
            // and close-position commands switch on it. The K-line and capital detail views leave
            // it unchanged.
            set { Set(() => TabFilter, ref tabFilter, value); }
        }


        /// <summary>右键菜单与工具栏共用
        /// (单选时显示,多选时player隐藏<与挂单操作列可用性一致[持仓用不同的逻辑]>)
        /// 挂单操作：  当日挂单(选中行时,进入页面默认不可用) 平仓
        /// </summary>
        private bool _BtnClosePositionIsEnable;
        /// <summary>
        /// This and the following button flags are set by ActiveEvent from the current selection.
        /// The holdings and expiring tabs also clear the closing flag on entry.
        /// </summary>
        public bool BtnClosePositionIsEnable
        {
            get { return _BtnClosePositionIsEnable; }
            set { Set(() => BtnClosePositionIsEnable, ref _BtnClosePositionIsEnable, value); }
        }

        /// <summary>右键菜单与工具栏共用
        /// (单选时显示,多选时player隐藏<与平仓列可用性一致>)
        /// 挂单操作：  撤单 当日挂单(当挂单列不为空时可用)
        /// </summary>
        private bool btnCancleOrderIsEnable;
        public bool BtnCancleOrderIsEnable
        {
            get { return btnCancleOrderIsEnable; }
            set { Set(() => BtnCancleOrderIsEnable, ref btnCancleOrderIsEnable, value); }
        }

        /// <summary>右键菜单与工具栏共用
        /// (单选时显示,多选时player隐藏,包含已撤销、已成交的挂单)
        /// 挂单操作：   当日挂单(选中行,不包含已撤销、已成交的挂单,否则进入页面默认可用)
        /// </summary>
        private bool btnChangeOrderIsEnable;
        public bool BtnChangeOrderIsEnable
        {
            get { return btnChangeOrderIsEnable; }
            set { Set(() => BtnChangeOrderIsEnable, ref btnChangeOrderIsEnable, value); }
        }

        /// <summary>右键菜单与工具栏共用
        /// (单选时显示,任意可选状态)
        /// 挂单操作：   当日挂单(选中行,进入页面默认可用)
        /// </summary>
        private bool btnCopyOrderIsEnable;
        public bool BtnCopyOrderIsEnable
        {
            get { return btnCopyOrderIsEnable; }
            set { Set(() => BtnCopyOrderIsEnable, ref btnCopyOrderIsEnable, value); }
        }

        /// <summary>右键菜单与工具栏共用
        /// (单选时显示,任意可选状态)
        /// 挂单操作：   当至挂单(选中行,包含已撤销的挂单,显示"挂起",否则显示"下单",进入页面默认可用)
        /// </summary>
        private bool btnHangOrderIsEnable;
        public bool BtnHangOrderIsEnable
        {
            get { return btnHangOrderIsEnable; }
            set { Set(() => BtnHangOrderIsEnable, ref btnHangOrderIsEnable, value); }
        }

        /// <summary>
        /// 当前显示在交易页面的资金信息_<账户总览>
        /// </summary>
        private string m_assuredTotal;
        /// <summary>
        /// Text built by SetCapitalInfo with the 元 suffix; it stays null until the first reply with
        /// that amount. The other fund text properties below work the same way.
        /// </summary>
        public string AssuredTotal
        {
            get { return m_assuredTotal; }
            set { Set(() => AssuredTotal, ref m_assuredTotal, value); }
        }

        /// <summary>
        /// 当前显示在交易页面的资金信息_<可用额度>
        /// </summary>
        private string m_availableCapital;
        public string AvailableCapital
        {
            get { return m_availableCapital; }
            set { Set(() => AvailableCapital, ref m_availableCapital, value); }
        }

        /// <summary>
        /// 当前显示在交易页面的资金信息_<可转让权力>
        /// </summary>
        private string m_availableCapitalRights;
        public string AvailableCapitalRights
        {
            get { return m_availableCapitalRights; }
            set { Set(() => AvailableCapitalRights, ref m_availableCapitalRights, value); }
        }

        /// <summary>
        /// 当前显示在交易页面的资金信息_<可提取金额>
        /// </summary>
        private string m_extractCapital;
        public string ExtractCapital
        {
            get { return m_extractCapital; }
            set { Set(() => ExtractCapital, ref m_extractCapital, value); }
        }

        /// <summary>
        /// 当前显示在交易页面的资金信息_<浮动盈亏>
        /// </summary>
        private string m_floatCapital;
        public string FloatCapital
        {
            get { return m_floatCapital; }
            set { Set(() => FloatCapital, ref m_floatCapital, value); }
        }

        /// <summary>
        /// 类型【true表示快捷报价块，false表示报价块类型】:初始化默认为false
        /// </summary>
        private bool btnBlockTypeIsChecked;
        public bool BtnBlockTypeIsChecked
        {
            get { return btnBlockTypeIsChecked; }
            set { Set(() => BtnBlockTypeIsChecked, ref btnBlockTypeIsChecked, value); }
        }
        /// <summary>
        /// 点击方式【true双击快捷报单方式，false表示单击寻价方式】：默认双击快捷报单方式
        /// </summary>
        private bool? btnClickTypeIsChecked;
        public bool? BtnClickTypeIsChecked
        {
            get { return btnClickTypeIsChecked; }
            set
            {
                // ChangeClickType runs after every set, including when ShowClickTypeToUI writes
                // the value, and decides itself whether anything must be saved.
                Set(() => BtnClickTypeIsChecked, ref btnClickTypeIsChecked, value);
                ChangeClickType(BtnClickTypeIsChecked);
            }
        }

        /// <summary>
        /// K线图页面切换按钮
        /// </summary>
        private bool kLineIsChecked;
        public bool KLineIsChecked
        {
            get { return kLineIsChecked; }
            set
            {
                // Only checking the box switches the content to the K-line page; unchecking leaves
                // the content as it is.
                this.Set(() => KLineIsChecked, ref kLineIsChecked, value);
                if (KLineIsChecked)
                {
                    ChangeMessageToKLinePage();
                }
            }
        }

        /// <summary>
        /// 模糊查询条件(受查询按钮控制)
        /// </summary>
        private string textFuzzySearch;
        public string TextFuzzySearch
        {
            get { return textFuzzySearch; }
            set
            {
                // Only the holdings view model receives the text here; other tabs get it when
                // FuzzySearchAction runs.
                Set(() => TextFuzzySearch, ref textFuzzySearch, value);
                if (viewModelObject != null)
                {
                    if (viewModelObject is CurrentHoldPositionViewModel)
                    {
                        (viewModelObject as CurrentHoldPositionViewModel).TextFuzzySearch = this.TextFuzzySearch;
                    }
                }
            }
        }

        /// <summary>当日成交->对手方
        /// </summary>
        public ObservableCollection<string> CurrentDealTrdrNmList
        {
            get
            {
                return _CurrentDealTrdrNmList;
            }

            set
            {
                Set(() => CurrentDealTrdrNmList, ref _CurrentDealTrdrNmList, value);
            }
        }
        public delegate void ChangedSelectedCurrentDealTrdrNmEventHandler(string selectedValue);
        public event ChangedSelectedCurrentDealTrdrNmEventHandler OnChangedSelectedCurrentDealTrdrNmEvent;
        /// <summary>当日成交->对手方_：选中的对手方
        /// </summary>
        private string _SelectedCurrentDealTrdrNm;
        public string SelectedCurrentDealTrdrNm
        {
            get { return _SelectedCurrentDealTrdrNm; }
            set
            {
                // The event runs the deal filter before QueryNum is read, so whatever the filter
                // changes is in place for the counter. Example: QueryNum 5 shows 共5条.
                Set(() => SelectedCurrentDealTrdrNm, ref _SelectedCurrentDealTrdrNm, value);
                OnChangedSelectedCurrentDealTrdrNmEvent?.Invoke(SelectedCurrentDealTrdrNm);
                if (viewModelObject != null)
                {
                    if (viewModelObject is CurrentDealViewModel)
                    {
                        var num = (viewModelObject as CurrentDealViewModel)?.QueryNum;
                        if (num != 0 || num == null)
                        {
                            CurrentEntrustNum = "共" + num.ToString() + "条";
                        }
                        else
                        {
                            CurrentEntrustNum = "";
                        }
                    }
                }
            }
        }

        /// <summary>七日到期交易->对手方
        /// </summary>
        public ObservableCollection<string> ExpireTradeTrdrNmList
        {
            get
            {
                return expireTradeTrdrNmList;
            }

            set
            {
                Set(() => ExpireTradeTrdrNmList, ref expireTradeTrdrNmList, value);
            }
        }
        public delegate void ChangedSelectedExpireTradeTrdrNmEventHandler(string selectedValue);
        public event ChangedSelectedExpireTradeTrdrNmEventHandler OnChangedSelectedExpireTradeTrdrNmEvent;
        /// <summary>七日到期交易->对手方_：选中的对手方
        /// </summary>
        private string _SelectedExpireTradeTrdrNm;
        public string SelectedExpireTradeTrdrNm
        {
            get { return _SelectedExpireTradeTrdrNm; }
            set
            {
                // Same order as the deals selection: filter through the event first, then rebuild
                // the counter from QueryNum.
                Set(() => SelectedExpireTradeTrdrNm, ref _SelectedExpireTradeTrdrNm, value);
                OnChangedSelectedExpireTradeTrdrNmEvent?.Invoke(SelectedExpireTradeTrdrNm);
                if (viewModelObject != null)
                {
                    if (viewModelObject is ExpireTradeViewModel)
                    {
                        var num = (viewModelObject as ExpireTradeViewModel)?.QueryNum;
                        if (num != 0 || num == null)
                        {
                            CurrentEntrustNum = "共" + num.ToString() + "条";
                        }
                        else
                        {
                            CurrentEntrustNum = "";
                        }
                    }
                }
            }
        }


        /// <summary>当至挂单(挂起/下单)按钮
        /// (当选中的挂单列表中有"已挂起"的挂单时,默认显示"挂起"挂单按钮)
        /// </summary>
        private string hangOrderDisplay;
        public string HangOrderDisplay
        {
            get { return hangOrderDisplay; }
            // Label for the hang button, set by ActiveEvent from the hang check's code.
            set { Set(() => HangOrderDisplay, ref hangOrderDisplay, value); }
        }
        #endregion

        #region PageCommand命令

        /// <summary>风险提示
        /// </summary>
        private ICommand riskWarningCommand;
        public ICommand RiskWarningCommand
        {
            get
            {
                return riskWarningCommand ?? (riskWarningCommand = new RelayCommand(RiskWarningAction));
            }
        }

        /// <summary>导航菜单"当日挂单"
        /// </summary>
        private ICommand currentEntrustCommand;
        public ICommand CurrentEntrustCommand
        {
            get
            {
                return currentEntrustCommand ?? (currentEntrustCommand = new RelayCommand(CurrentEntrustAction));
            }
        }

        /// <summary>导航菜单"当前持仓"
        /// </summary>
        private ICommand currentHoldPositionCommand;
        public ICommand CurrentHoldPositionCommand
        {
            get
            {
                return currentHoldPositionCommand ?? (currentHoldPositionCommand = new RelayCommand(CurrentHoldPositionAction));
            }
        }

        /// <summary>导航菜单"当日成交"
        /// </summary>
        private ICommand currentDealCommand;
        public ICommand CurrentDealCommand
        {
            get
            {
                return currentDealCommand ?? (currentDealCommand = new RelayCommand(CurrentDealAction));
            }
        }

        /// <summary>导航菜单"七日到期交易"
        /// </summary>
        private ICommand expireTradeCommand;
        public ICommand ExpireTradeCommand
        {
            get
            {
                return expireTradeCommand ?? (expireTradeCommand = new RelayCommand(ExpireTradeAction));
            }
        }

        /// <summary>导航菜单"资金详情"
        /// </summary>
        private ICommand financialPositionCommand;
        public ICommand FinancialPositionCommand
        {
            get
            {
                return financialPositionCommand ?? (financialPositionCommand = new RelayCommand(FinancialPositionAction));
            }
        }

        /// <summary>
        /// 账户总览上的明细按钮
        /// </summary>
        private ICommand capitalDetailCommand;
        public ICommand CapitalDetailCommand
        {
            get
            {
                // The generic command hands its parameter to OnCapitalDetailAction as a Button,
                // which is hidden there; a null parameter is allowed.
                return capitalDetailCommand ?? (capitalDetailCommand = new RelayCommand<Button>(OnCapitalDetailAction));
            }
        }

        #region 挂单操作
        /// <summary>挂单操作_修改
        /// </summary>
        private ICommand changeOrderCommand;
        public ICommand ChangeOrderCommand
        {
            get
            {
                return changeOrderCommand ?? (changeOrderCommand = new RelayCommand(OnChangeOrderAction));
            }
        }

        /// <summary>挂单操作_撤销
        /// </summary>
        private ICommand cancleOrderCommand;
        public ICommand CancleOrderCommand
        {
            get
            {
                return cancleOrderCommand ?? (cancleOrderCommand = new RelayCommand(OnCancleOrderAction));
            }
        }

        /// <summary>挂单操作_复制
        /// </summary>
        private ICommand copyOrderCommand;
        public ICommand CopyOrderCommand
        {
            get
            {
                return copyOrderCommand ?? (copyOrderCommand = new RelayCommand(OnCopyeOrderAction));
            }
        }

        /// <summary>挂单_挂起
        /// </summary>
        private ICommand hangOrderCommand;
        public ICommand HangOrderCommand
        {
            get
            {
                return hangOrderCommand ?? (hangOrderCommand = new RelayCommand(OnHangOrderAction));
            }
        }
        #endregion

        /// <summary>持仓操作_平仓
        /// </summary>
        private ICommand closePositionCommand;
        public ICommand ClosePositionCommand
        {
            get
            {
                return closePositionCommand ?? (closePositionCommand = new RelayCommand(OnClosePositionAction));
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get
            {
                return exportCommand ?? (exportCommand = new RelayCommand(OnExportAction));
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        private ICommand printingCommand;
        public ICommand PrintingCommand
        {
            get
            {
                return printingCommand ?? (printingCommand = new RelayCommand(OnPrintingAction));
            }
        }

        /// <summary>
        /// 切换下单条
        /// </summary>
        private ICommand switchQuickOrderCommand;
        public ICommand SwitchQuickOrderCommand
        {
            get
            {
                return switchQuickOrderCommand ?? (switchQuickOrderCommand = new RelayCommand(OnSwitchQuickOrderAction));
            }
        }
        /// <summary>
        /// 用户控件的宽度
        /// </summary>
        private double _currentOrderWidth;

        /// <summary>
        /// Raises no change notification. CreatOrderControl reads it only when a block is made, so
        /// a new value affects later blocks only.
        /// </summary>
        public double CurrentOrderWidth
        {
            get { return _currentOrderWidth; }
            set { _currentOrderWidth = value; }
        }

        /// <summary>
        /// 表格布局
        /// </summary>
        private ICommand formLayoutCommand;
        public ICommand FormLayoutCommand
        {
            get
            {
                return formLayoutCommand ?? (formLayoutCommand = new RelayCommand(FormLayoutAction));
            }
        }

        /// <summary>
        /// Opens the column-layout window for the grid on the current tab. The first DataGrid found
        /// in the shown content is passed with the page key the tab's Loaded handler registered, so
        /// both work on the same layout. Key "5", null or any other key returns without a window.
        /// </summary>
        public void FormLayoutAction()
        {
            DataGrid dataGrid = null;
            string pageKey;
            dataGrid = VisualTreeFinder.Instance.GetChildObject<DataGrid>(this.KLineOrMessageControlContent);
            if ("1".Equals(tabFilter))
            {
                pageKey = "CurrentEntrustPage";
                var dataGridLayout = new DataGridLayoutWindow(dataGrid, pageKey);
                dataGridLayout.ShowDialog();
                dataGrid = dataGridLayout.dataGrid;
            }
            else if ("2".Equals(tabFilter))
            {
                pageKey = "CurrentHoldPositionPage";
                var dataGridLayout = new DataGridLayoutWindow(dataGrid, pageKey);
                dataGridLayout.ShowDialog();
                dataGrid = dataGridLayout.dataGrid;
            }
            else if ("3".Equals(tabFilter))
            {
                pageKey = "CurrentDealPage";
                var dataGridLayout = new DataGridLayoutWindow(dataGrid, pageKey);
                dataGridLayout.ShowDialog();
                dataGrid = dataGridLayout.dataGrid;
            }
            else if ("4".Equals(tabFilter))
            {
                pageKey = "ExpireTradePage";
                var dataGridLayout = new DataGridLayoutWindow(dataGrid, pageKey);
                dataGridLayout.ShowDialog();
                dataGrid = dataGridLayout.dataGrid;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// 模糊查询（受查询按钮控制）
        /// </summary>
        private ICommand fuzzySearchCommand;
        public ICommand FuzzySearchCommand
        {
            get
            {
                return fuzzySearchCommand ?? (fuzzySearchCommand = new RelayCommand(FuzzySearchAction));
            }
        }

        private void FuzzySearchAction()
        {
            // Sends the search text with flag "1", while revisits and post-order refreshes pass
            // null and "0"; key "5" and other keys do nothing.
            switch (tabFilter)
            {
                case "1":
                    (viewModelObject as CurrentEntrustViewModel).Refresh(TextFuzzySearch, "1");
                    break;
                case "2":
                    (viewModelObject as CurrentHoldPositionViewModel).Refresh(TextFuzzySearch, "1");
                    break;
                case "3":
                    (viewModelObject as CurrentDealViewModel).Refresh(TextFuzzySearch, "1");
                    break;
                case "4":
                    (viewModelObject as ExpireTradeViewModel).Refresh(TextFuzzySearch, "1");
                    break;
            }
        }

        /// <summary>
        /// 切换告警线查询（受查询按钮控制）
        /// </summary>
        private ICommand lcscdChangedCommand;
        public ICommand LcscdChangedCommand
        {
            get
            {
                // Runs LcscdChangedAction, which queries current orders by the selected alert
                // line.
                return lcscdChangedCommand ?? (lcscdChangedCommand = new RelayCommand(LcscdChangedAction));
            }
        }

        /// <summary>
        /// 切换告警线筛选轧差/当日/隔夜后的动作
        /// </summary>
        private void LcscdChangedAction()
        {
            // enqrInd is "1" only when there is search text. The current-order view model and a
            // selected alert line are required; otherwise this throws.
            var enqrInd = string.IsNullOrEmpty(this.TextFuzzySearch) ? "0" : "1";
            (viewModelObject as CurrentEntrustViewModel).QueryByLcscd(this.SelectedLcscd.ParVal,
                this.TextFuzzySearch, enqrInd);
        }
        #endregion




    }
    #endregion
}
