/*
 * Backs a paged grid of the user's current open orders and the actions on them: withdraw, amend,
 * hang, activate, copy and a detail dialog. Each load runs on a background task: it asks mService
 * for one page, turns each server record into a CurrentEntrust row, and on the UI thread swaps in
 * the new list, keeps it as the unfiltered base for trader-name filtering, and rebuilds the trader
 * dropdown. Checkbox and focus-row state feed the Btn*IsEnable methods, and BtnHangOrderIsEnable
 * must run before HangSelectedOrdersAction because it fills the state that method reads. After
 * Subscribe, pushed messages are queued, and a long-running loop started by ViewLoaded turns each
 * batch into one full Refresh. ViewUnLoaded stops that loop and detaches the handlers.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Cmdty.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C416;
using Allemex.Communication.VO.P8.A0551C524;
using Allemex.Communication.VO.P8.A0551C525;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

#endregion

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    ///     当前挂单
    /// </summary>
    public class CurrentEntrustViewModel : BasePanelItemViewModel, IPageSubscribe
    {
        /// <summary>
        /// Signature of TotalDtSourceCountEvent, which receives the row count of the visible list
        /// after a load or a trader filter.
        /// </summary>
        public delegate void TotalDtSourceCount(int count);

        /// <summary>
        /// Sent as the page size with every GetCurrentEntrustList call, next to CurrentPageSize.
        /// </summary>
        private readonly int perPageSize = 25;

        /// <summary>
        /// Maps code values to display names in GetCurrentByProData through
        /// GetParamNmBySrcEntIdAndVal.
        /// </summary>
        private readonly ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// Rebuilt by SetOrUpdateTrdrNmList after every load: "全部" comes first, then each distinct
        /// trader name on the page.
        /// </summary>
        public ObservableCollection<string> TrdrNmList = new ObservableCollection<string>();

        private AutoResetEvent autoReset = new AutoResetEvent(false);

        /// <summary>
        /// Last search text. PropertyChangedEx sends it again when paging in fuzzy mode, so the
        /// page change keeps the search.
        /// </summary>
        private string textFuzzySearch = string.Empty;

        /// <summary>
        /// Sent as LCSCd in every list query. Only QueryByLcscd and the Lcscd combobox handler
        /// change it.
        /// </summary>
        private string currentLcscd = string.Empty;

        /// <summary>
        /// Performs every server call made by this class: the list query, withdraw, hang and
        /// activate.
        /// </summary>
        private ICurrentEntrustService mService;

        /// <summary>
        /// Filled by BtnHangOrderIsEnable and read by HangSelectedOrdersAction, so it holds
        /// whatever the last enablement check found.
        /// </summary>
        private List<CurrentEntrust> hangOrderlists = new List<CurrentEntrust>();

        /// <summary>
        /// Mode chosen by BtnHangOrderIsEnable: "0" does nothing, "1" hangs hangOrderlists, "2"
        /// activates the focus row.
        /// </summary>
        private string hangOrActive = "1";

        private int takeQueueItemMaxCount = 40;

        /// <summary>
        /// Payloads from the MQ handler. Their content is never read; the queue only signals that a
        /// reload is due.
        /// </summary>
        private ConcurrentQueue<string> _cacheSubscribeMessageData = new ConcurrentQueue<string>();

        /// <summary>
        /// Wakes the consumer loop when a message is queued or when the view unloads.
        /// </summary>
        private AutoResetEvent _autoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Created fresh by each StartDealMsgDataTask call and cancelled in ViewUnLoaded.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Handler returned by MQManager.Subscribe. It is kept so ViewUnLoaded can detach
        /// DataRecHandlerOnMsg.
        /// </summary>
        private MsgHandler dataRecHandler;

        /// <summary>
        /// Unfiltered rows of the last loaded page, shared by reference with CurrentEntrustList
        /// after a load. Trader filters build CurrentEntrustList from it, and it is null until the
        /// first load completes.
        /// </summary>
        private ObservableCollection<CurrentEntrust> initCurrentEntrustList;

        //判断选中行究竟是否为查询
        private bool isFuzzy = false;

        //标识第一次时ResponseData
        private bool requestCompleted = false;

        //按经纪刷新后待应用的经纪名称
        private string pendingTrdrNm = null;

        //选中行所挂订单信息
        public static List<string> listOrderStatus = new List<string>()
            {"171022", "171023", "171024", "004002"};

        /// <summary>
        /// Attaches the trader-combobox handler right away. ViewLoaded removes and re-adds it, so
        /// repeated loads leave exactly one subscription.
        /// </summary>
        public CurrentEntrustViewModel(ICurrentEntrustService service)
        {
            mService = service;
            CommonOperator.OnChangedComboxEvent += new ChangedValueComboxEventHandler(CommonOperator_OnChangedComboxEvent);
        }

        /// <summary>
        /// 查询统计方法
        /// </summary>
        public event TotalDtSourceCount TotalDtSourceCountEvent;

        /// <summary>
        /// 当前界面是否激活
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// 是否已经订阅
        /// </summary>
        public bool IsSubscribed { get; set; }

        /// <summary>
        /// Backing field of IsNoData. RequestCurrentEntrustData clears it before each query and
        /// sets it when the result is empty.
        /// </summary>
        private bool isNoData = false;

        /// <summary>
        /// 加载是否没有数据
        /// </summary>
        public bool IsNoData
        {
            get => isNoData;
            // MvvmLight Set stores the value and raises PropertyChanged only when it differs from
            // the current one.
            set => Set(() => IsNoData, ref isNoData, value);
        }

        private ObservableCollection<CurrentEntrust> _currentEntrustList = new ObservableCollection<CurrentEntrust>();

        /// <summary>
        ///     当前挂单datasource
        /// </summary>
        public ObservableCollection<CurrentEntrust> CurrentEntrustList
        {
            // Filtering and loading replace the whole collection rather than editing it, so
            // bindings see a new instance each time.
            get { return _currentEntrustList; }
            set
            {
                Set(() => CurrentEntrustList, ref _currentEntrustList, value);
            }
        }

        
        /// <summary>
        /// Focus row of the grid. Withdraw, amend and enablement checks fall back to it when no
        /// checkbox is ticked, and Refresh clears it.
        /// </summary>
        private CurrentEntrust selectitem;

        /// <summary>
        ///     选中
        /// </summary>
        public CurrentEntrust SelectItem
        {
            get { return selectitem; }
            set
            {
                Set(() => SelectItem, ref selectitem, value);
            }
        }

        /// <summary>
        /// Cache of the last computed tri-state value. The getter recomputes it from the rows on
        /// every read.
        /// </summary>
        private bool? isSelectedAll = false;

        /// <summary>
        ///     全选车态
        /// </summary>
        public bool? IsSelectedAll
        {
            // Only enabled rows count. A mix of checked and unchecked rows gives null
            // (indeterminate), some checked gives true, none gives false. For example, 3 enabled
            // rows with 1 checked yields null, and an empty list yields false.
            get
            {
                if (CurrentEntrustList.Any(item => item.IsEnabled && item.IsSelected) &&
                    CurrentEntrustList.Any(item => item.IsEnabled && !item.IsSelected))
                {
                    isSelectedAll = null;
                }
                else if (CurrentEntrustList.Any(item => item.IsEnabled && item.IsSelected))
                {
                    isSelectedAll = true;
                }
                else
                {
                    isSelectedAll = false;
                }

                return isSelectedAll;
            }

            // Setting true checks only enabled rows. False or null unchecks every row, disabled
            // ones included.
            set
            {
                Set(() => IsSelectedAll, ref isSelectedAll, value);
                // A null value takes the else branch, so clicking through to indeterminate clears
                // all rows.
                if (isSelectedAll != null && (bool)isSelectedAll)
                {
                    foreach (var item in CurrentEntrustList)
                    {
                        if (item.IsEnabled)
                        {
                            item.IsSelected = true;
                        }
                    }
                }
                else
                {
                    foreach (var item in CurrentEntrustList)
                    {
                        item.IsSelected = false;
                    }
                }
                
            }
        }
        /// <summary>
        /// Backing field of SelectedAllIsEnable. The getter overwrites it on every read.
        /// </summary>
        private bool selectedAllIsEnable = true;
        /// <summary>
        /// 判断数据源如果为空时，则不能勾选全选
        /// </summary>
        public bool SelectedAllIsEnable
        {
            get
            {
                // False when no row is enabled, which also covers an empty list, so select-all
                // cannot be ticked.
                selectedAllIsEnable = CurrentEntrustList.Any(item => item.IsEnabled);
                return selectedAllIsEnable;
            }
        }


        private ICommand _checkedCommand;

        /// <summary>
        ///     选中
        /// </summary>
        public ICommand CheckedCommand
        {
            get
            {
                // Each command is created on first access and reused afterwards. The same pattern
                // is used by the commands below.
                return _checkedCommand ??
                       (_checkedCommand = new RelayCommand<CheckBox>(CheckBox_CheckedCommand));
            }
        }

        private ICommand doubleclickcommand;

        /// <summary>
        /// 双击行命令
        /// </summary>
        public ICommand DoubleClickCommand
        {
            get
            {
                return doubleclickcommand ??
                       (doubleclickcommand = new RelayCommand<CurrentEntrust>(OnDoubleClickCommand));
            }
        }

        /// <summary>
        /// 选中行事件
        /// </summary>
        private ICommand selectionChangeCommond;
        public ICommand SelectionChangeCommond
        {
            get
            {
                return selectionChangeCommond ??
                       (selectionChangeCommond = new RelayCommand<CurrentEntrust>(OnSelectionChangeCommond));
            }
        }

        private ICommand openDetailsCommand;

        /// <summary>
        /// 展开订单详细命令
        /// </summary>
        public ICommand OpenDetailsCommand
        {
            get
            {
                return openDetailsCommand ??
                       (openDetailsCommand = new RelayCommand(OnOpenDetailsAction));
            }
        }

        /// <summary>
        /// Only records the code for the next query; it does not start a reload.
        /// </summary>
        private void CommonOperator_OnChangedLcscdComboxEvent(string lcscd)
        {
            currentLcscd = lcscd;
        }

        /// <summary>
        /// 初始化期货品种以及查询
        /// </summary>
        /// <param name="lcscd"></param>
        public void QueryByLcscd(string lcscd, string enqrCntnt = null, string enqrInd = "0")
        {
            // Unlike Refresh, this keeps SelectItem, but it sets the same fuzzy-mode state that
            // PropertyChangedEx later uses for paging.
            isFuzzy = enqrInd == "1";
            currentLcscd = lcscd;
            textFuzzySearch = enqrCntnt;
            RequestCurrentEntrustData(enqrCntnt, enqrInd);
        }

        private void CommonOperator_OnChangedComboxEvent(string selectedValue)
        {
            // A null value is ignored. "全部" restores the unfiltered base; any other value keeps
            // only rows whose TrdrNm equals it exactly, in a new collection.
            if (selectedValue == null) return;
            if (selectedValue == "全部")
            {
                CurrentEntrustList = initCurrentEntrustList;
            }
            else
            {
                CurrentEntrustList = DictionaryExtension.ToObservableCollection<CurrentEntrust>(
                    initCurrentEntrustList.Where(item => item.TrdrNm == selectedValue));
            }
            // Listeners get the filtered count, not the page total.
            TotalDtSourceCountEvent?.Invoke(CurrentEntrustList.Count);
        }

        #region IPageSubscribe

        /// <summary>
        ///  初始化
        /// </summary>
        public override void ViewLoaded()
        {
            // Re-attaching here balances the detach in ViewUnLoaded, so a view loaded again after
            // unloading still reacts to the trader combobox.
            base.ViewLoaded();
            CommonOperator.OnChangedComboxEvent -= CommonOperator_OnChangedComboxEvent;
            CommonOperator.OnChangedComboxEvent += CommonOperator_OnChangedComboxEvent;
            // The consumer loop starts before the first query. It does nothing until
            // requestCompleted turns true after that query lands.
            StartDealMsgDataTask();
            base.SafeLoadOperation(() => { RequestCurrentEntrustData(null, "0"); });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // A page change re-runs the query so that the new CurrentPageSize value reaches
            // GetCurrentEntrustList, in fuzzy or plain mode as the last query was.
            if ("CurrentPageSize" == propertyName)
            {
                if (!isFuzzy)
                {
                    RequestCurrentEntrustData(null, "0");
                }//刷新模糊查询的结果
                else
                {
                    RequestCurrentEntrustData(textFuzzySearch, "1");
                }
                    
            }
        }

        /// <summary>
        ///  CheckBox选择事件
        /// </summary>
        /// <param name="obj"></param>
        private void CheckBox_CheckedCommand(CheckBox obj)
        {
            // Unchecking a box also drops the focus row, so later fallbacks to SelectItem do not
            // act on a row the user just deselected.
            if (obj != null && obj.IsChecked == false)
            {
                SelectItem = null;
            }

            // Both properties are computed from the rows, so they must be re-raised after any
            // checkbox change for the header checkbox to update.
            RaisePropertyChanged("SelectedAllIsEnable");
            RaisePropertyChanged("IsSelectedAll");
            CommonDelegate.ActiveEventMethod("1");//当前挂都有勾选和双击时则激活按钮
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="selectItem"></param>
        private void OnDoubleClickCommand(CurrentEntrust selectItem)
        {
            // Ignored while the cover panel is shown. Otherwise it goes straight to the
            // single-order withdraw with its own confirmation.
            if (selectItem != null && !CommonOperator.IsShowCoverPanel)
            {
                WithDrawOrderAction(selectItem);
            }
        }


        private void OnSelectionChangeCommond(CurrentEntrust selectItem)
        {
            // The decision rests on the bound SelectItem property; the command argument is not
            // read.
            if (SelectItem != null)
            {
                CommonDelegate.ActiveEventMethod("1");
            }
            else
            {
                CommonDelegate.ActiveEventMethod("0");//当前挂都有勾选和双击时则激活按钮
            }
        }

        /// <summary>
        /// 按钮是否可用
        /// </summary>
        /// <returns></returns>
        public bool BtnCancleOrderIsEnable()
        {
            // True when any enabled row is checked, or when no such row exists but the focus row
            // is enabled. A null or empty list gives false.
            if (CurrentEntrustList != null && CurrentEntrustList.Count > 0)
            {
                if (CurrentEntrustList.Where<CurrentEntrust>(item => item.IsSelected && item.IsEnabled).ToList().Count > 0 || 
                    (SelectItem != null && SelectItem.IsEnabled)) return true;
            }

            return false;
        }

        /// <summary>
        /// 改单按钮是否可用
        /// </summary>
        /// <returns></returns>
        public bool BtnChangeOrderIsEnable()
        {
            if (CurrentEntrustList != null && CurrentEntrustList.Count > 0)
            {
                // Rows in state "171024" are excluded as amend candidates.
                var changeLists = CurrentEntrustList.Where
                                  (item => item.IsSelected 
                                      && item.IsEnabled 
                                      && item.LcsCd != "171024")
                    .ToList();
                // Amending needs exactly one candidate. For example, two checked candidates give
                // false even with a valid focus row, and zero checked candidates fall back to the
                // focus row.
                if (changeLists.Count == 1)
                {
                    return true;
                }
                else if (changeLists.Count < 1)
                {
                    if (SelectItem != null && SelectItem.IsEnabled && SelectItem.LcsCd != "171024")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 复制下单按钮
        /// </summary>
        /// <returns></returns>
        public bool BtnCopyOrderIsEnable()
        {
            // Always true. CopySelectedOrdersAction itself reports a missing focus row.
            return true;
        }

        /// <summary>
        /// 挂单按钮
        /// </summary>
        /// <returns></returns>
        public string BtnHangOrderIsEnable()
        {
            // Both the mode and the list are reset on every call, so without a focus row the
            // result is "0" with an empty list.
            hangOrActive = "0";
            hangOrderlists=new List<CurrentEntrust>();
            if (SelectItem != null)
            {
                //选中行挂单是大宗现货单子,此时的按钮为激活按钮
                if (SelectItem.LcsCd == "004002" && SelectItem.BIOInd == "1")
                {
                    hangOrActive = "2";
                    return hangOrActive;
                }

                if (CurrentEntrustList != null && CurrentEntrustList.Count > 0)
                {
                    // Checked rows are gathered only while a focus row exists, and only those in
                    // state "171023" or "171022".
                    hangOrderlists = CurrentEntrustList.Where<CurrentEntrust>(item => item.IsSelected&&(item.LcsCd == "171023"|| item.LcsCd == "171022")).ToList();
                }

                //挂单按钮
                if (SelectItem.LcsCd =="171023" || SelectItem.LcsCd == "171022")
                {
                    // The focus row is appended even when it is also checked, in which case it
                    // appears twice in the list.
                    hangOrderlists.Add(SelectItem);
                }
                // For example, a focus row in "171022" with nothing checked gives a count of 1 and
                // the result "1".
                hangOrActive = hangOrderlists.Count >= 1 ? "1" : "0";
            }

            return hangOrActive;
        }


        /// <summary>
        /// 改单
        /// </summary>
        public void ChangeOrderAction()
        {
            if (SelectItem != null && SelectItem.IsEnabled)
            {
                // The dialog edits the focus row only; checkboxes are not consulted here.
                ChangeOrderWindow window = new ChangeOrderWindow();
                ChangeOrderViewModel orderViewModel = new ChangeOrderViewModel(SelectItem);
                window.DataContext = orderViewModel;
                //设置对话框的父窗体
                window.Owner = MainWindow;
                // ShowDialog blocks until the window closes. Only a DialogResult of true reloads
                // the list.
                var result = window.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    Refresh();
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一行数据再进行改单操作");
            }
        }

        /// <summary>
        /// 根据选择撤销多个委托单
        /// </summary>
        public void WithDrawManyOrdersAction()
        {
            if (CurrentEntrustList != null && CurrentEntrustList.Count > 0)
            {
                // Only checked rows that are enabled count, so disabled rows are never withdrawn.
                List<CurrentEntrust> selectedOrders = CurrentEntrustList.Where
                                                      (item => item.IsSelected 
                                                        && item.IsEnabled)
                    .ToList();//获取选中的行

                //如果所有行都未选中，则选中焦点行
                if (selectedOrders.Count == 0 && SelectItem != null && SelectItem.IsEnabled)
                {
                    selectedOrders.Add(SelectItem);
                }

                // With a null or empty list nothing happens at all; the prompt below appears only
                // when rows exist but none qualify.
                if (selectedOrders.Count > 0)
                {
                    if (ConfirmMessageBox.ShowConfirm("撤销委托", "是否撤消所选中的委托单") == MessageBoxResult.OK)
                    {
                        // The server call runs on a background task, and WithDrawOrder marshals
                        // its own feedback to the UI thread.
                        TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                        {
                            WithDrawOrder(selectedOrders);
                        });
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("请选择一行数据再进行撤单操作");
                }
            }
        }

        /// <summary>
        ///  撤单
        /// </summary>
        public void WithDrawOrderAction(CurrentEntrust selectItem)
        {
            // The row's LcsCd must be in listOrderStatus, or nothing happens and no prompt is
            // shown. The caller must pass a non-null row.
            if (listOrderStatus.Contains(selectItem.LcsCd) && ConfirmMessageBox.ShowConfirm("撤销委托",
                                                               "是否撤消" + selectItem.CmdtyArID + "合约的" +
                                                               selectItem.BulkCmdtyTxnInsnIDDisplay + "号单") ==
                                                           MessageBoxResult.OK)
            {
                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                    {
                        // A one-element list lets the single and multi withdraw share
                        // WithDrawOrder and its single request.
                        var singleOrder = new List<CurrentEntrust>();
                        singleOrder.Add(selectItem);
                        WithDrawOrder(singleOrder);
                    });
            }
        }

        /// <summary>
        /// 挂起委托单
        /// </summary>
        public void HangSelectedOrdersAction()
        {
            // The mode comes from the last BtnHangOrderIsEnable call, so that method must run
            // after the selection changes.
            if (hangOrActive == "1")
            {
                List<TxnInsnGRP> txnInsnGRP = new List<TxnInsnGRP>();
                int index = 0;
                bool result = true;
                // With more than 10 rows, Cancel aborts and OK continues with only the first 10.
                // For example, 12 rows send the IDs of rows 1 to 10.
                if (hangOrderlists.Count > 10 && ConfirmMessageBox.ShowConfirm("最多选中10笔有效挂单进行挂起操作")== MessageBoxResult.Cancel)
                {
                    result = false;
                }
                if (result)
                {
                    foreach (var item in hangOrderlists)
                    {
                        if (index < 10)
                        {
                            txnInsnGRP.Add(new TxnInsnGRP
                            {
                                BulkCmdtyTxnInsnID = item.BulkCmdtyTxnInsnID
                            });
                        }

                        index++;
                    }

                    // A second confirmation follows the limit prompt. Unlike withdraw, the request
                    // then runs synchronously on this thread.
                    if (ConfirmMessageBox.ShowConfirm("挂起委托", "是否确认挂起选中的委托单") == MessageBoxResult.OK)
                    {
                        RequestHangOrder(txnInsnGRP);
                    }
                }
            }
            else if (hangOrActive == "2")
            {
                // Activation targets the focus row that BtnHangOrderIsEnable examined.
                if (ConfirmMessageBox.ShowConfirm("激活委托", "是否确认激活该已挂起的委托单") == MessageBoxResult.OK)
                {
                    RequestActiveOrder();
                }
            }
        }

        /// <summary>
        /// 复制下单
        /// </summary>
        /// <returns></returns>
        public void CopySelectedOrdersAction()
        {
            if (SelectItem != null)
            {
                // A new-order window is seeded from the focus row, and the list reloads only if
                // the dialog returns true.
                NormalOrderWindow window = new NormalOrderWindow();
                BlockOrderViewmodel orderViewModel = new BlockOrderViewmodel(SelectItem);
                window.DataContext = orderViewModel;
                //设置对话框的父窗体
                window.Owner = MainWindow;
                var result = window.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    Refresh();
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一行数据再进行改单操作");
            }
        }

        #endregion  

        #region private helper method
        /// <summary>
        /// 从当前挂单中撤当前挂单
        /// </summary>
        private void WithDrawOrder(List<CurrentEntrust> selectItems)
        {
            try
            {
                // A null or empty list returns before any request is built.
                if (selectItems == null || selectItems.Count < 1) return;
                // All IDs go into one request, so a multi-row withdraw is a single server call.
                List<TxnInsnGRP> TxnInsnGRP = new List<TxnInsnGRP>();
                foreach (var item in selectItems)
                {
                    TxnInsnGRP temp = new TxnInsnGRP();
                    temp.BulkCmdtyTxnInsnID = item.BulkCmdtyTxnInsnID;
                    TxnInsnGRP.Add(temp);
                }

                RequestA0551C524 requestA0551C524 = new RequestA0551C524
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TrdrID = Environments.Instance.CurUser.EntpOprId,
                    TrdrNm = Environments.Instance.CurUser.EntpOprNm,
                    TxnInsnGRP = TxnInsnGRP,
                    LCSCd = "004004" //撤销
                };

                // Runs on the background task from the caller. It does not reload the list itself.
                mService.WithDrawOrder(requestA0551C524);

                // The success notice and the error window are posted to the UI thread because this
                // method runs off it.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ConfirmMessageBox.Show("撤销委托", "撤销委托单已提交！");
                });
            }
            catch (Exception ex)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "当前挂单撤单操作失败", new ExceptonMessageWindow());
                });
            }

        }

        /// <summary>
        /// 点击激活挂单
        /// </summary>
        private void RequestActiveOrder()
        {
            try
            {
                if (SelectItem == null && !SelectItem.IsSelected && !SelectItem.IsEnabled) return;

                // Sends LCSCd "004003" with the focus row's ID and reloads afterwards. It runs on
                // the calling thread.
                RequestA0551C525 RequestA0551C525 = new RequestA0551C525()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TrdrID = Environments.Instance.CurUser.EntpOprId,
                    LCSCd = "004003",
                    BulkCmdtyTxnInsnID = SelectItem.BulkCmdtyTxnInsnID
                };
                mService.ActiveHangedOrder(RequestA0551C525);
                Refresh();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "当前激活委托单操作失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 点击挂单
        /// </summary>
        /// <param name="txnInsnGRP"></param>
        private void RequestHangOrder(List<TxnInsnGRP> txnInsnGRP)
        {
            try
            {
                // Same request type as withdraw, but LCSCd "004002" is sent through
                // CancelHangOrder, and the list is reloaded afterwards.
                RequestA0551C524 requestA0551C524 = new RequestA0551C524()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TrdrID = Environments.Instance.CurUser.EntpOprId,
                    TrdrNm = Environments.Instance.CurUser.EntpOprNm,
                    TxnInsnGRP = txnInsnGRP,
                    LCSCd = "004002",
                };

                mService.CancelHangOrder(requestA0551C524);
                Refresh();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "当前挂单操作失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="enqrCntnt">合约 查询返回</param>
        /// <param name="enqrInd">查询标志 0：合约；1：模糊</param>
        public void Refresh(string enqrCntnt = null, string enqrInd = "0")
        {
            // Clearing the focus row first keeps stale selections from driving buttons against the
            // new rows. The push loop calls this with defaults, which drops any fuzzy search.
            SelectItem = null;
            isFuzzy = enqrInd == "1";
            textFuzzySearch = enqrCntnt;
            RequestCurrentEntrustData(enqrCntnt, enqrInd);
        }

        /// <summary>
        /// 根据成交经纪刷新
        /// </summary>
        /// <param name="selectedTrdrNm"></param>
        public void RefreshBySelectedTrdrNm(string selectedTrdrNm)
        {
            SelectItem = null;
            isFuzzy = false;
            textFuzzySearch = "";
            // The query runs in the background, so the filter below first runs against the previous
            // initCurrentEntrustList; the reload applies the same filter again once it finishes.
            pendingTrdrNm = selectedTrdrNm;
            // Passing false makes the completion skip the count event and apply pendingTrdrNm
            // instead.
            RequestCurrentEntrustData("", "0", false);
            try
            {
                if (selectedTrdrNm == "全部")
                {
                    CurrentEntrustList = initCurrentEntrustList;
                }
                else
                {
                    CurrentEntrustList = DictionaryExtension.ToObservableCollection<CurrentEntrust>(
                        initCurrentEntrustList.Where(item => item.TrdrNm == selectedTrdrNm));
                }
                TotalDtSourceCountEvent?.Invoke(CurrentEntrustList.Count);
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        /// <summary>
        ///     请求当前挂单
        /// </summary>
        /// <param name="enqrCntnt">合约 查询返回</param>
        /// <param name="enqrInd">查询标志 0：合约；1：模糊</param>
        /// <param name="eventDelgate"></param>
        private void RequestCurrentEntrustData(string enqrCntnt, string enqrInd, bool eventDelgate = true)
        {
            // Cleared up front so the empty-state display does not linger while the new page
            // loads.
            IsNoData = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    // Filled through ref by GetCurrentEntrustList and later handed to SetPageInfo
                    // to set the current page and total count.
                    ResponseMsgBodyComb pageParam = null;
                    var requestA0551C416 = new RequestA0551C416
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        LCSCd = currentLcscd,
                        EnqrCntnt = enqrCntnt,
                        EnqrInd = enqrInd,
                    };
                    List<TODYPDORDGRP> list = mService.GetCurrentEntrustList(requestA0551C416,
                        CurrentPageSize,
                        perPageSize,
                        ref pageParam);

                    ObservableCollection<CurrentEntrust> tempBondDataSource = null;

                    // Conversion happens on the worker thread; only the assignment of the finished
                    // collection is posted to the UI.
                    tempBondDataSource = ConvertEntrustInfo(list);
                    // Cleared once the server has replied and set again after the UI has applied
                    // the result or shown the error. The push loop refreshes only while it is
                    // true.
                    requestCompleted = false;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        //设置分页组件的当前页、总条数
                        SetPageInfo(pageParam);
                        // The freshly loaded page becomes both the visible list and the unfiltered
                        // base. A trader filter is reapplied below only for a trader-name refresh.
                        CurrentEntrustList = tempBondDataSource;

                        // The base and the visible list are the same instance here, so a later
                        // "全部" filter hands back this very collection.
                        initCurrentEntrustList = CurrentEntrustList;
                        // The dropdown lists traders of the current page only.
                        SetOrUpdateTrdrNmList(initCurrentEntrustList);//刷新经纪下拉
                        if (CurrentEntrustList.Count < 1)
                        {
                            IsNoData = true;
                        }

                        RaisePropertyChanged("SelectedAllIsEnable");
                        RaisePropertyChanged("IsSelectedAll");
                        CommonDelegate.ActiveEventMethod("1");//刷新的时候 按钮变成不可用状态
                        requestCompleted = true;
                        // A plain load reports its count. A trader-name refresh instead re-filters
                        // through the combobox handler and then clears the pending name, so it is
                        // applied once.
                        if (eventDelgate)
                        {
                            TotalDtSourceCountEvent?.Invoke(CurrentEntrustList.Count);
                        }
                        else if (pendingTrdrNm != null)
                        {
                            CommonOperator_OnChangedComboxEvent(pendingTrdrNm);
                            pendingTrdrNm = null;
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Failures are shown on the UI thread, and requestCompleted is restored so the
                    // push loop is not blocked for good.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "刷Request请求当前挂单查询失败.", new ExceptonMessageWindow());
                        requestCompleted = true;
                    });
                }
            });
        }

        private void SetOrUpdateTrdrNmList(ObservableCollection<CurrentEntrust> list)
        {
            // GroupBy keeps first-appearance order, so rows by traders A, B, A give the list "全部",
            // A, B.
            var trdrNmList = list.GroupBy(item => item.TrdrNm);
            // Cleared and refilled in place so bindings to TrdrNmList keep the same instance. This
            // is called from the UI-thread callback.
            TrdrNmList.Clear();
            TrdrNmList.Add("全部");
            if (trdrNmList.Count() > 0)
            {
                foreach (var item in trdrNmList)
                {
                    TrdrNmList.Add(item.Key);
                }
            }

            CommonOperator.UpdateTrdrNmList(TrdrNmList);
        }

        private ObservableCollection<CurrentEntrust> ConvertEntrustInfo(
            List<TODYPDORDGRP> todypdordGRPList)
        {
            ObservableCollection<CurrentEntrust> currentEntrustList = new ObservableCollection<CurrentEntrust>();
            // A null or empty server list yields an empty collection, which
            // RequestCurrentEntrustData then treats as no data.
            if (todypdordGRPList != null && todypdordGRPList.Count > 0)
            {
                foreach (TODYPDORDGRP item in todypdordGRPList)
                {
                    CurrentEntrust currentEntrust = GetCurrentByProData(item);
                    // Records whose conversion throws come back as null and are dropped, so the
                    // grid can hold fewer rows than the server sent.
                    if (currentEntrust != null)
                    {
                        currentEntrustList.Add(currentEntrust);
                    }
                }
            }

            return currentEntrustList;
        }

        /// <summary>
        /// 导出Execl文件
        /// </summary>
        public void OnExportAction()
        {

        }

        /// <summary>
        /// 展开订单详细
        /// </summary>
        private void OnOpenDetailsAction()
        {
            // Needs both a focus row and a cached contract for it, or it shows a hint and returns.
            if (SelectItem == null)
            {
                ConfirmMessageBox.Show("提示", "请先选中一条记录！");
                return;
            }

            ContractInfo contract = SetContract(SelectItem.CmdtyArID);
            if (contract == null)
            {
                ConfirmMessageBox.Show("提示", "没有找到合约数据，请确认合约是否失效！");
                return;
            }
            BlockDetailWindow window = new BlockDetailWindow();
            // The dialog receives the grid's current cancel and amend enablement, so it offers the
            // same actions the toolbar would.
            bool cancleOrderIsEnable = BtnCancleOrderIsEnable();
            bool changeOrderIsEnable = BtnChangeOrderIsEnable();
            BlockDetailViewModel viewModel = new BlockDetailViewModel(SelectItem, contract, cancleOrderIsEnable, changeOrderIsEnable);
            window.DataContext = viewModel;
            //设置对话框的父窗体
            window.Owner = MainWindow;
            var result = window.ShowDialog();
            if (result.HasValue && result.Value)
            {
                Refresh();
            }
        }

        private ContractInfo SetContract(string CmdtyARID)
        {
            // Searches the shared contract cache rather than querying the server.
            var cache = CmdtyCache.Instance.GetAllContractInfo();
            if (cache.Count > 0)
            {
                //寻找当前合约ID的合约
                var filterContract = cache.FindAll(x => x.VrtyNm + x.ArNm == CmdtyARID);
                if (filterContract != null && filterContract.Count > 0)
                {
                    return filterContract[0];
                }
            }

            return null;
        }
        #region 主动推送数据处理

        /// <summary>
        /// 启动主动推送数据操作任务
        /// </summary>
        private void StartDealMsgDataTask()
        {
            // A new token source per start means ViewUnLoaded cancels only the loop started last.
            _cancellationTokenSource = new CancellationTokenSource();

            // LongRunning gives the loop its own thread, since it sleeps and blocks for the life
            // of the view.
            Task.Factory.StartNew(() => { RefreshCacheMessageDataToUI(); },
                _cancellationTokenSource.Token,
                TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// 刷新缓存中的主动推送数据给UI
        /// </summary>
        private void RefreshCacheMessageDataToUI()
        {
            // The token source is captured once, so the loop checks the source it was started with
            // even if the field is later replaced.
            var cancellation = _cancellationTokenSource;
            while (true)
            {
                try
                {
                    // The 3-second pause batches bursts: five messages arriving in that window
                    // cause one reload.
                    Thread.Sleep(3000);
                    if (cancellation != null && cancellation.IsCancellationRequested)
                    {
                        break;
                    }

                    // Messages are handled only when no load result is pending on the UI.
                    // Otherwise the loop blocks until the next signal.
                    if (!_cacheSubscribeMessageData.IsEmpty && requestCompleted)
                    {
                        LogHelper.Debug("开始 RefreshCacheMessageDataToUI()方法");
                        // The whole queue is drained and discarded, because the reload below
                        // fetches the full page anyway.
                        while (!_cacheSubscribeMessageData.IsEmpty)
                        {
                            string strMessageData = null;
                            _cacheSubscribeMessageData.TryDequeue(out strMessageData);
                        }

                        LogHelper.Debug("当前挂单接收消息刷新");
                        // Runs on this background thread. Refresh starts its own task, so the loop
                        // does not wait for the load to finish.
                        Refresh();
                        Thread.Sleep(100);
                        LogHelper.Debug("结束 RefreshCacheMessageDataToUI()方法");
                    }
                    else
                    {
                        // Blocks until DataRecHandlerOnMsg or ViewUnLoaded calls Set, so the
                        // thread stays idle between pushes.
                        _autoResetEvent.WaitOne();
                        continue;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error("RefreshCacheMessageDataToUI()报错" + e);
                }
            }
        }

        /// <summary>
        /// Finds where a row would go in a list kept in descending ID order. It returns -1 for null
        /// data, 0 for an empty list, otherwise the first index whose ID compares lower than the
        /// new one, or Count if none does. For example, IDs "9", "5", "3" and new "6" give 1; new
        /// "1" gives 3.
        /// </summary>
        private int FindInsertIndex(ObservableCollection<CurrentEntrust> list, CurrentEntrust newData)
        {
            int result = -1;
            if (newData == null)
            {
                return result;
            }

            if (list.Count == 0)
            {
                result = 0;
                return result;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (string.Compare(newData.BulkCmdtyTxnInsnID, list[i].BulkCmdtyTxnInsnID) > 0)
                {
                    result = i;
                    break;
                }
                else if (i == list.Count - 1)
                {
                    result = i + 1;
                }
            }
            return result;
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            if (dataRecHandler != null)
            {
                // Detaching stops new pushes from queuing while the view is hidden.
                dataRecHandler.OnMsg -= DataRecHandlerOnMsg;
            }
            CommonOperator.OnChangedComboxEvent-= CommonOperator_OnChangedComboxEvent;
            if (_cancellationTokenSource != null)
            {
                // Cancelling sets the flag and wakes a consumer blocked on _autoResetEvent, which
                // then exits after its 3-second sleep.
                _cancellationTokenSource.Cancel();
                _autoResetEvent.Set();
            }
        }

        /// <summary>
        /// 订阅
        /// </summary>
        public void Subscribe()
        {
            //动态获取主题
            var topic = "Cmdty.Entrst." + Environments.Instance.CurCompany.CompanyId;

            try
            {
                //订阅主题
                dataRecHandler = MQManager.Instance.Subscribe(new[] { topic });
                // A null handler leaves IsSubscribed unchanged and attaches nothing.
                if (dataRecHandler != null)
                {
                    dataRecHandler.OnMsg += new MsgHandler.OnMsgDel(DataRecHandlerOnMsg);
                    IsSubscribed = true;
                }
            }
            catch (Exception ex)
            {
                // The failure is recorded and reported on the UI thread, since this may run off
                // it.
                IsSubscribed = false;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "订阅当前挂单推送消息报错", new ExceptonMessageWindow());
                });
            }
        }

        private void DataRecHandlerOnMsg(string msgTraceId, string topic, string data)
        {
            // Called on the MQ thread. Messages are dropped while the page is not active, and
            // nothing is queued for later.
            if (IsActive)
            {
                //缓存推送结果集
                LogHelper.Debug("接收到当前挂单推送报文:" + data + "当前线程ID" + Thread.CurrentThread.ManagedThreadId);
                _cacheSubscribeMessageData.Enqueue(data);
                if (_cacheSubscribeMessageData.Count > 0)
                {
                    // The count is always positive right after Enqueue, so every accepted message
                    // wakes the consumer.
                    _autoResetEvent.Set();
                }
            }
        }

        private CurrentEntrust UpdateSubscribeData(TODYPDORDGRP data)
        {
            // Records without a transaction ID are rejected before conversion.
            if (data == null || data.BulkCmdtyTxnInsnID == null)
            {
                return null;
            }

            return GetCurrentByProData(data);
        }

        #endregion

        /// <summary>
        /// Builds one display row from a server record. Any exception is logged and the method
        /// returns null, and ConvertEntrustInfo skips such rows.
        /// </summary>
        private CurrentEntrust GetCurrentByProData(TODYPDORDGRP data)
        {
            try
            {
                CurrentEntrust currentEntrust = new CurrentEntrust();
                currentEntrust.LcsCd = data.LcsCd;//生命周期状态码
                // Processing state "06" overrides the lifecycle name with "竞价中". Otherwise the
                // name comes from parameter table "103791".
                currentEntrust.LcsCdDisplay = data.TxnPcsgStcd == "06" ? "竞价中" :
                                          handler.GetParamNmBySrcEntIdAndVal("103791", data.LcsCd);//生命周期状态
                currentEntrust.BulkCmdtyTxnInsnID = data.BulkCmdtyTxnInsnID;//大宗期货交易项目ID
                // Skips the first 13 characters. For example, a 20-character ID shows its last 7,
                // and one of exactly 13 shows an empty string.
                currentEntrust.BulkCmdtyTxnInsnIDDisplay = data.BulkCmdtyTxnInsnID.Length >= 13 ?
                    data.BulkCmdtyTxnInsnID.Substring(13) : data.BulkCmdtyTxnInsnID;//交易编号

                currentEntrust.CmdtyArID = data.CmdtyArID;//合约代码
                currentEntrust.AspdTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", data.AspdTpCd);//买卖方向
                currentEntrust.TxnPpsCd = data.TxnPpsCd;//交易目的码
                currentEntrust.TxnPpsCdValue = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.TxnPpsCd, data.TxnPpsCd);//交易目的
                currentEntrust.FnMkTnDrcCd = handler.GetParamNmBySrcEntIdAndVal("112938", data.FnMkTnDrcCd);//交易类型
                currentEntrust.BulkCmdtyCstPdOrdPrc = data.BulkCmdtyCstPdOrdPrc;//交易价格
                currentEntrust.BulkCmdtyEtrsTxNum = data.BulkCmdtyEtrsTxNum;//交易数量
                currentEntrust.NotSetlTxnNum = data.NotSetlTxnNum;//剩余数量
                currentEntrust.BulkCmdtyMDlTxnNum = data.BulkCmdtyMDlTxnNum;//成交数量
                currentEntrust.TrdrNm = data.TrdrNm;//交易员
                // Only a 6-digit value is reformatted, so "093015" becomes "09:30:15"; anything
                // else is shown raw.
                currentEntrust.EntrstTm = (!string.IsNullOrWhiteSpace(data.EntrstTm) && data.EntrstTm.Length == 6)
                    ? DateTimeExtension.ParseTimeValueToStr(data.EntrstTm, "HHmmss", "HH:mm:ss")
                    : data.EntrstTm;//交易时间
                // Uses the already formatted EntrstTm, so this must follow the time line. The date
                // part goes from yyyyMMdd to yyyy/MM/dd with the time appended.
                currentEntrust.EntrstDt = (!string.IsNullOrWhiteSpace(data.EntrstDt) && data.EntrstDt.Length == 8)
                        ? DateTimeExtension.ParseExactValueToStr(data.EntrstDt, "yyyyMMdd",
                              "yyyy/MM/dd") + " " + currentEntrust.EntrstTm
                        : data.EntrstDt;//交易日期
                currentEntrust.Rmrk = data.Rmrk;//备注
                currentEntrust.FlrOTCIndCd = data.FlrOTCIndCd;//场内外标志
                currentEntrust.FlrOTCIndCdValue = handler.GetParamNmBySrcEntIdAndVal("335756", data.FlrOTCIndCd);//场内外标志
                currentEntrust.SDDt = (!string.IsNullOrWhiteSpace(data.SDDt) && data.SDDt.Length == 8)
                        ? DateTimeExtension.ParseExactValueToStr(data.SDDt, "yyyyMMdd",
                            "yyyy/MM/dd") : data.SDDt;//交货日期
                // Only a full 14-digit timestamp is reformatted; shorter values pass through
                // unchanged.
                currentEntrust.ARModDt = (!string.IsNullOrWhiteSpace(data.ARModDt) && data.ARModDt.Length == 14)
                       ? DateTimeExtension.ParseExactValueToStr(data.ARModDt, "yyyyMMddHHmmss",
                           "yyyy/MM/dd HH:mm:ss") : data.ARModDt;//修改日期
                currentEntrust.BulkCmdtyCstMDlPrc = data.BulkCmdtyCstMDlPrc;//成交价格

                #region 有效期
                // Every row is labelled as a limit order regardless of the record.
                currentEntrust.PdOrdTpCd = "限价单";
                if (data.CcyCd != null)
                {
                    // "156" becomes "CNY" and any other non-null code becomes "USD". A null code
                    // leaves the field unset.
                    currentEntrust.CcyCd = data.CcyCd== "156" ? "CNY" : "USD";//货币类型
                }
                currentEntrust.PrcDt = (!string.IsNullOrWhiteSpace(data.PrcDt) && data.PrcDt.Length == 8)
                       ? DateTimeExtension.ParseExactValueToStr(data.PrcDt, "yyyyMMdd",
                           "yyyy/MM/dd") : data.PrcDt;//成交日期

                currentEntrust.PntDifVal = data.PntDifVal;//最小变动价位
                currentEntrust.BIOInd = data.BIOInd;//现货标志
                // For these rows validity depends on the entrust date. A date before today shows
                // that date; today, a later date or an unparsable date shows "当前交易日".
                if (data.BIOInd == null || data.BIOInd == "0")
                {
                    DateTime? entrstDt = data.EntrstDt.ParseDateNullValue("yyyyMMdd");
                    if (entrstDt != null)
                    {
                        if ((DateTime)entrstDt < DateTime.Now.Date)
                        {
                            currentEntrust.PdOrdVldDtTm = entrstDt.ToStringEx("yyyy/MM/dd");
                        }
                        else
                        {
                            currentEntrust.PdOrdVldDtTm = "当前交易日";
                        }
                    }
                    else
                    {
                        currentEntrust.PdOrdVldDtTm = "当前交易日";
                    }
                }
                else
                {
                    // Validity is parsed only from a 14-digit value. A missing or malformed value
                    // stays null, and both lifted comparisons below are then false, so the last
                    // branch runs.
                    DateTime? PdOrdVldDtTm = (string.IsNullOrWhiteSpace(data.PdOrdVldDtTm) || data.PdOrdVldDtTm.Length != 14)
                         ? null
                         : DateTimeExtension.ParseDateNullValue(data.PdOrdVldDtTm, "yyyyMMddHHmmss");
                    DateTime? dt = DateTimeExtension.ParseDateNullValue(data.EntrstDt + data.EntrstTm, "yyyyMMddHHmmss");
                    // A validity before today shows its date. One earlier than the entrust moment
                    // shows "当前交易日". Otherwise the validity date is shown.
                    if (PdOrdVldDtTm < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
                    {
                        currentEntrust.PdOrdVldDtTm = PdOrdVldDtTm.ToStringEx("yyyy/MM/dd");
                    }
                    else if (PdOrdVldDtTm < dt)
                    {
                        currentEntrust.PdOrdVldDtTm = "当前交易日";
                    }
                    else
                    {
                        currentEntrust.PdOrdVldDtTm = PdOrdVldDtTm.ToStringEx("yyyy/MM/dd");
                    }
                }

                #endregion

                //当前挂单成交进度(已成交数量/委托数量)
                currentEntrust.DealProgress = data.BulkCmdtyEtrsTxNum == 0 ?
                    "0" : (data.BulkCmdtyMDlTxnNum / data.BulkCmdtyEtrsTxNum).ToString("0.00%");
                currentEntrust.RvsClPstModTpCd = data.RvsClPstModTpCd;
                currentEntrust.PrcUnCd = handler.GetParamNmBySrcEntIdAndVal("116932", data.PrcUnCd);
                return currentEntrust;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the null result makes
                // ConvertEntrustInfo skip the record.
                LogHelper.Error("Error In GetCurrentByProData() ." + ex.Message);
                return null;
            }
        }

        #endregion
    }
}
