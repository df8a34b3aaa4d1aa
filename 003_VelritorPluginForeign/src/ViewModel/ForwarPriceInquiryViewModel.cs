/*
 * Drives the price-confirmation dialog for one forward foreign-exchange transaction, identified by
 * FxTnARID. On view load it first fetches the transaction detail for display, then asks for a
 * price. A system quote is shown at once with a one-second countdown of its validity. A manual
 * quote makes the view model subscribe to an MQ topic and wait for head-office messages that carry
 * the price. Message handling, the countdown timer and the submit command share state through
 * Price, TipSecond, InitTickIsWork, returnPriceCount and callK536Bl.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541K356;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Communication.VO.P8.A0551E223;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velritor.Plugin.Foreign.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Velritor.Plugin.Foreign.ForeignHelper;
using System.Linq;
using Allemex.Common.StaticData;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// ForwarPriceInquiryViewModel
    /// </summary>
    public class ForwarPriceInquiryViewModel : BaseViewModel
    {
        /// <summary>
        /// Used only in ViewUnLoaded, to send the cancel status to the head office; price lookup
        /// and submission go through the separate service field.
        /// </summary>
        IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        private bool callK536Bl = false;
        /// <summary>
        /// Holds the MQ topic "MnulPrc." plus the transaction id. It stays empty until a manual
        /// quote first subscribes, and ViewUnLoaded unsubscribes from whatever topic it holds.
        /// </summary>
        private string SetUniqueIdentification = string.Empty;
        private MsgHandler msgHandlerQP;//快速锁价ActiveMQ订阅消息处理器
        private ManualQuotation curManualQuotation = new ManualQuotation();
        /// <summary>
        /// Highest HQInPrcExecCnt whose price has been shown. A manual quote is displayed only when
        /// its count exceeds this, and OnSubmitCmd sends it back as the quote being accepted. It
        /// stays 0 for a system quote.
        /// </summary>
        private int returnPriceCount = 0;

        public IFormatProvider ifp = new CultureInfo("zh-CN", true);
        public IForeignExChangeBllService service = new ForeignExChangeBllService();
        /// <summary>
        /// Static, so one field is shared by every instance. Each constructor assigns a new timer
        /// to it and attaches its own TimeCycle.
        /// </summary>
        private static DispatcherTimer readDataTimer = new DispatcherTimer();

        /// <summary>
        /// 构造
        /// </summary>
        public ForwarPriceInquiryViewModel()
        {
            // One-second interval: each tick takes one second off TipSecond while the countdown is
            // active.
            readDataTimer = new DispatcherTimer();
            readDataTimer.Tick += TimeCycle;
            readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);
        }

        /// <summary>
        /// 参数远期交易编码
        /// </summary>
        /// <param name="fxTnARID"></param>
        public ForwarPriceInquiryViewModel(string fxTnARID)
            : this()
        {
            // Both overloads set the same flow identity; the second also keeps the journal number,
            // which LoadModel2View sends and the success message shows.
            FlowType = FlowType.ForeignExchange;
            SubFlowType = "InquiryPrice";
            FxTnARID = fxTnARID;
        }

        /// <summary>
        /// 参数远期交易编码
        /// </summary>
        /// <param name="fxTnARID"></param>
        /// <param name="seqNo"></param>
        public ForwarPriceInquiryViewModel(string fxTnARID, string seqNo)
            : this()
        {
            FlowType = FlowType.ForeignExchange;
            SubFlowType = "InquiryPrice";
            FxTnARID = fxTnARID;
            SeqNo = seqNo;
        }

        /// <summary>
        /// 视图加载
        /// </summary>
        public override void ViewLoaded()
        {
            // Detail loading runs before the price inquiry, and the inquiry still runs when the
            // detail call fails, because LoadModel2View only returns early.
            base.ViewLoaded();
            Title = "价格确认";
            LoadModel2View();
            InquiryPrice();
        }

        /// <summary>
        /// 视图关闭
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // Detaching Tick before stopping means a timer still referenced through the static
            // field can no longer reach this closed view model.
            readDataTimer.Tick -= TimeCycle;
            readDataTimer.Stop();
            //取消订阅人工消息
            if (msgHandlerQP != null)
            {
                // Detaches the message handler and drops the topic subscription that
                // SubscribeMqMsg created.
                msgHandlerQP.OnMsg -= new MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg);
                MQManager.Instance.UnSubscribe(new string[] { SetUniqueIdentification }, msgHandlerQP);
            }
            // callK536Bl is true only while a manual quote is pending or on screen. In that case
            // closing the dialog tells the head office no further quote is needed. A system quote
            // or a submitted deal leaves it false and skips this.
            if (callK536Bl)
            {
                //通知总行不用再回价了
                RequestA0541K356 request = new RequestA0541K356();
                request.FxTnARID = FxTnARID;
                request.LCSCd = "091041";//交易状态 撤销
                try
                {
                    // A failure is reported but not rethrown, so the view still finishes
                    // unloading.
                    iQuickLockPriceBllService.TranscationStatus(request);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "通知总行不用回价失败", new ExceptonMessageWindow());
                }
            }
        }

        #region InitOK

        /// <summary>
        /// 将数据装载到视图界面
        /// </summary>
        public void LoadModel2View()
        {
            // Requests the detail by both journal number and transaction id. On failure the method
            // returns and the screen keeps its default values.
            RequestA0551E512 request = new RequestA0551E512();
            request.TxnJrnlId = SeqNo;
            request.FxTnARID = FxTnARID;
            ResponseA0551E512 revs = new ResponseA0551E512();
            try
            {
                revs = service.GetInquirySheetDetail(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查找外汇交易详细信息失败", new ExceptonMessageWindow());
                return;
            }
            // Only the first detail row is used; a null response or an empty group leaves every
            // field unchanged.
            if (revs != null && revs.TransactionDetailGroup != null && revs.TransactionDetailGroup.Count > 0)
            {
                TransactionDetail model = revs.TransactionDetailGroup.First();

                this.FnMktBsnTpCd = model.FnMktBsnTpCd;
                this.FnMkTnTpCd = model.FnMkTnTpCd;
                // Both settlement dates are rendered as text in yyyy/MM/dd form for display.
                this.RemoteSetlDt = DateTimeExtension.ParseExactValueToStr(model.DstlDlvDt, null, "yyyy/MM/dd");
                this.ProximalSetlDt = DateTimeExtension.ParseExactValueToStr(model.NrEndDlvDt, null, "yyyy/MM/dd");
                // Amounts are stored pre-formatted with two decimals; the property getters then
                // decide whether to show them at all.
                this.FrCltFxTnCcy1DstlAmt = StringExtension.ToNumberStrFormat(model.FrCltFxTnCcy1DstlAmt, "N2");
                this.FrCltFxTnCcy2DstlAmt = StringExtension.ToNumberStrFormat(model.FrCltFxTnCcy2DstlAmt, "N2");
            }
        }

        private string fnMkTnTpCd = "00001001";
        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value); }
        }

        private string FxTnARID;

        private string _fnmktbsntpcd;
        public string FnMktBsnTpCd
        {
            get { return _fnmktbsntpcd; }
            set
            {
                // FnMktBsnTpCdDesc is computed from this code, so the view must be told that it
                // changed too.
                Set(() => FnMktBsnTpCd, ref _fnmktbsntpcd, value);
                RaisePropertyChanged("FnMktBsnTpCdDesc");
            }
        }

        public string FnMktBsnTpCdDesc
        {
            get
            {
                // Converts the business type code into its display name through the shared
                // parameter table, keyed by a fixed source id.
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
            }
        }

        public string SeqNo
        {
            get;
            set;
        }


        /// <summary>
        /// 外汇币种1交易金额
        /// </summary>
        private string frCltFxTnCcy1DstlAmt;
        public string FrCltFxTnCcy1DstlAmt
        {
            // Shows the amount only when ToNullableDecimal gives a value above zero; a zero, a
            // negative amount or a null result (a lifted comparison with null is false) shows
            // nothing.
            get { return frCltFxTnCcy1DstlAmt.ToNullableDecimal() > 0 ? frCltFxTnCcy1DstlAmt.FormatMoney(2) : null; }
            set { Set(() => FrCltFxTnCcy1DstlAmt, ref frCltFxTnCcy1DstlAmt, value); }
        }
        /// <summary>
        /// 外汇币种2交易金额
        /// </summary>
        private string frCltFxTnCcy2DstlAmt;
        public string FrCltFxTnCcy2DstlAmt
        {
            get { return frCltFxTnCcy2DstlAmt.ToNullableDecimal() > 0 ? frCltFxTnCcy2DstlAmt.FormatMoney(2) : null; }
            set { Set(() => FrCltFxTnCcy2DstlAmt, ref frCltFxTnCcy2DstlAmt, value); }
        }
        private string proximalSetlDt = "";
        /// <summary>
        /// 近端交割日
        /// </summary>
        public string ProximalSetlDt
        {
            get { return proximalSetlDt; }
            set { Set(() => ProximalSetlDt, ref proximalSetlDt, value); }
        }
        private string remoteSetlDt = "";
        /// <summary>
        /// 远端交割日
        /// </summary>
        public string RemoteSetlDt
        {
            get { return remoteSetlDt; }
            set { Set(() => RemoteSetlDt, ref remoteSetlDt, value); }
        }

        /// <summary>
        /// 远期汇率
        /// </summary>
        private string price = "_ _ _ _";
        public string Price
        {
            get { return price; }
            set
            {
                // A null or unchanged value keeps the stored text, yet the change notification
                // below is still raised.
                if (value != price && value != null)
                {
                    double tempDouble = 0.0;
                    // Parsed text is stored in its double form, so "6.8500" is shown as "6.85".
                    // Any text that is not a number, including the "- - - -" assigned elsewhere,
                    // becomes the "_ _ _ _" placeholder.
                    if (double.TryParse(value, out tempDouble))
                    {
                        price = tempDouble.ToString();
                    }
                    else
                    {
                        price = "_ _ _ _";
                    }

                }
                RaisePropertyChanged(() => Price);
            }
        }
        /// <summary>
        /// 启动计时器
        /// </summary>
        private int initTickIsWork = 0;
        public int InitTickIsWork
        {
            get { return initTickIsWork; }
            set
            {
                Set(() => InitTickIsWork, ref initTickIsWork, value);
            }
        }
        /// <summary>
        /// 价格有效时间
        /// </summary>
        private int tipSecond = 0;
        /// <summary>
        /// Seconds left on the current quote. TimeCycle counts it down, and reaching 0 while the
        /// countdown is active expires the price.
        /// </summary>
        public int TipSecond
        {
            get { return tipSecond; }
            set
            {
                Set(() => TipSecond, ref tipSecond, value);
            }
        }
        /// <summary>
        /// 标题内容
        /// </summary>
        private string titleContent = "等待回价";
        public string TitleContent
        {
            get { return titleContent; }
            set
            {
                Set(() => TitleContent, ref titleContent, value);
            }
        }

        /// <summary>
        /// 价格提示
        /// </summary>
        private string tipShow = "";
        public string TipShow
        {
            get { return tipShow; }
            set
            {
                Set(() => TipShow, ref tipShow, value);
            }
        }

        /// <summary>
        /// 计时控件
        /// </summary>
        private string secondShow = "00:00";
        public string SecondShow
        {
            get { return secondShow; }
            set
            {
                Set(() => SecondShow, ref secondShow, value);
            }
        }

        /// <summary>
        /// 计时控件显示隐藏
        /// </summary>
        private Visibility secondShowVisibility = Visibility.Collapsed;
        public Visibility SecondShowVisibility
        {
            get { return secondShowVisibility; }
            set
            {
                Set(() => SecondShowVisibility, ref secondShowVisibility, value);
            }
        }

        /// <summary>
        /// 按钮控制显示隐藏
        /// </summary>
        private bool inquiryPriceEnabled = false;
        public bool InquiryPriceEnabled
        {
            get
            {
                return inquiryPriceEnabled;
            }
            set
            {
                // Set true once a price inquiry returns any response, and set false when a manual
                // quote is put on screen.
                Set(() => InquiryPriceEnabled, ref inquiryPriceEnabled, value);
            }
        }

        private ICommand submitcmd;
        /// <summary>
        /// 提交远期询价交易
        /// </summary>

        public ICommand SubmitCmd
        {
            get
            {
                // Each command is created on first access and then reused, so bindings always get
                // the same instance.
                return submitcmd ?? (submitcmd = new RelayCommand(OnSubmitCmd));
            }
        }

        private ICommand priceagaincmd;
        /// <summary>
        /// 重新查价命令
        /// </summary>
        public ICommand PriceAgainCmd
        {
            get
            {
                return priceagaincmd ?? (priceagaincmd = new RelayCommand(OnPriceAgain));
            }
        }

        private ICommand cancelCmd;
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCmd
        {
            get
            {
                return cancelCmd ?? (cancelCmd = new RelayCommand(OnCancelAction));
            }
        }
        #endregion

        #region 实现方法

        private void OnPriceAgain()
        {
            InquiryPrice();
        }

        /// <summary>
        /// 查价
        /// </summary>
        private bool InquiryPrice()
        {
            bool result = false;
            // Hides any countdown from an earlier quote; only the system-quote branch shows it
            // again.
            SecondShowVisibility = Visibility.Collapsed;
            try
            {
                RequestA0551E222 request = new RequestA0551E222();
                request.FxTnARID = FxTnARID;
                request.MsgCntrDsc = FxTnARID;
                // The response tells which quoting path to take; codes other than "1" and "2"
                // change nothing except enabling the inquiry flag below.
                ResponseA0551E222 response = service.GetInquirySheetPrice(request);
                if (response != null)
                {
                    if (response.FnMktOfrTpCd == "1")//快速锁价OfrTpCd =”1”系统报价）
                    {                        
                        callK536Bl = false;

                        Price = response.FrCltFxTnCstDstlPrc;

                        //计算时间
                        string ofrvldtm = response.OfrVldTm;
                        // If OfrVldTm is missing or not a number, TipSecond keeps its current
                        // value. When that value is 0, the first tick expires the price at once.
                        // With "30", the countdown runs for 30 ticks.
                        if (!string.IsNullOrEmpty(ofrvldtm))
                        {
                            int secondNum = 0;
                            if (int.TryParse(ofrvldtm, out secondNum))
                            {
                                TipSecond = secondNum;
                                SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);
                                TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                                TitleContent = "价格确认";
                            }
                        }
                        // The flag is set before the timer starts, so the first tick already
                        // counts down.
                        InitTickIsWork = 1;
                        SetTimeTick();
                    }
                    else if (response.FnMktOfrTpCd == "2")//OfrTpCd =”2”人工报价）
                    {
                        callK536Bl = true;
                        result = false;
                        TipShow = "尊敬的客户，请在本界面等待人工回价。";
                        TitleContent = "等待人工回价";
                        Price = "- - - -";
                        //订阅人工回价消息
                        UnSubscribeMqMsg();
                        SubscribeMqMsg(FxTnARID);
                    }
                    InquiryPriceEnabled = true;//查价成功
                }
                else
                {
                    // A null response closes the dialog: without a quoting path there is nothing
                    // to confirm.
                    InquiryPriceEnabled = false;
                    ConfirmMessageBox.Show("提示", "询价方式获取失败！");
                    Window.Close();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "询价方式获取失败", new ExceptonMessageWindow());
                Window.Close();
            }
            return result;
        }
        /// <summary>
        /// 订阅消息
        /// </summary>
        /// <param name="ShrctTnArID"></param>
        private void SubscribeMqMsg(string ShrctTnArID)
        {
            // The topic is derived from the transaction id, so messages for one transaction arrive
            // on their own topic; the handler still checks the id in each message.
            SetUniqueIdentification = "MnulPrc." + ShrctTnArID;
            try
            {
                // If Subscribe returns null, no handler is attached and no manual quote can
                // arrive.
                msgHandlerQP = MQManager.Instance.Subscribe(new string[] { SetUniqueIdentification });//1.通道信息要先向总行提供，2.订阅消息的topic，必须要在调通讯接口时，传交易状态和交易编号
                if (msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg += new MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅人工报价消息报错", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 取消订阅消息
        /// </summary>
        private void UnSubscribeMqMsg()
        {
            try
            {
                if (!string.IsNullOrEmpty(SetUniqueIdentification))
                {
                    // Detaches only the event handler; the broker subscription itself is dropped
                    // in ViewUnLoaded.
                    if (msgHandlerQP != null) { msgHandlerQP.OnMsg -= new MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg); }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "取消订阅人工报价消息报错", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 人工报价消息处理
        /// </summary>
        /// <param name="msgTraceId"></param>
        /// <param name="topic"></param>
        /// <param name="data"></param>
        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            // Empty messages are ignored before deserialization is attempted.
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            ManualQuotation obj = JsonConvert.DeserializeObject<ManualQuotation>(data);
            // Messages for another transaction are ignored, so the held quote and the screen stay
            // as they are.
            if (!obj.FXTNARID.Equals(FxTnARID))
            {
                return;
            }
            // A message is taken only when its HQInPrcExecCnt is at least the one already held,
            // so a late message can never overwrite a newer quote. A count that is
            // missing or not a number counts as 0.
            if (curManualQuotation == null || DataConvert.Object2Int((curManualQuotation.HQInPrcExecCnt), 0) <= DataConvert.Object2Int((obj.HQInPrcExecCnt), 0))
                curManualQuotation = obj;//交易的最新消息 需要判断回价次数 大于等于的消息才能更新
            else
                return;
            // Reset first, so a status code that matches no branch below leaves no cancel notice
            // to send on close.
            callK536Bl = false;

            // Withdrawn price: the countdown stops and is hidden, and the dialog keeps waiting for
            // a new manual quote.
            if (curManualQuotation.FrCltFxTnPcsgStCd == "091012")//已撤回
            {
                callK536Bl = true;
                TipShow = "尊敬的客户，价格已撤回，请在本界面继续等待人工回价。";
                TitleContent = "等待人工回价";
                TimeStop();
                InquiryPriceEnabled = true;//显示输入窗口
            }
            else if (curManualQuotation.FrCltFxTnPcsgStCd == "091026")//回价申请被拒绝
            {
                // Rejected request: DialogResult true closes the dialog from the UI thread.
                // callK536Bl is true at that point, so unloading still sends the cancel status.
                TimeStop();
                callK536Bl = true;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ConfirmMessageBox.Show("提示", "尊敬的客户，回价申请被拒绝，请调整交易信息！");
                    Window.DialogResult = true;
                });
            }
            else if (curManualQuotation.FrCltFxTnPcsgStCd == "091034")//人工报价信息
            {
                //在页面上展示回价消息
                //判断回价时间和价格有效期
                callK536Bl = true;
                int temp = 0;
                // A count that is not a number is ignored here. A message with the same count
                // passes the ">=" check above and becomes the held quote, but it does not refresh
                // the screen.
                if (int.TryParse(curManualQuotation.HQInPrcExecCnt, out temp))
                {
                    // Example: with returnPriceCount 1, a message counting 1 is skipped, while one
                    // counting 2 replaces the price and amounts and restarts the countdown from
                    // its own OfrVldTm.
                    if (temp > returnPriceCount)
                    {
                        returnPriceCount = temp;//最新回价
                        // A missing or non-numeric validity gives 0 seconds, so the new price
                        // expires on the first tick.
                        TipSecond = DataConvert.Object2Int(curManualQuotation.OfrVldTm, 0);
                        SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);

                        Price = curManualQuotation.FrCltFxTnCstDstlPrc;
                        FrCltFxTnCcy1DstlAmt = StringExtension.ToNumberStrFormat(curManualQuotation.FrCltFxTnCcy1Amt, "N2");
                        FrCltFxTnCcy2DstlAmt = StringExtension.ToNumberStrFormat(curManualQuotation.FrCltFxTnCcy2Amt, "N2");

                        SetTimeTick();
                        InitTickIsWork = 1;
                        TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                        TitleContent = "价格确认";
                        InquiryPriceEnabled = false;//隐藏输入窗口
                    }
                }
            }
        }

        /// <summary>
        /// 设置计时器
        /// </summary>
        private void SetTimeTick()
        {
            // The countdown becomes visible whenever the timer is started.
            SecondShowVisibility = System.Windows.Visibility.Visible;
            readDataTimer.Start();
        }

        /// <summary>
        /// 计时器停止
        /// </summary>
        private void TimeCycleStop()
        {
            // Expiry stops the countdown but leaves it visible at "00:00", blanks the price and
            // says it has expired.
            readDataTimer.Stop();
            InitTickIsWork = 0;
            SecondShow = "00:00";
            // This text does not parse as a number, so the Price setter stores the "_ _ _ _"
            // placeholder.
            Price = "- - - -";
            TipSecond = 0;
            TipShow = "价格已失效。";
        }

        /// <summary>
        /// 停止计时并隐藏计时控件
        /// </summary>
        private void TimeStop()
        {
            // Unlike TimeCycleStop, this keeps the current price and tip text and only hides the
            // counter.
            readDataTimer.Stop();
            InitTickIsWork = 0;
            TipSecond = 0;
            SecondShowVisibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// 查价计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeCycle(object sender, EventArgs e)
        {
            // Ticks do nothing unless a quote countdown is active, even while the timer itself
            // keeps running.
            if (InitTickIsWork == 1)
            {
                if (TipSecond > 0)
                {
                    // Each tick takes 1 off TipSecond and refreshes the displayed time, so a
                    // 3-second quote shows the time for 2, 1 and 0.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        TipSecond -= 1;
                        SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);
                    });
                }
                else
                {
                    // A tick that finds 0 seconds left stops the timer and expires the price.
                    TimeCycleStop();
                }
            }
        }
        /// <summary>
        /// 提交命令
        /// </summary>
        private void OnSubmitCmd()
        {
            try
            {
                // Cleared before the service call, so it also stays false when the submission
                // throws.
                callK536Bl = false;//表示确认提交交易了 不用关闭页面时通知总行不用发消息了

                // The count tells the service which manual quote is being accepted; a system quote
                // sends "0".
                RequestA0551E223 request = new RequestA0551E223() { FxTnARID = FxTnARID, RcrdIdr = "1", HQInPrcExecCnt = returnPriceCount.ToString() };
                service.ForwardInquiryPriceSubmit(request);

                string messageContent = "尊敬的客户，您的远期外汇交易操作已成功！";
                Dictionary<string, string> rstDic = new Dictionary<string, string>();
                // The journal number row appears only when the dialog was opened with one.
                if (!string.IsNullOrEmpty(SeqNo))
                    rstDic.Add("流水编号：", SeqNo);
                rstDic.Add("交易编号：", FxTnARID);
                ConfirmMessageBox.ShowAttach("提交成功", messageContent, rstDic, null, MessageBoxButton.OK);
                // Setting DialogResult to true closes the dialog after a successful submission.
                Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                // On failure the error is reported and the dialog stays open, so the user can
                // retry or cancel.
                ExManager.ProcessException(ex, "远期汇率询价A0551E223报错", true);
            }
        }

        /// <summary>
        /// 取消按钮命令
        /// </summary>
        private void OnCancelAction()
        {
            // Closes without submitting; ViewUnLoaded then decides whether a cancel status is
            // sent.
            Window.Close();
        }

        #endregion
    }
}
