/*
 * Backs one live quotation block on the quick lock-price screen (QBType "0"), the overview screen
 * ("1") or a deal-entry screen ("2"), in spot ("01") or forward ("02") mode. Setup loads the pair
 * and tenor lists from caches, then subscribes to a message-queue topic built from the pair and
 * tenor, reads the last stored quote and runs a DispatcherTimer. Pushed quotes are filtered on the
 * message thread into a locked list; each tick takes only the newest one, and HandlerMsgData
 * splits it into display strings and up/down colour flags, applying the queried spreads on the
 * quick lock-price screen. A pair or tenor change goes through PropertyChangeEx, which re-queries,
 * resubscribes and stores the change with the EA17 request. Deletion sends EA18 and, on success,
 * stops the timer and unsubscribes.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA08;
using Allemex.Communication.VO.P8.A0551EA17;
using Allemex.Communication.VO.P8.A0551EA18;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using Allemex.Core.Logger;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 报价块画面HKE315110界面前后台关联； 点击快捷锁价画面界面上的报价块，生成对方金融机构信息，人民币代客扩展价目录信息界面
    /// </summary>
    public class QuotationBlockViewModel : BaseViewModel
    {
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();//实时报价模块登录时的BLL Service
        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();//快捷锁价报价块BLL Service
        /// <summary>
        /// Parts of CurrencyPair split on '/', filled by SplitCurrencyPair; index 0 labels the
        /// SELL/BUY captions and index 1 is compared with "CNY" by the click handlers to decide the
        /// direction code.
        /// </summary>
        private List<string> pairSplit2Single = new List<string>();
        /// <summary>
        /// Business date read once when the object is built; the EA08 spread query sends it as both
        /// the start and the end date of the preference period.
        /// </summary>
        private string fnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
        private DispatcherTimer timer = new DispatcherTimer();              //取Cache数据定时器
        private bool IsInitLoaded = false;                                  //控件是否初始化完毕
        private List<QLPRQM> receiveDataList = new List<QLPRQM>();         //定时器中取接收的最后一个数据
        private readonly object receiveDataLock = new object();             //receiveDataList 访问锁
        /// <summary>
        /// Set true by RefreshMakingPara and RefreshOverViewPara until their PropertyChangeEx call
        /// returns, so PropertyChangeEx can tell a change made from code apart from one made by the
        /// user in the combo boxes.
        /// </summary>
        private bool ChangeType = false;                                    //代码中改变期限时不进行保存
        /// <summary>
        /// Topic currently subscribed on the message queue; an empty value means nothing is
        /// subscribed, which UnSubscribeMq and RefreshMakingPara check before calling the
        /// unsubscribe.
        /// </summary>
        private string setUniqueIdentification = string.Empty;
        /// <summary>
        /// Previous quote, kept only to set the up/down colour flags; reset to null on every pair
        /// or tenor change so the first quote after a change is not compared with a quote of the
        /// old pair or tenor.
        /// </summary>
        private QLPRQM lastMqData = null;                //上一笔收到的Mq消息
        private MsgHandler msgHandlerQP;                                    //Mq消息接收句柄
        private string CstID = Environments.Instance.CurCompany.CompanyId;  //客户号
        private UserInfo curUser = Environments.Instance.CurUser;
        /// <summary>
        /// Entry of CurrencyPairList whose short English name equals CurrencyPair, looked up by
        /// Get_ExRtPlsMnNuPcTpCd to read the decimal-places code used to scale spread points.
        /// </summary>
        private CCYPAIRVo selectCurrencyPair = new CCYPAIRVo();//货币对缓存对象
        #region 报价块界面数字定义

        /// <summary>
        /// 报价块前台需要展示的内容实体
        /// </summary>
        private QuotationBlockEntity realTimeQbEntity;

        //是否有效
        private bool discountBl = true;
        //快捷锁价报价段标签期限端点开始/结束日期
        private DateTime prefStDt, prefEdDt;
        //买入/卖出方向最大点差数量
        private double buyDiscountMax, sellDiscountMax;
        //快捷锁价参考汇率价钱类别一条栏信息的汇率小数位数
        private int exRtPlsMnNuPcTpCd;
        /// <summary>
        /// Raised to the overview screen with an operation code: "1" after a pair or tenor change,
        /// "2" when this block deletes itself, "3" with each new price written into the entity.
        /// </summary>
        public event OverViewBlockEvent OverViewBlockEventTranfer;
        /// <summary>
        /// Raised to the quick lock-price screen: "3" on a buy or sell click with CcyDirection set
        /// on the entity, "2" after the server confirms a delete.
        /// </summary>
        public event QuickBlockEvent QuickBlockEventTranfer;
        /// <summary>
        /// Raised only for deal-entry blocks (QBType "2"), passing each quote that passed the
        /// filters as received, not the split display strings.
        /// </summary>
        public event MsgEntityEvent MsgEntityEventTranfer;
        #endregion

        #region Property
        /// <summary>
        /// 即期结售汇、远期结售汇 类型 01：是即期 02：是远期
        /// </summary>
        public string FrCltFxTnPDTpCd { get => frCltFxTnPDTpCd; set { Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value); } }

        /// <summary>
        /// Caption "SELL " plus the base currency, built by SplitCurrencyPair; it is not touched by
        /// PriceCtrlClear, only by RefreshMakingPara when the pair becomes empty.
        /// </summary>
        public string Sell { get => sell; set { Set(() => Sell, ref sell, value); } }
        /// <summary>
        /// One sell price is shown in three parts as returned by the price helper: SellPrice the
        /// leading part, SellPrice2 the highlighted middle and SellPrice3 the tail.
        /// </summary>
        public string SellPrice { get => sellPrice; set { Set(() => SellPrice, ref sellPrice, value); } }
        public string SellPrice2 { get => sellPrice2; set { Set(() => SellPrice2, ref sellPrice2, value); } }
        public string SellPrice3 { get => sellPrice3; set { Set(() => SellPrice3, ref sellPrice3, value); } }
        /// <summary>
        /// Filled only when SellPrice2 contains a decimal point: the text before it and the text
        /// after it, so the view can style the two halves apart.
        /// </summary>
        public string SellPrice21 { get => sellPrice21; set { Set(() => SellPrice21, ref sellPrice21, value); } }
        public string SellPrice22 { get => sellPrice22; set { Set(() => SellPrice22, ref sellPrice22, value); } }
        /// <summary>
        /// "1" when the highlighted part was split around a decimal point and
        /// SellPrice21/SellPrice22 are current, "0" when only SellPrice2 should be shown.
        /// </summary>
        public string SellPriceType { get => sellPriceType; set { Set(() => SellPriceType, ref sellPriceType, value); } }


        /// <summary>
        /// Caption "BUY " plus the base currency; the Buy* fields below mirror the Sell* fields for
        /// the offer side.
        /// </summary>
        public string Buy { get => buy; set { Set(() => Buy, ref buy, value); } }
        public string BuyPrice { get => buyPrice; set { Set(() => BuyPrice, ref buyPrice, value); } }
        public string BuyPrice2 { get => buyPrice2; set { Set(() => BuyPrice2, ref buyPrice2, value); } }
        public string BuyPrice3 { get => buyPrice3; set { Set(() => BuyPrice3, ref buyPrice3, value); } }
        public string BuyPrice21 { get => buyPrice21; set { Set(() => BuyPrice21, ref buyPrice21, value); } }
        public string BuyPrice22 { get => buyPrice22; set { Set(() => BuyPrice22, ref buyPrice22, value); } }
        public string BuyPriceType { get => buyPriceType; set { Set(() => BuyPriceType, ref buyPriceType, value); } }

        /// <summary>
        /// Direction of the last change of the bid rate: "1" it rose, "2" it fell, "0" unchanged,
        /// cleared, or no earlier quote to compare with.
        /// </summary>
        public string SellForeColorFlag { get => sellForeColorFlag; set { Set(() => SellForeColorFlag, ref sellForeColorFlag, value); } }
        /// <summary>
        /// Same flag for the offer rate, feeding the buy side colour.
        /// </summary>
        public string BuyForeColorFlag { get => buyForeColorFlag; set { Set(() => BuyForeColorFlag, ref buyForeColorFlag, value); } }
        //显示的类型  0:快捷锁价界面，有单价格模块和双价格模块  BuyClick和SellClick只读realTimeQbEntity赋值  1：概览界面、2：外汇买卖、即期结汇、即期售汇、远期结售汇 ，只有单价格的模块
        public string QBType { get => qbType; set { Set(() => QBType, ref qbType, value); } }
        private string frCltFxTnPDTpCd = "";

        private string sell;
        private string sellPrice;
        /// <summary>
        /// "na" is the placeholder shown in the highlighted part while no price is present;
        /// PriceCtrlClear puts it back on both sides.
        /// </summary>
        private string sellPrice2 = "na";
        private string sellPrice3 = "";
        private string sellPrice21;
        private string sellPrice22;
        private string sellPriceType = "0";//默认没有价格样式类型

        private string buy;
        private string buyPrice;
        private string buyPrice2 = "na";
        private string buyPrice3 = "";
        private string buyPrice21;
        private string buyPrice22;
        private string buyPriceType = "0";//默认没有价格样式类型

        private string sellForeColorFlag = "0";
        private string buyForeColorFlag = "0";

        private string qbType = "0";

        private string selectedBranch;
        private ObservableCollection<CCYPAIRVo> currencyPairList = new ObservableCollection<CCYPAIRVo>();
        private string currencyPair;
        private ObservableCollection<Param> dstlTxnDdlnCdList;
        /// <summary>
        /// Starts at tenor "00" with the description SPOT; RefreshMakingPara also falls back to
        /// "00" in spot mode when it is given an empty tenor.
        /// </summary>
        private string dstlTxnDdlnCd = "00";
        private string dstlTxnDdlnCdDes = "SPOT";
        private string date;

        /// <summary>
        /// 所选机构
        /// </summary>
        public string SelectedBranch { get => selectedBranch; set { Set(() => SelectedBranch, ref selectedBranch, value); } }
        /// <summary>
        /// 货币对列表
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList { get => currencyPairList; set => Set(() => CurrencyPairList, ref currencyPairList, value); }
        /// <summary>
        /// 货币对
        /// </summary>
        public string CurrencyPair { get => currencyPair; set { Set(() => CurrencyPair, ref currencyPair, value); } }

        /// <summary>
        /// 报价信息数据源列表
        /// </summary>
        public ObservableCollection<Param> DstlTxnDdlnCdList { get => dstlTxnDdlnCdList; set { Set(() => DstlTxnDdlnCdList, ref dstlTxnDdlnCdList, value); } }
        /// <summary>
        /// 期限端点
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get => dstlTxnDdlnCd; set
            {
                Set(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);

                // Each tenor assignment replaces the description with the name from the forward
                // tenor parameter table, so code that wants another description must set
                // DstlTxnDdlnCdDes after the tenor, as InitControl and InitCommonBoxDataSource do.
                DstlTxnDdlnCdDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
            }
        }
        /// <summary>
        /// 特定交易期限描述
        /// </summary>
        public string DstlTxnDdlnCdDes { get => dstlTxnDdlnCdDes; set { Set(() => DstlTxnDdlnCdDes, ref dstlTxnDdlnCdDes, value); } }

        /// <summary>
        /// 报价块结算日 
        /// </summary>
        public string Date { get => date; set { Set(() => Date, ref date, value); } }
        #endregion
        #region Command
        /// <summary>
        /// Each command is created on first access and then reused; the pair and tenor commands
        /// also take a CanExecute guard.
        /// </summary>
        private ICommand closeCommand;
        private ICommand leftClickCommand;
        private ICommand rightClickCommand;
        private ICommand currencyPairChangeCommand;
        private ICommand dstlTxnDdlnCdCommand;
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public ICommand CloseCommand => closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
        /// <summary>
        /// 买入按钮
        /// </summary>
        public ICommand LeftClickCommand => leftClickCommand ?? (leftClickCommand = new RelayCommand(OnLeftClickAction));
        /// <summary>
        /// 卖出按钮
        /// </summary>
        public ICommand RightClickCommand => rightClickCommand ?? (rightClickCommand = new RelayCommand(OnRightClickAction));
        /// <summary>
        /// 货币对改变
        /// </summary>
        public ICommand CurrencyPairChangeCommand => currencyPairChangeCommand ?? (currencyPairChangeCommand = new RelayCommand(OnCurrencyPairChangeAction, CanCurrencyPairChangeExecute));
        /// <summary>
        /// 下拉框期限改变时触发
        /// </summary>
        public ICommand DstlTxnDdlnCdCommand => dstlTxnDdlnCdCommand ?? (dstlTxnDdlnCdCommand = new RelayCommand(OnDstlTxnDdlnCdChangeAction, CanDstlTxnDdlnCdChangeExecute));
        #endregion
        /// <summary>
        /// Guards for the two change commands; SetCurrencyPair and SetDstlTxnDdlnCd clear them only
        /// while assigning from code, so a bound command can't run PropertyChangeEx a second time.
        /// </summary>
        private bool canCurrencyPairChangeExecute = true;
        private bool canDstlTxnDdlnCdChangeExecute = true;
        /// <summary>
        /// Pairs that have forward tenors; it decides whether ChangeCurrencyPair takes the spot
        /// tenor table or the per-pair forward cache, and whether a click may open a forward deal
        /// panel.
        /// </summary>
        List<CCYPAIRVo> forwardCcyPairList = new List<CCYPAIRVo>();
        /// <summary>
        /// 报价块后台与界面的关联类的构造函数1
        /// </summary>
        /// <param name="realtimeQbentity">报价块实体</param>
        /// <param name="type">0代表快捷锁价界面,1代表概览界面,2代表顶部模块界面</param>
        public QuotationBlockViewModel(QuotationBlockEntity realtimeQbentity, string type)
        {
            QBType = type;
            // This constructor fixes the product to "01", so a block built from a saved entity
            // runs in spot mode; forward mode is set only through the other constructor.
            FrCltFxTnPDTpCd = "01";
            realTimeQbEntity = realtimeQbentity;
            // InitControl catches its own errors, so a failed setup leaves IsInitLoaded false
            // instead of throwing out of the constructor.
            IsInitLoaded = InitControl();
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        private bool InitControl()
        {
            try
            {
                // Loaded first because ChangeCurrencyPair and both click handlers look up forward
                // pairs in this list.
                forwardCcyPairList = PairCache.Instance.GetForwardListCCYPAIR("00001001", "00001000");
                if (QBType == "0")
                {
                    // The quick lock-price block asks the cache for pairs under code "11", other
                    // types under "01"; Distinct with the supplied comparer removes duplicate
                    // entries before binding.
                    CurrencyPairList = new ObservableCollection<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR("", "11", "").Distinct(new CCYPAIRVoCompareByCcyPairEngNm()));
                }
                else
                {
                    CurrencyPairList = new ObservableCollection<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR("", "01", "").Distinct(new CCYPAIRVoCompareByCcyPairEngNm()));
                }

                // Pair and tenor come from the saved entity; the description is copied after the
                // tenor because the tenor setter overwrites it with the parameter-table name.
                CurrencyPair = realTimeQbEntity.CurrencyPair;
                DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd;
                DstlTxnDdlnCdDes = realTimeQbEntity.DstlTxnDdlnCdDes;
                DstlTxnDdlnCdList = realTimeQbEntity.DstlTxnDdlnCdList;
                // Builds the SELL/BUY captions from the pair just set; an empty pair leaves them
                // unset.
                SplitCurrencyPair();
                if (QBType == "0")
                {
                    // Only the quick lock-price block applies spreads, so only it queries them;
                    // the query reads CurrencyPair for the decimal places and the entity for
                    // branch and pair.
                    QueryDisCount();
                    if (!string.IsNullOrEmpty(realTimeQbEntity.BranchName))
                    {
                        // Translates the stored branch code into its display name through a fixed
                        // parameter table; without a branch the name stays null.
                        SelectedBranch = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("115355", realTimeQbEntity.BranchName);
                    }
                }
                GetSetlDate();
                setUniqueIdentification = realTimeQbEntity.MqUniqueId;
                // Mode "0" subscribes without unsubscribing first, as nothing is subscribed yet;
                // the work is handed to a task from TaskQueryFactory, so the timer may start
                // before the first quote is read.
                MqMsgHandler("0");
                InitTimer();
                return true;
            }
            catch (Exception ex)
            {
                // Errors go to the exception manager with no handler window, and false tells the
                // constructor that setup did not finish.
                ExManager.ProcessException(ex, "报价块初始化报错", (IExceptionHandler)null);
                return false;
            }
        }
        /// <summary>
        /// Constructor for blocks with no saved entity: the block starts empty, with no
        /// subscription and a stopped timer, until RefreshMakingPara supplies a pair.
        /// frCltFxTnPDTpCd "02" selects the forward pair list, any other value the spot lists.
        /// </summary>
        public QuotationBlockViewModel(string type, string unitType, string frCltFxTnPDTpCd = "01")
        {
            QBType = type;
            FrCltFxTnPDTpCd = frCltFxTnPDTpCd;
            if (FrCltFxTnPDTpCd == "02")
            {
                // Forward mode offers only the pairs from the forward cache, the same list later
                // used for forward checks.
                forwardCcyPairList = PairCache.Instance.GetForwardListCCYPAIR("00001001", "00001000");
                CurrencyPairList = new ObservableCollection<CCYPAIRVo>(forwardCcyPairList);
            }
            else
            {
                // Spot mode fetches two spot pair lists with two different fixed codes and appends
                // the second after the first.
                var spotCcypair = PairCache.Instance.GetListCCYPAIR("00000999", "01", "");
                var CnySpotCcypair = PairCache.Instance.GetListCCYPAIR("00000998", "01", "");
                CurrencyPairList = new ObservableCollection<CCYPAIRVo>();
                CurrencyPairList.AddRange(spotCcypair);
                CurrencyPairList.AddRange(CnySpotCcypair);
            }
            // Runs while CurrencyPair is still empty: spot mode fills and selects the spot tenors,
            // while forward mode reaches ChangeCurrencyPair, which finds no pair and leaves the
            // tenor list as it is.
            InitCommonBoxDataSource();
            // A fresh entity so later code can write pair, tenor and topic into it without null
            // checks.
            realTimeQbEntity = new QuotationBlockEntity();
            PriceCtrlClear();
            // The timer is set up but not started here; PropertyChangeEx starts it once a pair and
            // tenor are chosen. Its 300 ms interval differs from the 200 ms InitTimer uses for the
            // other constructor.
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            timer.Tick += new EventHandler(TimeCycle);
            // Marked loaded even though no quote source exists yet; prices appear only after the
            // first successful pair change.
            IsInitLoaded = true;
        }
        /// <summary>
        /// 清空界面价格数据
        /// </summary>
        private void PriceCtrlClear()
        {
            // Resets every split price field, type and colour flag so both sides show the "na"
            // placeholder in neutral colour; the SELL/BUY captions and the date are left alone.
            BuyPrice = "";
            BuyPrice2 = "na";
            BuyPrice21 = "";
            BuyPrice22 = "";
            BuyPrice3 = "";
            BuyPrice21 = "";
            BuyPrice22 = "";

            SellPrice = "";
            SellPrice2 = "na";
            SellPrice21 = "";
            SellPrice22 = "";
            SellPrice3 = "";

            SellPriceType = "0";
            BuyPriceType = "0";
            BuyForeColorFlag = "0";
            SellForeColorFlag = "0";
        }

        /// <summary>
        /// 快捷锁价报价块主界面刷新
        /// </summary>
        public void RefreshMakingPara(string currencyPair, string dstlTxnDdlnCd)
        {
            // An empty tenor falls back to "36" in forward mode and "00" (spot) otherwise, so a
            // pair can be shown without the caller picking a tenor.
            if (string.IsNullOrEmpty(dstlTxnDdlnCd))
            {
                dstlTxnDdlnCd = FrCltFxTnPDTpCd == "02" ? "36" : "00";//默认是1个月 
            }
            if (!string.IsNullOrEmpty(currencyPair))
            {
                // ChangeType marks this refresh as code-driven until PropertyChangeEx has
                // finished, and is reset afterwards even when nothing changed.
                ChangeType = true;
                bool isChangeCcyPair = false;
                bool isChangeLtgTlmDpPt = false;
                if (currencyPair != CurrencyPair)
                {
                    // SetCurrencyPair and SetDstlTxnDdlnCd disable the bound commands during the
                    // assignment, so the refresh below runs once rather than once per property.
                    SetCurrencyPair(currencyPair);
                    isChangeCcyPair = true;
                }
                if (dstlTxnDdlnCd != DstlTxnDdlnCd)
                {
                    SetDstlTxnDdlnCd(dstlTxnDdlnCd);
                    isChangeLtgTlmDpPt = true;
                }

                // Non-short-circuit | reads both flags; PropertyChangeEx runs once even if both
                // changed, and isChangeCcyPair tells it whether to reload the tenor list. Example:
                // same pair, tenor "00" to "36" gives PropertyChangeEx(false).
                if (isChangeCcyPair | isChangeLtgTlmDpPt)
                {
                    PropertyChangeEx(isChangeCcyPair);
                }
                ChangeType = false;
            }
            else
            {
                // An empty pair empties the block: captions and prices cleared, timer stopped,
                // queued quotes and the comparison quote dropped and, if a topic is subscribed,
                // the subscription removed with mode "2".
                Sell = "";
                Buy = "";
                
                CurrencyPair = "";
                PriceCtrlClear();
                timer.Stop();
                lock (receiveDataLock) receiveDataList.Clear();
                lastMqData = null;
                if (msgHandlerQP != null && !string.IsNullOrEmpty(setUniqueIdentification))
                {
                    MqMsgHandler("2");
                }
            }
        }
        /// <summary>
        /// Assigns the pair from code with the change command disabled; callers run
        /// PropertyChangeEx themselves afterwards.
        /// </summary>
        protected void SetCurrencyPair(string currencypair)
        {
            canCurrencyPairChangeExecute = false;
            CurrencyPair = currencypair;
            canCurrencyPairChangeExecute = true;
        }
        /// <summary>
        /// CanExecute of CurrencyPairChangeCommand; false only inside SetCurrencyPair.
        /// </summary>
        private bool CanCurrencyPairChangeExecute()
        {
            return canCurrencyPairChangeExecute;
        }
        /// <summary>
        /// Pair change from the view: always reloads the tenor list as well as the captions.
        /// </summary>
        private void OnCurrencyPairChangeAction()
        {
            PropertyChangeEx(true);
        }
        protected void SetDstlTxnDdlnCd(string dstltxnDdlnCd)
        {
            // The flag disables the tenor-change command while the tenor is set from code, so a
            // binding that fires the command does not start a second refresh.
            canDstlTxnDdlnCdChangeExecute = false;
            DstlTxnDdlnCd = dstltxnDdlnCd;
            canDstlTxnDdlnCdChangeExecute = true;
        }
        /// <summary>
        /// CanExecute of DstlTxnDdlnCdCommand; false only inside SetDstlTxnDdlnCd.
        /// </summary>
        private bool CanDstlTxnDdlnCdChangeExecute()
        {
            return canDstlTxnDdlnCdChangeExecute;
        }
        /// <summary>
        /// Tenor change from the view: keeps the current tenor list and captions.
        /// </summary>
        private void OnDstlTxnDdlnCdChangeAction()
        {
            PropertyChangeEx(false);
        }
        /// <summary>
        /// Spot mode loads the spot tenor table without code "99" and selects "00"; forward mode
        /// defers to ChangeCurrencyPair, which keeps the current tenor if the pair's list holds it.
        /// </summary>
        private void InitCommonBoxDataSource()
        {
            if (FrCltFxTnPDTpCd == "01")
            {
                List<Param> paramList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
                paramList.RemoveAll(n => n.ParVal == "99");//删除期限为掉期的代码
                DstlTxnDdlnCdList = new ObservableCollection<Param>(paramList);
                // The description is set after the tenor because the tenor setter replaces it with
                // the forward-table name.
                SetDstlTxnDdlnCd("00");
                DstlTxnDdlnCdDes = "SPOT";
            }
            else if(FrCltFxTnPDTpCd == "02")
            {
                ChangeCurrencyPair(DstlTxnDdlnCd);
            }
        }

        /// <summary>
        /// 截取货币对
        /// </summary>
        private void SplitCurrencyPair()
        {
            // Example: "USD/CNY" splits into USD and CNY, giving "SELL USD" and "BUY USD". A pair
            // without '/' yields one element, so the captions use the whole string.
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                pairSplit2Single = CurrencyPair.Split(new char[] { '/' }).ToList();
                Sell = "SELL " + pairSplit2Single[0];
                Buy = "BUY " + pairSplit2Single[0];
            }
        }
        /// <summary>
        /// 根据期限初始化日期
        /// </summary>
        private void GetSetlDate()
        {
            // Asks the business-date cache for the settlement date of this pair and tenor; an
            // eight-character yyyyMMdd result is rewritten as yyyy-MM-dd, and any other length is
            // shown as returned.
            if (!string.IsNullOrEmpty(CurrencyPair) && !string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                Date = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, DstlTxnDdlnCd);
                if (!string.IsNullOrEmpty(Date) && Date.Length == 8)
                {
                    Date = Date?.ParseExactValueToStr(null, "yyyy-MM-dd");
                }
            }
            else
            {
                // Without both a pair and a tenor the block shows today's local date instead.
                Date = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// 获取汇率加减点分比类型代码
        /// </summary>
        private void Get_ExRtPlsMnNuPcTpCd()
        {
            try
            {
                // Derives the decimal places for spreads from the pair's code: zeros become spaces
                // and are trimmed, the rest parsed with default 1, then reduced by one and floored
                // at 0. Example: "0004" becomes "4", 4 − 1 = 3 places.
                if ((CurrencyPairList != null) && (CurrencyPairList.Count > 0))
                {
                    selectCurrencyPair = (from a in CurrencyPairList
                                          where a.CcyPairEngShtNm == CurrencyPair
                                          select a).FirstOrDefault();
                    // Reset before the lookup so a pair missing from the list means zero decimal
                    // places, not the value of a previous pair.
                    exRtPlsMnNuPcTpCd = 0;
                    if (selectCurrencyPair != null)
                    {
                        string temp = selectCurrencyPair.ExRtPlsMnNuPcTpCd.Replace('0', ' ').Trim();
                        exRtPlsMnNuPcTpCd = (DataConvert.Object2Int(temp, 1)) - 1;
                        if (exRtPlsMnNuPcTpCd < 0)
                            exRtPlsMnNuPcTpCd = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error also falls back to zero decimal places, so the spreads are then used
                // as whole points.
                exRtPlsMnNuPcTpCd = 0;
                LogHelper.Error("获取货币对：" + CurrencyPair + "汇率加减点分比类型代码错误:" + ex.ToString());
            }
        }
        //快捷锁价查询对象点差表服务请求VO
        private RequestA0551EA08 CreatRequestEA08()
        {
            // Request for the spread table of this customer, branch and pair, with fixed channel
            // and method codes and the business date as both start and end of the preference
            // period.
            return new RequestA0551EA08()
            {
                CstID = CstID,
                OrgInstRgonCd = realTimeQbEntity.BranchName,
                CcyPairEngShtNm = realTimeQbEntity.CurrencyPair,
                ChnlSmlCgyCd = "056",
                ChnlLrgClssCd = "1",
                ChnlTpCd = "0142",
                PrefMtdCd = "04",
                PrefStDt = fnMkTnDt,
                PrefTmDt = fnMkTnDt,
                Rmrk = "1"//UI不变化
            };
        }
        /// <summary>
        /// 快捷锁价查询对象点差表
        /// </summary>
        private void QueryDisCount()
        {
            // Must run first: the decimal places it sets decide how the point counts are scaled
            // below.
            Get_ExRtPlsMnNuPcTpCd();
            int maxBuyPoints = 0;//买入点差
            int maxSellPoints = 0;//卖出点差
            try
            {
                RequestA0551EA08 request = CreatRequestEA08();
                ResponseA0551EA08 response = iQuickLockPriceControlBllService.GetQuickLockPriceDisCountPoints(request);

                // With rows, spreads are applied and the preference window is taken from the first
                // row only; the point counts are read as integers with 0 for unreadable values.
                if (response.cusDetailGroup != null && response.cusDetailGroup.Count > 0)
                {
                    discountBl = true;
                    // An unparsable date throws here and is handled by the catch below, which
                    // keeps the previous window and spreads.
                    prefStDt = response.cusDetailGroup[0].PrefStDt.ParseDateNullValue("yyyyMMdd").Value;
                    prefEdDt = response.cusDetailGroup[0].PrefTmDt.ParseDateNullValue("yyyyMMdd").Value;
                    // The spread used is the largest point count over all detail rows.
                    foreach (var temp in response.cusDetailGroup)
                    {
                        //卖出点差
                        int sellPrefrPntNum = DataConvert.Object2Int(temp.ExgSellPrfrPntNum, 0);
                        if (sellPrefrPntNum > maxSellPoints)
                            maxSellPoints = sellPrefrPntNum;

                        //买入点差
                        int buyPrefrPntNum = DataConvert.Object2Int(temp.ExgBuyPrfrPntNum, 0);
                        if (buyPrefrPntNum > maxBuyPoints)
                            maxBuyPoints = buyPrefrPntNum;
                    }
                    // Points are divided by 10 to the power of the decimal places and rounded to
                    // that many places. Example: 25 points with 3 places gives 25 / 1000 = 0.025.
                    var mutiPower = Math.Pow(10, exRtPlsMnNuPcTpCd) / 1;
                    buyDiscountMax = Math.Round((maxBuyPoints / mutiPower), exRtPlsMnNuPcTpCd);
                    sellDiscountMax = Math.Round((maxSellPoints / mutiPower), exRtPlsMnNuPcTpCd);
                }
                else
                {
                    // No rows: discountBl false makes HandlerMsgData show the raw bid and offer;
                    // the previous buyDiscountMax and sellDiscountMax stay in the fields but are
                    // not read.
                    discountBl = false;
                    maxSellPoints = 0;
                    maxBuyPoints = 0;
                }
            }
            catch (Exception ex)
            {
                // A failed query is shown in an exception window; discountBl and the spreads keep
                // whatever values were set before the failure.
                ExManager.ProcessException(ex, "A0551EA08服务查询失败", new ExceptonMessageWindow());
                return;
            }
        }
        /// <summary>
        /// Manages the quote subscription by mode: "0" subscribes, "1" unsubscribes the old topic
        /// then subscribes the new one, "2" only unsubscribes. The work runs in a task from
        /// TaskQueryFactory, so the caller returns before it completes.
        /// </summary>
        private void MqMsgHandler(string initStatus)
        {
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
            if (initStatus == "2")
            {
                UnSubscribeMq();
            }
            else
            {
                if (initStatus == "1")
                {
                    UnSubscribeMq();
                }
                // The new topic is read from the entity, which SetNewEntity updates before
                // PropertyChangeEx calls this with "1".
                setUniqueIdentification = realTimeQbEntity.MqUniqueId;
                // The last stored quote is fetched before subscribing so the block shows a price
                // at once instead of waiting for the next push.
                ReadHistroyData();
                msgHandlerQP = MQManager.Instance.Subscribe(new[] { setUniqueIdentification });
                if (msgHandlerQP != null)
                {
                    // The handler is attached only when the subscribe call returned one; otherwise
                    // the block shows only the historical quote.
                    msgHandlerQP.OnMsg += MsgHandlerQP_OnMsg;
                }
            }
                System.Threading.Tasks.Task.Delay(10);
            });
        }
        /// <summary>
        /// Detaches the handler, then unsubscribes the topic; clearing setUniqueIdentification
        /// afterwards makes a repeated call skip the unsubscribe.
        /// </summary>
        private void UnSubscribeMq()
        {
            if (msgHandlerQP != null)
            {
                msgHandlerQP.OnMsg -= MsgHandlerQP_OnMsg;
            }
            if (!string.IsNullOrEmpty(setUniqueIdentification))
            {
                MQManager.Instance.UnSubscribe(new[] { setUniqueIdentification }, msgHandlerQP);
                setUniqueIdentification = string.Empty;
            }
        }
        /// <summary>
        /// MqMsg收到消息后处理动作
        /// </summary>
        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            // Runs on the message thread; blank payloads are dropped before deserialization.
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            // Deserialization happens before the try block, so only the filtering below is covered
            // by its catch.
            QLPRQM vo = JsonConvert.DeserializeObject<QLPRQM>(data);
            try
            {
                //参考汇率标识  1是头寸限价  0是通过授定场外参考价格服务计算出来的参考汇率。
                if (FrCltFxTnPDTpCd == "01")
                {
                    // A quote is queued only when refOfrInd is not "1" and it matches the current
                    // pair and tenor, which drops messages still arriving for the previous
                    // selection after a change; the forward branch applies the same test.
                    if (vo.refOfrInd != "1" && vo.ccyPairEngshtNm == CurrencyPair && vo.trmCd == DstlTxnDdlnCd)
                    {
                        lock (receiveDataLock) receiveDataList.Add(vo);
                    }
                }
                else if (FrCltFxTnPDTpCd == "02")
                {
                    if (vo.refOfrInd != "1" && vo.ccyPairEngshtNm == CurrencyPair && vo.trmCd == DstlTxnDdlnCd)
                    {
                        lock (receiveDataLock) receiveDataList.Add(vo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch clears the list under its lock. This call runs on the
                // message thread while TimeCycle reads the same list on the UI thread.
                lock (receiveDataLock) receiveDataList.Clear();
                // The log title names the product and the screen so errors from different blocks
                // can be told apart.
                string title = FrCltFxTnPDTpCd == "01" ? "即期" : "远期";
                if (QBType == "0")
                {
                    title += "快捷锁价";
                }
                else if (QBType == "1")
                {
                    title += "概览界面";
                }
                else
                {
                    title += "制单界面";
                }
                title += "报价块接收数据报错。";
                LogHelper.Error(title + ex.ToString());
            }
        }
        /// <summary>
        /// 查询历史数据
        /// </summary>
        private void ReadHistroyData()
        {
            // Synchronous request for the latest quote of the entity's pair and tenor; the reply
            // passes the same filters as pushed quotes and then goes straight to HandlerMsgData,
            // not through the timer.
            var obj = new CedaStruct()
            {
                OFR_GRPG_ID = "1",
                CCYPAIR_ENGSHTNM = realTimeQbEntity.CurrencyPair,
                TRM_CD = realTimeQbEntity.DstlTxnDdlnCd
            };
            var json = JsonConvert.SerializeObject(obj);
            var data = MQManager.Instance.MQSynRequest(new[] { "CFT_INTPLAT" }, json);
            if (!string.IsNullOrEmpty(data))
            {
                var lastQBData = JsonConvert.DeserializeObject<QLPRQM>(data);
                if (lastQBData.refOfrInd != "1" && lastQBData.ccyPairEngshtNm == CurrencyPair && lastQBData.trmCd == DstlTxnDdlnCd)
                {
                    HandlerMsgData(lastQBData);
                }
                else
                {
                    // A reply that fails the filters, or no reply at all, clears the price display
                    // so no old price stays visible.
                    PriceCtrlClear();
                }
            }
            else
            {
                PriceCtrlClear();
            }
        }
        /// <summary>
        /// 处理接收到的Mq行情数据
        /// </summary>
        /// <param name="vo"></param>
        private void HandlerMsgData(QLPRQM vo)
        {
            //买入和卖出如果有一个价格为空，整个报价块就不显示
            if (vo.bidRateOfCcy == null || vo.ofrRateOfCcy == null)
            {
                PriceCtrlClear();
                return;
            }
            //第一次处理系统第一次启动的情况
            if (lastMqData != null)
            {
                // Compares with the previous quote: a lower new bid sets the sell flag to "2", a
                // higher one "1", an equal one "0". Example: previous bid 7.1000, new bid 7.1005
                // gives "1".
                if (lastMqData.bidRateOfCcy != null)
                {
                    if (lastMqData.bidRateOfCcy > vo.bidRateOfCcy)
                        SellForeColorFlag = "2";
                    else if (lastMqData.bidRateOfCcy < vo.bidRateOfCcy)
                        SellForeColorFlag = "1";
                    else
                        SellForeColorFlag = "0";
                }
                // Sets the buy flag the same way from the offer rate.
                if (lastMqData.bidRateOfCcy != null)
                {
                    if (lastMqData.ofrRateOfCcy > vo.ofrRateOfCcy)
                        BuyForeColorFlag = "2";
                    else if (lastMqData.ofrRateOfCcy < vo.ofrRateOfCcy)
                        BuyForeColorFlag = "1";
                    else
                        BuyForeColorFlag = "0";
                }
            }
            // Keeps a copy made by the helper as the comparison base for the next quote.
            lastMqData = ForeignHelper.ForeignHelper.Instance.CurrentMg2Last(vo);//上一笔数据
            // Overview and deal-entry blocks show the raw bid as sell price and the raw offer as
            // buy price, copy them and the flags into the entity, then notify their screen.
            if (QBType == "1" || QBType == "2")
            {
                //概览界面和外汇界面的报价块
                if (realTimeQbEntity == null)
                {
                    realTimeQbEntity = new QuotationBlockEntity();//概览界面和外汇界面的报价块
                }
                realTimeQbEntity.SellPrice = vo.bidRateOfCcy.ToString();
                realTimeQbEntity.SellForeColor = SellForeColorFlag;
                realTimeQbEntity.BuyPrice = vo.ofrRateOfCcy.ToString();
                realTimeQbEntity.BuyForeColor = BuyForeColorFlag;
                GetSellPrice(vo.bidRateOfCcy.ToString());
                GetBuyPrice(vo.ofrRateOfCcy.ToString());
                if (QBType == "1")
                {
                    // "3" tells the overview screen that new prices are in the entity.
                    OverViewBlockEventTranfer?.Invoke(realTimeQbEntity, "3");
                }
                else if (QBType == "2")
                {
                    MsgEntityEventTranfer?.Invoke(vo);
                }
            }
            else
            {
                // Quick lock-price block: spreads apply only when discountBl is set and the
                // quote's send date falls inside the preference window, both ends included.
                if (discountBl)//有效
                {
                    // An unparsable send date throws here, out of this method to its caller.
                    DateTime prcSndDt = vo.prcSndDt.ParseDateNullValue("yyyy-MM-dd").Value;
                    if (prcSndDt >= prefStDt && prcSndDt <= prefEdDt)
                    {
                        #region 修改 买卖价
                        // Without both dealing prices the raw bid and offer are shown instead of
                        // spread-adjusted prices.
                        if (vo.sellPrc == null || vo.buyPrc == null)
                        {
                            GetSellPrice(vo.bidRateOfCcy.ToString());
                            GetBuyPrice(vo.ofrRateOfCcy.ToString());
                        }
                        else
                        {
                            //卖出价
                            string sellPrice = (DataConvert.Object2Double(vo.buyPrc, 0) - buyDiscountMax).ToString();
                            // The shown sell price is the buy price less the largest buy spread.
                            // Example: 7.1200 − 0.0025 = 7.1175, which GetSellPrice then splits
                            // for display.
                            GetSellPrice(sellPrice);

                            //买入价
                            string buyPrice = (DataConvert.Object2Double(vo.sellPrc, 0) + sellDiscountMax).ToString();
                            // The shown buy price is the sell price plus the largest sell spread.
                            // Example: 7.1300 + 0.0025 = 7.1325.
                            GetBuyPrice(buyPrice);
                        }
                        #endregion
                    }
                    else
                    {
                        // Outside the preference window the raw bid and offer are shown, as when
                        // no spreads exist.
                        GetSellPrice(vo.bidRateOfCcy.ToString());
                        GetBuyPrice(vo.ofrRateOfCcy.ToString());
                    }
                }
                else
                {
                    GetSellPrice(vo.bidRateOfCcy.ToString());
                    GetBuyPrice(vo.ofrRateOfCcy.ToString());
                }
            }
        }
        /// <summary>
        /// 报价块快捷锁价画面修改：由于所选择的货币对的期限列表按期限段有细微的差别，选择的期限与界面现有的期限若不同则置为选择期限列表中的第一条期限；
        /// 后台参数传递，将货币对和交易期限记录到实时报价块产品VO中，下传服务器；更新实时报价块模块后台EA17服务。
        /// </summary>
        private void PropertyChangeEx(bool isChangeCcyPair)
        {
            // Needs both a pair containing '/' and a tenor; otherwise nothing is re-queried,
            // stored or resubscribed.
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd) || !CurrencyPair.Contains('/'))
            {
                return;
            }
            // Stops the timer and drops queued quotes and the comparison quote so nothing from the
            // old pair or tenor is shown after the switch.
            timer.Stop();
            lock (receiveDataLock) receiveDataList.Clear();
            lastMqData = null;
            try
            {
                if (QBType == "0")
                {
                    // Spreads depend on the pair, so the quick lock-price block queries them
                    // again.
                    QueryDisCount();
                }
                if (isChangeCcyPair)
                {
                    // A pair change rebuilds the captions and the tenor list, keeping the tenor
                    // when the new list holds it and otherwise taking the first entry.
                    SplitCurrencyPair();
                    ChangeCurrencyPair(DstlTxnDdlnCd);
                }
                GetSetlDate();
                // Must run before MqMsgHandler("1"), because the new topic is read from the entity
                // it updates.
                SetNewEntity();
                MqMsgHandler("1");
                // The timer restarts while the resubscription task may still be running; quotes
                // arriving meanwhile are filtered by pair and tenor.
                timer.Start();
                //如果改变类型没有改变期限，重绘概览界面
                if (!ChangeType || QBType != "1")
                {
                    // Skipped only when ChangeType is set on an overview block; every other case
                    // tells the overview screen "1".
                    OverViewBlockEventTranfer?.Invoke(realTimeQbEntity, "1");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("货币对或交易期限修改", ex);
            }
            // Deal-entry blocks are not stored on the server; the others send the EA17 update and
            // keep the returned serial as UniqueId when RqsMsgIDNo is "1".
            if (QBType != "2")
            {
                try
                {
                    RequestA0551EA17 request = CreatRequestEA17();
                    ResponseA0551EA17 response = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(request);
                    if (response.RqsMsgIDNo == "1")
                    {
                        realTimeQbEntity.UniqueId = response.PgFcMdlSN;
                    }
                    else
                    {
                        // Any other reply shows a failure message; the display has already
                        // switched to the new pair and tenor.
                        ConfirmMessageBox.Show("修改失败", "修改服务A0551EA17请求报文标识号返回0！");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("修改报价块失败", ex);
                }
            }
        }
        /// <summary>
        /// 改变货币对调用服务查询交易期限
        /// </summary>
        private void ChangeCurrencyPair(string oldTerm)
        {
            // Rebuilds the tenor list for CurrencyPair and picks the tenor: oldTerm when the new
            // list has it, otherwise the first entry, or null for an empty list.
            try
            {
                DstlTxnDdlnCdList?.Clear();
                //根据货币对查找期限服务  通过期限
                if (!string.IsNullOrEmpty(CurrencyPair))
                {
                    // Pairs absent from the forward list get the spot tenor table without code
                    // "99"; forward pairs get the standard tenors from the per-pair cache.
                    var isForward = forwardCcyPairList.Any(n => n.CcyPairEngShtNm == CurrencyPair);
                    if (!isForward)//如果是即期货币对，从参数缓存中获取即期货币对期限
                    {
                        List<Param> tempParam = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
                        tempParam.RemoveAll(n => n.ParVal == "99");//删除期限为掉期的代码
                        DstlTxnDdlnCdList = new ObservableCollection<Param>(tempParam);
                    }
                    else//如果是远期货币对，从Cache中获取远期货币对期限
                    {
                        List<Param> param = CcyPairTermCache.Instance.GetStantardTerm(currencyPair);
                        DstlTxnDdlnCdList = ParamHelper.ToObservableCollectionWithClone(param, true);
                    }
                    // Assigning DstlTxnDdlnCd here goes through the property setter, so the
                    // description is refreshed to match the chosen tenor.
                    if (!DstlTxnDdlnCdList.Any(n => n.ParVal == oldTerm))
                    {
                        DstlTxnDdlnCd = DstlTxnDdlnCdList.FirstOrDefault()?.ParVal;
                    }
                    else
                    {
                        DstlTxnDdlnCd = oldTerm;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in an exception window; the tenor list may then be left
                // cleared.
                ExManager.ProcessException(ex, "根据货币对查找期限服务报错", new ExceptonMessageWindow());
                return;
            }
        }
        /// <summary>
        /// 设置界面前台绑定的Entity内容
        /// </summary>
        private void SetNewEntity()
        {
            string strTemr = DstlTxnDdlnCd == "00" ? "SPOT" : "FWD";//之前的DstlTxnDdlnCdDes 切换器之后不在与字典对等即 远一个月代码是36  DstlTxnDdlnCdDes依然是1MONTH 这里作一个调整 任何改动慎重
            // Builds the topic "CFT.1." plus the helper's identifier from pair, description, a
            // SPOT/FWD class and "FX"; spot and forward pass the same description, and any other
            // product code leaves the topic empty.
            var dstlTxnDdlnCdDesTmp = DstlTxnDdlnCdDes;
            string newuniqueIdentification = "";
            if (FrCltFxTnPDTpCd == "01")
            {
                newuniqueIdentification = "CFT.1." + Frame.Helper.QuoteHelper.SetUniqueIdentification(CurrencyPair, DstlTxnDdlnCdDes, strTemr, "FX");
            }
            else if (FrCltFxTnPDTpCd == "02")
            {
                newuniqueIdentification = "CFT.1." + Frame.Helper.QuoteHelper.SetUniqueIdentification(CurrencyPair, dstlTxnDdlnCdDesTmp, strTemr, "FX");
            }

            // Only pair, tenor and topic are written; UniqueId, branch and group id stay as they
            // were.
            if (realTimeQbEntity == null)
            {
                realTimeQbEntity = new QuotationBlockEntity();
            }
            realTimeQbEntity.CurrencyPair = CurrencyPair;
            realTimeQbEntity.DstlTxnDdlnCd = DstlTxnDdlnCd;
            realTimeQbEntity.MqUniqueId = newuniqueIdentification;
        }
        /// <summary>
        /// 创建修改快捷锁价报价块产品的VO
        /// </summary>
        private RequestA0551EA17 CreatRequestEA17()
        {
            // Built from the entity, so SetNewEntity must have run first. Overview blocks send
            // message id "99", reply info "4" and the group id; quick lock-price blocks send "11",
            // "6" and the branch; other types set neither.
            var request = new RequestA0551EA17()
            {
                CstID = CstID,
                AplyEmpeNm = curUser.EntpOprNm,
                IPNm = curUser.EntpOprNm,
                TxnTrID = curUser.EntpOprId,
                CcyPairEngShtNm = realTimeQbEntity.CurrencyPair,
                DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd,
            };
            if (QBType == "1")
            {
                request.RqsMsgIDNo = "99";
                request.RqsMsgRpInf = "4";//主界面报价块
                request.TxnTplID = realTimeQbEntity.GroupID;
            }
            else if (QBType == "0")
            {
                request.RqsMsgIDNo = "11";
                request.RqsMsgRpInf = "6";//快捷锁价界面上的报价块
                request.OrgInstRgonCd = realTimeQbEntity.BranchName;
            }
            // UniqueId identifies the stored block the server should update.
            request.PgFcMdlSN = realTimeQbEntity.UniqueId;
            return request;
        }

        /// <summary>
        /// 创建删除快捷锁价报价块产品的Request
        /// </summary>
        /// <returns></returns>
        private RequestA0551EA18 CreatRequestEA18()
        {
            // Delete request; unlike EA17 it takes pair and tenor from the bound properties and
            // sets no reply info.
            var request = new RequestA0551EA18()
            {
                CstID = CstID,
                AplyEmpeNm = curUser.EntpOprNm,
                IPNm = curUser.EntpOprNm,
                TxnTrID = curUser.EntpOprId,
                CcyPairEngShtNm = CurrencyPair,
                DstlTxnDdlnCd = DstlTxnDdlnCd,
            };
            if (QBType == "1")
            {
                request.RqsMsgIDNo = "99";
                request.TxnTplID = realTimeQbEntity.GroupID;
            }
            else if (QBType == "0")
            {
                request.RqsMsgIDNo = "11";
                request.OrgInstRgonCd = realTimeQbEntity.BranchName;
            }
            // UniqueId identifies the stored block to remove.
            request.PgFcMdlSN = realTimeQbEntity.UniqueId;
            return request;
        }
        #region Command
        /// <summary>
        /// 按钮“ 删除”执行方法
        /// </summary>
        private void OnCloseAction()
        {
            // Deletes only after the user confirms; the true argument lets the overview screen be
            // told of the delete.
            if (ConfirmMessageBox.ShowConfirm("删除", "确认要删除该定制界面吗？") == MessageBoxResult.OK)
            {
                DeleteBlock(true);
            }
        }
        /// <summary>
        /// 买入和卖出事件处理
        /// </summary>
        private void OnLeftClickAction()
        {
            // Left click is the buy side: the quick lock-price block passes direction code "02" to
            // its screen; the overview block opens a deal panel; deal-entry blocks do nothing.
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                return;
            }
            if (QBType == "0")
            {
                if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd))
                {
                    return;
                }
                realTimeQbEntity.CcyDirection = "02";
                QuickBlockEventTranfer?.Invoke(realTimeQbEntity, "3");
            }
            else if (QBType == "1")
            {
                // Payload is pair|tenor|direction, e.g. "USD/CNY|00|02".
                var msgContent = CurrencyPair + "|" + DstlTxnDdlnCd + "|02";
                // For CNY pairs the settlement panels are used and the direction becomes "01" when
                // CNY is the quote currency; other pairs use the trading panels with "02".
                if (CurrencyPair.ToUpper().Contains("CNY"))//CNY会自动转换方向
                {
                    // The split list starts empty, so it is built here if SplitCurrencyPair has
                    // not run yet.
                    if (pairSplit2Single == null || pairSplit2Single.Count <= 0)
                    {
                        pairSplit2Single = CurrencyPair.Split(new char[] { '/' }).ToList();
                    }
                    if (pairSplit2Single[1].Equals("CNY"))
                    {
                        msgContent = CurrencyPair + "|" + DstlTxnDdlnCd + "|01";
                    }

                    // Tenors "39", "40" and "00" count as spot and open the spot settlement panel
                    // (flow 33); any other tenor needs the pair in the forward list to open flow
                    // 82.
                    if (DstlTxnDdlnCd == "39" || DstlTxnDdlnCd == "40" || DstlTxnDdlnCd == "00")//即期
                    {
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("33")),
                            ChnNm = "即期结售汇",
                            EngNm = "SettlementAndSale",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                    else
                    {
                        var isForward = forwardCcyPairList.Any(n => n.CcyPairEngShtNm == CurrencyPair);
                        if (isForward)//远期
                        {
                            PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                            {
                                FlowType = (FlowType)(int.Parse("82")),
                                ChnNm = "远期结售汇",
                                EngNm = "SettlementAndSale",
                                OriginalData = msgContent
                            };
                            MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                        }
                        else
                        {
                            // A non-spot tenor on a pair without forwards only shows a message; no
                            // panel opens.
                            ConfirmMessageBox.Show("货币对" + CurrencyPair + "没有远期的期限");
                        }
                    }
                }
                else
                {
                    // Non-CNY pairs open flow 34 for the spot tenors and flow 83 for the rest.
                    if (DstlTxnDdlnCd == "39" || DstlTxnDdlnCd == "40" || DstlTxnDdlnCd == "00")//即期
                    {
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("34")),
                            ChnNm = "即期外汇买卖",
                            EngNm = "ForeignExChangeTrading",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                    else
                    {
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("83")),
                            ChnNm = "远期外汇买卖",
                            EngNm = "ForeignExChangeTrading",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                }
            }
        }
        /// <summary>
        /// Sell side, mirroring OnLeftClickAction with the directions swapped: "01" by default and
        /// "02" when CNY is the quote currency; the quick lock-price block passes "01".
        /// </summary>
        private void OnRightClickAction()
        {
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                return;
            }
            if (QBType == "0")
            {
                realTimeQbEntity.CcyDirection = "01";
                QuickBlockEventTranfer?.Invoke(realTimeQbEntity, "3");
            }
            else if (QBType == "1")
            {
                var msgContent = CurrencyPair + "|" + DstlTxnDdlnCd + "|01";
                if (CurrencyPair.ToUpper().Contains("CNY"))
                {
                    if (pairSplit2Single == null || pairSplit2Single.Count <= 0)
                    {
                        pairSplit2Single = CurrencyPair.Split(new char[] { '/' }).ToList();
                    }
                    if (pairSplit2Single[1].Equals("CNY"))
                    {
                        msgContent = CurrencyPair + "|" + DstlTxnDdlnCd + "|02";
                    }

                    if (DstlTxnDdlnCd == "39" || DstlTxnDdlnCd == "40" || DstlTxnDdlnCd == "00")//即期
                    {
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("33")),
                            ChnNm = "即期结售汇",
                            EngNm = "SettlementAndSale",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                    else
                    {
                        // Non-spot tenors on CNY pairs go to the forward settlement panel, flow
                        // 82.
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("82")),
                            ChnNm = "远期结售汇",
                            EngNm = "SettlementAndSale",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                }
                else
                {
                    if (DstlTxnDdlnCd == "39" || DstlTxnDdlnCd == "40" || DstlTxnDdlnCd == "00")//即期
                    {
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("34")),
                            ChnNm = "即期外汇买卖",
                            EngNm = "ForeignExChangeTrading",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                    else
                    {
                        // Non-CNY pairs with a non-spot tenor need a forward entry; otherwise a
                        // message is shown and nothing opens.
                        var isForward = forwardCcyPairList.Any(n => n.CcyPairEngShtNm == CurrencyPair);
                        if (!isForward)
                        {
                            ConfirmMessageBox.Show("货币对" + CurrencyPair + "没有远期的期限");
                            return;
                        }
                        PanelMsgDefinition msgDefinition = new PanelMsgDefinition()
                        {
                            FlowType = (FlowType)(int.Parse("83")),
                            ChnNm = "远期外汇买卖",
                            EngNm = "ForeignExChangeTrading",
                            OriginalData = msgContent
                        };
                        MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
                    }
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 初始化计时器
        /// </summary>
        public void InitTimer()
        {
            // 200 ms interval; each call adds another Tick handler, so it is called once, from
            // InitControl.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            timer.Tick += TimeCycle;
            timer.Start();
        }
        /// <summary>
        /// 定时刷新行情界面函数
        /// </summary>
        private void TimeCycle(object sender, EventArgs e)
        {
            // Stops the timer while a quote is handled so ticks can't overlap, and restarts it at
            // the end even after an error.
            timer.Stop();
            try
            {
                QLPRQM data = null;
                // The list is read and cleared together under its lock on every tick, whether or
                // not a quote was handled, so a stale quote is never shown twice.
                lock (receiveDataLock)
                {
                    if (receiveDataList != null && receiveDataList.Count > 0)
                    {
                        // Only the newest queued quote is shown; older ones from the same interval
                        // are discarded. Example: three quotes within 200 ms leave only the third
                        // for HandlerMsgData.
                        data = receiveDataList[receiveDataList.Count - 1];
                    }
                    receiveDataList.Clear();
                }
                if (data != null)
                {
                    HandlerMsgData(data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("处理报价块定时函数TimeCycle:" + ex.ToString());
            }
            timer.Start();
        }
        /// <summary>
        /// Splits a price string into three display parts through the helper; when the middle part
        /// holds a decimal point it is split again around it and SellPriceType becomes "1". Empty
        /// input leaves the display unchanged.
        /// </summary>
        private void GetSellPrice(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return;
            }
            try
            {
                string first;
                string highStr;
                string last;
                ForeignHelper.ForeignHelper.Instance.GetBlockPrice(price, out first, out highStr, out last);
                SellPrice = first;
                SellPrice2 = highStr;
                SellPrice3 = last;
                if (SellPrice2.Contains("."))
                {
                    SellPriceType = "1";
                    string[] strArr = SellPrice2.Split(new char[] { '.' });
                    // With more than one '.' in the middle part, only the first two pieces are
                    // shown.
                    if (strArr.Count() > 1)
                    {
                        SellPrice21 = strArr[0];
                        SellPrice22 = strArr[1];
                    }
                }
                else
                {
                    // SellPrice21 and SellPrice22 keep their earlier text here; the type "0" tells
                    // the view not to use them.
                    SellPriceType = "0";
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("处理报价块接收的价格函数GetSellPrice:" + ex.ToString());
            }
        }
        /// <summary>
        /// Same split as GetSellPrice, writing the buy side fields and BuyPriceType.
        /// </summary>
        private void GetBuyPrice(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return;
            }
            try
            {
                string first;
                string highStr;
                string last;
                ForeignHelper.ForeignHelper.Instance.GetBlockPrice(price, out first, out highStr, out last);
                BuyPrice = first;
                BuyPrice2 = highStr;
                BuyPrice3 = last;
                if (BuyPrice2.Contains("."))
                {
                    BuyPriceType = "1";
                    string[] strArr = BuyPrice2.Split(new char[] { '.' });
                    if (strArr.Count() > 1)
                    {
                        BuyPrice21 = strArr[0];
                        BuyPrice22 = strArr[1];
                    }
                }
                else
                {
                    BuyPriceType = "0";
                }

            }
            catch (Exception ex)
            {
                LogHelper.Error("处理报价块接收的价格函数GetBuyPrice:" + ex.ToString());
            }
        }
        /// <summary>
        /// Records the block's position in the entity, creating an empty entity first if none
        /// exists.
        /// </summary>
        public void ChangeEntityIndex(int index)
        {
            if (realTimeQbEntity == null)
            {
                realTimeQbEntity = new QuotationBlockEntity();
            }
            realTimeQbEntity.Index = index;
        }
        /// <summary>
        /// Overview counterpart of RefreshMakingPara: an entity without pair or tenor is ignored
        /// instead of clearing the block, and only changed values are applied under ChangeType.
        /// </summary>
        public void RefreshOverViewPara(QuotationBlockEntity realTimeQbEntity)
        {
            if (realTimeQbEntity == null)
                return;
            if (string.IsNullOrEmpty(realTimeQbEntity.CurrencyPair) || string.IsNullOrEmpty(realTimeQbEntity.DstlTxnDdlnCd))
            {
                return;
            }
            ChangeType = true;
            bool isChangeCcyPair = false;
            bool isChangeLtgTlmDpPt = false;
            if (realTimeQbEntity.CurrencyPair != CurrencyPair)
            {
                SetCurrencyPair(realTimeQbEntity.CurrencyPair);
                isChangeCcyPair = true;
            }
            if (DstlTxnDdlnCd != realTimeQbEntity.DstlTxnDdlnCd)
            {
                SetDstlTxnDdlnCd(realTimeQbEntity.DstlTxnDdlnCd);
                isChangeLtgTlmDpPt = true;
            }

            if (isChangeCcyPair | isChangeLtgTlmDpPt)
            {
                PropertyChangeEx(isChangeCcyPair);
            }
            ChangeType = false;
        }


        /// <summary>
        /// 删除报价块Ctrl
        /// </summary>
        public void DeleteBlockCtrl(QuotationBlockEntity realTimeQbEntity)
        {
            // Delete started by the screen: copies the given pair and tenor into this block's
            // entity, then calls DeleteBlock(false) so the overview event is not raised back to
            // it.
            if (realTimeQbEntity == null)
                return;
            this.realTimeQbEntity.CurrencyPair = realTimeQbEntity.CurrencyPair;
            this.realTimeQbEntity.DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd;
            DeleteBlock(false);
        }
        private void DeleteBlock(bool selfDelete)
        {
            // Only a reply with RqsMsgIDNo "1" stops the timer, detaches TimeCycle and
            // unsubscribes; any other reply leaves the block running and shows a failure message.
            try
            {
                RequestA0551EA18 request = CreatRequestEA18();
                ResponseA0551EA18 response = iQuickLockPriceControlBllService.QuickLockPriceControlDel(request);
                if (response != null && response.RqsMsgIDNo == "1")
                {
                    timer.Stop();
                    // Removing a new delegate over the same method detaches the earlier one, since
                    // delegates are compared by target and method.
                    timer.Tick -= new EventHandler(TimeCycle);
                    MqMsgHandler("2");
                    // The overview screen hears of the delete only when the block deleted itself;
                    // the quick lock-price screen is told with "2" in both cases.
                    if (QBType == "1")
                    {
                        if (selfDelete)
                        {
                            OverViewBlockEventTranfer?.Invoke(realTimeQbEntity, "2");
                        }
                    }
                    else if (QBType == "0")
                    {
                        QuickBlockEventTranfer?.Invoke(realTimeQbEntity, "2");
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("删除失败", "删除实时报价模块服务请求报文标识号返回0！");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA18快捷锁价实时报价模块删除失败", new ExceptonMessageWindow());
            }
        }

        public override void ViewUnLoaded()
        {
            try
            {
                // On unload the timer is stopped and detached and the topic unsubscribed; any
                // error is only logged.
                base.ViewUnLoaded();
                timer.Stop();
                timer.Tick -= new EventHandler(TimeCycle);
                MqMsgHandler("2");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }

        }
        #endregion
        /// <summary>
        /// operateType values raised here: "1" pair or tenor changed, "2" deleted, "3" new prices.
        /// </summary>
        public delegate void OverViewBlockEvent(QuotationBlockEntity CurRealTimeQEntity, string operateType);
        /// <summary>
        /// operate values raised here: "2" deleted, "3" buy or sell clicked.
        /// </summary>
        public delegate void QuickBlockEvent(QuotationBlockEntity realTimeEntity, string operate);
        /// <summary>
        /// Carries each accepted quote message to a deal-entry screen.
        /// </summary>
        public delegate void MsgEntityEvent(QLPRQM MsgEntity);
    }
}
