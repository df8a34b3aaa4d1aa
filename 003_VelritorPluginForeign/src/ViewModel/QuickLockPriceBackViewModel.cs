/*
 * Drives a quick lock-price quote dialog. The constructor loads the trade's details by its ID,
 * fills the bound properties, and asks for a spot or forward price depending on the product type.
 * A reply of "1" shows the price at once and starts a one-second countdown timer. A reply of "2"
 * subscribes to an MQ topic named after the trade ID, and MsgHandlerQP_OnMsg applies the manual
 * quotes as they arrive. The confirm command either submits the deal or, in state "02", runs the
 * price request again. The timer, the MQ handler and the CallK536Bl flag are shared by these
 * paths, and ViewUnLoaded tears them down.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541K356;
using Allemex.Communication.VO.P8.A0551E106;
using Allemex.Communication.VO.P8.A0551E206;
using Allemex.Communication.VO.P8.A0551E430;
using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Core.Extension;
using Allemex.Core.Ex;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 快捷锁价回价ViewModel
    /// </summary>
    public class QuickLockPriceBackViewModel : BaseViewModel
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="shrctTnArID"></param>

        public QuickLockPriceBackViewModel(string shrctTnArID)
        {
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.FlowTypeForeignQuickLockPrice;

            // The Tick handler is attached before QueryPrice can call dTimer.Start, so the
            // countdown works from the first price onward.
            SetTimer();

            Title = "快捷锁价询价";

            ShrctTnArID = shrctTnArID;

            // A failed detail query leaves the display properties at their defaults and skips the
            // price request. Button state "02" turns the confirm button into a refresh, which
            // re-runs only QueryPrice and not the detail query.
            if (ReadA0551E497())
            {
                SetValue2View();
                QueryPrice();
            }
            else
            {
                TitleContent = "等待回价";
                ComfirmBtnStatus = "02";
                TipShow = "快捷锁价查询明细服务失败。";
                AutoMaunal = "3";
            }

            // FnMktBsnTpCd is set only in SetValue2View, so after a failed detail query it is
            // still empty and the forward fields are shown; a later refresh takes the forward
            // request branch for the same reason.
            if (FnMktBsnTpCd == "01")
            {
                IsSpotVisibility = Visibility.Visible;
                IsFwdVisibility = Visibility.Collapsed;
            }
            else
            {
                IsSpotVisibility = Visibility.Collapsed;
                IsFwdVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
        }

        #region 初始化查询数据及查询价格

        private ParamHandler paramhandler = ParamHandler.Instance;
        private QuickLockPriceEntity qickLockPriceEntity = new QuickLockPriceEntity();
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        /// <summary>
        /// Holds "01" for the two spot product types and "02" for the rest; the constructor and
        /// QueryPrice branch on it.
        /// </summary>
        private string FnMktBsnTpCd = string.Empty;
        /// <summary>
        /// The trade ID goes into every request, names the MQ topic and is used to filter incoming
        /// messages.
        /// </summary>
        private string ShrctTnArID = string.Empty;

        /// <summary>
        /// 查询数据
        /// </summary>
        private bool ReadA0551E497()
        {
            try
            {
                // Only the trade ID is filled; the record and journal identifiers are sent as
                // empty strings.
                RequestA0551E497 request = new RequestA0551E497();

                request.ShrctTnArID = ShrctTnArID;
                request.RcrdIdr = "";
                request.TxnJrnlId = "";

                // Any exception from the service call or from Conveter2QuickLockPriceEntity ends
                // in the catch, so a false return covers both and leaves the previous entity in
                // place.
                ResponseA0551E497 responseA0551Db = iQuickLockPriceBllService.QueryInputData(request);
                qickLockPriceEntity = Conveter2QuickLockPriceEntity(responseA0551Db);
                return true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E497快捷锁价数据查询失败", new ExceptonMessageWindow());
                return false;
            }
        }

        /// <summary>
        /// 设置模型至绑定属性
        /// </summary>
        private void SetValue2View()
        {
            // The raw product type code is kept in PrductType because the routing decision below
            // compares it against fixed codes.
            PrductType = qickLockPriceEntity.ProductType;

            // Product types 00000998 and 00000999 are routed to the spot request; every other
            // value, including null, takes the forward path.
            if (PrductType == "00000998" || PrductType == "00000999")
            {
                FnMktBsnTpCd = "01";
            }
            else
            {
                FnMktBsnTpCd = "02";
            }
            PrductTypeDes = qickLockPriceEntity.ProductTypeShow;
            CurrencyPair = qickLockPriceEntity.CurrencyPair;

            TradingDirectionDes = qickLockPriceEntity.TradingDirectionShow;

            TradingCurrencyDes = qickLockPriceEntity.TradingCurrencyDes;
            DstlTxnDdlnDes = qickLockPriceEntity.DstlTxnDdlnDes;
            SettlementDay = qickLockPriceEntity.SettlementDay;

            TradingBalace = qickLockPriceEntity.TradingBalace;
            QuotaOccuPancy = qickLockPriceEntity.QuotaOccuPancyDes;
            BranchName = qickLockPriceEntity.BranchNameShow;
            // Unlike the fields around it, which are copied from the entity as they are, the
            // cutoff code is turned into its display name through the forward deadline parameter
            // table.
            NrEndTxnDdlnCd = paramhandler.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, qickLockPriceEntity.NrEndTxnDdlnCd);

            NrEndDlvDt = qickLockPriceEntity.NrEndDlvDt;
            TransactionMode = qickLockPriceEntity.TransactionModeDes;
        }

        /// <summary>
        /// 询价询价
        /// </summary>
        private void QueryPrice()
        {
            try
            {
                // The countdown is stopped first so a refresh does not keep ticking down the
                // previous offer while the new request runs.
                dTimer.Stop();

                string askdealprice = string.Empty;
                string tipseconds = string.Empty;
                string askresult = string.Empty;

                // Spot and forward requests fill the same two fields, both with the trade ID, and
                // their responses are read the same way into the three locals.
                if (FnMktBsnTpCd == "01")
                {
                    RequestA0551E106 request = new RequestA0551E106();

                    request.ShrctTnArID = ShrctTnArID;
                    request.MsgCntrDsc = ShrctTnArID;

                    ResponseA0551E106 responseA0551Db = iQuickLockPriceBllService.SpotAskQuickPrice(request);
                    askdealprice = responseA0551Db.FrCltFxTnCstDstlPrc;
                    tipseconds = responseA0551Db.OfrVldTm;
                    askresult = responseA0551Db.FnMktOfrTpCd;
                }
                else
                {
                    RequestA0551E206 request = new RequestA0551E206();

                    request.ShrctTnArID = ShrctTnArID;
                    request.MsgCntrDsc = ShrctTnArID;

                    ResponseA0551E206 responseA0551Db = iQuickLockPriceBllService.FwdAskQuickPrice(request);
                    askdealprice = responseA0551Db.FrCltFxTnCstDstlPrc;
                    tipseconds = responseA0551Db.OfrVldTm;
                    askresult = responseA0551Db.FnMktOfrTpCd;
                }

                AutoMaunal = askresult;
                // The offer's validity time becomes the countdown start in whole seconds, and
                // TipSecondShow2View shows it before either branch runs.
                TipSecond = tipseconds.Object2Int(10);

                TipSecondShow2View();
                // Reply "1" carries a price. CallK536Bl is cleared because no manual quote is
                // outstanding, and the timer counts the offer down until it lapses or the user
                // confirms. Reply values other than "1" and "2" only update AutoMaunal and the
                // countdown text.
                if (AutoMaunal.Equals("1"))
                {
                    CallK536Bl = false;
                    Price = askdealprice;
                    TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                    TitleContent = "价格确认";
                    dTimer.Start();
                }
                else if (askresult.Equals("2"))
                {
                    // Reply "2" means waiting for a manual quote, and the flag set here makes
                    // ViewUnLoaded send A0541K356. The old handler is detached before subscribing
                    // so that a refresh does not attach MsgHandlerQP_OnMsg twice.
                    CallK536Bl = true;
                    TipShow = "尊敬的客户，请在本界面等待人工回价。";
                    TitleContent = "等待人工回价";
                    UnSubscribeMqMsg();
                    SubscribeMqMsg(ShrctTnArID);
                }
            }
            catch (Exception ex)
            {
                // Both request types report under the same message. The view then goes into
                // refresh state with AutoMaunal "3", like the constructor's failure branch.
                ExManager.ProcessException(ex, "A0551E106快捷锁价询价失败", new ExceptonMessageWindow());
                TitleContent = "等待回价";
                ComfirmBtnStatus = "02";
                TipShow = "快捷锁价询价失败。";
                AutoMaunal = "3";
            }
        }

        /// <summary>
        /// 显示询价倒计时
        /// </summary>
        private void TipSecondShow2View()
        {
            // The text format comes from the shared ForeignHelper; this method only passes the
            // current TipSecond.
            SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(TipSecond);
        }
        #endregion

        #region 订阅消息结果
        /// <summary>
        /// Handler returned by MQManager for the manual-price topic; it stays null until
        /// SubscribeMqMsg gets one back.
        /// </summary>
        private MsgHandler msgHandlerQP = null;
        /// <summary>
        /// Newest manual quote applied so far. Its HQInPrcExecCnt counter is used to drop repeated
        /// or older messages.
        /// </summary>
        private ManualQuotation LastManualQuotation;
        /// <summary>
        /// True while a manual quote is awaited or shown but not confirmed. Received quotes, a
        /// withdrawal and the price request all change it.
        /// </summary>
        private bool CallK536Bl;
        /// <summary>
        /// Topic name, empty until the first subscription; ViewUnLoaded checks it to decide whether
        /// there is anything to release.
        /// </summary>
        private string SetUniqueIdentification = string.Empty;
        /// <summary>
        /// 订阅MQ
        /// </summary>
        /// <param name="shrctTnArID"></param>
        private void SubscribeMqMsg(string shrctTnArID)
        {
            // The topic is "MnulPrc." plus the trade ID, for example "MnulPrc.Q123" for trade
            // Q123.
            SetUniqueIdentification = "MnulPrc." + shrctTnArID;
            try
            {
                msgHandlerQP = MQManager.Instance.Subscribe(new string[] { SetUniqueIdentification });
                // If Subscribe returns null, no handler is attached and no manual quotes reach
                // this dialog.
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
        /// 退订MQ
        /// </summary>
        private void UnSubscribeMqMsg()
        {
            try
            {
                // Only the event handler is removed here; the topic itself is released in
                // ViewUnLoaded through MQManager.UnSubscribe.
                if (!string.IsNullOrEmpty(SetUniqueIdentification))
                {
                    if (msgHandlerQP != null)
                    {
                        msgHandlerQP.OnMsg -= new MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "取消订阅人工报价消息报错", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 页面卸载
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // Tick is detached and the timer stopped, so no countdown update reaches the view
            // after unload.
            dTimer.Tick -= DTimer_Tick;
            dTimer.Stop();

            // Any MQ topic subscribed for this dialog is released. While a manual quote is
            // outstanding, status 091041 is also reported for the trade. A failure of that call is
            // shown but does not block closing.
            if (!string.IsNullOrEmpty(SetUniqueIdentification))
            {
                if (msgHandlerQP != null)
                {
                    msgHandlerQP.OnMsg -= new MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg);
                }
                MQManager.Instance.UnSubscribe(new string[] { SetUniqueIdentification }, msgHandlerQP);
            }
            if (CallK536Bl)
            {


                RequestA0541K356 request = new RequestA0541K356();
                request.FxTnARID = ShrctTnArID;
                request.LCSCd = "091041";

                try
                {
                    iQuickLockPriceBllService.TranscationStatus(request);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "A0541K356服务执行失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// MQ消息到这里进行处理。
        /// </summary>
        /// <param name="msgTraceId">MQ消息标示</param>
        /// <param name="topic">订阅的Topic</param>
        /// <param name="data">报文</param>

        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            // Blank payloads are ignored before deserialization.
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            ManualQuotation entity = JsonConvert.DeserializeObject<ManualQuotation>(data);
            // Messages whose FXTNARID is empty or differs from this dialog's trade ID are dropped,
            // even when they arrive on this topic.
            if (string.IsNullOrEmpty(entity.FXTNARID) || !entity.FXTNARID.Equals(ShrctTnArID))
            {
                return;
            }

            // A message is applied only if its HQInPrcExecCnt, compared as an integer, is higher
            // than the last applied one. For example, after count 3 a resent 3 or a late 2 is
            // dropped and a 4 replaces it. Any accepted message stops the countdown.
            if (LastManualQuotation == null || LastManualQuotation.HQInPrcExecCnt.Object2Int(0) < entity.HQInPrcExecCnt.Object2Int(0))
            {
                LastManualQuotation = entity;
                dTimer.Stop();
            }
            else
            {
                return;
            }
            // The flag is cleared first so that only the branches leaving a quote pending set it
            // again; a rejection leaves it false, so closing sends no status report.
            CallK536Bl = false;
            if (LastManualQuotation.FrCltFxTnPcsgStCd == "091012")  //撤回
            {
                // A withdrawn price blanks the display and puts the button into refresh mode while
                // the subscription stays active for the next quote.
                Price = "- - - -";
                AutoMaunal = "2";
                SecondShow = "00:00";
                TipSecond = 0;
                TipShow = "尊敬的客户，价格已撤回，请在本界面继续等待人工回价。";
                TitleContent = "等待人工回价";
                ComfirmBtnStatus = "02";
                CallK536Bl = true;
            }
            else if (LastManualQuotation.FrCltFxTnPcsgStCd == "091026")  //拒绝
            {
                // CheckBeginInvokeOnUI runs the prompt and the Close call on the UI dispatcher,
                // directly when already on that thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ConfirmMessageBox.Show("交易拒绝", "尊敬的客户，回价申请被拒绝，请调整交易信息！");
                    if (this.Window != null)
                    {
                        this.Window.Close();
                    }
                });
            }
            else if (LastManualQuotation.FrCltFxTnPcsgStCd == "091034")
            {
                // With sec at 0, TipSecond equals the quote's validity time. Only a negative value
                // counts as expired, so a value of 0 still shows the price and the first tick
                // expires it.
                int sec = 0;
                CallK536Bl = true;
                TipSecond = LastManualQuotation.OfrVldTm.Object2Int(10) - sec;
                if (TipSecond < 0)
                {
                    Price = "- - - -";
                    AutoMaunal = "2";
                    SecondShow = "00:00";
                    TipSecond = 0;
                    TipShow = "尊敬的客户，价格已失效，请在本界面继续等待人工回价。";
                    TitleContent = "等待人工回价";
                    ComfirmBtnStatus = "02";
                }
                else
                {
                    // A live quote switches to confirm mode: button state "01" submits the deal,
                    // and the countdown runs from the quote's validity time.
                    TipSecondShow2View();
                    Price = LastManualQuotation.FrCltFxTnCstDstlPrc;
                    TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                    TitleContent = "价格确认";
                    AutoMaunal = "1";
                    dTimer.Start();
                    ComfirmBtnStatus = "01";
                }
            }
        }

        /// <summary>
        /// 交换到模型
        /// </summary>
        /// <param name="QueryInputData"></param>
        /// <returns></returns>
        private QuickLockPriceEntity Conveter2QuickLockPriceEntity(ResponseA0551E497 QueryInputData)
        {
            // Copies the query response into a new entity. Both dates are reformatted from
            // yyyyMMdd to yyyy/MM/dd through ParseExactValueToStr.
            QuickLockPriceEntity model = new QuickLockPriceEntity();
            model.QuickTradingNo = QueryInputData.ShrctTnArID;            // 快捷交易编号
            model.ProductType = QueryInputData.FnMkTnTpCd;                // 产品类型代码
            model.CurrencyPair = QueryInputData.CcyPairEngShtNm;          // 货币对英文简称
            model.TradingDirection = QueryInputData.FnMkTnDrcCd;          // 交易方向代码091010代卖;091011代买
            model.DstlTxnDdlnCd = QueryInputData.DstlTxnDdlnCd;           // 成交交易截至时间代码 02:NY 05:ELN
            model.SettlementDay = QueryInputData.DstlDlvDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");   // 清算交割日期
            model.TradingCurrency = QueryInputData.TnCcyCd;               // 交易货币ISO代码

            // The pair is split on '/'. The amount comes from FrCltFxTnCcy1DstlAmt when
            // TradingCurrencyDes equals the part before the slash and from FrCltFxTnCcy2DstlAmt
            // otherwise. For example, "USD/CNY" with USD as the trading currency takes the
            // first-currency amount.
            var arrcurrency = model.CurrencyPair.Split('/');

            if (model.TradingCurrencyDes.Equals(arrcurrency[0]))
            {
                model.TradingBalace = QueryInputData.FrCltFxTnCcy1DstlAmt;// 交易金额
            }
            else
            {
                model.TradingBalace = QueryInputData.FrCltFxTnCcy2DstlAmt;// 交易金额
            }

            model.BranchName = QueryInputData.OrgInstRgonCd;              // 机构区域代码
            model.QuotaOccuPancy = QueryInputData.FRCLTEXRTCRGIND;        // 占用额度
            model.NrEndTxnDdlnCd = QueryInputData.NrEndTxnDdlnCd;         // NY交易截至时间代码
            model.NrEndDlvDt = QueryInputData.NrEndDlvDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");            // NY交收日期
            model.TransactionMode = QueryInputData.FxFwdTxnModCd;        // 远期交易模式
            return model;
        }
        #endregion

        #region 属性 
        /// <summary>
        /// Title text shown before any price reply arrives.
        /// </summary>
        private string titleContent = "自动回价";
        public string TitleContent
        {
            get
            {
                return titleContent;
            }

            set
            {
                Set(() => TitleContent, ref titleContent, value);
            }
        }

        private string prductType;
        public string PrductType
        {
            get
            {
                return prductType;
            }

            set
            {
                Set(() => PrductType, ref prductType, value);
            }
        }

        private string prductTypeDes;
        public string PrductTypeDes
        {
            get
            {
                return prductTypeDes;
            }

            set
            {
                Set(() => PrductTypeDes, ref prductTypeDes, value);
            }
        }

        private string currencypair;
        public string CurrencyPair
        {
            get
            {
                return currencypair;
            }

            set
            {
                Set(() => CurrencyPair, ref currencypair, value);
            }
        }

        private string tradingDirectionDes;
        public string TradingDirectionDes
        {
            get
            {
                return tradingDirectionDes;
            }

            set
            {
                Set(() => TradingDirectionDes, ref tradingDirectionDes, value);
            }
        }

        private string dstlTxnDdlnDes = "";
        public string DstlTxnDdlnDes
        {
            get
            {
                return dstlTxnDdlnDes;
            }

            set
            {
                Set(() => DstlTxnDdlnDes, ref dstlTxnDdlnDes, value);
            }
        }

        private string settlementday;
        public string SettlementDay
        {
            get
            {
                return settlementday;
            }

            set
            {
                Set(() => SettlementDay, ref settlementday, value);
            }
        }

        private string tradingCurrencyDes;
        public string TradingCurrencyDes
        {
            get
            {
                return tradingCurrencyDes;
            }

            set
            {
                Set(() => TradingCurrencyDes, ref tradingCurrencyDes, value);
            }
        }

        private string tradingBalace;
        public string TradingBalace
        {
            get
            {
                // The getter formats the stored amount through ForeignHelper on every read, while
                // the setter stores and compares the raw value.
                return ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(tradingBalace);
            }

            set
            {
                Set(() => TradingBalace, ref tradingBalace, value);
            }
        }

        private string quotaOccuPancy;
        public string QuotaOccuPancy
        {
            get
            {
                return quotaOccuPancy;
            }

            set
            {
                Set(() => QuotaOccuPancy, ref quotaOccuPancy, value);
            }
        }

        private string branchName;
        public string BranchName
        {
            get
            {
                return branchName;
            }

            set
            {
                Set(() => BranchName, ref branchName, value);
            }
        }

        /// <summary>
        /// Placeholder shown until a price arrives, and again after a quote is withdrawn or lapses.
        /// </summary>
        private string price = "- - - -";
        public string Price
        {
            get
            {
                return price;
            }

            set
            {
                Set(() => Price, ref price, value);
            }
        }

        /// <summary>
        /// Holds the price reply kind: "1" for a price given directly, "2" while waiting for a
        /// manual quote, and "3" after a failed query or request.
        /// </summary>
        private string autoMaunal;

        /// <summary>
        /// 系统价格;人工价格
        /// </summary>
        public string AutoMaunal
        {
            get { return autoMaunal; }
            set { Set(() => AutoMaunal, ref autoMaunal, value); }
        }

        /// <summary>
        /// Remaining seconds of the current offer. DTimer_Tick decrements it, and it can end at 0
        /// or below when the countdown stops.
        /// </summary>
        private int tipSecond;

        /// <summary>
        /// 询价秒数
        /// </summary>
        public int TipSecond
        {
            get { return tipSecond; }
            set { Set(() => TipSecond, ref tipSecond, value); }
        }

        private string tipShow = "";
        public string TipShow
        {
            get
            {
                return tipShow;
            }
            set
            {
                Set(() => TipShow, ref tipShow, value);
            }
        }

        private string secondShow;
        /// <summary>
        /// 倒计时
        /// </summary>
        public string SecondShow
        {
            get
            {
                return secondShow;

            }

            set
            {
                Set(() => SecondShow, ref secondShow, value);
            }
        }

        /// <summary>
        /// Starts as "01"; every failure, withdrawal or expiry sets "02", and OnConfirmAction
        /// branches on it.
        /// </summary>
        private string comfirmBtnStatus = "01";
        /// <summary>
        /// 确认按钮状态
        /// </summary>
        public string ComfirmBtnStatus
        {
            get
            {
                return comfirmBtnStatus;
            }

            set
            {
                Set(() => ComfirmBtnStatus, ref comfirmBtnStatus, value);
            }
        }

        /// <summary>
        /// Set in the constructor from FnMktBsnTpCd, which makes exactly one of the two sections
        /// Visible.
        /// </summary>
        private Visibility isFwdVisibility;
        /// <summary>
        /// 远期状态
        /// </summary>
        public Visibility IsFwdVisibility
        {
            get { return isFwdVisibility; }
            set { Set(() => IsFwdVisibility, ref isFwdVisibility, value); }
        }

        private Visibility isSpotVisibility;
        /// <summary>
        /// 即期状态
        /// </summary>
        public Visibility IsSpotVisibility
        {
            get { return isSpotVisibility; }
            set { Set(() => IsSpotVisibility, ref isSpotVisibility, value); }
        }

        private string nrEndTxnDdlnCd;
        /// <summary>
        /// NY交易截至时间
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            get { return nrEndTxnDdlnCd; }
            set { Set(() => NrEndTxnDdlnCd, ref nrEndTxnDdlnCd, value); }
        }

        private string nrEndDlvDt;
        /// <summary>
        /// NY交收日期
        /// </summary>
        public string NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { Set(() => NrEndDlvDt, ref nrEndDlvDt, value); }
        }

        private string transactionMode;
        /// <summary>
        /// 远期交易模式
        /// </summary>
        public string TransactionMode
        {
            get { return transactionMode; }
            set { Set(() => TransactionMode, ref transactionMode, value); }
        }
        #endregion

        /// <summary>
        /// One timer per dialog drives the offer countdown; SetTimer must attach Tick before any
        /// Start.
        /// </summary>
        private DispatcherTimer dTimer = new DispatcherTimer();
        /// <summary>
        /// 设置定时器
        /// </summary>
        private void SetTimer()
        {
            // With a one-second interval, each tick removes one second from TipSecond.
            dTimer.Interval = new TimeSpan(0, 0, 1);
            dTimer.Tick += DTimer_Tick;
        }
        /// <summary>
        /// 定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTimer_Tick(object sender, EventArgs e)
        {
            TipSecond--;
            TipSecondShow2View();

            // Reaching 0 or below stops the timer, so a countdown started at 0 or below expires
            // on the first tick.
            if (TipSecond <= 0)
            {
                dTimer.Stop();
                SecondShow = "00:00";
                TipShow = "价格已失效";
                ComfirmBtnStatus = "02";
            }
        }

        /// <summary>
        /// Left empty, so property changes cause no extra work in this view model.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
        }

        #region 按钮
        private ICommand comfirmCommand;
        /// <summary>
        /// 确定
        /// </summary>
        public ICommand ComfirmCommand
        {
            // The command is created on first access and reused afterwards.
            get { return comfirmCommand ?? (comfirmCommand = new RelayCommand(OnConfirmAction)); }
        }

        /// <summary>
        /// 确定。
        /// </summary>
        private void OnConfirmAction()
        {
            //01:确认    02:刷新
            if (ComfirmBtnStatus == "01")
            {
                try
                {
                    // The flag is cleared and the timer stopped before submitting, so neither a
                    // status report on close nor an expiry message follows a submitted deal.
                    CallK536Bl = false;
                    dTimer.Stop();
                    RequestA0551E430 iM0640120 = new RequestA0551E430();

                    iM0640120.ShrctTnArID = ShrctTnArID;

                    ResponseA0551E430 responseA0551Db = iQuickLockPriceBllService.PriceInquiryInput(iM0640120);

                    // An empty PROCSTATUS is shown as an error and the dialog stays open with the
                    // timer stopped.
                    if (responseA0551Db.PROCSTATUS == "")
                    {
                        ConfirmMessageBox.Show("A0551E430", "快捷交易成交录入返回值错误" + responseA0551Db.PROCSTATUS + "。");
                        return;
                    }
                    SubmitSuccessWindow submitsuccesswindow = new SubmitSuccessWindow();

                    SubmitSuccessViewModel submitSuccessViewModel = new SubmitSuccessViewModel(ShrctTnArID, "快捷锁价询价");

                    submitsuccesswindow.DataContext = submitSuccessViewModel;

                    System.Windows.Window mainwindow = System.Windows.Application.Current.MainWindow;
                    if (mainwindow != null)
                    {
                        submitsuccesswindow.Owner = mainwindow;
                    }
                    // Only a true result from the success dialog sets DialogResult, which closes
                    // this modal window; any other result leaves it open.
                    var dr = submitsuccesswindow.ShowDialog();
                    if (dr.HasValue && dr.Value && this.Window != null)
                    {
                        this.Window.DialogResult = true;
                    }
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and this dialog is closed; CallK536Bl was
                    // already cleared, so unloading sends no status report.
                    ExManager.ProcessException(ex, "A0551E430快捷交易成交录入失败", new ExceptonMessageWindow());
                    if (this.Window != null)
                    {
                        this.Window.Close();
                    }
                }
            }
            else if (ComfirmBtnStatus == "02")
            {
                // Refresh puts the button back into confirm mode before QueryPrice, which sets
                // "02" again only on failure.
                ComfirmBtnStatus = "01";
                QueryPrice();
            }
        }


        private ICommand cancelCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }
        }

        /// <summary>
        ///  取消。
        /// </summary>
        private void OnCancelAction()
        {
            // When no window is attached, the command does nothing.
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }
        #endregion
    }
}
