/*
 * A price confirmation dialog for one foreign exchange transaction, identified by FxTnARID. Once
 * the view loads, it requests a quote through the A0551E222 request. An automatic quote ("1")
 * fills the amounts and price and starts a one-second countdown of the quote's validity. A manual
 * quote ("2") shows a waiting state and listens on an MQ topic for quote messages, which can
 * withdraw, reject or deliver a price that restarts the countdown. callK536Bl records whether
 * closing the view must send the A0541K356 request, and submitting sends the accepted price count
 * before closing the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0541K356;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Members such as service, Price, FxTnARID, FnMkTnTpCd and Window are not declared here and
    /// come from MarketPriceInquiryDetailViewModel.
    /// </summary>
    public class PriceConfirmViewModel : MarketPriceInquiryDetailViewModel
    {
        /// <summary>
        /// Each instance owns its timer, which its constructor replaces through SetTimeTick. A
        /// screen's ViewUnLoaded therefore stops and unhooks only its own timer.
        /// </summary>
        private DispatcherTimer readDataTimer = new DispatcherTimer();
        //是否要调用K536服务，解除行情锁定
        private bool callK536Bl = false;
        //询价单MQ主题
        private MsgHandler msgHandlerQP;
        //当前人工市价处理对象
        private ManualQuotation CurManualQuotation;
        //人工回价次数
        private int returnPriceCount = 0;

        /// <summary>
        /// Used only in ViewUnLoaded, to send the A0541K356 request when callK536Bl is set.
        /// </summary>
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();

        /// <summary>
        /// Gates the countdown: TimeCycle decrements only while this is 1, and TimeCycleStop or a
        /// withdrawn quote sets it back to 0.
        /// </summary>
        private int _inittickiswork = 0;

        public int InitTickIsWork
        {
            get { return _inittickiswork;}
            set { Set(() => InitTickIsWork, ref _inittickiswork, value); }
        }

        /// <summary>
        /// Remaining seconds of quote validity, taken from OfrVldTm and counted down by TimeCycle.
        /// </summary>
        private int tipSecond = 0;
        public int TipSecond
        {
            get { return tipSecond; }
            set { Set(() => TipSecond, ref tipSecond, value); }
        }

        public string SeqNo { get; set; }

        private string titleContent = "等待回价";
        public string TitleContent
        {
            get { return titleContent; }
            set { Set(() => TitleContent, ref titleContent, value); }
        }

        /// <summary>
        /// MQ topic built by SubscribeMqMsg; it stays empty until the first manual-quote
        /// subscription.
        /// </summary>
        private string setUniqueIdentification = string.Empty;

        private string tipShow = "";

        public string TipShow
        {
            get { return tipShow; }
            set { Set(() => TipShow, ref tipShow, value); }
        }
        private string secondShow = "00:00";
        public string SecondShow
        {
            get { return secondShow; }
            set { Set(() => SecondShow, ref secondShow, value); }
        }

        private ICommand submitcmd;

        public ICommand SubmitCmd
        {
            // The command is created on first access and then reused.
            get { return submitcmd ?? (submitcmd = new RelayCommand(OnSubmitCmd)); }
        }

        private ICommand priceagaincmd;
        public ICommand PriceAgainCmd
        {
            get { return priceagaincmd ?? (priceagaincmd = new RelayCommand(GetPriceAgain)); }
        }

        /// <summary>
        /// This constructor sets no flow, transaction ID or timer handler, so the field's initial
        /// timer has no Tick handler.
        /// </summary>
        public PriceConfirmViewModel()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fxTnARID">委托编号</param>
        public PriceConfirmViewModel(string fxTnARID)
        {
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.Level0_Level2_Level1;
            SubFlowType = "InquiryPrice";
            FxTnARID = fxTnARID;
            // Replaces the field's timer with one that has TimeCycle attached and a one-second
            // interval.
            SetTimeTick();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PriceConfirmViewModel(string fxTnARID, string seqNo)
        {
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.Level0_Level2_Level1;
            SubFlowType = "InquiryPrice";
            FxTnARID = fxTnARID;
            SeqNo = seqNo;
            SetTimeTick();
        }

        /// <summary>
        /// 当MainView界面完全加载过后，需要执行的方法
        /// 获取用户填写的交易信息，用于显示
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            base.Title = "价格确认";
            //询价
            InquiryPrice();
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            //退出后停止
            readDataTimer.Tick -= TimeCycle;
            readDataTimer.Stop();
            // msgHandlerQP stays null on the automatic-quote path, or when Subscribe returned
            // null.
            if (msgHandlerQP != null)
            {
                msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
                MQManager.Instance.UnSubscribe(new string[] { setUniqueIdentification }, msgHandlerQP);
            }
            //是否要调用K536服务，解除行情锁定
            if (callK536Bl)
            {
                RequestA0541K356 requestObj = new RequestA0541K356();
                requestObj.FxTnARID = FxTnARID;
                requestObj.LCSCd = "091041";
                try
                {
                    iQuickLockPriceBllService.TranscationStatus(requestObj);
                }
                catch (Exception ex)
                {
                    // A failure is reported, but the unload has already stopped the timer and
                    // unsubscribed.
                    ExManager.ProcessException(ex, "A0541K356服务执行失败", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// 再次获取市场价格
        /// </summary>
        private void GetPriceAgain()
        {
            // The boolean result of InquiryPrice is ignored here.
            InquiryPrice();
        }

        /// <summary>
        /// 显示询价
        /// </summary>
        private bool InquiryPrice()
        {
            bool result = false;
            try
            {
                RequestA0551E222 requestObj = new RequestA0551E222();
                requestObj.FxTnARID = FxTnARID;
                // MsgCntrDsc carries the transaction ID as well.
                requestObj.MsgCntrDsc = FxTnARID;

                var responseObj = service.GetInquirySheetPrice(requestObj);
                // A null response, or any offer type other than "1" or "2", leaves every field and
                // the timer unchanged.
                if (responseObj != null && responseObj.FnMktOfrTpCd == "1")
                {
                    //不走解除锁定，不做服务调用
                    callK536Bl = false;

                    // The FnMkTnTpCd value chooses which pair of amount properties receives the
                    // settlement amounts.
                    if (FnMkTnTpCd == "00000998")
                    {
                        ForeignAmt = responseObj.FrCltFxTnCcy1DstlAmt;
                        RMBAmt = responseObj.FrCltFxTnCcy2DstlAmt;
                    }
                    else
                    {
                        FrCltFxTnCcy1DstlAmt = responseObj.FrCltFxTnCcy1DstlAmt;
                        FrCltFxTnCcy2DstlAmt = responseObj.FrCltFxTnCcy2DstlAmt;
                    }
                    Price = responseObj.FrCltFxTnCstDstlPrc;

                    string temVldTm = responseObj.OfrVldTm;
                    // For example, OfrVldTm "30" sets TipSecond to 30 and formats SecondShow. If
                    // the value is empty or not an integer, the previous TipSecond is kept, and a
                    // value of 0 makes the first tick stop the countdown.
                    if (!string.IsNullOrEmpty(temVldTm))
                    {
                        int temint = 0;
                        if (int.TryParse(temVldTm, out temint))
                        {
                            TipSecond = temint;
                            SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);
                            TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                            TitleContent = "价格确认";
                        }
                    }
                    //定时显示有效报价时间
                    InitTickIsWork = 1;

                    // InitTickIsWork is already 1 here, so the first tick one second later counts
                    // down.
                    readDataTimer.Start();
                }
                else if (responseObj != null && responseObj.FnMktOfrTpCd == "2")
                {
                    //需要走解除锁定，需要做服务调用
                    callK536Bl = true;
                    result = false;
                    TipShow = "尊敬的客户，请在本界面等待回价。";
                    TitleContent = "等待回价";
                    // Clears the price and countdown so that no stale quote is shown while
                    // waiting.
                    TimeCycleStop();
                    //人工报价，订阅MQ主题
                    //第一次进入，取消订阅
                    UnSubscribeMqMsg();
                    SubscribeMqMsg(FxTnARID);
                }


            }
            catch (Exception ex)
            {
                // Any exception from the request or from the property updates is reported, and the
                // method returns false.
                ExManager.ProcessException(ex, "A0551E222", new ExceptonMessageWindow());
                return false;
            }
            return result;
        }
        /// <summary>
        /// 订阅人工报价消息
        /// </summary>
        /// <param name="shrctTnArID">交易编号</param>
        private void SubscribeMqMsg(string shrctTnArID)
        {
            // For FxTnARID "X1" the topic becomes "MnulPrc.X1". ViewUnLoaded reuses this field to
            // unsubscribe.
            setUniqueIdentification = "MnulPrc." + shrctTnArID;
            try
            {
                // If Subscribe returns null, no handler is attached and no manual quote can
                // arrive.
                msgHandlerQP = MQManager.Instance.Subscribe(new[] { setUniqueIdentification });
                if (msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg += MsgHandlerQP_OnMsg;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅人工报价消息报错", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 取消订阅询价单消息
        /// </summary>
        private void UnSubscribeMqMsg()
        {
            try
            {
                // Detaching is skipped when no subscription has been made yet.
                if (!string.IsNullOrEmpty(setUniqueIdentification) && msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "取消订阅人工报价消息报错", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 现货MQ呼叫事件
        /// 有订阅了人工询价主题，收到消息并回调此方法
        /// 询价中标通知频道， 仅在客户触发定向市场交易并执行人工询价时发布，客户端显示回价，并开始交易确认计时。
        /// </summary>
        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            ManualQuotation mnualPrcObj = JsonConvert.DeserializeObject<ManualQuotation>(data);
            // Messages for any other transaction are ignored.
            if (!mnualPrcObj.FXTNARID.Equals(FxTnARID))
            {
                return;
            }
            // A message is accepted only if its HQInPrcExecCnt is strictly higher than the current
            // one, and non-numeric counts are read as 0. With a current count of 2, an incoming 2
            // is dropped and an incoming 3 is accepted. The first message is always accepted.
            if (CurManualQuotation == null || CurManualQuotation.HQInPrcExecCnt.Object2Int(0) < mnualPrcObj.HQInPrcExecCnt.Object2Int(0))
            {
                //回价时重新计时
                CurManualQuotation = mnualPrcObj;
                // Any running countdown and displayed price are cleared before the new status is
                // applied.
                TimeCycleStop();
            }
            else
            {
                return;
            }
            // Only the withdrawn ("091012") and quoted ("091034") statuses set the flag again, so
            // the rejected ("091026") status leaves it false.
            callK536Bl = false;
            if (CurManualQuotation.FrCltFxTnPcsgStCd == "091012")
            {
                //是否要调用K536服务，解除行情锁定
                callK536Bl = true;
                TipShow = "尊敬的客户，价格已撤回，请在本界面继续等待回价。";
                TitleContent = "等待回价";
                InitTickIsWork = 0;
            }
            else if (CurManualQuotation.FrCltFxTnPcsgStCd == "091026")
            {
                TimeCycleStop();
                // The message box and dialog close are queued on the UI thread, and DialogResult
                // true closes the dialog.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ConfirmMessageBox.Show("提示", "尊敬的客户，回价申请被拒绝，请调整交易信息！");
                    Window.DialogResult = true;
                });
            }
            else if (CurManualQuotation.FrCltFxTnPcsgStCd == "091034")
            {
                //是否要调用K536服务，解除行情锁定
                callK536Bl = true;
                int temPrcExecCnt = 0;
                // 按理这里应该不会有脏数据的情况出现，因为CurManualQuotation是不会变旧的
                if (int.TryParse(CurManualQuotation.HQInPrcExecCnt, out temPrcExecCnt))
                {
                    // returnPriceCount changes only here, so it holds the count of the last quote
                    // actually shown. Example: quote 1 sets it to 1, a withdrawal with count 2
                    // leaves it at 1, and quote 3 passes because 3 > 1.
                    if (temPrcExecCnt > returnPriceCount)
                    {
                        returnPriceCount = temPrcExecCnt;
                        // A missing or non-numeric OfrVldTm gives 0, so the next tick stops the
                        // countdown at once.
                        TipSecond = CurManualQuotation.OfrVldTm.Object2Int(0);
                        SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);
                        Price = CurManualQuotation.FrCltFxTnCstDstlPrc;

                        if (FnMkTnTpCd == "00000998")
                        {
                            ForeignAmt = CurManualQuotation.FrCltFxTnCcy1Amt;
                            RMBAmt = CurManualQuotation.FrCltFxTnCcy2Amt;
                        }
                        else
                        {
                            FrCltFxTnCcy1DstlAmt = CurManualQuotation.FrCltFxTnCcy1Amt;
                            FrCltFxTnCcy2DstlAmt = CurManualQuotation.FrCltFxTnCcy2Amt;
                        }
                        readDataTimer.Start();

                        InitTickIsWork = 1;
                        TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                        TitleContent = "价格确认";
                    }
                }
            }
        }

        /// <summary>
        /// 计时界面赋值
        /// </summary>
        private void SetTimeTick()
        {
            // A one-second DispatcherTimer raises Tick on the dispatcher of the thread that
            // created it.
            readDataTimer = new DispatcherTimer();
            readDataTimer.Tick += TimeCycle;
            readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);//一秒刷新一次
        }

        /// <summary>
        /// 停止定时操作
        /// </summary>
        private void TimeCycleStop()
        {
            readDataTimer.Stop();
            InitTickIsWork = 0;
            SecondShow = "00:00";
            // Placeholder text shown instead of a price while no valid quote is active.
            Price = "- - - -";
            TipSecond = 0;
        }
        /// <summary>
        /// 开启计时操作
        /// </summary>
        private void TimeCycle(object sender, EventArgs e)
        {
            if (InitTickIsWork == 1)
            {
                // Example: TipSecond 2 becomes 1 on the first tick and 0 on the second, and the
                // third tick calls TimeCycleStop, which clears the price.
                if (TipSecond > 0)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        TipSecond--;
                        SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);
                    });
                }
                else
                {
                    TimeCycleStop();
                }
            }
        }

        #region 方法

        private void OnSubmitCmd()
        {
            try
            {
                //价格确认
                string temPrcExecCnt = returnPriceCount.ToString();
                callK536Bl = false;
                this.service.SubmitPrice(FxTnARID, temPrcExecCnt);
                
                string content = "尊敬的客户，您的即期外汇交易操作已成功！";
                Dictionary<string, string> temDi = new Dictionary<string, string>();
                // The sequence number row appears only when SeqNo was given to the constructor.
                // The transaction number row is always added.
                if (!string.IsNullOrEmpty(SeqNo))
                {
                    temDi.Add("流水编号：", SeqNo);
                }
                temDi.Add("交易编号：", FxTnARID);

                ConfirmMessageBox.ShowAttach("提交成功", content, temDi, null, MessageBoxButton.OK);
                // Reached only if SubmitPrice did not throw. On an exception the dialog stays open
                // and the error is reported under A0551E117.
                Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E117", true);
            }
        }

        #endregion
    }
}
