/*
 * Drives a swap foreign-exchange price confirmation dialog for the deal in FxTnARID. On load it
 * asks the back end which quoting mode applies. In automatic mode the response carries a price and
 * a validity period. In manual mode it subscribes to a message topic and waits for dealer quotes
 * pushed as JSON. A one-second DispatcherTimer counts TimeInt down; at zero the button text
 * switches to the re-query label, so the same command queries again instead of submitting. The
 * canExecute flag keeps query and submit from overlapping, and callK536Bl tells unload whether the
 * bank must be notified that no price is needed.
 */
namespace Velritor.Plugin.Foreign.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Velritor.Frame.CommonControl;
    using Velritor.Plugin.Foreign.ForeignHelper;
    using Velritor.Plugin.Foreign.Model;
    using Allemex.Communication.VO.P8.A0541K356;
    using Allemex.Communication.VO.P8.A0551E322;
    using Allemex.Communication.VO.P8.A0551E323;
    using Allemex.Core.Extension;
    using Allemex.Core.Ex;
    using Allemex.MQ.Manager;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// 掉期外汇交易——价格确认窗口
    /// </summary>
    public class SwapTradingDocumentPriceConfirmWindowViewModel : SwapTradingBaseViewModel
    {
        /// <summary>
        /// 是否可提交
        /// </summary>
        private bool canExecute = true;

        /// <summary>
        /// 交易笔号
        /// </summary>
        public string FxTnARID { get; set; }
        /// <summary>
        /// 计价单位
        /// </summary>
        private string unitType = "01";
        public string UnitType
        {
            get { return this.unitType; }
            set { this.Set(() => this.UnitType, ref this.unitType, value); }
        }
        /// <summary>
        /// 买卖方向
        /// </summary>
        private string fnMkTnDrcCd;
        public string FnMkTnDrcCd
        {
            get { return this.fnMkTnDrcCd; }
            set { this.Set(() => this.FnMkTnDrcCd, ref this.fnMkTnDrcCd, value); }
        }

        /// <summary>
        /// Created in ViewLoaded, so QueryPrice, Timer_Tick and the message handler all rely on
        /// ViewLoaded having run first. It is started whenever a price arrives and stopped when the
        /// countdown passes zero.
        /// </summary>
        private DispatcherTimer timer;

        /// <summary>
        /// Topic name set by SubscribeMqMsg and reused by ViewUnLoaded, so the unsubscribe targets
        /// exactly the topic that was subscribed.
        /// </summary>
        string SetUniqueIdentification = string.Empty;

        /// <summary>
        /// Newest manual quote applied so far. Its HQInPrcExecCnt is the bar a later message must
        /// exceed to be applied; it stays null until the first message arrives.
        /// </summary>
        private Model.ManualQuotation CurManualQuotation;

        private string oprRlID = string.Empty;

        /// <summary>
        /// Handler returned by the subscription. Null means there is nothing to detach or
        /// unsubscribe at unload.
        /// </summary>
        private MsgHandler msgHandlerQP;
        /// <summary>
        /// 近端美元交易金额
        /// </summary>
        private Decimal? frCltFxTnCcy1Amt;
        public Decimal? FrCltFxTnCcy1Amt
        {
            get { return this.frCltFxTnCcy1Amt; }
            set
            {
                // A zero amount is stored as null, the same state as no amount: setting 0 raises a
                // change notification carrying null.
                if (value == 0)
                {
                    value = null;
                }

                this.Set(() => this.FrCltFxTnCcy1Amt, ref this.frCltFxTnCcy1Amt, value);
            }
        }
        /// <summary>
        /// 近端折算交易金额
        /// </summary>
        private decimal? frCltFxTnCcy2Amt;
        public decimal? FrCltFxTnCcy2Amt
        {
            get { return this.frCltFxTnCcy2Amt; }
            set
            {
                if (value == 0)
                {
                    value = null;
                }
                this.Set(() => this.FrCltFxTnCcy2Amt, ref this.frCltFxTnCcy2Amt, value);
            }
        }

        /// <summary>
        /// Cleared at the start of every QueryPrice call. It is set by the manual branch and by
        /// every accepted push message, and read by ViewUnLoaded to decide whether to send the
        /// close notice.
        /// </summary>
        private bool callK536Bl;

        /// <summary>
        /// 远端日期
        /// </summary>
        private DateTime? nrEndDlvDt;
        public DateTime? NrEndDlvDt
        {
            get { return this.nrEndDlvDt; }
            set { this.Set(() => this.NrEndDlvDt, ref this.nrEndDlvDt, value); }
        }
        /// <summary>
        /// 到期日
        /// </summary>
        private DateTime? dstlDlvDt;
        public DateTime? DstlDlvDt
        {
            get { return this.dstlDlvDt; }
            set { this.Set(() => this.DstlDlvDt, ref this.dstlDlvDt, value); }
        }
        /// <summary>
        /// 近端远端汇率
        /// </summary>
        private decimal? frCltFxTnCstNrEndPrc;
        public decimal? FrCltFxTnCstNrEndPrc
        {
            get { return this.frCltFxTnCstNrEndPrc; }
            set { this.Set(() => this.FrCltFxTnCstNrEndPrc, ref this.frCltFxTnCstNrEndPrc, value); }
        }
        /// <summary>
        /// 近端远端掉期点
        /// </summary>
        private decimal? frCltFxTnCstSwpPtNum;
        public decimal? FrCltFxTnCstSwpPtNum
        {
            get { return this.frCltFxTnCstSwpPtNum; }
            set { this.Set(() => this.FrCltFxTnCstSwpPtNum, ref this.frCltFxTnCstSwpPtNum, value); }
        }
        /// <summary>
        /// 近端到期汇率
        /// </summary>
        private decimal? frCltFxTnCstDstlPrc;
        public decimal? FrCltFxTnCstDstlPrc
        {
            get { return this.frCltFxTnCstDstlPrc; }
            set { this.Set(() => this.FrCltFxTnCstDstlPrc, ref this.frCltFxTnCstDstlPrc, value); }
        }
        /// <summary>
        /// 提示信息
        /// </summary>
        private string message;
        public string Message
        {
            get { return this.message; }
            set { this.Set(() => this.Message, ref this.message, value); }
        }
        /// <summary>
        /// 报价有效期
        /// </summary>
        private int timeInt;
        public int TimeInt
        {
            get { return this.timeInt; }
            set
            {
                // The value is stored before the helper runs, so the helper formats the new count
                // and TimeString follows every tick.
                this.Set(() => this.TimeInt, ref this.timeInt, value);
                this.TimeString = ForeignHelper.Instance.GetTimerByTipSecond(this.TimeInt);
            }
        }
        /// <summary>
        /// 报价有效期
        /// </summary>
        private string timeString;
        public string TimeString
        {
            get { return this.timeString; }
            set { this.Set(() => this.TimeString, ref this.timeString, value); }
        }

        /// <summary>
        /// button文字
        /// </summary>
        private string buttonText = "确认";
        public string ButtonText
        {
            get { return this.buttonText; }
            set { this.Set(() => this.ButtonText, ref this.buttonText, value); }
        }

        /// <summary>
        /// Kept false while a dealer price is awaited or withdrawn, so the confirm command cannot
        /// submit without a displayed price.
        /// </summary>
        private bool buttonEnable = true;
        public bool ButtonEnable
        {
            get { return this.buttonEnable; }
            set { this.Set(() => this.ButtonEnable, ref this.buttonEnable, value); }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        private Visibility visibility;
        /// <summary>
        /// Made visible only when a quote with a positive validity period arrives; it is collapsed
        /// while waiting for a manual price.
        /// </summary>
        public Visibility Visibility
        {
            get { return this.visibility; }
            set { this.Set(() => this.Visibility, ref this.visibility, value); }
        }
        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // The command is built lazily on first access and then reused for every later
                // binding.
                return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(
                    this.OnCancelAction));
            }
        }
        private ICommand priceConfirmCommand;
        public ICommand PriceConfirmCommand
        {
            get
            {
                return this.priceConfirmCommand ?? (this.priceConfirmCommand = new RelayCommand(
                    this.OnPriceConfirmAction));
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The timer is not started here; it starts only once a price arrives. The one-second
            // interval makes each tick remove one second from TimeInt.
            this.timer = new DispatcherTimer();
            this.timer.Tick += this.Timer_Tick;
            this.timer.Interval = new TimeSpan(0, 0, 0, 1);
            // The mode query starts as soon as the view loads, so the dialog never shows without a
            // first attempt at a price.
            this.QueryPrice();
        }
        /// <summary>
        /// Unsubscribes from the push topic if one was subscribed. When a dealer price was awaited,
        /// it then sends status 091041 so the bank stops pricing this deal. A failed notice is
        /// reported but does not stop the unload.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            this.timer.Tick -= this.Timer_Tick;

            try
            {
                // A subscription made for an earlier manual quote is released even when a later
                // re-query turned automatic; only a pending dealer request gets the close notice.
                if (msgHandlerQP != null)
                {
                    // Detaching the handler before unsubscribing keeps any message that is still
                    // in flight from reaching this view model after unload.
                    this.msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
                    MQManager.Instance.UnSubscribe(new string[] { SetUniqueIdentification }, msgHandlerQP);
                }
                if (callK536Bl)
                {

                    var A0541K356Req = new RequestA0541K356();
                    A0541K356Req.FxTnARID = this.FxTnARID;
                    A0541K356Req.LCSCd = "091041";//通知总行人工报价关闭
                    try
                    {
                        // Failure is handled here so that it reports the notice error rather than
                        // falling into the outer unsubscribe error message.
                        quickLockPriceBllService.TranscationStatus(A0541K356Req);
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "通知总行不用回价失败", new ExceptonMessageWindow());
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "退订人工报价消息报错", new ExceptonMessageWindow());
            }
        }

        private void OnCancelAction()
        {
            // Closes without setting DialogResult, unlike the submit and reject paths, which set
            // it explicitly.
            this.Window.Close();
        }

        private void OnPriceConfirmAction()
        {
            string status;
            status = this.ButtonText;
            // The button text picks the action. "询价" is set only by Timer_Tick after a price
            // expires, so the same command then re-queries; any other text, including the default
            // "确认", submits.
            switch (status)
            {
                case "询价":
                    this.QueryPrice();
                    break;
                default:
                    this.QueryA0551E323();
                    break;
            }
        }

        /// <summary>
        /// 提交
        /// </summary>
        private async void QueryA0551E323()
        {
            try
            {
                // The flag is checked and set before the first await, so a second click while a
                // request is running returns without doing anything.
                if (!canExecute)
                {
                    return;
                }

                canExecute = false;
                ResponseA0551E323 response = null;
                await Task.Run(() =>
                {
                    try
                    {
                        // RcrdIdr is fixed at "1". HQInPrcExecCnt is 0 until an approved manual
                        // quote sets it; for example, an approved quote with count "2" sends "2"
                        // here.
                        var request = new RequestA0551E323
                        {
                            FxTnARID = this.FxTnARID,
                            RcrdIdr = "1",
                            HQInPrcExecCnt = this.hQInPrcExecCnt.ToString()
                        };

                        // Runs on the thread pool. A thrown exception is reported on the UI thread
                        // and leaves response null, so nothing after the await treats it as a
                        // success.
                        response = swapTradingBllService.QueryA0551E323(request);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "掉期外汇交易失败", new ExceptonMessageWindow());
                        });
                    }
                });
                if (response != null)
                {
                    var message = "尊敬的客户，您的掉期外汇交易操作已成功！";
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    // The journal number row is added only when present; the deal number row is
                    // always shown.
                    if (!String.IsNullOrEmpty(response.TxnJrnlId))
                    {
                        dic.Add("流水编号：", response.TxnJrnlId);
                    }
                    dic.Add("交易编号：", response.FxTnARID);
                    ConfirmMessageBox.ShowAttach("提交成功", message, dic, null, MessageBoxButton.OK);

                    // Reports success to whoever opened the dialog.
                    this.Window.DialogResult = true;
                }
                // Reset after both a success and a null response, so the user can press confirm
                // again after a failed submit.
                canExecute = true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "掉期外汇交易失败", new ExceptonMessageWindow());
                this.Window.DialogResult = false;
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // With TimeInt 3, the ticks show 2, 1 and 0. The fourth tick takes the else branch,
            // marks the price expired and stops the timer.
            if (this.TimeInt > 0)
            {
                this.TimeInt--;
            }
            else
            {
                // Changing the text reroutes PriceConfirmCommand to QueryPrice.
                this.ButtonText = "询价";
                this.ButtonEnable = true;
                this.Message = "价格已失效";
                this.timer.Stop();
            }
        }

        private async void QueryPrice()
        {
            try
            {
                if (!canExecute)
                {
                    return;
                }

                canExecute = false;
                ResponseA0551E322 response = null;
                // Cleared before each query, so a re-query that returns automatic pricing sends no
                // close notice at unload unless the manual branch sets the flag again.
                callK536Bl = false;
                await Task.Run(() =>
                {
                    try
                    {
                        // MsgCntrDsc also carries the deal number.
                        var request = new RequestA0551E322
                        {
                            FxTnARID = this.FxTnARID,
                            MsgCntrDsc = this.FxTnARID
                        };
                        response = swapTradingBllService.QueryA0551E322(request);
                    }
                    catch (Exception ex)
                    {
                        // The error is shown and the dialog result set on the UI thread, because
                        // this catch runs on a pool thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "询价方式获取失败", new ExceptonMessageWindow());
                            this.Window.DialogResult = false;
                        });
                    }
                });
                if (response != null)
                {
                    this.ButtonText = "确认";
                    // In automatic mode the prices are copied straight from the response. The
                    // countdown, message and enabled button are set only when OfrVldTm converts to
                    // a positive number; for example, "30" gives a 30-second window.
                    if (response.FnMktOfrTpCd == "1")//自动
                    {
                        this.FrCltFxTnCstNrEndPrc = response.FrCltFxTnCstNrEndPrc;
                        this.FrCltFxTnCstSwpPtNum = response.FrCltFxTnCstSwpPtNum;
                        this.FrCltFxTnCstDstlPrc = response.FrCltFxTnCstDstlPrc;
                        var time = response.OfrVldTm.Object2Int(0);
                        if (time > 0)
                        {
                            this.Visibility = Visibility.Visible;
                            this.TimeInt = time;
                            this.Message = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                            this.Title = "价格确认";
                            this.ButtonEnable = true;
                            this.timer.Start();
                        }
                    }
                    else if (response.FnMktOfrTpCd == "2") //人工
                    {
                        callK536Bl = true;
                        this.Visibility = Visibility.Collapsed;
                        this.Message = "尊敬的客户，请在本界面等待人工回价。";
                        this.Title = "等待人工回价";
                        this.ButtonEnable = false;
                        this.SubscribeMqMsg(FxTnARID);
                    }
                    // Reset only when a response arrived; the failure paths set DialogResult to
                    // false instead.
                    canExecute = true;
                }
                else
                {
                    ConfirmMessageBox.Show("提示", "询价方式获取失败！");
                    this.Window.DialogResult = false;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "询价方式获取失败", new ExceptonMessageWindow());
                this.Window.DialogResult = false;
            }
        }

        /// <summary>
        /// 订阅MQ中的人工报价消息
        /// </summary>
        /// <param name="ShrctTnArID">掉期交易笔号</param>
        private void SubscribeMqMsg(string ShrctTnArID)
        {
            // The topic is the fixed prefix plus the deal number; for example, deal "A1" gives
            // "MnulPrc.A1".
            this.SetUniqueIdentification = "MnulPrc." + ShrctTnArID;
            try
            {
                msgHandlerQP = MQManager.Instance.Subscribe(new string[] { SetUniqueIdentification });
                // The handler is attached only when the subscription returned one. Otherwise no
                // quotes are received and unload skips the unsubscribe.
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
        /// Execution count of the last approved manual price. It is sent back with the submit
        /// request so the bank can match the price being confirmed.
        /// </summary>
        private int hQInPrcExecCnt;

        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            try
            {
                // Blank payloads are ignored, and after deserializing, messages for other deals
                // are dropped.
                if (string.IsNullOrWhiteSpace(data)) return;
                Model.ManualQuotation entity = JsonConvert.DeserializeObject<Model.ManualQuotation>(data);

                if (!entity.FXTNARID.Equals(FxTnARID)) return;

                // Only a strictly higher execution count replaces the current quote. With a
                // current count of 2, incoming counts of 1 or 2 are dropped and 3 is applied; the
                // first message is always applied. This also drops repeated deliveries of the same
                // message.
                if (this.CurManualQuotation == null || this.CurManualQuotation.HQInPrcExecCnt.Object2Int(0) < entity.HQInPrcExecCnt.Object2Int(0))
                {
                    this.CurManualQuotation = entity;
                }
                else
                {
                    return;
                }

                // Every accepted message first clears the prices and disables the button. Only the
                // approved branch restores them, so a withdrawn or rejected quote can never be
                // confirmed.
                this.Visibility = Visibility.Collapsed;
                this.FrCltFxTnCstNrEndPrc = null;
                this.FrCltFxTnCstSwpPtNum = null;
                this.FrCltFxTnCstDstlPrc = null;
                this.ButtonEnable = false;
                this.callK536Bl = true;

                if (CurManualQuotation.FrCltFxTnPcsgStCd == "091012")  //撤回
                {
                    this.Message = "尊敬的客户，价格已撤回，请在本界面继续等待人工回价。";
                    this.Title = "等待人工回价";
                }
                else if (CurManualQuotation.FrCltFxTnPcsgStCd == "091026") //审批拒绝
                {
                    // The reject path shows its prompt and ends the dialog through the UI
                    // dispatcher.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ConfirmMessageBox.Show("提示", "尊敬的客户，回价申请被拒绝，请调整交易信息！");
                        this.Window.DialogResult = true;
                    });
                }
                else if (CurManualQuotation.FrCltFxTnPcsgStCd == "091034") //审批通过返回价格
                {
                    // Stored for QueryA0551E323, which sends it as HQInPrcExecCnt.
                    this.hQInPrcExecCnt = entity.HQInPrcExecCnt.Object2Int(0);
                    var time = CurManualQuotation.OfrVldTm.Object2Int(0);
                    // Assigned even when zero. With OfrVldTm "0" the timer still starts, and the
                    // first tick marks the price expired and offers a re-query.
                    this.TimeInt = time;
                    if (time > 0)
                    {
                        this.Visibility = Visibility.Visible;
                    }
                    this.FrCltFxTnCstNrEndPrc = CurManualQuotation.FrCltFxTnCstNrEndPrc;
                    this.FrCltFxTnCstSwpPtNum = CurManualQuotation.FrCltFxTnCstSwpPtNum;
                    // The settlement rate is converted with ToNullableDecimal, while the other two
                    // prices are assigned directly from the quote.
                    this.FrCltFxTnCstDstlPrc = CurManualQuotation.FrCltFxTnCstDstlPrc.ToNullableDecimal();
                    this.Message = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                    this.Title = "价格确认";
                    this.ButtonText = "确认";
                    this.ButtonEnable = true;
                    this.timer.Start();
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "接收人工报价消息报错", new ExceptonMessageWindow());
            }
        }
    }
}
