/*
 * Drives a currency-market panel. There the user ticks up to ten own-account quotes across four
 * lists (repo, reverse repo, lending in, lending out) to draft new orders, and ticks orders in a
 * paged order list to change their price or recall them. On load it reads the customer's net quota
 * and the current offer header and details synchronously, loads the first order page on a
 * background task, and subscribes one handler to the offer and order message topics. The offer
 * header's cutoff time drives a one-second countdown; once the business clock reaches the cutoff,
 * the quote lists are emptied and isShowCapital keeps them from refilling. Row checkbox callbacks
 * feed two handlers that rebuild the selection lists, keep the ten-item cap and switch the add,
 * change-price and recall buttons. The edit window calls RefreshAction back to reload orders.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.CurrencyMarket.Bll.Business;
using Velritor.Plugin.CurrencyMarket.Model;
using Velritor.Plugin.CurrencyMarket.View;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.CurrencyMarket.ViewModel
{

    public class CapitalOfferViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Business-layer object behind every query and command here: customer quota, offer
        /// details, order pages, recall, business time, and merging message payloads into the
        /// current lists.
        /// </summary>
        private CapitalOfferBusiness capitalOfferBusiness;
        private ParamHandler handler;
        /// <summary>
        /// Current offer header. InitQuotation fills it, and each accepted offer message overwrites
        /// it field by field. AddAction and the order loaders copy its record id, trader id and
        /// name and enquiry source onto orders, and get nulls while it is still null.
        /// </summary>
        private OfferQuotationCommonModel _offerQuotationCommonModel = null; //管理方和参与者报价头部信息
        /// <summary>
        /// Read when offer messages arrive: the repo and pull-in lists are rebuilt only when the
        /// matching net quota string is neither blank nor "0".
        /// </summary>
        private CustomerQuotaModel _customerQuotaModel = null; //管理方客户净额信息
        /// <summary>
        /// Seconds left until the cutoff. ShowCutOffTime sets it from a time difference and
        /// TimerReflash counts it down by one per step; nothing displays it, it only decides when
        /// the quote lists close.
        /// </summary>
        private int RemainingSeconds = 0; //保存剩余秒数
        /// <summary>
        /// The single handler returned for both MQ topics, kept so ViewUnLoaded can detach it and
        /// unsubscribe.
        /// </summary>
        private MsgHandler msgHandlerQP;

        /// <summary>
        /// Rows per page, passed with CurrentPageSize to GetCapitalOrders.
        /// </summary>
        int perPageSize = 15;
        private ParamHandler paramHandler = ParamHandler.Instance;
        /// <summary>
        /// A System.Timers.Timer with a one-second interval, started and stopped by the cutoff
        /// logic; its Elapsed event is raised off the UI thread, which is why Timer_Elapsed
        /// dispatches.
        /// </summary>
        Timer timer = new Timer(1000);          //报价倒计时器

        #region Command命令
        /// <summary>
        /// Each command is created on first access and cached in its backing field, so the view
        /// always binds to the same instance.
        /// </summary>
        private ICommand addCommand;
        public ICommand AddCommand
        {
            get
            {
                return addCommand ?? (addCommand = new GalaSoft.MvvmLight.Command.RelayCommand(AddAction));
            }
        }

        private ICommand updateCommand;
        public ICommand UpdateCommand
        {
            get
            {
                return updateCommand ?? (updateCommand = new GalaSoft.MvvmLight.Command.RelayCommand(UpdateAction));
            }
        }

        private ICommand recallCommand;
        public ICommand RecallCommand
        {
            get
            {
                return recallCommand ?? (recallCommand = new GalaSoft.MvvmLight.Command.RelayCommand(RecallAction));
            }
        }

        private ICommand refreshCommand;
        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new GalaSoft.MvvmLight.Command.RelayCommand(RefreshAction));
            }
        }

        private ICommand selectAllCommand;
        public ICommand SelectAllCommand
        {
            get
            {
                return selectAllCommand ?? (selectAllCommand = new GalaSoft.MvvmLight.Command.RelayCommand(SelectAllAction));
            }
        }

        /// <summary>
        /// This command runs the quote-list handler CheckedChangeQuotationAction; the order list's
        /// handler is reached through CheckedChangeOrderCommand below.
        /// </summary>
        private ICommand checkedChangeCommand;
        public ICommand CheckedChangeCommand
        {
            get
            {
                return checkedChangeCommand ?? (checkedChangeCommand = new GalaSoft.MvvmLight.Command.RelayCommand(CheckedChangeQuotationAction));
            }
        }
        private ICommand checkedChangeOrderCommand;
        public ICommand CheckedChangeOrderCommand
        {
            get
            {
                return checkedChangeOrderCommand ?? (checkedChangeOrderCommand = new GalaSoft.MvvmLight.Command.RelayCommand(CheckedChangeAction));
            }
        }
        #endregion

        /// <summary>
        /// Gates whether offer details may fill the four quote lists. ShowCutOffTime and
        /// TimerReflash set it false once the cutoff is reached and true while time remains, so it
        /// must be settled before InitQuotation or an offer message fills the lists.
        /// </summary>
        bool isShowCapital = true;
        #region 属性
        /// <summary>
        /// Holds "HH:mm" after InitQuotation or an offer message trims the raw cutoff, or "--:--"
        /// when no cutoff is known; ShowCutOffTime parses it back into a time.
        /// </summary>
        string cutOffTime;
        /// <summary>
        /// 截至时间
        /// </summary>
        public string CutOffTime
        {
            get { return cutOffTime; }
            set { Set(() => CutOffTime, ref cutOffTime, value); }
        }

        /// <summary>
        /// The four quote lists are replaced wholesale, never edited in place, by InitQuotation,
        /// offer messages and the cutoff logic; the view picks up each new collection through the
        /// property change.
        /// </summary>
        ObservableCollection<OfferQuotationModel> ownRepoItems = new ObservableCollection<OfferQuotationModel>();
        /// <summary>
        /// 自营回购方向列表项
        /// </summary>
        public ObservableCollection<OfferQuotationModel> OwnRepoItems
        {
            get { return ownRepoItems; }
            set { Set(() => OwnRepoItems, ref ownRepoItems, value); }
        }

        ObservableCollection<OfferQuotationModel> ownReverseRepoItems = new ObservableCollection<OfferQuotationModel>();
        /// <summary>
        /// 自营逆回购方向列表项
        /// </summary>
        public ObservableCollection<OfferQuotationModel> OwnReverseRepoItems
        {
            get { return ownReverseRepoItems; }
            set { Set(() => OwnReverseRepoItems, ref ownReverseRepoItems, value); }
        }

        ObservableCollection<OfferQuotationModel> ownPullInItems = new ObservableCollection<OfferQuotationModel>();
        /// <summary>
        /// 自营资金拆借流入方向列表项
        /// </summary>
        public ObservableCollection<OfferQuotationModel> OwnPullInItems
        {
            get { return ownPullInItems; }
            set { Set(() => OwnPullInItems, ref ownPullInItems, value); }
        }
        ObservableCollection<OfferQuotationModel> ownPullOutItems = new ObservableCollection<OfferQuotationModel>();
        /// <summary>
        /// 自营资金拆借流出方向列表项
        /// </summary>
        public ObservableCollection<OfferQuotationModel> OwnPullOutItems
        {
            get { return ownPullOutItems; }
            set { Set(() => OwnPullOutItems, ref ownPullOutItems, value); }
        }

        /// <summary>
        /// Replaced on every page load and on order messages; each row is wired so its checkbox
        /// calls CheckedChangeAction.
        /// </summary>
        ObservableCollection<OrderListModel> orderListItems = new ObservableCollection<OrderListModel>();
        /// <summary>
        /// 报价单列表项
        /// </summary>
        public ObservableCollection<OrderListModel> OrderListItems
        {
            get { return orderListItems; }
            set { Set(() => OrderListItems, ref orderListItems, value); }
        }

        /// <summary>
        /// Turned on by CheckedChangeQuotationAction whenever at least one quote is checked.
        /// </summary>
        bool enabledAdd;
        /// <summary>
        /// 新增按钮是否启用
        /// </summary>
        public bool EnabledAdd
        {
            get { return enabledAdd; }
            set { Set(() => EnabledAdd, ref enabledAdd, value); }
        }

        /// <summary>
        /// True whenever the current order selection is non-empty; both order selection handlers
        /// set it and every order reload resets it to false.
        /// </summary>
        bool orderEnabled;
        /// <summary>
        /// 订单改价按钮是否启用
        /// </summary>
        public bool OrderEnabled
        {
            get { return orderEnabled; }
            set { Set(() => OrderEnabled, ref orderEnabled, value); }
        }

        /// <summary>
        /// True only when the selection has at least one order with status "01" and none with "02".
        /// </summary>
        bool orderRecallEnabled;
        /// <summary>
        /// 订单撤回按钮是否启用
        /// </summary>
        public bool OrderRecallEnabled
        {
            get { return orderRecallEnabled; }
            set { Set(() => OrderRecallEnabled, ref orderRecallEnabled, value); }
        }
        /// <summary>
        /// Picking an order here makes PropertyChangedEx reset six of its per-field status values.
        /// </summary>
        private OrderListModel selectItemOrder;
        /// <summary>
        /// 资金交易订单选中列表项
        /// </summary>
        public OrderListModel SelectItemOrder
        {
            get { return selectItemOrder; }
            set { Set(() => SelectItemOrder, ref selectItemOrder, value); }
        }

        /// <summary>
        /// Bound to the select-all box. CheckedChangeAction clears it when it meets an unchecked
        /// order with status "01" or "02" before ten are selected.
        /// </summary>
        bool isSelectedAll;
        /// <summary>
        /// 资金订单全选
        /// </summary>
        public bool IsSelectedAll
        {
            get { return isSelectedAll; }
            set { Set(() => IsSelectedAll, ref isSelectedAll, value); }
        }

        /// <summary>
        /// Rebuilt in place by SelectAllAction and CheckedChangeAction. UpdateAction hands this
        /// very list to the edit window, and SetConditions maps it into the recall request.
        /// </summary>
        List<OrderListModel> selectItemOrders;
        /// <summary>
        /// 资金交易订单选中列表项
        /// </summary>
        public List<OrderListModel> SelectItemOrders
        {
            get { return selectItemOrders; }
            set { Set(() => SelectItemOrders, ref selectItemOrders, value); }
        }

        /// <summary>
        /// Rebuilt by CheckedChangeQuotationAction from the checked rows of all four quote lists;
        /// AddAction turns it into draft orders.
        /// </summary>
        List<OfferQuotationModel> selectItemQuotations;
        /// <summary>
        /// 资金报价选中列表项
        /// </summary>
        public List<OfferQuotationModel> SelectItemQuotations
        {
            get { return selectItemQuotations; }
            set { Set(() => SelectItemQuotations, ref selectItemQuotations, value); }
        }

        bool isNodata2;
        public bool IsNodata2
        {
            get { return isNodata2; }
            set { Set(() => IsNodata2, ref isNodata2, value); }
        }

        bool isNodata3;
        public bool IsNodata3
        {
            get { return isNodata3; }
            set { Set(() => IsNodata3, ref isNodata3, value); }
        }

        bool isNodata4;
        public bool IsNodata4
        {
            get { return isNodata4; }
            set { Set(() => IsNodata4, ref isNodata4, value); }
        }

        bool isNodata5;
        public bool IsNodata5
        {
            get { return isNodata5; }
            set { Set(() => IsNodata5, ref isNodata5, value); }
        }
        #endregion

        /// <summary>
        /// Only creates the business object; all loading waits for ViewLoaded.
        /// </summary>
        public CapitalOfferViewModel()
        {
            handler = ParamHandler.Instance;
            capitalOfferBusiness = new CapitalOfferBusiness();
        }

        /// <summary>
        /// Runs startup in a fixed order: order page set to 1, quotes and cutoff loaded
        /// synchronously, first order page requested, MQ topics subscribed, and the countdown
        /// handler attached last.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                CurrentPageSize = 1;
            });

            // Runs on the calling thread, so its quota and offer calls block until they return; it
            // may already start the timer through ShowCutOffTime.
            InitQuotation();
            // The order query itself runs on a task and its results come back through the
            // dispatcher.
            SetOrderData();

            SubscribeMqMsg();
            // Attached after InitQuotation may already have started the timer, so a tick raised
            // before this line has no handler and is not counted.
            timer.Elapsed += Timer_Elapsed;          //倒计时

        }

        /// <summary>
        /// Opens the edit window in update mode on the selected orders; a null or empty selection
        /// does nothing.
        /// </summary>
        private void UpdateAction()
        {
            if (SelectItemOrders != null && SelectItemOrders.Count > 0)
            {
                SafeLoadOperation(() =>
                {
                    CatpitalOfferEditWindow dig = new CatpitalOfferEditWindow();
                    // The selection list itself is passed, together with the UPDATEORDER mode
                    // flag.
                    dig.DataContext = new CatpitalOfferEditViewModel(SelectItemOrders, BaseSetting.UPDATEORDER);
                    (dig.DataContext as CatpitalOfferEditViewModel).UpdateReflashData = new HasUpdate(RefreshAction);
                    dig.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    dig.ShowInTaskbar = false;
                    dig.ShowInTaskbar = true;
                    // ShowDialog blocks until the window closes; meanwhile the edit model can
                    // reload the order list through its UpdateReflashData callback, which points
                    // at RefreshAction.
                    dig.ShowDialog();
                });
            }
        }

        /// <summary>
        /// Turns each selected quote into a draft order and opens the edit window in add mode; with
        /// no quotes selected nothing happens.
        /// </summary>
        private void AddAction()
        {
            if (selectItemQuotations != null && selectItemQuotations.Count > 0)
            {
                SafeLoadOperation(() =>
                {
                    List<OrderListModel> orderlist = new List<OrderListModel>();
                    // Drafts are numbered from 1 in selection order, which follows the list order
                    // repo, reverse repo, lending in, lending out used by
                    // CheckedChangeQuotationAction. Example: three checked quotes get RECORDSEQNO
                    // "1", "2" and "3".
                    int i = 0;
                    foreach (OfferQuotationModel item in selectItemQuotations)
                    {
                        i += 1;
                        OrderListModel order = new OrderListModel();
                        order.RECORDSEQNO = i.ToString();
                        order.FnMkTnDrcCd = item.FnMkTnDrcCd;
                        order.FnMkTnDrcCdDisplay = item.FnMkTnDrcCdDisplay;
                        order.FnMkTnVrtyCd = item.FnMkTnVrtyCd;
                        order.FnMkTnVrtyCdDisplay = item.FnMkTnVrtyCdDisplay;
                        order.ActPrchDys = item.ActPrchDys;
                        order.ClSpCd = item.ClSpCd;
                        order.ClSpCdDisplay = item.ClSpCdDisplay;
                        order.ValDt = item.ValDt;
                        order.ValDtDisplay = item.ValDtDisplay;
                        order.ExDat = item.ExDat;
                        order.ExDatDisplay = item.ExDatDisplay;
                        order.FndsTxnOfrModCd = item.FndsTxnOfrModCd;
                        // The declared price is copied from the quote's offer price, and the
                        // declared amount is left blank for the user to fill in.
                        order.FndsTxnDclPrcDsc = item.FndsTxnOfrPrcDsc;
                        order.FndsTxnDclPrcDscDisplay = item.FndsTxnOfrPrcDscDisplay;
                        order.FndsTxnDcAmt = "";
                        order.FndsTxnDcAmtDisplay = "";
                        // The confirmed price is seeded from the offer price. No amount is
                        // confirmed yet, so the confirmed amount starts blank.
                        order.FndsTxnCfmAmt = "";
                        order.FndsTxnCfmAmtDisplay = "";
                        order.FndsTxnCfmPrcDsc = item.FndsTxnOfrPrcDsc;
                        order.FndsTxnOfrDtlID = item.FndsTxnOfrDtlID;
                        order.CcyCd = item.CcyCd;
                        // Header fields come from the current offer header; before any header is
                        // loaded the null-conditional leaves them null.
                        order.FndsTxnOfrRcrdID = _offerQuotationCommonModel?.FndsTxnOfrRcrdID;
                        order.TrdrID = _offerQuotationCommonModel?.TrdrID;
                        order.TrdrNm = _offerQuotationCommonModel?.TrdrNm;
                        order.EnqySrcCd = _offerQuotationCommonModel?.EnqySrcCd;
                        orderlist.Add(order);
                    }

                    CatpitalOfferEditWindow dig = new CatpitalOfferEditWindow();

                    // ADDORDER selects add mode, and the same RefreshAction callback reloads
                    // orders after the window saves.
                    dig.DataContext = new CatpitalOfferEditViewModel(orderlist, BaseSetting.ADDORDER);
                    (dig.DataContext as CatpitalOfferEditViewModel).UpdateReflashData = new HasUpdate(RefreshAction);
                    dig.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    dig.ShowInTaskbar = false;
                    dig.ShowInTaskbar = true;
                    dig.ShowDialog();
                });
            }
        }
        /// <summary>
        /// Sends the order list back to its first page and reloads it; the edit windows call it
        /// after saving.
        /// </summary>
        private void RefreshAction()
        {
            // PropertyChangedEx reloads orders when it sees a CurrentPageSize change, so the page
            // index is only touched when it is not already 1.
            if (CurrentPageSize != 1)
            {
                SafeLoadOperation(() =>
                {
                    CurrentPageSize = 1;
                });
            }
            SetOrderData();
        }
        /// <summary>
        /// Handles the select-all box. When ticked, it checks up to ten orders with status "01" or
        /// "02" in list order, numbers them and locks the rest of those statuses. When unticked, it
        /// clears the selection and unlocks them again.
        /// </summary>
        private void SelectAllAction()
        {
            if (IsSelectedAll)
            {
                if (OrderListItems != null && OrderListItems.Count > 0)
                {
                    // Counts selected "02" orders, and TaobeCount counts "01" orders; their sum
                    // caps the selection at ten.
                    int DoneCount = 0;
                    int TaobeCount = 0;
                    if (SelectItemOrders == null )
                    {
                        SelectItemOrders = new List<OrderListModel>();
                    }
                    else
                    {
                        SelectItemOrders.Clear();
                    }
                    int i = 0;
                    foreach (OrderListModel order in OrderListItems)
                    {
                        if (order.FndsTxnOrdrStCd == "01" || order.FndsTxnOrdrStCd == "02")
                        {
                            // Example: with 12 orders in status "01" or "02", the first 10 are
                            // checked and numbered "1" to "10", while the 11th and 12th stay
                            // unchecked and non-editable so they can't be ticked by hand. Orders
                            // in other statuses are neither checked nor changed.
                            if (TaobeCount + DoneCount < 10)
                            {
                                order.CheckedStatus = true;
                                i++;
                                order.RECORDSEQNO = i.ToString();
                                SelectItemOrders.Add(order);
                                if (order.FndsTxnOrdrStCd == "01")
                                {
                                    TaobeCount++;
                                }
                                if (order.FndsTxnOrdrStCd == "02")
                                {
                                    DoneCount++;
                                }
                            }
                            else
                            {
                                order.IsEnableEdit = false;
                            }
                        }
                    }
                    if (SelectItemOrders.Count>0)
                    {
                        // Any selected order enables price change, but recall needs every selected
                        // order to be "01". Example: three "01" orders and one "02" give
                        // OrderEnabled true and OrderRecallEnabled false.
                        OrderEnabled = TaobeCount > 0 || DoneCount > 0;

                        OrderRecallEnabled = TaobeCount > 0 && DoneCount == 0;
                    }
                    else
                    {
                        OrderEnabled = false;

                        OrderRecallEnabled = false;
                    }

                }
            }
            else
            {
                // Unticking clears the buttons and the selection, then unchecks and unlocks every
                // "01" or "02" order; other statuses keep their state.
                OrderEnabled = false;
                OrderRecallEnabled = false;
                if (SelectItemOrders == null)
                {
                    SelectItemOrders = new List<OrderListModel>();
                }
                else
                {
                    SelectItemOrders.Clear();
                }
                foreach (OrderListModel order in OrderListItems)
                {
                    if (order.FndsTxnOrdrStCd == "01" || order.FndsTxnOrdrStCd == "02")
                    {
                        order.CheckedStatus = false;
                        order.IsEnableEdit = true;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and sends the selected orders as one recall request. On success it
        /// reports it and reloads from page one; a false result leaves the page as it is.
        /// </summary>
        private void RecallAction()
        {
            if (SelectItemOrders != null && SelectItemOrders.Count > 0)
            {
                SafeLoadOperation(() =>
                {
                    if (ConfirmMessageBox.ShowConfirm("请确认是否撤回选中订单？") == System.Windows.MessageBoxResult.OK)
                    {
                        RecallConditions recallConditions = SetConditions();
                        if (capitalOfferBusiness.RecallOffersOrders(recallConditions))
                        {
                            //如果撤销成功后提示并刷新页面
                            ConfirmMessageBox.Show("交易订单撤销成功!");
                            // The page reset plus explicit reload does what RefreshAction does.
                            CurrentPageSize = 1;
                            SetOrderData();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Builds the recall request by mapping the selected orders into OrdrGrp with the Map
        /// extension.
        /// </summary>
        private RecallConditions SetConditions()
        {
            return new RecallConditions()
            {
                OrdrGrp = SelectItemOrders.Map<OrderListModel, OrderListModel>()
            };
        }

        /// <summary>
        /// Runs whenever a quote row's checkbox changes. It rebuilds SelectItemQuotations from
        /// checked rows across the four lists and enables Add if any are checked. Once ten are
        /// collected, it locks every unchecked row so no more can be ticked.
        /// </summary>
        private void CheckedChangeQuotationAction()
        {
            // Records whether the collected count had reached ten at the last add; an add that
            // leaves the count below ten resets it.
            bool isAchieve = false;

            if (SelectItemQuotations == null)
            {
                SelectItemQuotations = new List<OfferQuotationModel>();
            }
            else
            {
                SelectItemQuotations.Clear();
            }

            if (OwnRepoItems != null && OwnRepoItems.Count > 0)
            {
                foreach (OfferQuotationModel order in OwnRepoItems)
                {
                    if (order.CheckedStatus == true)
                    {
                        selectItemQuotations.Add(order);
                        // The count spans all four lists together and is checked after each add.
                        // Example: nine checked repo quotes plus one checked reverse repo quote
                        // reach ten in the second loop and set isAchieve.
                        if (selectItemQuotations.Count >= 10)
                        {
                            isAchieve = true;
                            break;
                        }
                        else
                        {
                            isAchieve = false;
                        }
                    }
                }
            }

            if (OwnRepoItems != null && OwnReverseRepoItems.Count > 0)
            {
                foreach (OfferQuotationModel order in OwnReverseRepoItems)
                {
                    if (order.CheckedStatus == true)
                    {
                        selectItemQuotations.Add(order);
                        if (selectItemQuotations.Count >= 10)
                        {
                            isAchieve = true;
                            break;
                        }
                        else
                        {
                            isAchieve = false;
                        }
                    }
                }
            }
            if (OwnRepoItems != null && OwnPullInItems.Count > 0)
            {
                foreach (OfferQuotationModel order in OwnPullInItems)
                {
                    if (order.CheckedStatus == true)
                    {
                        selectItemQuotations.Add(order);
                        if (selectItemQuotations.Count >= 10)
                        {
                            isAchieve = true;
                            break;
                        }
                        else
                        {
                            isAchieve = false;
                        }
                    }
                }
            }
            if (OwnRepoItems != null && OwnPullOutItems.Count > 0)
            {
                foreach (OfferQuotationModel order in OwnPullOutItems)
                {
                    if (order.CheckedStatus == true)
                    {
                        selectItemQuotations.Add(order);
                        if (selectItemQuotations.Count >= 10)
                        {
                            isAchieve = true;
                            break;
                        }
                        else
                        {
                            isAchieve = false;
                        }
                    }
                }
            }

            if (selectItemQuotations.Count > 0)
            {
                EnabledAdd = true;
            }
            else
            {
                EnabledAdd = false;
            }

            // At the cap only checked rows stay editable; below it every row is editable again.
            // Example: unticking one of ten leaves nine, isAchieve stays false, and all rows
            // unlock.
            foreach (OfferQuotationModel order in OwnRepoItems)
            {
                if (isAchieve)
                {
                    if (order.CheckedStatus == true)
                    {
                        order.IsEnableEdit = true;
                    }
                    else
                    {
                        order.IsEnableEdit = false;
                    }
                }
                else
                {
                    order.IsEnableEdit = true;
                }
            }
            foreach (OfferQuotationModel order in OwnReverseRepoItems)
            {
                if (isAchieve)
                {
                    if (order.CheckedStatus == true)
                    {
                        order.IsEnableEdit = true;
                    }
                    else
                    {
                        order.IsEnableEdit = false;
                    }
                }
                else
                {
                    order.IsEnableEdit = true;
                }
            }
            foreach (OfferQuotationModel order in OwnPullInItems)
            {
                if (isAchieve)
                {
                    if (order.CheckedStatus == true)
                    {
                        order.IsEnableEdit = true;
                    }
                    else
                    {
                        order.IsEnableEdit = false;
                    }
                }
                else
                {
                    order.IsEnableEdit = true;
                }
            }
            foreach (OfferQuotationModel order in OwnPullOutItems)
            {
                if (isAchieve)
                {
                    if (order.CheckedStatus == true)
                    {
                        order.IsEnableEdit = true;
                    }
                    else
                    {
                        order.IsEnableEdit = false;
                    }
                }
                else
                {
                    order.IsEnableEdit = true;
                }
            }
        }

        /// <summary>
        /// Runs whenever an order row's checkbox changes. It rebuilds SelectItemOrders from checked
        /// rows in list order, renumbers them and counts status "01" and "02". It then updates the
        /// buttons and decides which rows stay editable.
        /// </summary>
        private void CheckedChangeAction()
        {
            if (OrderListItems != null && OrderListItems.Count > 0)
            {
                bool isAchieve = false;

                if (SelectItemOrders == null)
                {
                    SelectItemOrders = new List<OrderListModel>();
                }
                else
                {
                    SelectItemOrders.Clear();
                }
                int i = 0;
                int DoneCount = 0;
                int TaobeCount = 0;
                foreach (OrderListModel order in OrderListItems)
                {
                    // Checked rows join the selection. An unchecked "01" or "02" row met before
                    // ten are collected means not everything is selected, so the select-all box is
                    // cleared.
                    if (order.CheckedStatus == true)
                    {
                        i++;
                        order.RECORDSEQNO = i.ToString();
                        SelectItemOrders.Add(order);
                        // Reaching ten ends the scan, so rows after the tenth checked one are not
                        // looked at.
                        if (SelectItemOrders.Count >= 10)
                        {
                            isAchieve = true;
                            break;
                        }
                        else
                        {
                            isAchieve = false;
                        }
                        if (order.FndsTxnOrdrStCd == "01" || order.FndsTxnOrdrStCd == "02")
                        {
                            if (order.FndsTxnOrdrStCd == "01")
                            {
                                TaobeCount++;
                            }
                            if (order.FndsTxnOrdrStCd == "02")
                            {
                                DoneCount++;
                            }
                        }
                    }
                    else
                    {
                        if (i < 10)
                        {
                            if (order.FndsTxnOrdrStCd == "01" || order.FndsTxnOrdrStCd == "02")
                            {
                                IsSelectedAll = false;
                            }
                        }
                    }
                }

                // Same button rule as SelectAllAction: any selection enables price change, and
                // recall needs all counted orders to be "01".
                if (SelectItemOrders.Count > 0)
                {
                    OrderEnabled = TaobeCount > 0 || DoneCount > 0;

                    OrderRecallEnabled = TaobeCount > 0 && DoneCount == 0;
                }
                else
                {
                    OrderEnabled = false;

                    OrderRecallEnabled = false;
                }

                // At the cap only checked rows remain editable. Below it, orders in status "03" to
                // "06" are forced unchecked and locked, and all others become editable.
                foreach (OrderListModel order in OrderListItems)
                {
                    if (isAchieve)
                    {
                        order.IsEnableEdit = order.CheckedStatus;
                    }
                    else
                    {
                        if (order.FndsTxnOrdrStCd == "03" || order.FndsTxnOrdrStCd == "04" || order.FndsTxnOrdrStCd == "05" || order.FndsTxnOrdrStCd == "06")
                        {
                            order.CheckedStatus = false;
                            order.IsEnableEdit = false;
                        }
                        else
                        {
                            order.IsEnableEdit = true;
                        }
                    }


                }
            }
        }


        /// <summary>
        /// Reloads the current order page. The list is emptied on the calling thread and the query
        /// runs through the task factory. The result, paging info and reset button states are then
        /// applied on the UI thread.
        /// </summary>
        private void SetOrderData()
        {
            IsNodata = false;
            var task = TaskQueryFactory.Instance.CreateTask();
            OrderListItems.Clear();
            task.QueryAction(() =>
            {

                try
                {
                    Allemex.Communication.Msg.ResponseMsgBodyComb pageParam = null;
                    // GetConditions returns an empty QueryConditions, so the page index and page
                    // size are the only inputs set here.
                    QueryConditions queryConditions = GetConditions();
                    // The business call fills pageParam through ref, and SetPageInfo hands it to
                    // the pager.
                    var repModel = capitalOfferBusiness.GetCapitalOrders(queryConditions, CurrentPageSize, perPageSize, ref pageParam);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(pageParam);
                        if (repModel != null && repModel.Count > 0)
                        {
                            // A new collection replaces the old one rather than being filled in
                            // place, so the view rebinds through the property change.
                            OrderListItems = new ObservableCollection<OrderListModel>(repModel);

                            foreach (OrderListModel item in OrderListItems)
                            {
                                // Each row gets the trader from the offer header and a checkbox
                                // callback to CheckedChangeAction.
                                item.TrdrID = _offerQuotationCommonModel?.TrdrID;
                                item.TrdrNm = _offerQuotationCommonModel?.TrdrNm;
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeAction);
                            }
                        }
                        else
                        {
                            IsNodata = true;
                        }

                        // After every load the buttons and select-all box start off, so the user
                        // must tick rows again before updating or recalling.
                        OrderEnabled = false;

                        OrderRecallEnabled = false;

                        IsSelectedAll = false;
                    });
                }
                catch (Exception ex)
                {
                    // Failures are reported on the UI thread and the list is shown as empty.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsNodata = true;
                        ExManager.ProcessException(ex, "交易订单查询失败!", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// Loads the customer quota and the current offer header and details synchronously, then
        /// formats the cutoff time and settles the countdown. It fills the four quote lists only if
        /// the cutoff has not passed.
        /// </summary>
        private void InitQuotation()
        {
            try
            {

                var customerQuotaModel = GetCustomerQuota();//获取客户净额信息
                _customerQuotaModel = customerQuotaModel;

                // An empty id is passed, so the business layer decides which offer is current.
                string FndsTxnOfrRcrdId = string.Empty;    //当前有效的报价单id  客户端应该保存，直至程序退出

                Velritor.Plugin.CurrencyMarket.Model.OfferQuotationCommonModel offerQuotCommModel;   //管理方和参与者报价头部信息
                var offerQuotationDetails = capitalOfferBusiness.GetOffersDetails(FndsTxnOfrRcrdId, out offerQuotCommModel);
                if (offerQuotCommModel != null)
                {
                    _offerQuotationCommonModel = offerQuotCommModel;
                    CutOffTime = offerQuotCommModel.EntrstCtOfTm;
                    // The raw cutoff is trimmed to its first four characters with a colon
                    // inserted. Example: "153000" becomes "1530", then "15:30". A value shorter
                    // than four characters is kept as it is and left for ShowCutOffTime to parse.
                    if (!string.IsNullOrWhiteSpace(CutOffTime) && CutOffTime.Length >= 4)
                    {
                        CutOffTime = CutOffTime.Substring(0, 4);
                        CutOffTime = CutOffTime.Insert(2, ":");
                    }
                    else if (string.IsNullOrWhiteSpace(CutOffTime))
                    {
                        CutOffTime = "--:--";
                    }

                    // Runs before the isShowCapital check below, so a cutoff already in the past
                    // leaves the lists empty.
                    ShowCutOffTime();   // 处理订单截止时间相关
                }

                if (isShowCapital)
                {
                    if (offerQuotationDetails != null && offerQuotationDetails.Count > 0)
                    {
                        List<OfferQuotationModel> OfferQuotationLB;
                        // The details dictionary is keyed 1 to 4 for repo, reverse repo, lending
                        // in and lending out. Repo and lending in are filled only when the
                        // matching net quota is present and not "0"; the other two have no quota
                        // check.
                        if (offerQuotationDetails.TryGetValue(1, out OfferQuotationLB)) //自营回购
                        {
                            if (customerQuotaModel != null && !string.IsNullOrWhiteSpace(customerQuotaModel.BybkNetQot) && customerQuotaModel.BybkNetQot != "0")//客户可融出金额为空或0时则新增按钮不显示
                            {
                                OwnRepoItems = new ObservableCollection<OfferQuotationModel>(OfferQuotationLB);
                            }
                        }

                        if (offerQuotationDetails.TryGetValue(2, out OfferQuotationLB)) //自营逆回购
                        {
                            OwnReverseRepoItems = new ObservableCollection<OfferQuotationModel>(OfferQuotationLB);
                        }

                        if (offerQuotationDetails.TryGetValue(3, out OfferQuotationLB))//自营资金拆入
                        {
                            if (customerQuotaModel != null && !string.IsNullOrWhiteSpace(customerQuotaModel.LndNetQot) && customerQuotaModel.LndNetQot != "0")//客户可融出金额为空或0时则新增按钮不显示
                            {
                                OwnPullInItems = new ObservableCollection<OfferQuotationModel>(OfferQuotationLB);
                            }
                        }

                        if (offerQuotationDetails.TryGetValue(4, out OfferQuotationLB))//自营资金拆出
                        {
                            OwnPullOutItems = new ObservableCollection<OfferQuotationModel>(OfferQuotationLB);
                        }
                        if (OwnRepoItems == null && OwnReverseRepoItems == null && OwnPullInItems == null && OwnPullOutItems == null)
                        {
                            CutOffTime = "--:--";
                        }
                        // Each loaded quote gets a checkbox callback to
                        // CheckedChangeQuotationAction; these callbacks keep the selection and the
                        // ten-item lock up to date.
                        if (OwnRepoItems != null && OwnRepoItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnRepoItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                        if (OwnReverseRepoItems != null && OwnReverseRepoItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnReverseRepoItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                        if (OwnPullInItems != null && OwnPullInItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnPullInItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                        if (OwnPullOutItems != null && OwnPullOutItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnPullOutItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                    }
                    else
                    {
                        // With no offer details at all, the cutoff shows "--:--", while the timer
                        // keeps whatever state ShowCutOffTime left it in.
                        CutOffTime = "--:--";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any quota, offer or formatting step is reported here with the same
                // message as a failed order query; lists filled before the failure remain.
                ExManager.ProcessException(ex, "交易订单查询失败!", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 查询客户额度信息
        /// </summary>
        /// <returns></returns>
        private Velritor.Plugin.CurrencyMarket.Model.CustomerQuotaModel GetCustomerQuota()
        {
            return capitalOfferBusiness.GetCustomerQuota();
        }

        private QueryConditions GetConditions()
        {
            return new QueryConditions()
            {

            };
        }

        /// <summary>
        /// 初始化MQ订阅
        /// </summary>
        private void SubscribeMqMsg()
        {
            // Both topics share one handler. A null return leaves the panel without live updates,
            // and ViewUnLoaded then skips unsubscribing.
            try
            {
                msgHandlerQP = MQManager.Instance.Subscribe("CcyMkt.Offer", "CcyMkt.Order");
                if (msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg += MsgHandlerQP_OnMsg;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅资金报价信息失败!", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// Reacts to property notifications. Moving to another page reloads orders, and picking an
        /// order sets six of its per-field status values to "00".
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("CurrentPageSize" == propertyName)
            {
                SetOrderData();
            }
            else if ("SelectItemOrder" == propertyName && SelectItemOrder != null)
            {
                SelectItemOrder.FnMkTnVrtyCdStatus = "00";
                SelectItemOrder.ActPrchDysStatus = "00";
                SelectItemOrder.FndsTxnCfmPrcDscStatus = "00";
                SelectItemOrder.FndsTxnCfmAmtStatus = "00";
                SelectItemOrder.ValDtStatus = "00";
                SelectItemOrder.ExDatStatus = "00";
            }
        }

        /// <summary>
        /// Applies one MQ message. Offer messages for the current company refresh the header,
        /// cutoff and quote lists; order messages merge changed orders into the order list. Blank
        /// payloads and any other topic are ignored.
        /// </summary>
        void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            if (topic == "CcyMkt.Offer")
            {
                var offerMsg = JsonConvert.DeserializeObject<EdaOffer>(data);
                if (offerMsg != null && !string.IsNullOrWhiteSpace(offerMsg.fndsTxnOfrRcrdID))
                {
                    // Only messages whose customer group lists the current company id are applied;
                    // a missing or empty group drops the message.
                    if (offerMsg.cstGRP != null && offerMsg.cstGRP.Count > 0)
                    {
                        if (!offerMsg.cstGRP.Contains(Environments.Instance.CurCompany.CompanyId))
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    if (_offerQuotationCommonModel == null)
                    {
                        _offerQuotationCommonModel = new OfferQuotationCommonModel();
                    }

                    // Header fields are overwritten from the message, so later drafts and order
                    // rows carry the new record id and trader.
                    _offerQuotationCommonModel.FndsTxnOfrRcrdID = offerMsg.fndsTxnOfrRcrdID;
                    _offerQuotationCommonModel.FndsTxnOfrTtl = offerMsg.fndsTxnOfrTtl;
                    _offerQuotationCommonModel.EntrstCtOfTm = offerMsg.entrstCtOfTm;
                    _offerQuotationCommonModel.TrdrID = offerMsg.trdrID;
                    _offerQuotationCommonModel.TrdrNm = offerMsg.trdrNm;
                    _offerQuotationCommonModel.EnqySrcCd = offerMsg.enqySrcCd;

                    CutOffTime = offerMsg.entrstCtOfTm;
                    // Same trimming as InitQuotation, but here ShowCutOffTime runs only when the
                    // value had at least four characters. A blank value becomes "--:--" and the
                    // countdown is left as it was.
                    if (!string.IsNullOrWhiteSpace(CutOffTime) && CutOffTime.Length >= 4)
                    {
                        CutOffTime = CutOffTime.Substring(0, 4);
                        CutOffTime = CutOffTime.Insert(2, ":");

                        ShowCutOffTime();   // 处理订单截止时间相关
                    }
                    else if (string.IsNullOrWhiteSpace(CutOffTime))
                    {
                        CutOffTime = "--:--";
                    }

                    // isShowCapital reflects the ShowCutOffTime call just made, so a message with
                    // a later cutoff can reopen the lists and a past cutoff keeps them closed.
                    if (isShowCapital)
                    {
                        // For each direction, a non-empty group has the business layer merge the
                        // message into a copy of the current rows, tagged with a direction code;
                        // an empty group clears that list. Repo and lending in also need a
                        // non-zero net quota, and without it a non-empty group leaves those lists
                        // unchanged.
                        if (offerMsg.zyshgOutGroup != null && offerMsg.zyshgOutGroup.Count > 0)
                        {
                            if (_customerQuotaModel != null && !string.IsNullOrWhiteSpace(_customerQuotaModel.BybkNetQot) && _customerQuotaModel.BybkNetQot != "0")//客户可融出金额为空或0时则新增按钮不显示
                            {
                                List<OfferQuotationModel> list = new List<OfferQuotationModel>(OwnRepoItems);
                                OwnRepoItems = new ObservableCollection<OfferQuotationModel>(capitalOfferBusiness.GetOfferQuotation(offerMsg, list, "03"));
                            }
                        }
                        else
                        {
                            OwnRepoItems = new ObservableCollection<OfferQuotationModel>();
                        }

                        if (offerMsg.zyshgInGroup != null && offerMsg.zyshgInGroup.Count > 0)
                        {
                            List<OfferQuotationModel> list = new List<OfferQuotationModel>(OwnReverseRepoItems);
                            OwnReverseRepoItems = new ObservableCollection<OfferQuotationModel>(capitalOfferBusiness.GetOfferQuotation(offerMsg, list, "04"));
                        }
                        else
                        {
                            OwnReverseRepoItems = new ObservableCollection<OfferQuotationModel>();
                        }

                        if (offerMsg.zjcjOutGroup != null && offerMsg.zjcjOutGroup.Count > 0)
                        {
                            if (_customerQuotaModel != null && !string.IsNullOrWhiteSpace(_customerQuotaModel.LndNetQot) && _customerQuotaModel.LndNetQot != "0")//客户可融出金额为空或0时则新增按钮不显示
                            {
                                List<OfferQuotationModel> list = new List<OfferQuotationModel>(OwnPullInItems);
                                OwnPullInItems = new ObservableCollection<OfferQuotationModel>(capitalOfferBusiness.GetOfferQuotation(offerMsg, list, "07"));
                            }
                        }
                        else
                        {
                            OwnPullInItems = new ObservableCollection<OfferQuotationModel>();
                        }

                        if (offerMsg.zjcjInGroup != null && offerMsg.zjcjInGroup.Count > 0)
                        {
                            List<OfferQuotationModel> list = new List<OfferQuotationModel>(OwnPullOutItems);
                            OwnPullOutItems = new ObservableCollection<OfferQuotationModel>(capitalOfferBusiness.GetOfferQuotation(offerMsg, list, "08"));
                        }
                        else
                        {
                            OwnPullOutItems = new ObservableCollection<OfferQuotationModel>();
                        }

                        // The lists were just replaced, so the checkbox callback is wired again on
                        // every row they now hold.
                        if (OwnRepoItems != null && OwnRepoItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnRepoItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                        if (OwnReverseRepoItems != null && OwnReverseRepoItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnReverseRepoItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                        if (OwnPullInItems != null && OwnPullInItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnPullInItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                        if (OwnPullOutItems != null && OwnPullOutItems.Count > 0)
                        {
                            foreach (OfferQuotationModel item in OwnPullOutItems)
                            {
                                item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeQuotationAction);
                            }
                        }
                    }
                }
            }
            else if (topic == "CcyMkt.Order")
            {
                // Only messages with a non-empty order list are applied. The business layer merges
                // it into a copy of the current rows, and selection buttons are not reset here.
                var EdaOrder = JsonConvert.DeserializeObject<EdaOrder>(data);
                if (EdaOrder != null && EdaOrder.ccyMktOrdrPoList != null && EdaOrder.ccyMktOrdrPoList.Count > 0)
                {
                    List<OrderListModel> list = new List<OrderListModel>(OrderListItems);
                    OrderListItems = new ObservableCollection<OrderListModel>(capitalOfferBusiness.GetOrderList(EdaOrder.ccyMktOrdrPoList, list));
                    if (OrderListItems != null && OrderListItems.Count > 0)
                    {
                        foreach (OrderListModel item in OrderListItems)
                        {
                            // Same stamping as SetOrderData, so merged rows keep the trader and
                            // the checkbox callback.
                            item.TrdrID = _offerQuotationCommonModel?.TrdrID;
                            item.TrdrNm = _offerQuotationCommonModel?.TrdrNm;
                            item.HasCheckedChanged = new HasCheckedChanged(CheckedChangeAction);
                        }
                    }
                }
            }
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            string topic = "CcyMkt.Offer";
            try
            {
                // The handler from SubscribeMqMsg is detached and both topics are unsubscribed.
                // The timer is stopped too: this runs only when the panel closes, and each panel
                // has its own view model, so nothing is restarted.
                timer.Stop();
                if (msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
                    MQManager.Instance.UnSubscribe(new string[] { topic, "CcyMkt.Order" }, msgHandlerQP);
                    // Clearing the field makes a second unload skip the detach and unsubscribe.
                    msgHandlerQP = null;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅资金报价信息失败!", new ExceptonMessageWindow());
            }
        }

        //倒计时事件
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a pool thread, so each countdown step is
            // posted to the UI thread, where the bound lists may be replaced.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                TimerReflash();
            });
        }

        /// <summary>
        /// 展示截止时间
        /// </summary>
        private void ShowCutOffTime()
        {
            // Compares the business time of day with the cutoff. If the cutoff has passed, it
            // closes the quote lists and stops the timer; otherwise it stores the seconds left,
            // takes one off and makes sure the timer runs. Lists also close when either time is
            // missing, and any exception is swallowed, leaving state as it was at that point.
            try
            {
                var currentTime = capitalOfferBusiness.GetCurBusinessTime();    //获取当前后台时间

                DateTime? cutOffTime = null;
                if (!string.IsNullOrWhiteSpace(CutOffTime) && CutOffTime != "--:--")
                {
                    // "15:30" becomes "15:30:00", which ConvertDateTime parses as today's date at
                    // that time.
                    cutOffTime = ConvertDateTime(CutOffTime + ":00");   //获取订单截止时间
                }
                if (currentTime != null && cutOffTime != null)
                {
                    // The business time is cut down to "HH:mm:ss" and parsed again, so both values
                    // carry today's date and only the time of day is compared. Example: business
                    // time 15:20:00 against cutoff 15:30:00 gives 600 seconds.
                    currentTime = ConvertDateTime(currentTime?.ToString("HH:mm:ss"));   //获取当前时间的小时和分钟秒数
                    if (currentTime >= cutOffTime)
                    {
                        OwnRepoItems = new ObservableCollection<OfferQuotationModel>();
                        OwnReverseRepoItems = new ObservableCollection<OfferQuotationModel>();
                        OwnPullInItems = new ObservableCollection<OfferQuotationModel>();
                        OwnPullOutItems = new ObservableCollection<OfferQuotationModel>();
                        isShowCapital = false;
                        if (timer.Enabled)
                        {
                            timer.Stop();
                        }
                    }
                    else
                    {
                        TimeSpan ts = cutOffTime.Value - currentTime.Value;
                        // Convert.ToInt32 rounds fractional seconds to the nearest whole number
                        // rather than truncating.
                        RemainingSeconds = Convert.ToInt32(ts.TotalSeconds);

                        // This immediate step takes one second off at once, so 600 becomes 599
                        // before the first tick.
                        TimerReflash();

                        isShowCapital = true;

                        if (!timer.Enabled)
                        {
                            timer.Start();
                        }
                    }
                }
                else
                {
                    OwnRepoItems = new ObservableCollection<OfferQuotationModel>();
                    OwnReverseRepoItems = new ObservableCollection<OfferQuotationModel>();
                    OwnPullInItems = new ObservableCollection<OfferQuotationModel>();
                    OwnPullOutItems = new ObservableCollection<OfferQuotationModel>();
                    isShowCapital = false;
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses a time string with DateTime.TryParse, which supplies today's date for a bare
        /// time, and falls back to reading it as "yyyyMMddHHmmss". A null string gives
        /// DateTime.Now.
        /// </summary>
        private DateTime ConvertDateTime(string orgTime)
        {
            if (orgTime != null)
            {
                DateTime convertTime;
                if (DateTime.TryParse(orgTime, out convertTime))
                {
                    return convertTime;
                }
                else
                {
                    return Allemex.Core.Extension.DateTimeExtension.ParseDateNullValue(orgTime, "yyyyMMddHHmmss").Value;
                }
            }
            else
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// One countdown step, run by ShowCutOffTime and on each timer tick; at zero or below it
        /// closes the quote lists and stops the timer. Example: 2 seconds left becomes 1 right away
        /// and 0 on the next tick, which empties all four lists.
        /// </summary>
        private void TimerReflash()
        {
            RemainingSeconds--;

            if (RemainingSeconds <= 0)
            {
                isShowCapital = false;

                OwnRepoItems = new ObservableCollection<OfferQuotationModel>();
                OwnReverseRepoItems = new ObservableCollection<OfferQuotationModel>();
                OwnPullInItems = new ObservableCollection<OfferQuotationModel>();
                OwnPullOutItems = new ObservableCollection<OfferQuotationModel>();

                if (timer.Enabled)
                {
                    timer.Stop();
                }
            }
            else
            {
                isShowCapital = true;
            }
        }
    }
}
