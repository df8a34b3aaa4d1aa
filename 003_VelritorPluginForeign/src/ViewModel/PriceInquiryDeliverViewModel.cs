/*
 * Drives a WPF dialog that confirms a foreign-exchange deal: it loads the deal details, gets a
 * price from a service, and submits the confirmation. OperateFlag picks the path throughout: "03"
 * and "07" use the forward inquiry, "06" and "08" use the swap inquiry, and each of the four flags
 * has its own submit service. An automatic quote comes back in the inquiry response and starts a
 * one-second countdown that blanks the price when it reaches zero. A manual quote arrives later as
 * a message on an MQ topic built from the deal id; MsgHandlerQP_OnMsg handles it and restarts the
 * same countdown. callK536Bl, msgHandlerQP and the static readDataTimer are shared by these paths,
 * and ViewUnLoaded releases them, so it must run when the view closes.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541K356;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Communication.VO.P8.A0551E225;
using Allemex.Communication.VO.P8.A0551E226;
using Allemex.Communication.VO.P8.A0551E322;
using Allemex.Communication.VO.P8.A0551E325;
using Allemex.Communication.VO.P8.A0551E326;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Holds the view state for one deal, identified by FxTnARID. The inquiry, submit and status
    /// requests all carry that id, and manual-quote messages for any other id are dropped.
    /// </summary>
    public class PriceInquiryDeliverViewModel : BaseViewModel
    {
        /// <summary>
        /// True while a manual quote is being awaited or is on screen; ViewUnLoaded then reports
        /// status "091041" for the deal. OnSubmitCmd clears it before any service call, and a quote
        /// message with a status other than the three handled ones also leaves it false.
        /// </summary>
        private bool callK536Bl = false;
        /// <summary>
        /// Handler returned by MQManager.Subscribe for the manual-quote topic. It stays null until
        /// a manual inquiry subscribes, and ViewUnLoaded unsubscribes only when it is set.
        /// </summary>
        private MsgHandler msgHandlerQP;
        /// <summary>
        /// Highest HQInPrcExecCnt already shown as a manual quote. A "091034" message whose count
        /// is not above it is ignored, so a repeated message cannot restart the countdown.
        /// </summary>
        private int returnPriceCount = 0;

        #region 初始化
        public PriceInquiryDeliverViewModel()
        {
            // Builds a one-second DispatcherTimer whose Tick runs TimeCycle. The field is static,
            // so this assignment replaces the timer seen by every instance. The timer stays
            // stopped until SetTimeTick starts it.
            readDataTimer = new DispatcherTimer();
            readDataTimer.Tick += new EventHandler(TimeCycle);
            readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);
        }
        /// <summary>
        /// The first argument becomes FxTnARID, the id used by the inquiry, submit and status
        /// calls. The second argument only becomes SeqNo, which appears as the serial number in the
        /// success box. The flag then decides which panels show and, for "06", which row labels are
        /// used.
        /// </summary>
        public PriceInquiryDeliverViewModel(string rltvARID, string fxTnARID, string operateflag)
            : this()
        {
            this.FlowType = FlowType.FXDelivery;
            this.SubFlowType = "InquiryPrice";
            this.FxTnARID = rltvARID;
            this.SeqNo = fxTnARID;
            this.OperateFlag = operateflag;

            // ForwardSawpQueryVisibility is visible only for "03" and "07"; ExhibitionVisibility
            // is visible only for "07" and "08". Any other flag collapses both.
            if (OperateFlag == "03" || OperateFlag == "07")
            {
                ForwardSawpQueryVisibility = Visibility.Visible;
            }
            else
            {
                ForwardSawpQueryVisibility = Visibility.Collapsed;
            }
            ExhibitionVisibility = (OperateFlag == "07" || OperateFlag == "08") ? Visibility.Visible : Visibility.Collapsed;
            if (OperateFlag == "06")
            {
                TradeDirctionLabel = "币种1近端方向：";
                Currency1AccountLabel = "币种1远端账号：";
                Currency2AccountLabel = "币种2远端账号：";
                Currency1AmountLabel = "币种1远端金额：";
                Currency2AmountLabel = "币种2远端金额：";
                OriginalDstlPrcLabel= "原远端成交价格：";
            }
        }

        #region 界面变量声明
        public string FnMkTnTpCd { get => fnMkTnTpCd; set => Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value); } //市场交易类型代码
        /// <summary>
        /// Setting the code also raises FnMktBsnTpCdDesc. That getter looks the name up again in
        /// ParamHandler, under source entity "114551", on every read.
        /// </summary>
        public string FnMktBsnTpCd { get => fnMktBsnTpCd; set { Set(() => FnMktBsnTpCd, ref fnMktBsnTpCd, value); RaisePropertyChanged("FnMktBsnTpCdDesc"); } } //市场业务类型代码
        public string FnMktBsnTpCdDesc { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd); } } //市场业务类型代码
        public string FnMkTnDrcCd { get => fnMkTnDrcCd; set { Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); RaisePropertyChanged("FnMkTnDrcCdDesc"); } } //市场交易方向标识
        public string FnMkTnDrcCdDesc { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd); } } //市场交易方向标识
        /// <summary>
        /// Each amount getter returns formatted money only when the stored text converts to a value
        /// above zero; a zero or negative amount shows as null, which leaves the field blank.
        /// Setters store whatever text they get. LoadModel3View copies values through these
        /// getters, so RMBAmt and ForeignAmt receive text that is already formatted.
        /// </summary>
        public string RMBAmt { get => rMBAmt.ToNullableDecimal() > 0 ? rMBAmt.FormatMoney() : null; set => Set(() => RMBAmt, ref rMBAmt, value); } //人民币金额
        public string ForeignAmt { get => foreignAmt.ToNullableDecimal() > 0 ? foreignAmt.FormatMoney() : null; set => Set(() => ForeignAmt, ref foreignAmt, value); } //外币金额
        public string FrCltFxTnCcy1DstlAmt { get => frCltFxTnCcy1DstlAmt.ToNullableDecimal() > 0 ? frCltFxTnCcy1DstlAmt.FormatMoney() : null; set => Set(() => FrCltFxTnCcy1DstlAmt, ref frCltFxTnCcy1DstlAmt, value); }//币种1交易交割金额
        public string FrCltFxTnCcy2DstlAmt { get => frCltFxTnCcy2DstlAmt.ToNullableDecimal() > 0 ? frCltFxTnCcy2DstlAmt.FormatMoney() : null; set => Set(() => FrCltFxTnCcy2DstlAmt, ref frCltFxTnCcy2DstlAmt, value); }//币种2交易交割金额
        public string LtstMDlPrc { get => ltstMDlPrc; set => Set(() => LtstMDlPrc, ref ltstMDlPrc, value); } //最新市场价
        public string TxnDt { get => txnDt; set => Set(() => TxnDt, ref txnDt, value); } //交易日期
        public string CcyPairEngShtNm { get => ccyPairEngShtNm; set => Set(() => CcyPairEngShtNm, ref ccyPairEngShtNm, value); } //货币对英文简称
        public string RMBAccount { get => rMBAccount; set => Set(() => RMBAccount, ref rMBAccount, value); } //人民币账号
        public string ForeignAccount { get => foreignAccount; set => Set(() => ForeignAccount, ref foreignAccount, value); } //外币账号
        public string FrCltFxTnDslCcy1AccNo { get => frCltFxTnDslCcy1AccNo; set => Set(() => FrCltFxTnDslCcy1AccNo, ref frCltFxTnDslCcy1AccNo, value); } //近端币种1账号  本地缓存使用 客户交易账号
        public string FrCltFxTnDslCcy2AccNo { get => frCltFxTnDslCcy2AccNo; set => Set(() => FrCltFxTnDslCcy2AccNo, ref frCltFxTnDslCcy2AccNo, value); } //近端币种2账户  本地缓存使用 客户交易账号
        /// <summary>
        /// A non-null value that parses as a double is stored as that double's default string, so
        /// "6.8500" becomes "6.85". Text that does not parse, including the "- - - -" placeholder
        /// assigned elsewhere, is stored as "_ _ _ _". A null or unchanged value leaves price as it
        /// was, yet the change notification is raised on every set.
        /// </summary>
        public string Price
        {
            get { return price; }
            set
            {
                if (value != price)
                {
                    if (value != null)
                    {
                        double getPrice = 0;
                        if (double.TryParse(value, out getPrice))
                        {
                            price = getPrice.ToString();
                        }
                        else
                        {
                            price = "_ _ _ _";
                        }
                    }
                }
                RaisePropertyChanged(() => Price);
            }
        }
        /// <summary>
        /// Switch read by TimeCycle. At 1, each tick counts TipSecond down or expires the price; at
        /// 0, ticks do nothing.
        /// </summary>
        public int InitTickIsWork { get => initTickIsWork; set => Set(() => InitTickIsWork, ref initTickIsWork, value); }
        /// <summary>
        /// Seconds left on the current quote. TimeCycle lowers it by one per tick, and SecondShow
        /// is rebuilt from it through GetTimerByTipSecond.
        /// </summary>
        public int TipSecond { get => tipSecond; set => Set(() => TipSecond, ref tipSecond, value); }

        /// <summary>
        /// Raises no change notification; it is read only when OnSubmitCmd builds the success box.
        /// </summary>
        public string SeqNo { get; set; }

        public string TitleContent { get => titleContent; set => Set(() => TitleContent, ref titleContent, value); } //标题内容
        public string TipShow { get => tipShow; set => Set(() => TipShow, ref tipShow, value); }  //信息显示
        public string SecondShow { get => secondShow; set { Set(() => SecondShow, ref secondShow, value); } } //秒数字显示
        public string OperateFlag { get => operateFlag; set { Set(() => OperateFlag, ref operateFlag, value); } } //操作类型
        public string SrcTxCstPrc { get => srcTxCstPrc; set => Set(() => SrcTxCstPrc, ref srcTxCstPrc, value); }//原交割价格
        public string FrCltFxTnCstNrEndPrc { get => frCltFxTnCstNrEndPrc; set => Set(() => FrCltFxTnCstNrEndPrc, ref frCltFxTnCstNrEndPrc, value); }//原近端成交价格
        public string FrCltFxTnCstDstlPrc { get => frCltFxTnCstDstlPrc; set => Set(() => FrCltFxTnCstDstlPrc, ref frCltFxTnCstDstlPrc, value); }//原远端成交价格

        /// <summary>
        /// The getter passes the stored raw date through ParseExactValueToStr with a yyyy/MM/dd
        /// output format on each read. The setter stores the raw service value unchanged. DstlDlvDt
        /// works the same way.
        /// </summary>
        public string OriDstEndDlvDt { get => oriDstEndDlvDt.ParseExactValueToStr(null, "yyyy/MM/dd"); set => Set(() => OriDstEndDlvDt, ref oriDstEndDlvDt, value); } //近端交割日期（原交易远端交割日期）

        public string DstlDlvDt { get => dstlDlvDt.ParseExactValueToStr(null, "yyyy/MM/dd"); set => Set(() => DstlDlvDt, ref dstlDlvDt, value); }//交割日期

        public string OriginalDstlPrcLabel { get => originalDstlPrcLabel; set => Set(() => OriginalDstlPrcLabel, ref originalDstlPrcLabel, value); }//原交割价格标签
        public string TradeDirctionLabel { get => tradeDirctionLabel; set => Set(() => TradeDirctionLabel, ref tradeDirctionLabel, value); }//交易方向标签
        public string Currency1AccountLabel { get => currency1AccountLabel; set => Set(() => Currency1AccountLabel, ref currency1AccountLabel, value); }//币种1账号标签
        public string Currency2AccountLabel { get => currency2AccountLabel; set => Set(() => Currency2AccountLabel, ref currency2AccountLabel, value); }//币种2账号标签
        public string Currency1AmountLabel { get => currency1AmountLabel; set => Set(() => Currency1AmountLabel, ref currency1AmountLabel, value); }//币种1金额标签
        public string Currency2AmountLabel { get => currency2AmountLabel; set => Set(() => Currency2AmountLabel, ref currency2AmountLabel, value); }//币种2金额标签

        //远期询价界面显示字段
        Visibility forwardSawpQueryVisibility;
        public Visibility ForwardSawpQueryVisibility { get => forwardSawpQueryVisibility; set => Set(() => ForwardSawpQueryVisibility, ref forwardSawpQueryVisibility, value); } //远期询价界面显示字段
        Visibility exhibitionVisibility;
        public Visibility ExhibitionVisibility { get => exhibitionVisibility; set => Set(() => ExhibitionVisibility, ref exhibitionVisibility, value); } //展期标志
        /// <summary>
        /// Starts collapsed. SetTimeTick shows it, and GetPriceByService and TimeStop hide it
        /// again.
        /// </summary>
        Visibility secondShowVisibility = Visibility.Collapsed;
        public Visibility SecondShowVisibility { get => secondShowVisibility; set => Set(() => SecondShowVisibility, ref secondShowVisibility, value); } //倒计时显示
        bool inquiryPriceEnabled = false;
        /// <summary>
        /// Set true after any non-null inquiry response and after a withdrawn manual quote. Set
        /// false on a null response and while a manual quote is live.
        /// </summary>
        public bool InquiryPriceEnabled { get => inquiryPriceEnabled; set => Set(() => InquiryPriceEnabled, ref inquiryPriceEnabled, value); }
        ICommand submitcmd;//提交报价
        /// <summary>
        /// Created on first read and reused afterwards. Submitting goes through OnSubmitCmd, which
        /// picks the service by flag.
        /// </summary>
        public ICommand SubmitCmd { get => submitcmd ?? (submitcmd = new RelayCommand(() => OnSubmitCmd())); }
        ICommand priceagaincmd;//重新询价
        /// <summary>
        /// Re-inquiry runs the same GetPriceByService that ViewLoaded calls, so it also hides the
        /// countdown before asking.
        /// </summary>
        public ICommand PriceAgainCmd { get => priceagaincmd ?? (priceagaincmd = new RelayCommand(() => GetPriceByService())); }

        #endregion
        #endregion

        #region 服务
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        /// <summary>
        /// Topic of the manual-quote subscription, "MnulPrc." followed by the deal id. It is kept
        /// so that ViewUnLoaded unsubscribes the same topic, and it stays empty until
        /// SubscribeMqMsg runs.
        /// </summary>
        string SetUniqueIdentification = string.Empty;
        /// <summary>
        /// Last accepted manual quote. It starts as an empty object rather than null, so the first
        /// message is compared against that object's count.
        /// </summary>
        ManualQuotation CurManualQuotation = new ManualQuotation();
        /// <summary>
        /// Static, so all instances of this class share one timer. ViewUnLoaded removes this
        /// instance's tick handler and stops it.
        /// </summary>
        private static DispatcherTimer readDataTimer = new DispatcherTimer();  //定时器
        public IFormatProvider ifp = new CultureInfo("zh-CN", true);
        #endregion

        #region 交易以读服务和配置信息获取数据
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // LoadModel3View is async void and is not awaited. Its main detail lookup runs
            // synchronously, but the prior-deal lookup for "06" and "08" continues after its first
            // await. GetPriceByService can therefore send the inquiry, and an automatic quote can
            // appear, before OriDstEndDlvDt and FrCltFxTnCstDstlPrc are filled. For "08", the
            // value shown in FrCltFxTnCstDstlPrc is whichever of the inquiry and that lookup
            // writes it last.
            this.Title = "交割确认";
            LoadModel3View();
            GetPriceByService();
        }

        /// <summary>
        /// Unload detaches the tick and stops the timer, and drops the queue handler and any
        /// subscription. If a manual quote is still pending, it also reports status "091041" for
        /// the deal. A failure of that report is only shown, and closing goes on.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // Removing a new EventHandler(TimeCycle) works because delegate equality compares
            // target and method, so this removes the handler this instance added.
            readDataTimer.Tick -= new EventHandler(TimeCycle);
            readDataTimer.Stop();

            if (msgHandlerQP != null)
            {
                msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
                MQManager.Instance.UnSubscribe(new string[] { SetUniqueIdentification }, msgHandlerQP);
            }
            if (callK536Bl)
            {
                //关闭前美化信息状态
                RequestA0541K356 requestA0541K356 = new RequestA0541K356();
                requestA0541K356.FxTnARID = this.FxTnARID;
                requestA0541K356.LCSCd = "091041";
                try
                {
                    iQuickLockPriceBllService.TranscationStatus(requestA0541K356);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "A0541K356服务执行失败", new ExceptonMessageWindow());
                }
            }
        }
        #endregion

        #region 交易确认信息获取
        /// <summary>
        /// Set only by the constructor, from its first argument.
        /// </summary>
        private string FxTnARID;
        //市场交易类型代码
        private string fnMkTnTpCd = "00001001";
        //市场业务类型
        private string fnMktBsnTpCd;
        //交易方向
        private string fnMkTnDrcCd;
        //人民币金额
        private string rMBAmt;
        //外币金额
        private string foreignAmt;
        //币种1交易交割金额
        private string frCltFxTnCcy1DstlAmt;
        //币种2交易交割金额
        private string frCltFxTnCcy2DstlAmt;
        //最新市场价
        public string ltstMDlPrc;
        //交易日期
        private string txnDt;
        //货币对英文简称
        private string ccyPairEngShtNm;
        //人民币账号
        private string rMBAccount;
        //外币账号
        private string foreignAccount;
        //近端币种1账号
        private string frCltFxTnDslCcy1AccNo;
        //近端币种2账户
        private string frCltFxTnDslCcy2AccNo;
        private int initTickIsWork;
        private int tipSecond;
        //原交割价格
        private string srcTxCstPrc;
        //原近端成交价格
        private string frCltFxTnCstNrEndPrc;
        //原远端成交价格
        private string frCltFxTnCstDstlPrc;
        //原交易远端交割日期
        private string oriDstEndDlvDt;
        //交割日期
        private string dstlDlvDt;
        /// <summary>
        /// 交易信息获取
        /// </summary>
        public void LoadModel2View()
        {
            // Fills the same fields as LoadModel3View, but always from the Dsl account and amount
            // fields. It maps the RMB and foreign sides for trade types "00001000" and "00001002"
            // and does no prior-deal lookup. A lookup failure is shown and leaves every field as
            // it was.
            RequestA0551E512 requestA0551E512 = new RequestA0551E512 { FxTnARID = this.FxTnARID };
            ResponseA0551E512 responseA0551E512 = new ResponseA0551E512();
            try
            {
                responseA0551E512 = forwardSwapOperateService.GetInquiryInfoDetail(requestA0551E512);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查找外汇交易明细A0551E512失败", new ExceptonMessageWindow());
                return;
            }
            if (responseA0551E512 != null &&
                responseA0551E512.TransactionDetailGroup != null &&
                responseA0551E512.TransactionDetailGroup.Count > 0)
            {
                var deltailData = responseA0551E512.TransactionDetailGroup.First();
                this.CcyPairEngShtNm = deltailData.CcyPairEngShtNm;//货币对名，页面展示用
                this.FnMktBsnTpCd = deltailData.FnMktBsnTpCd;//市场业务类型
                this.FnMkTnTpCd = deltailData.FnMkTnTpCd;//市场交易类型代码
                this.FrCltFxTnDslCcy1AccNo = deltailData.FrCltFxTnDslCcy1AccNo;//近端币种1账号  本地缓存使用 客户交易账号
                this.FrCltFxTnDslCcy2AccNo = deltailData.FrCltFxTnDslCcy2AccNo;//近端币种2账户  本地缓存使用 客户交易账号
                this.FrCltFxTnCcy1DstlAmt = deltailData.FrCltFxTnCcy1DstlAmt;//币种1交易交割金额
                this.FrCltFxTnCcy2DstlAmt = deltailData.FrCltFxTnCcy2DstlAmt;//币种2交易交割金额
                this.TxnDt = deltailData.TxnDt.ParseExactValueToStr(null, "yyyy/MM/dd");//交易日期
                this.FnMkTnDrcCd = deltailData.FnMkTnDrcCd;//交易方向
                this.LtstMDlPrc = deltailData.LtstMDlPrc;//最新市场价
                string CmdtyCcyCd = deltailData.CmdtyCcyCd;//交易币种
                string ValCcyCd = deltailData.ValCcyCd;//计价币种
                if (this.FnMkTnTpCd == "00001000" || this.FnMkTnTpCd == "00001002")
                {
                    //根据币种代码 判断哪个币种和账号对应的金额和账号参数
                    //CmdtyCcyCd是交易币种
                    if (CmdtyCcyCd == "156" || CmdtyCcyCd == "A04")
                    {
                        this.RMBAccount = this.FrCltFxTnDslCcy1AccNo;
                        this.ForeignAccount = this.FrCltFxTnDslCcy2AccNo;
                        this.RMBAmt = this.FrCltFxTnCcy1DstlAmt;
                        this.ForeignAmt = this.FrCltFxTnCcy2DstlAmt;
                    }
                    //ValCcyCd是计价币种
                    else if (ValCcyCd == "156" || ValCcyCd == "A04")
                    {
                        this.RMBAccount = this.FrCltFxTnDslCcy2AccNo;
                        this.ForeignAccount = this.FrCltFxTnDslCcy1AccNo;
                        this.RMBAmt = this.FrCltFxTnCcy2DstlAmt;
                        this.ForeignAmt = this.FrCltFxTnCcy1DstlAmt;
                    }
                }
                this.DstlDlvDt = deltailData.DstlDlvDt;//交割日期
            }
        }

        /// <summary>
        /// 交易信息获取
        /// </summary>
        public async void LoadModel3View()
        {
            // A failed detail lookup shows the error and returns before any field is set, so the
            // initial defaults stay on screen. This call runs on the calling thread; only the
            // prior-deal lookup below moves to a worker.
            RequestA0551E512 requestA0551E512 = new RequestA0551E512 { FxTnARID = this.FxTnARID };
            ResponseA0551E512 responseA0551E512 = new ResponseA0551E512();
            try
            {
                responseA0551E512 = forwardSwapOperateService.GetInquiryInfoDetail(requestA0551E512);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查找外汇交易明细A0551E512失败", new ExceptonMessageWindow());
                return;
            }
            if (responseA0551E512 != null &&
                responseA0551E512.TransactionDetailGroup != null &&
                responseA0551E512.TransactionDetailGroup.Count > 0)
            {
                // Only the first entry of TransactionDetailGroup is used. A null response or an
                // empty group leaves every field unset.
                var deltailData = responseA0551E512.TransactionDetailGroup.First();
                this.CcyPairEngShtNm = deltailData.CcyPairEngShtNm;//货币对名，页面展示用
                this.FnMktBsnTpCd = deltailData.FnMktBsnTpCd;//市场业务类型
                this.FnMkTnTpCd = deltailData.FnMkTnTpCd;//市场交易类型代码
                // When FrCltFxTnPDTpCd is "03", or is "02" with a TxnPpsCd found in
                // Constants.Delivery_TradingPurposeCdList, the plain Ccy1 and Ccy2 account and
                // amount fields are used. Any other value takes the Dsl fields. The same test is
                // repeated in each of these four assignments.
                this.FrCltFxTnDslCcy1AccNo = deltailData.FrCltFxTnPDTpCd == "03" || (deltailData.FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(deltailData.TxnPpsCd)) ? deltailData.FrCltFxTnCcy1AccNo : deltailData.FrCltFxTnDslCcy1AccNo;//近端币种1账号  本地缓存使用 客户交易账号
                this.FrCltFxTnDslCcy2AccNo = deltailData.FrCltFxTnPDTpCd == "03" || (deltailData.FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(deltailData.TxnPpsCd)) ? deltailData.FrCltFxTnCcy2AccNo : deltailData.FrCltFxTnDslCcy2AccNo;//近端币种2账户  本地缓存使用 客户交易账号
                this.FrCltFxTnCcy1DstlAmt = deltailData.FrCltFxTnPDTpCd == "03" || (deltailData.FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(deltailData.TxnPpsCd)) ? deltailData.FrCltFxTnCcy1Amt : deltailData.FrCltFxTnCcy1DstlAmt;//币种1交易交割金额
                this.FrCltFxTnCcy2DstlAmt = deltailData.FrCltFxTnPDTpCd == "03" || (deltailData.FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(deltailData.TxnPpsCd)) ? deltailData.FrCltFxTnCcy2Amt : deltailData.FrCltFxTnCcy2DstlAmt;//币种2交易交割金额
                this.TxnDt = deltailData.TxnDt.ParseExactValueToStr(null, "yyyy/MM/dd");//交易日期
                this.FnMkTnDrcCd = deltailData.FnMkTnDrcCd;//交易方向
                this.LtstMDlPrc = deltailData.LtstMDlPrc;//最新市场价
                string CmdtyCcyCd = deltailData.CmdtyCcyCd;//交易币种
                string ValCcyCd = deltailData.ValCcyCd;//计价币种
                // Applies only to trade types "00001000" and "00001003". The commodity currency is
                // tested first: if it is "156" or "A04", currency 1 is the RMB side. Otherwise a
                // valuation currency of "156" or "A04" makes currency 2 the RMB side. For example,
                // with CmdtyCcyCd "A04", RMBAccount takes the currency-1 account and ForeignAmt
                // the currency-2 amount. If neither code matches, these four properties keep their
                // earlier values.
                if (this.FnMkTnTpCd == "00001000" || this.FnMkTnTpCd == "00001003")
                {
                    //根据币种代码 判断哪个币种和账号对应的金额和账号参数
                    //CmdtyCcyCd是交易币种
                    if (CmdtyCcyCd == "156" || CmdtyCcyCd == "A04")
                    {
                        this.RMBAccount = this.FrCltFxTnDslCcy1AccNo;
                        this.ForeignAccount = this.FrCltFxTnDslCcy2AccNo;
                        this.RMBAmt = this.FrCltFxTnCcy1DstlAmt;
                        this.ForeignAmt = this.FrCltFxTnCcy2DstlAmt;
                    }
                    //ValCcyCd是计价币种
                    else if (ValCcyCd == "156" || ValCcyCd == "A04")
                    {
                        this.RMBAccount = this.FrCltFxTnDslCcy2AccNo;
                        this.ForeignAccount = this.FrCltFxTnDslCcy1AccNo;
                        this.RMBAmt = this.FrCltFxTnCcy2DstlAmt;
                        this.ForeignAmt = this.FrCltFxTnCcy1DstlAmt;
                    }
                }
                // Stored raw; the DstlDlvDt getter formats it on each read. TxnDt, by contrast, is
                // formatted before it is stored.
                this.DstlDlvDt = deltailData.DstlDlvDt;//交割日期
                //原交易信息获取（仅用于掉期交割）
                if (OperateFlag == "06" || OperateFlag == "08")
                {
                    if (!string.IsNullOrEmpty(deltailData.PrItmFxARID))
                    {
                        RequestA0551E512 requestPre = new RequestA0551E512 { FxTnARID = deltailData.PrItmFxARID };
                        ResponseA0551E512 responsePre = new ResponseA0551E512();
                        try
                        {
                            // The lookup runs on a worker thread, and after the await the method
                            // resumes on the UI context, so the property sets below run there. A
                            // failure is shown and ends the method, leaving the current deal's
                            // fields in place.
                            await Task.Run(() =>
                            {
                                responsePre = forwardSwapOperateService.GetInquiryInfoDetail(requestPre);
                            });
                        }
                        catch (Exception ex)
                        {
                            ExManager.ProcessException(ex, "查找外汇交易明细A0551E512失败", new ExceptonMessageWindow());
                            return;
                        }
                        // The null-conditional checks make a null response or a null group skip
                        // the update, the same as an empty group.
                        if (responsePre?.TransactionDetailGroup?.Count > 0)
                        {
                            var deltail = responsePre.TransactionDetailGroup.First();
                            OriDstEndDlvDt = deltail.DstlDlvDt;//原交易远端交割日期
                            FrCltFxTnCstDstlPrc = deltail.FrCltFxTnCstDstlPrc;//原交易成交价
                        }
                    }
                }
            }
        }
        #endregion

        #region 询价逻辑
        /// <summary>
        /// 询价
        /// </summary>
        private void GetPriceByService()
        {
            // Hides the countdown before each inquiry. The timer itself is not stopped here. A
            // flag other than the four sends no inquiry at all.
            SecondShowVisibility = Visibility.Collapsed;

            if (this.OperateFlag == "03" || this.OperateFlag == "07")
            {
                InquiryPriceE222();
            }
            else if (this.OperateFlag == "06" || this.OperateFlag == "08")
            {
                InquiryPriceE322();
            }
        }
        //远期询价服务DQHJ，确定买卖方向和交易币种后获取对应等值币种信息
        private IForwardSwapDeliveryBllService forwardSwapOperateService = new ForwardSwapDeliveryService();

        //订阅消息与K03交易位置标识
        private bool InquiryPriceE222()
        {
            bool isInquirySuccess = false;
            try
            {
                // The deal id goes out both as FxTnARID and as MsgCntrDsc. The manual-quote topic
                // subscribed below is built from the same id.
                RequestA0551E222 req = new RequestA0551E222();
                req.FxTnARID = FxTnARID;
                req.MsgCntrDsc = FxTnARID;
                ResponseA0551E222 res = forwardSwapOperateService.InquiryForwardPrice(req);
                if (res != null)
                {
                    // With FnMktOfrTpCd "1", the price is read from this response and the
                    // countdown starts. With "2", the view subscribes and waits for a message. Any
                    // other code changes neither the price nor the subscription, but still enables
                    // re-inquiry.
                    if (res.FnMktOfrTpCd == "1")
                    {
                        //自动放行
                        this.callK536Bl = false;
                        if (this.OperateFlag == "03")
                        {
                            this.Price = res.FrCltFxTnCstIAdvSDPrc;
                        }
                        else if (this.OperateFlag == "07")
                        {
                            this.Price = res.FrCltFxTnCstDstlPrc;
                        }
                        this.SrcTxCstPrc = res.SrcTxCstPrc;
                        // OfrVldTm gives the countdown length in seconds; "30", for example, sets
                        // TipSecond to 30 and switches the tip and title to the confirmation text.
                        // If it is missing or not an integer, TipSecond keeps its previous value
                        // but the timer still starts. With a TipSecond of 0, the first tick then
                        // marks the price expired.
                        string ofrVldTm = res.OfrVldTm;//价格有效时长
                        if (!string.IsNullOrEmpty(ofrVldTm))
                        {
                            int time = 0;
                            if (int.TryParse(ofrVldTm, out time))
                            {
                                this.TipSecond = time;
                                this.SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(this.TipSecond);
                                this.TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                                this.TitleContent = "价格确认";
                            }
                        }
                        this.InitTickIsWork = 1;
                        SetTimeTick();
                    }
                    else if (res.FnMktOfrTpCd == "2")
                    {
                        //人工放行
                        //报价  订阅mq消息
                        this.callK536Bl = true;
                        isInquirySuccess = false;
                        this.TipShow = "尊敬的客户，请在本界面等待人工回价。";
                        this.TitleContent = "等待人工回价";
                        this.Price = "- - - -";
                        UnSubscribeMqMsg();
                        SubscribeMqMsg(this.FxTnARID);
                    }
                    InquiryPriceEnabled = true;
                }
                else
                {
                    // A null response disables re-inquiry, tells the user, and closes the window.
                    // An exception also closes the window after the error is shown.
                    InquiryPriceEnabled = false;
                    ConfirmMessageBox.Show("提示", "询价方式获取失败！");
                    this.Window.Close();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "询价方式获取失败", new ExceptonMessageWindow());
                this.Window.Close();
            }
            return isInquirySuccess;
        }

        private bool InquiryPriceE322()
        {
            bool isInquirySuccess = false;
            try
            {
                // Follows the InquiryPriceE222 flow, but through the swap inquiry. Price fields
                // are converted with ToString after a null check. For "08", this response's
                // SrcTxCstPrc fills FrCltFxTnCstDstlPrc, whereas "06" sets no original price here.
                Allemex.Communication.VO.P8.A0551E322.RequestA0551E322 req = new Allemex.Communication.VO.P8.A0551E322.RequestA0551E322();
                req.FxTnARID = FxTnARID;
                req.MsgCntrDsc = FxTnARID;
                Allemex.Communication.VO.P8.A0551E322.ResponseA0551E322 res = forwardSwapOperateService.InquirySwapPrice(req);
                if (res != null)
                {
                    if (res.FnMktOfrTpCd == "1")
                    {
                        //自动放行
                        this.callK536Bl = false;
                        // Reads the backing field operateFlag directly, which holds the same value
                        // as OperateFlag.
                        if (this.operateFlag == "06")
                        {
                            Price = res.FrCltFxTnCstIAdvSDPrc == null ? null : res.FrCltFxTnCstIAdvSDPrc.ToString();
                        }
                        else if (this.operateFlag == "08")
                        {
                            Price = res.FrCltFxTnCstDstlPrc == null ? null : res.FrCltFxTnCstDstlPrc.ToString();
                            FrCltFxTnCstDstlPrc = res.SrcTxCstPrc == null ? null : res.SrcTxCstPrc.ToString();
                        }
                        string ofrVldTm = res.OfrVldTm;//价格有效时长
                        if (!string.IsNullOrEmpty(ofrVldTm))
                        {
                            int time = 0;
                            if (int.TryParse(ofrVldTm, out time))
                            {
                                this.TipSecond = time;
                                this.SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(this.TipSecond);
                                this.TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                                this.TitleContent = "价格确认";
                            }
                        }
                        this.InitTickIsWork = 1;
                        SetTimeTick();
                    }
                    else if (res.FnMktOfrTpCd == "2")
                    {
                        //人工放行
                        //报价  订阅mq消息
                        this.callK536Bl = true;
                        isInquirySuccess = false;
                        this.TipShow = "尊敬的客户，请在本界面等待人工回价。";
                        this.TitleContent = "等待人工回价";
                        this.Price = "- - - -";
                        UnSubscribeMqMsg();
                        SubscribeMqMsg(this.FxTnARID);
                    }
                    InquiryPriceEnabled = true;
                }
                else
                {
                    InquiryPriceEnabled = false;
                    ConfirmMessageBox.Show("提示", "询价方式获取失败！");
                    this.Window.Close();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "询价方式获取失败", new ExceptonMessageWindow());
                this.Window.Close();
            }
            return isInquirySuccess;
        }

        #region 订阅MQ消息
        /// <summary>
        /// 订阅MQ消息
        /// </summary>
        /// <param name="ShrctTnArID"></param>
        private void SubscribeMqMsg(string ShrctTnArID)
        {
            // The topic is "MnulPrc." followed by the deal id; deal "X1", for example, listens on
            // "MnulPrc.X1". The topic is stored before subscribing, so it is set even when
            // Subscribe throws.
            SetUniqueIdentification = "MnulPrc." + ShrctTnArID;//人工报价唯一标识前缀+8封装报文MsgCntrDsc的值；  
            try
            {
                // When the result is null, no event is attached, and ViewUnLoaded then skips the
                // unsubscribe.
                msgHandlerQP = MQManager.Instance.Subscribe(new string[] { SetUniqueIdentification });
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
        /// 取消订阅MQ消息
        /// </summary>
        private void UnSubscribeMqMsg()
        {
            try
            {
                // Only detaches this view model's method from the current handler; ViewUnLoaded
                // drops the MQManager subscription itself. Nothing happens before the first
                // subscription, while the topic is still empty.
                if (!string.IsNullOrEmpty(SetUniqueIdentification) && msgHandlerQP != null)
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
        /// Handles dealer messages for this deal. Messages for another deal are ignored. A message
        /// is accepted only when its HQInPrcExecCnt is at least the current one, with non-numeric
        /// counts read as 0. For example, with a current count of 2, a 1 is dropped and a 2 or 3
        /// is taken. This handler can run off the UI thread, so the dialog in the reject branch is
        /// marshalled to it.
        /// </summary>
        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            if (string.IsNullOrWhiteSpace(data))
                return;
            // The payload is deserialized from JSON into ManualQuotation. The deal filter then
            // compares its FXTNARID with this view's FxTnARID by exact string equality.
            var manualQuotation = JsonConvert.DeserializeObject<ManualQuotation>(data);
            if (!manualQuotation.FXTNARID.Equals(FxTnARID))
                return;
            if (CurManualQuotation == null
                || DataConvert.Object2Int(CurManualQuotation.HQInPrcExecCnt, 0) <= DataConvert.Object2Int(manualQuotation.HQInPrcExecCnt, 0))
            {
                CurManualQuotation = manualQuotation;
            }
            else
                return;
            //价格撤回
            this.callK536Bl = false;
            // callK536Bl was cleared just above, and each handled status sets it again. Only a
            // status other than these three leaves it false and so stops the unload report. For a
            // withdrawn quote ("091012"), the countdown stops and hides, but price and amounts
            // stay as they were, and re-inquiry is enabled while the view keeps waiting.
            if (CurManualQuotation.FrCltFxTnPcsgStCd == "091012")
            {
                this.callK536Bl = true;
                this.TipShow = "尊敬的客户，价格已撤回，请在本界面继续等待人工回价。";
                this.TitleContent = "等待人工回价";
                TimeStop();
                this.InquiryPriceEnabled = true;
            }
            //人工拒绝
            else if (CurManualQuotation.FrCltFxTnPcsgStCd == "091026")
            {
                // On rejection the countdown stops at once. The message box call and the
                // DialogResult that closes the window are queued together to the UI thread, in
                // that order.
                this.callK536Bl = true;
                TimeStop();
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ConfirmMessageBox.Show("提示", "尊敬的客户，回价申请被拒绝，请调整交易信息！");
                    this.Window.DialogResult = true;
                });
            }
            else if (CurManualQuotation.FrCltFxTnPcsgStCd == "091034")
            {
                //同笔交易人工回价多次 HQInPrcExecCnt从1逻辑执行次数增1
                this.callK536Bl = true;
                // A count that does not parse, or is not above returnPriceCount, ends handling
                // here. For example, with returnPriceCount at 1, a re-delivered count "1" passes
                // the first check (1 <= 1) but stops here, while "2" is shown and becomes the new
                // returnPriceCount.
                int prcCnt = 0;
                if (!int.TryParse(CurManualQuotation.HQInPrcExecCnt, out prcCnt))
                    return;
                if (prcCnt <= this.returnPriceCount)
                    return;
                this.returnPriceCount = prcCnt;
                // A missing or non-numeric OfrVldTm gives a TipSecond of 0, so the quote expires
                // on the first tick after the timer starts.
                this.TipSecond = DataConvert.Object2Int(CurManualQuotation.OfrVldTm, 0);
                SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(this.TipSecond);
                // Flags "03" and "06" take the near-end price; any other flag takes the far-end
                // price.
                this.Price = operateFlag == "03" || operateFlag == "06" ? CurManualQuotation.FrCltFxTnCstNrEndPrc.Convert2String("") : CurManualQuotation.FrCltFxTnCstDstlPrc;
                // For trade types "00001000" and "00001002", currency 1 goes to ForeignAmt and
                // currency 2 to RMBAmt, whichever of them is RMB. Other types update the
                // currency-1 and currency-2 delivery amounts instead. Both are formatted with
                // "N2".
                if (FnMkTnTpCd == "00001000" || FnMkTnTpCd == "00001002")
                {
                    this.ForeignAmt = CurManualQuotation.FrCltFxTnCcy1Amt.ToNumberStrFormat("N2");
                    this.RMBAmt = CurManualQuotation.FrCltFxTnCcy2Amt.ToNumberStrFormat("N2");
                }
                else
                {
                    this.FrCltFxTnCcy1DstlAmt = CurManualQuotation.FrCltFxTnCcy1Amt.ToNumberStrFormat("N2");
                    this.FrCltFxTnCcy2DstlAmt = CurManualQuotation.FrCltFxTnCcy2Amt.ToNumberStrFormat("N2");
                }
                this.SrcTxCstPrc = CurManualQuotation.srcTxcstPrc.ToString();//交割价格
                this.SetTimeTick();
                this.InitTickIsWork = 1;
                this.TipShow = "该笔交易一经确认，即为不可撤销交易，请认真核对。";
                this.TitleContent = "价格确认";
                // Re-inquiry stays disabled while this manual quote is live; a later withdrawal
                // enables it again.
                InquiryPriceEnabled = false;
            }
        }

        #endregion

        #region 定时器
        /// <summary>
        /// Initial display values: "_ _ _ _" until a price is set, "00:00" for the countdown, and
        /// flag "03" when the parameterless constructor is used.
        /// </summary>
        private string price = "_ _ _ _";
        private string titleContent = "等待回价";
        private string tipShow = "";
        private string secondShow = "00:00";
        private string operateFlag = "03";
        /// <summary>
        /// Default row labels. The constructor replaces them only for flag "06".
        /// </summary>
        private string originalDstlPrcLabel = "原成交价：";
        private string tradeDirctionLabel = "交易方向：";
        private string currency1AccountLabel = "币种1账号：";
        private string currency2AccountLabel = "币种2账号：";
        private string currency1AmountLabel = "币种1金额：";
        private string currency2AmountLabel = "币种2金额：";
        /// <summary>
        /// 设置定时器限制时间
        /// </summary>
        private void SetTimeTick()
        {
            // Only shows the countdown and starts the timer. The caller sets TipSecond and
            // InitTickIsWork, because TimeCycle does nothing while InitTickIsWork is 0.
            SecondShowVisibility = Visibility.Visible;
            readDataTimer.Start(); //启动定时器
        }

        /// <summary>
        /// 倒计时期间，超时停止
        /// </summary>
        private void TimeCycleStop()
        {
            // Unlike TimeStop, the countdown stays visible at "00:00" and the price gets the
            // placeholder, which the Price setter stores as "_ _ _ _". callK536Bl and the
            // subscription are not touched here.
            readDataTimer.Stop();//关闭定时器
            this.InitTickIsWork = 0;
            this.SecondShow = "00:00";
            this.Price = "- - - -";
            this.TipSecond = 0;
            this.TipShow = "价格已失效。";
        }
        /// <summary>
        /// 倒计时时间不切换
        /// </summary>
        private void TimeStop()
        {
            // Stops without marking the price expired: the countdown is hidden, and Price, TipShow
            // and TitleContent are left to the caller.
            readDataTimer.Stop();//关闭定时器
            this.InitTickIsWork = 0;
            this.TipSecond = 0;
            this.SecondShowVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 计时器执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeCycle(object sender, EventArgs e)
        {
            // With TipSecond at 2, the first two ticks take it to 1 and then 0, and the third tick
            // calls TimeCycleStop. A quote of N seconds therefore lapses about N+1 seconds after
            // the timer starts. DispatcherTimer ticks on the UI thread, so CheckBeginInvokeOnUI
            // runs the decrement immediately.
            if (this.InitTickIsWork == 1)
            {
                //秒转换为分钟
                if (TipSecond > 0)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.TipSecond = this.TipSecond - 1;
                        this.SecondShow = ForeignHelper.ForeignHelper.Instance.GetTimerByTipSecond(this.TipSecond);
                    });
                }
                else
                {
                    //价格失效
                    this.TimeCycleStop();
                }
            }
        }
        #endregion
        #endregion 交易执行

        #region 交易提交方法1-远期交割提前确认
        /// <summary>
        /// 委托1-远期交割提前确认
        /// </summary>
        private void OnSubmitCmd()
        {
            // Cleared before any call, so unload no longer reports "091041", even when the submit
            // below fails and returns early.
            callK536Bl = false;
            // General message. Each branch replaces it only when its service returns a response
            // with a non-empty FxTnARID; otherwise this text is shown in the success box.
            string message = "尊敬的客户，您的远期外汇交易操作已成功！";
            if (operateFlag == "03")
            {
                try
                {
                    // Each of the four branches sends the deal id with RcrdIdr "1". On an
                    // exception it shows the error and returns before the success box, leaving the
                    // dialog open.
                    RequestA0551E225 req = new RequestA0551E225();
                    req.FxTnARID = this.FxTnARID;
                    req.RcrdIdr = "1";
                    ResponseA0551E225 res = forwardSwapOperateService.ForwardAdvanceDelivery(req);
                    if (res != null && !string.IsNullOrEmpty(res.FxTnARID))
                    {
                        message = "尊敬的客户，您的远期提前交割交易操作已成功！";
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "外汇远期提前交割确认服务报错A0551E225。", new ExceptonMessageWindow());
                    return;
                }
            }
            else if (operateFlag == "06")
            {
                try
                {
                    RequestA0551E325 req = new RequestA0551E325();
                    req.FxTnARID = this.FxTnARID;
                    req.RcrdIdr = "1";
                    ResponseA0551E325 res = forwardSwapOperateService.SwapAdvanceDelivery(req);
                    if (res != null && !string.IsNullOrEmpty(res.FxTnARID))
                    {
                        message = "尊敬的客户，您的掉期提前交割交易操作已成功！";
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "外汇掉期提前交割确认服务报错A0551E325。", new ExceptonMessageWindow());
                    return;
                }
            }
            else if (operateFlag == "07")
            {
                try
                {
                    RequestA0551E226 req = new RequestA0551E226();
                    req.FxTnARID = this.FxTnARID;
                    req.RcrdIdr = "1";
                    ResponseA0551E226 res = forwardSwapOperateService.ForwardExhibition(req);
                    if (res != null && !string.IsNullOrEmpty(res.FxTnARID))
                    {
                        message = "尊敬的客户，您的远期展期交易操作已成功！";
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "远期展期确认服务报错A0551E226。", new ExceptonMessageWindow());
                    return;
                }
            }
            else if (operateFlag == "08")
            {
                try
                {
                    RequestA0551E326 req = new RequestA0551E326();
                    req.FxTnARID = this.FxTnARID;
                    req.RcrdIdr = "1";
                    ResponseA0551E326 res = forwardSwapOperateService.SwapExhibition(req);
                    if (res != null && !string.IsNullOrEmpty(res.FxTnARID))
                    {
                        message = "尊敬的客户，您的掉期展期交易操作已成功！";
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "掉期展期交割确认服务报错A0551E326。", new ExceptonMessageWindow());
                    return;
                }
            }
            // The serial-number row is added only when SeqNo is not empty; the deal-number row is
            // always added.
            Dictionary<string, string> attach = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(SeqNo))
            {
                attach.Add("流水编号：", SeqNo);
            }
            attach.Add("交易编号：", FxTnARID);
            ConfirmMessageBox.ShowAttach("提交成功", message, attach, null, MessageBoxButton.OK);
            // Setting DialogResult to true closes a window opened with ShowDialog and returns true
            // to the code that opened it.
            this.Window.DialogResult = true;
        }
        #endregion
    }
}
