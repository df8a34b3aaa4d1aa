/*
 * Keeps a quote list (MarketList) and an order list (OrderList) for the cached business date on
 * screen. ViewLoaded fills both through INDCService and then subscribes to a message-queue handler
 * whose pushes patch, insert or remove rows in place. List changes are posted to the UI thread
 * through DispatcherHelper.CheckBeginInvokeOnUI. The cutoff time comes from the quotes'
 * EntrstCtOfTm; setting CloseTime leads PropertyChangedEx into CloseTimeChange, which sets each
 * quote's State and starts or detaches a static one-second timer whose ticks drive CountDown and,
 * at zero, mark every quote AlreadyClicked. The add, update and cancel commands act on the ticked
 * rows and reload both lists after a success, and the two select-all flags are worked out from the
 * rows' selections and then copied back onto every row.
 */
using Velritor.Frame.CommonControl;
using Velritor.plugin.Smbsncd.Bll;
using Velritor.plugin.Smbsncd.Model;
using Velritor.Plugin.Foreign.ViewModel;
using Velritor.Plugin.Smbsncd.Model.TopicModel;
using Velritor.plugin.Smbsncd.View;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541H105;
using Allemex.Communication.VO.P8.A0541H108;
using Allemex.Communication.VO.P8.A0541H110;
using Allemex.Communication.VO.P8.A0541R008;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.plugin.Smbsncd.ViewModel
{

    public class NDCViewModel : BasePanelItemViewModel
    {

        /// <summary>
        /// 参数处理
        /// </summary>
        ParamHandler paramhandler = ParamHandler.Instance;

        /// <summary>
        /// 行市每页条数
        /// </summary>
        int perPageSize = 13;

        /// <summary>
        /// 列表项唯一标识符
        /// </summary>
        string SetUniqueIdentification = string.Empty;

        /// <summary>
        /// Created in ViewLoaded only when still null. The loads and the cancel command call it
        /// without a null check, so they depend on ViewLoaded having run first.
        /// </summary>
        INDCService service;

        /// <summary>
        /// 倒计时
        /// </summary>
        private int? countdown = 0;

        /// <summary>
        /// 定时器
        /// </summary>
        static DispatcherTimer readDataTimer = new DispatcherTimer();

        /// <summary>
        /// 截止时间提示显示
        /// </summary>
        private bool istimeoff = true;

        /// <summary>
        /// 订单数据加载
        /// </summary>
        private bool orderisBusy = false;

        /// <summary>
        /// 添加订单
        /// </summary>
        private ICommand addorderlistcmd;

        /// <summary>
        /// 更新订单
        /// </summary>
        private ICommand updateordercmd;

        /// <summary>
        /// 撤销订单
        /// </summary>
        private ICommand cancelordercmd;

        /// <summary>
        /// 刷新
        /// </summary>
        private ICommand refreshordercmd;

        /// <summary>
        /// 全选
        /// </summary>
        private bool isallmarkercheck = false;

        /// <summary>
        /// 选择市场信息改变
        /// </summary>
        private ICommand marketlistcheckchangedcmd;

        /// <summary>
        /// Holds the handler returned by MQManager.Subscribe so that ViewUnLoaded can detach
        /// MsgHandlerQP_OnMsg from it; it stays as it was if subscribing threw, and it is null if
        /// Subscribe returned null.
        /// </summary>
        private MsgHandler msgHandlerQP;

        /// <summary>
        /// 订单全选
        /// </summary>
        private bool isallordercheck = false;

        /// <summary>
        /// 订单市场信息改变
        /// </summary>
        private ICommand orderlistcheckchangedcmd;

        /// <summary>
        /// 截止时间
        /// </summary>
        DateTime? closetime;
        /// <summary>
        /// LoadOrderList sets this to true before its query and back to false inside its UI
        /// callback, whether the query succeeds or fails; the quote list uses the inherited IsBusy
        /// instead.
        /// </summary>
        public bool OrderIsBusy
        {
            get
            {
                return orderisBusy;
            }
            set
            {
                Set(() => OrderIsBusy, ref orderisBusy, value);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        public bool IsAllMarkerCheck
        {
            get
            {
                return isallmarkercheck;
            }
            // PropertyChangedEx reacts to this property's name by copying the new value onto
            // IsSelected of every quote row.
            set
            {
                Set(() => IsAllMarkerCheck, ref isallmarkercheck, value);
            }
        }

        /// <summary>
        /// 订单全选
        /// </summary>
        public bool IsAllOrderCheck
        {
            get
            {
                return isallordercheck;
            }
            // PropertyChangedEx copies the new value onto IsSelected of every order row, whatever
            // that order's state.
            set
            {
                Set(() => IsAllOrderCheck, ref isallordercheck, value);
            }
        }

        /// <summary>
        /// 截止时间提示显示
        /// </summary>
        public string TipCutOffTime
        {
            // Has no setter and is derived only from CloseTime, so the CloseTime setter raises its
            // change. It shows "--:--" until a cutoff is known, otherwise hours and minutes, e.g.
            // a cutoff of 15:30:05 shows "15:30".
            get
            {
                string tipstr = "--:--";
                if (CloseTime != null)
                {
                    tipstr = Convert.ToDateTime(CloseTime).ToString("HH:mm");
                }
                return tipstr;
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        public int? CountDown
        {
            get { return countdown; }
            // TimeCycle writes this once per tick as whole seconds left. PropertyChangedEx then
            // sets IsTimeOff to true only when the value is exactly 0; null or any other value
            // gives false.
            set
            {
                Set(() => CountDown, ref countdown, value);
            }
        }


        /// <summary>
        /// 截止时间提示显示
        /// </summary>
        public bool IsTimeOff
        {
            get
            {
                return istimeoff;
            }
            set
            {
                Set(() => IsTimeOff, ref istimeoff, value);
            }
        }

        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime? CloseTime
        {
            get { return closetime; }
            // A null value is ignored, so the last known cutoff stays in place. Both notifications
            // are raised even when the same time is set again, so every assignment reruns
            // CloseTimeChange through PropertyChangedEx and re-evaluates every quote's State.
            set
            {
                if (value != null)
                {
                    closetime = value;
                    RaisePropertyChanged("CloseTime");
                    RaisePropertyChanged("TipCutOffTime");
                }
            }
        }

        /// <summary>
        /// 订单列表
        /// </summary>
        ObservableCollection<OrderDataEntity> orderList;
        public ObservableCollection<OrderDataEntity> OrderList
        {
            get
            {
                // Created lazily, so this getter never returns null; LoadOrderList replaces the
                // whole collection through the setter rather than refilling it.
                if (orderList == null)
                    orderList = new ObservableCollection<OrderDataEntity>();
                return orderList;
            }
            set
            {
                Set(() => OrderList, ref orderList, value);
            }
        }



        /// <summary>
        /// 存单行市列表
        /// </summary>
        ObservableCollection<SMBSNCTFOFDEPOFRANCVoEx> marketList;
        public ObservableCollection<SMBSNCTFOFDEPOFRANCVoEx> MarketList
        {
            get
            {
                if (marketList == null)
                    marketList = new ObservableCollection<SMBSNCTFOFDEPOFRANCVoEx>();
                return marketList;
            }
            set
            {
                Set(() => MarketList, ref marketList, value);
            }
        }

        /// <summary>
        /// 选择存单行市
        /// </summary>
        SMBSNCTFOFDEPOFRANCVoEx selectmarket;
        public SMBSNCTFOFDEPOFRANCVoEx SelectMarket
        {
            get
            {
                // Reading this before anything is selected creates and keeps a blank entry instead
                // of returning null.
                if (selectmarket == null)
                    selectmarket = new SMBSNCTFOFDEPOFRANCVoEx();
                return selectmarket;
            }
            set
            {
                Set(() => SelectMarket, ref selectmarket, value);
            }
        }
        /// <summary>
        /// 当前登录交易员的同组交易员列表
        /// </summary>
        List<CntprGroup> cntprgrouplist;
        public List<CntprGroup> CntprGroupList
        {
            get
            {
                // Filled once per load by LoadCntprGroup from CntprGroupCache; the setter raises
                // no change notification.
                if (cntprgrouplist == null)
                {
                    cntprgrouplist = new List<CntprGroup>();
                }
                return cntprgrouplist;
            }
            set
            {
                cntprgrouplist = value;
            }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        public override void ViewLoaded()
        {
            // The order of these steps matters: the service must exist before the two loads, which
            // use it without a null check, and the message subscription is attached last.
            base.ViewLoaded();
            if (service == null)
                service = new NDCService();
            LoadCntprGroup();
            LoadMarketList();
            LoadOrderList();
            SubscribeMqMsg();
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // The timer is static and outlives this view model, so its handler is detached here.
            readDataTimer.Tick -= TimeCycle;
            // Detaching stops pushes from reaching this instance. The next ViewLoaded subscribes
            // again and attaches to whatever handler MQManager returns at that point.
            if (msgHandlerQP != null)
            {
                msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
            }
        }

        private void SubscribeMqMsg()
        {
            try
            {
                // Both topics share one handler. MsgHandlerQP_OnMsg ignores the topic argument and
                // instead decides what to do from which lists in the payload are filled.
                msgHandlerQP = MQManager.Instance.Subscribe("Smbsncd.QnMdf", "Smbsncd.OrdrMdf");
                if (msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg += MsgHandlerQP_OnMsg;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅存单行情消息报错", new ExceptonMessageWindow());
            }
        }

        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            // Blank payloads are dropped before deserialising. One EdaOrder payload can carry both
            // order and quote changes; orders are applied first, then quotes, and each only when
            // its list is non-empty.
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            // 解析推送数据
            EdaOrder entMdf = JsonConvert.DeserializeObject<EdaOrder>(data);
            // 处理订单变化数据
            List<OrdrMdf> orderList = entMdf.SmBsnCtfODepSbsrbOrdrPoList;
            if (orderList != null && orderList.Count > 0)
            {
                OrderInfoUpdate(orderList);
            }
            // 处理行市变化数据
            List<QnMdf> marketList = entMdf.smBsnCtfOfDepOfrAncPoList;
            if (marketList != null && marketList.Count > 0)
            {
                MarketInfoUpdate(marketList);
            }
        }

        /// <summary>
        /// 处理行市变化数据
        /// </summary>
        /// <param name="listmdf"></param>
        private void MarketInfoUpdate(List<QnMdf> listmdf)
        {
            // Ends up holding today's date plus the last non-empty EntrstCtOfTm in the batch. When
            // several pushed quotes carry a cutoff, the last one wins; when none does, CloseTime
            // is left alone.
            string marketTime = "";
            // 移除状态为104的行市
            string[] removeMarletlist = listmdf.Where(a => a.InvtPltfrmPDAncStCd == "104").Select(a => a.SmBsnCtfOfDepQnAncID).ToArray();
            if (removeMarletlist.Length > 0)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    MarketList.RemoveRange(MarketList.ToList().Where(a => removeMarletlist.Contains(a.SmBsnCtfOfDepQnAncID)));
                });
            }
            // 处理推送数据
            foreach (QnMdf qnmdf in listmdf.Where(a => a.InvtPltfrmPDAncStCd != "104").ToList())
            {
                if (!string.IsNullOrEmpty(qnmdf.EntrstCtOfTm))
                {
                    // For a pushed EntrstCtOfTm of "153000", marketTime becomes today's yyyyMMdd
                    // followed by "153000", which is later parsed with "yyyyMMddHHmmss" as
                    // 15:30:00 today.
                    marketTime = TimeUtil.GetCurrentTime().ToString("yyyyMMdd") + qnmdf.EntrstCtOfTm;
                }
                // This query runs over a copy of the list taken on the message thread, so each UI
                // callback sees the same entry that was found here.
                var entity = MarketList.ToList().Where(a => a.SmBsnCtfOfDepQnAncID == qnmdf.SmBsnCtfOfDepQnAncID);
                // A matching row is updated in place. The same UI callback also copies yield,
                // issue price, margin and rate type onto every order that refers to this quote id,
                // so the order grid shows the pushed terms.
                if (entity.FirstOrDefault() != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        entity.FirstOrDefault().RcrdUdtDtTm = qnmdf.RcrdUdtDtTm;
                        entity.FirstOrDefault().EntrstCtOfTm = qnmdf.EntrstCtOfTm;
                        entity.FirstOrDefault().AplyTxnNum = qnmdf.AplyTxnNum;
                        entity.FirstOrDefault().AlrdySbsrbNum = qnmdf.AlrdySbsrbNum;
                        entity.FirstOrDefault().InvtPltfrmPDAncStCd = qnmdf.InvtPltfrmPDAncStCd;
                        entity.FirstOrDefault().BondOvrlYld = qnmdf.BondOvrlYld;
                        entity.FirstOrDefault().BondIssuPrc = qnmdf.BondIssuPrc;
                        entity.FirstOrDefault().BsIRtTpCd = qnmdf.BsIRtTpCd;
                        entity.FirstOrDefault().IntArInMrg = qnmdf.IntArInMrg;
                        entity.FirstOrDefault().CstPlnIssuMaxNum = qnmdf.CstPlnIssuMaxNum;
                        entity.FirstOrDefault().BrPlnIssuMaxNum = qnmdf.BrPlnIssuMaxNum;
                        entity.FirstOrDefault().CrspdAmt2 = qnmdf.CrspdAmt2;
                        var oedata = OrderList.Where(a => a.SmBsnCtfOfDepQnAncID == qnmdf.SmBsnCtfOfDepQnAncID).ToList();
                        if (oedata.Count > 0)
                        {
                            oedata.ForEach(a =>
                            {
                                a.BondOvrlYld = qnmdf.BondOvrlYld;
                                a.BondIssuPrc = qnmdf.BondIssuPrc;
                                a.IntArInMrg = qnmdf.IntArInMrg;
                                a.BsIRtTpCd = qnmdf.BsIRtTpCd;
                            });
                        }
                    });
                    // RemainQuantity = CstPlnIssuMaxNum − CrspdAmt2, floored at 0. For "5000" and
                    // "3000" it is 2000; for "5000" and "6000" it is 0. A string that fails to
                    // parse counts as 0, so an unparsable CrspdAmt2 leaves the full
                    // CstPlnIssuMaxNum. If either value parses negative, RemainQuantity is not
                    // touched.
                    Double value1 = 0;
                    Double value2 = 0;
                    Double.TryParse(qnmdf.CrspdAmt2, out value1);
                    Double.TryParse(qnmdf.CstPlnIssuMaxNum, out value2);
                    if (value1 >= 0 && value2 >= 0)
                    {
                        var truevalue = value2 - value1;
                        if (truevalue < 0)
                            truevalue = 0;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            entity.FirstOrDefault().RemainQuantity = truevalue;
                        });
                    }
                }
                else
                {
                    // An unknown id becomes a new row built from the push. It also gets the
                    // coupon, deadline and date fields that the update branch does not copy. It is
                    // inserted at the top rather than placed by Sort, which only LoadMarketList
                    // applies.
                    SMBSNCTFOFDEPOFRANCVoEx newMarket = new SMBSNCTFOFDEPOFRANCVoEx();
                    newMarket.RcrdUdtDtTm = qnmdf.RcrdUdtDtTm;
                    newMarket.EntrstCtOfTm = qnmdf.EntrstCtOfTm;
                    newMarket.AplyTxnNum = qnmdf.AplyTxnNum;
                    newMarket.AlrdySbsrbNum = qnmdf.AlrdySbsrbNum;
                    newMarket.InvtPltfrmPDAncStCd = qnmdf.InvtPltfrmPDAncStCd;
                    newMarket.BondOvrlYld = qnmdf.BondOvrlYld;
                    newMarket.BondIssuPrc = qnmdf.BondIssuPrc;
                    newMarket.BsIRtTpCd = qnmdf.BsIRtTpCd;
                    newMarket.IntArInMrg = qnmdf.IntArInMrg;
                    newMarket.CstPlnIssuMaxNum = qnmdf.CstPlnIssuMaxNum;
                    newMarket.BrPlnIssuMaxNum = qnmdf.BrPlnIssuMaxNum;
                    newMarket.BondCpnTpCd = qnmdf.BondCpnTpCd;
                    newMarket.BondDdlnTpCd = qnmdf.BondDdlnTpCd;
                    newMarket.IssuDt = qnmdf.IssuDt;
                    newMarket.ValDt = qnmdf.ValDt;
                    newMarket.ExDat = qnmdf.ExDat;
                    newMarket.FrcstPyDt = qnmdf.FrcstPyDt;
                    newMarket.CrspdAmt2 = qnmdf.CrspdAmt2;
                    newMarket.SmBsnCtfOfDepQnAncID = qnmdf.SmBsnCtfOfDepQnAncID;
                    Double value1 = 0;
                    Double value2 = 0;
                    Double.TryParse(qnmdf.CrspdAmt2, out value1);
                    Double.TryParse(qnmdf.CstPlnIssuMaxNum, out value2);
                    if (value1 >= 0 && value2 >= 0)
                    {
                        var truevalue = value2 - value1;
                        if (truevalue < 0)
                            truevalue = 0;
                        newMarket.RemainQuantity = truevalue;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        MarketList.Insert(0, newMarket);
                    });
                }
            }
            // A cutoff that parses is posted to CloseTime, which re-evaluates every quote's State
            // and restarts the countdown. An unparsable string yields null and is ignored.
            if (marketTime != "")
            {
                DateTime? datetime = DateTimeExtension.ParseDateNullValue(marketTime, "yyyyMMddHHmmss");
                if (datetime.HasValue)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        CloseTime = datetime;
                    });
                }
            }
        }

        /// <summary>
        /// 订单消息变动处理
        /// </summary>
        /// <param name="list"></param>
        private void OrderInfoUpdate(List<OrdrMdf> list)
        {
            // Only orders already in OrderList are touched, matched by SmBsnCtfOfDOrdrRcrdID.
            // Pushes for orders not on the current page are dropped, and only the status and the
            // confirmed quantity change.
            foreach (OrdrMdf ordrmdf in list)
            {
                var entity = OrderList.ToList().Where(a => a.SmBsnCtfOfDOrdrRcrdID == ordrmdf.SmBsnCtfOfDOrdrRcrdID);
                if (entity.FirstOrDefault() != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        entity.FirstOrDefault().CstBidOrdrStCd = ordrmdf.CstBidOrdrStCd;
                        entity.FirstOrDefault().SmBsnCtfODSbsrbCfmNum = ordrmdf.SmBsnCtfODSbsrbCfmNum;
                    });
                }
            }
        }
        /// <summary>
        /// 添加订单命令
        /// </summary>
        public ICommand AddOrderListCmd
        {
            get
            {
                // Each command is created on first read and cached, so later reads return the same
                // instance.
                if (addorderlistcmd == null)
                    addorderlistcmd = new RelayCommand(OnAddOrderListCmd);
                return addorderlistcmd;
            }
        }

        /// <summary>
        /// 更新订单命令
        /// </summary>
        public ICommand UpdateOrderCmd
        {
            get
            {
                if (updateordercmd == null)
                    updateordercmd = new RelayCommand(OnUpdateOrderCmd);
                return updateordercmd;
            }
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        private void OnUpdateOrderCmd()
        {
            // Acts on every ticked row rather than on a single current item. The chosen orders are
            // mapped to ORDRVoEx and opened in the edit window with mode "02", while
            // OnAddOrderListCmd passes ticked quotes with mode "01".
            var selectmarker = OrderList.Where(a => a.IsSelected).ToList();
            if (selectmarker.Count > 0)
            {
                OrderListEditWindow cw = new OrderListEditWindow();
                var list = Allemex.Core.Extension.Mapper.Map<OrderDataEntity, ORDRVoEx>(selectmarker);
                OrderListEditViewModel ctx = new OrderListEditViewModel("02", list);
                cw.DataContext = ctx;
                var result = cw.ShowDialog();
                // ShowDialog returns bool?, and only an explicit true reloads. Closing or
                // cancelling the dialog leaves both lists as they are.
                if (result != null && result == true)
                {
                    LoadOrderList();
                    LoadMarketList();
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一条订单");
            }
        }

        /// <summary>
        /// 撤销订单
        /// </summary>
        public ICommand CancelOrderCmd
        {
            get
            {
                if (cancelordercmd == null)
                    cancelordercmd = new RelayCommand(OnCancelOrderCmd);
                return cancelordercmd;
            }
        }

        private void OnCancelOrderCmd()
        {
            var selectmarker = OrderList.Where(a => a.IsSelected).ToList();
            if (selectmarker.Count > 0)
            {
                // If any selected order has CstBidOrdrStCd "02", the user must confirm first. Any
                // answer other than OK aborts the whole cancel, not just those rows.
                if (selectmarker.Where(a => a.CstBidOrdrStCd == "02").Count() > 0)
                {
                    if (ConfirmMessageBox.ShowConfirm("撤销订单", "撤销订单中含有已确认订单，是否撤销？") != MessageBoxResult.OK)
                    {
                        return;
                    }
                }
                var list = Allemex.Core.Extension.Mapper.Map<OrderDataEntity, Allemex.Communication.VO.P8.A0541H108.ORDRVo>(selectmarker);
                // Cancels through the service directly, with action "03" and no dialog. Both lists
                // reload only when the call returns true, so a false result leaves the grids
                // unchanged.
                if (service.SaveOrderListA0541H108("03", string.Empty, list))
                {
                    LoadOrderList();
                    LoadMarketList();
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一条订单");
            }
        }

        /// <summary>
        /// 添加订单
        /// </summary>
        private void OnAddOrderListCmd()
        {
            // Only ticked quote rows are mapped to ORDRVoEx for a new order; with none ticked, the
            // user gets a prompt and nothing else happens.
            var selectmarker = MarketList.Where(a => a.IsSelected).ToList();
            if (selectmarker.Count > 0)
            {
                OrderListEditWindow cw = new OrderListEditWindow();
                var list = Allemex.Core.Extension.Mapper.Map<SMBSNCTFOFDEPOFRANCVoEx, ORDRVoEx>(selectmarker);
                OrderListEditViewModel ctx = new OrderListEditViewModel("01", list);
                cw.DataContext = ctx;
                var result = cw.ShowDialog();
                if (result != null && result == true)
                {
                    LoadOrderList();
                    LoadMarketList();
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一条行情");
            }
        }

        /// <summary>
        /// 刷新订单
        /// </summary>
        public ICommand RefreshOrderCmd
        {
            get
            {
                if (refreshordercmd == null)
                    refreshordercmd = new RelayCommand(OnRefreshOrderCmd);
                return refreshordercmd;
            }
        }

        /// <summary>
        /// 市场行情全选事件
        /// </summary>
        public ICommand MarketListCheckChangedCmd
        {
            get
            {
                if (marketlistcheckchangedcmd == null)
                    marketlistcheckchangedcmd = new RelayCommand(OnMarketListCheckChangedCmd);
                return marketlistcheckchangedcmd;
            }
        }

        private void OnMarketListCheckChangedCmd()
        {
            if (MarketList.Count > 0)
            {
                // Only quotes whose State is CanBeClick and whose status is "102" are counted.
                // With 3 such quotes and all 3 ticked, IsAllMarkerCheck becomes true. With no such
                // quotes, both counts are 0, so it is also set true. An empty list leaves the flag
                // untouched.
                if (MarketList.Where(a => a.IsSelected == true && a.State == (int)ProductStatus.CanBeClick && a.InvtPltfrmPDAncStCd == "102").Count() == MarketList.Where(a => a.State == (int)ProductStatus.CanBeClick && a.InvtPltfrmPDAncStCd == "102").Count())
                {
                    SafeLoadOperation(() =>
                    {
                        IsAllMarkerCheck = true;
                    });
                }
                else
                {
                    SafeLoadOperation(() =>
                    {
                        IsAllMarkerCheck = false;
                    });
                }
            }
        }

        /// <summary>
        /// 订单列表改变事件
        /// </summary>
        public ICommand OrderListCheckChangedCmd
        {
            get
            {
                if (orderlistcheckchangedcmd == null)
                    orderlistcheckchangedcmd = new RelayCommand(OnOrderListCheckChangedCmd);
                return orderlistcheckchangedcmd;
            }
        }

        private void OnOrderListCheckChangedCmd()
        {
            if (OrderList.Count > 0)
            {
                // True when no order with status "01" or "02" is left unticked. Orders in other
                // states never block it, and when no order is in those states the flag is set
                // true.
                if (OrderList.Where(a => a.IsSelected == false && (a.CstBidOrdrStCd == "01" || a.CstBidOrdrStCd == "02")).Count() == 0)
                {
                    SafeLoadOperation(() =>
                    {
                        IsAllOrderCheck = true;
                    });
                }
                else
                {
                    SafeLoadOperation(() =>
                    {
                        IsAllOrderCheck = false;
                    });
                }
            }
        }

        /// <summary>
        /// 订单数据加载
        /// </summary>
        private void LoadOrderList()
        {
            // Clearing the flag first also unticks the current rows through PropertyChangedEx, so
            // the new page starts with the select-all checkbox off.
            SafeLoadOperation(() =>
            {
                IsAllOrderCheck = false;
            });
            OrderIsBusy = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    var busnDate = Allemex.Common.Cache.SmbsncdBusinessDateCache.Instance.GetBusnDateSmbsncd();
                    // The start and end date are both the cached business date, so the query
                    // covers that single day, filtered to the current company.
                    var qop = new RequestA0541H110
                    {
                        TxnDtStrt = busnDate,
                        TxnDtEnd = busnDate,
                        EnqrInd = "1",
                        CstBidOrdrSrcCd = "0",
                        CstID = Environments.Instance.CurCompany.CompanyId
                    };
                    Allemex.Communication.Msg.ResponseMsgBodyComb pageParam = null;
                    // The service fills pageParam through ref, and SetPageInfo then takes it on
                    // the UI thread; CurrentPageSize and perPageSize (13) go in as the paging
                    // arguments.
                    var orderlist = service.GetORDRGRP(qop, CurrentPageSize, perPageSize, ref pageParam);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(pageParam);
                        OrderList.Clear();
                        if (orderlist != null)
                        {
                            // The new collection goes through the setter, which raises OrderList's
                            // change for the grid. If the service returns null, the list stays
                            // empty after the Clear above.
                            OrderList = new ObservableCollection<OrderDataEntity>(orderlist);
                        }
                        OrderIsBusy = false;
                    });
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        OrderIsBusy = false;
                        ExManager.ProcessException(ex, "订单提交保存失败", new ExceptonMessageWindow());
                    });
                }
            });

        }

        /// <summary>
        /// 存单行市加载
        /// </summary>
        private void LoadMarketList()
        {
            // Uses the inherited IsBusy flag. Every branch below, including the empty result and
            // the exception path, sets it back to false on the UI thread.
            IsBusy = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    var qop = new RequestA0541H105();
                    qop.OfrDt = Allemex.Common.Cache.SmbsncdBusinessDateCache.Instance.GetBusnDateSmbsncd();
                    var listmark = service.GetMarketList(qop);
                    if (listmark != null && listmark.Count > 0)
                    {
                        ObservableCollection<SMBSNCTFOFDEPOFRANCVoEx> markList = new ObservableCollection<SMBSNCTFOFDEPOFRANCVoEx>();
                        foreach (SMBSNCTFOFDEPOFRANCVoEx item in listmark)
                        {
                            // A row already on screen keeps its instance: the fresh item is passed
                            // to ConvertT with that row, RemainQuantity is recomputed from the
                            // row's own CrspdAmt2 and CstPlnIssuMaxNum with the same floor at 0,
                            // and the existing row goes into the new list.
                            var orignEntity = MarketList.FirstOrDefault(a => a.SmBsnCtfOfDepQnAncID == item.SmBsnCtfOfDepQnAncID);
                            if (orignEntity != null)
                            {
                                item.ConvertT(orignEntity);
                                Double value1 = orignEntity.CrspdAmt2.ToDouble();
                                Double value2 = orignEntity.CstPlnIssuMaxNum.ToDouble();
                                if (value1 >= 0 && value2 >= 0)
                                {
                                    var value = value2 - value1;
                                    if (value < 0)
                                        value = 0;
                                    orignEntity.RemainQuantity = value;
                                    markList.Add(orignEntity);
                                }
                            }
                            else
                            {
                                // An id not yet on screen is added as the service returned it; its
                                // RemainQuantity is not recomputed here.
                                markList.Add(item);
                            }
                        }
                        // OrderBy is deferred. It is evaluated on the UI thread when the
                        // collection is built, and evaluated again for the select-all count.
                        var orderMarkList = markList.OrderBy(a => a.Sort);
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            MarketList = new ObservableCollection<SMBSNCTFOFDEPOFRANCVoEx>(orderMarkList);
                            SafeLoadOperation(() =>
                            {
                                // The flag is true when no quote that is CanBeClick with status
                                // "102" is left unticked, the same rule
                                // OnMarketListCheckChangedCmd uses.
                                IsAllMarkerCheck = orderMarkList.Where(a => a.State == (int)ProductStatus.CanBeClick && a.InvtPltfrmPDAncStCd == "102" && a.IsSelected == false).Count() > 0 ? false : true;
                            });
                            // Only the first returned quote's EntrstCtOfTm is read, in the
                            // service's order rather than the sorted one. If it does not parse,
                            // CloseTime keeps its previous value.
                            DateTime? datetime = DateTimeExtension.ParseDateNullValue(TimeUtil.GetCurrentTime().ToString("yyyyMMdd") + listmark.First().EntrstCtOfTm, "yyyyMMddHHmmss");
                            if (datetime.HasValue)
                            {
                                CloseTime = datetime;
                            }

                            IsBusy = false;
                        });
                    }
                    else
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            MarketList.Clear();
                            IsBusy = false;
                        });
                    }
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        ExManager.ProcessException(ex, "存单行情信息查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// 截止时间改变Change
        /// </summary>
        private void CloseTimeChange()
        {
            // While the cutoff is still ahead, rows are reopened: a quote with RemainQuantity ≤ 0
            // becomes CanBeClickNoRemain unless its status is "103", and any other quote becomes
            // CanBeClick. After that, the one-second timer is started again.
            if (Convert.ToDateTime(CloseTime) > TimeUtil.GetCurrentTime())
            {
                //更新状态值为可交易
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    foreach (var item in MarketList)
                    {
                        if (item.RemainQuantity <= 0 && item.InvtPltfrmPDAncStCd != "103")
                        {
                            item.State = (int)ProductStatus.CanBeClickNoRemain;
                        }
                        else
                        {
                            item.State = (int)ProductStatus.CanBeClick;
                        }
                    }
                });
                ReBulidTimeStart();
            }
            else
            {
                //更新状态值为行情关闭
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Once the cutoff has passed, every quote is marked AlreadyClicked.
                    // ReBulidTimeStart(true) then only detaches TimeCycle and does not call Stop
                    // on the timer.
                    foreach (var item in MarketList)
                    {
                        item.State = (int)ProductStatus.AlreadyClicked;
                    }
                });
                ReBulidTimeStart(true);
            }
        }

        /// <summary>
        /// 重建定时器
        /// </summary>
        private void ReBulidTimeStart(bool IsClose = false)
        {
            if (!IsClose)
            {
                // Any earlier handler from this instance is removed before TimeCycle is added, so
                // it fires once per tick. The timer is static, so every instance of this view
                // model shares it.
                readDataTimer.Tick -= TimeCycle;
                readDataTimer.Tick += TimeCycle;
                // A one-second interval makes CountDown step down once a second. Start is called
                // again on every future CloseTime.
                readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);
                readDataTimer.Start();
            }
            else
            {
                readDataTimer.Tick -= TimeCycle;
            }
        }

        /// <summary>
        /// 时间循环
        /// </summary>
        private void TimeCycle(object sender, EventArgs e)
        {
            // With a cutoff of 15:30:00 and a current time of 15:29:10.4, TotalSeconds is 49.6,
            // and Convert.ToInt32 rounds it to 50 for CountDown.
            var datetime = Convert.ToDateTime(CloseTime) - TimeUtil.GetCurrentTime();
            var totalseconds = datetime.TotalSeconds;
            // At or past the cutoff, the value is clamped to 0, so CountDown ends at 0 and
            // IsTimeOff turns true. Every quote is closed and the timer stops until a later future
            // CloseTime restarts it through CloseTimeChange.
            if (totalseconds <= 0)
            {
                totalseconds = 0;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    foreach (var item in MarketList)
                    {
                        item.State = (int)ProductStatus.AlreadyClicked;
                    }
                });
                readDataTimer.Stop();
            }
            CountDown = Convert.ToInt32(totalseconds);
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void LoadCntprGroup()
        {
            // 获取同组交易员列表
            CntprGroupList = CntprGroupCache.Instance.GetCntprGroupList();
        }

        /// <summary>
        /// Reloads the quotes first and then the orders, so a refresh updates both grids, not only
        /// the orders.
        /// </summary>
        private void OnRefreshOrderCmd()
        {
            LoadMarketList();
            LoadOrderList();
        }

        /// <summary>
        /// Dispatches on the property name it receives. A paging change reloads orders, a cutoff
        /// change re-evaluates quote states and the timer, each CountDown value sets IsTimeOff, and
        /// each select-all flag is copied onto every row of its list.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if (propertyName == "CurrentPageSize")
            {
                LoadOrderList();
            }
            else if (propertyName == "CloseTime")
            {
                CloseTimeChange();
            }
            else if (propertyName == "CountDown")
            {
                // CountDown starts at 0 and istimeoff starts at true, so the two agree before the
                // timer first runs.
                if (CountDown != null && Convert.ToInt32(CountDown) == 0)
                {
                    IsTimeOff = true;
                }
                else
                {
                    IsTimeOff = false;
                }
            }
            else if (propertyName == "IsAllMarkerCheck")
            {
                if (IsAllMarkerCheck)
                {
                    // ToList copies the rows before the loop. Every row is set, including rows the
                    // select-all count ignores because they are not CanBeClick or their status is
                    // not "102".
                    MarketList.ToList().ForEach(a => a.IsSelected = true);
                }
                else
                {
                    MarketList.ToList().ForEach(a => a.IsSelected = false);
                }
            }
            else if (propertyName == "IsAllOrderCheck")
            {
                if (IsAllOrderCheck)
                {
                    // Sets every order on the current page, including orders whose status is
                    // neither "01" nor "02", which the select-all count ignores.
                    OrderList.ToList().ForEach(a => a.IsSelected = true);
                }
                else
                {
                    OrderList.ToList().ForEach(a => a.IsSelected = false);
                }
            }
        }

    }
}
