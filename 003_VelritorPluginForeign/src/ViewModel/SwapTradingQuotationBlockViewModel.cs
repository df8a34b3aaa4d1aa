/*
 * Backs one quote block that shows a live bid and offer for a chosen currency pair and delivery
 * term, in one of three roles chosen by QBType ("0", "1" or "2"). Quotes reach it through an MQ
 * subscription whose topic id is built from the pair and term: MsgHandlerQP_OnMsg filters them and
 * queues them under receiveDataLock, and the DispatcherTimer's TimeCycle takes only the newest,
 * which HandlerMsgData turns into split price strings and up/down colour flags. Changing the pair
 * or term through CurrencyPairChangeCommand or DstlTxnDdlnCdCommand first saves the block through
 * the EA17 service, then PropertyChangeEx clears the queue, rebuilds the topic id and
 * resubscribes. For QBType "0" a discount loaded from the EA08 service can shift the displayed
 * prices within a date window. Owners learn of changes, prices, clicks and deletions through the
 * three events, and EA18 deletes the block.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Helper;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.Cache;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Global;
using Allemex.Communication.VO.P1.P1030C005;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551EA08;
using System.Linq;
using Allemex.Core.Extension;
using System.Collections.Generic;
using System.Threading.Tasks;
using Allemex.MQ.Manager;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551EA17;
using Allemex.Communication.VO.P8.A0551EA18;
using Allemex.Core.Logger;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SwapTradingQuotationBlockViewModel : BaseViewModel
    {
        /// <summary>
        /// Signature of OverViewBlockEventTranfer. In this class the operation code is "1" after a
        /// pair or term change, "2" when an overview block deletes itself, and "3" with each new
        /// price for QBType "1".
        /// </summary>
        public delegate void OverViewBlockEvent(QuotationBlockEntity CurRealTimeQEntity, string operateType);
        /// <summary>
        /// Signature of QuickBlockEventTranfer, raised only for QBType "0": "3" from a left or
        /// right click, with CcyDirection already set on the entity ("02" for left, "01" for
        /// right), and "2" after a successful EA18 deletion.
        /// </summary>
        public delegate void QuickBlockEvent(QuotationBlockEntity realTimeEntity, string operate);
        /// <summary>
        /// Signature of MsgEntityEventTranfer, which HandlerMsgData raises for QBType "2" with the
        /// raw quote once the display fields have been updated.
        /// </summary>
        public delegate void MsgEntityEvent(QLPRQM MsgEntity);
        public event OverViewBlockEvent OverViewBlockEventTranfer;

        public event QuickBlockEvent QuickBlockEventTranfer;

        public event MsgEntityEvent MsgEntityEventTranfer;

        #region 快捷报价块（4个）
        /// <summary>
        /// Outcome of construction: the value InitControl returns, so false when it threw, or true
        /// from the default constructor.
        /// </summary>
        private bool IsInitLoaded = false;//加载标志方式对象、同时接收MQ和数据库报价
        /// <summary>
        /// Holds the pair from before the last change, recorded by the CurrencyPair setter;
        /// OnCurrencyPairChangeAction restores it when the save fails. Before any assignment it
        /// holds "USD/CNY". The first assignment that changes the pair replaces it with the initial
        /// null of currencyPair.
        /// </summary>
        private string oldCurrencyPair = "USD/CNY";
        /// <summary>
        /// Follows the same rule for the delivery-term code and is used by
        /// OnDstlTxnDdlnCdChangeAction. The backing field also starts at "00", so a first change to
        /// "36" stores "00" here.
        /// </summary>
        private string oldDstlTxnDdlnCd = "00";
        /// <summary>
        /// True while RefreshMakingPara or RefreshOverViewPara drive a change from outside.
        /// PropertyChangeEx reads it to skip raising OverViewBlockEventTranfer for an overview
        /// block (QBType "1"), so an externally driven change is not echoed back to that owner.
        /// </summary>
        private bool ChangeType;//属性变化修改的标志
        IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        /// <summary>
        /// Parts of CurrencyPair split at '/', filled by SplitCurrencyPair and read by the click
        /// handlers to see whether "CNY" is the second currency. An empty pair leaves the previous
        /// split in place.
        /// </summary>
        private List<string> pairSplit2Single = new List<string>();
        /// <summary>
        /// Business date, read once when the instance is built. CreatRequestEA08 sends it as both
        /// start and end date of the discount query.
        /// </summary>
        private string fnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
        /// <summary>
        /// Drives TimeCycle on the UI dispatcher. InitControl gives it a 200 ms interval and starts
        /// it. The default constructor replaces it with a 300 ms timer that stays stopped until
        /// PropertyChangeEx starts it.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Quotes accepted by MsgHandlerQP_OnMsg wait here for the next tick. The MQ callback adds
        /// and TimeCycle drains, so every access goes through receiveDataLock. PropertyChangeEx and
        /// RefreshMakingPara clear it so that queued quotes for an old pair or term are dropped.
        /// </summary>
        private List<QLPRQM> receiveDataList = new List<QLPRQM>();
        private readonly object receiveDataLock = new object();
        /// <summary>
        /// Previous quote, used as the baseline for the colour flags in HandlerMsgData. It is set
        /// back to null whenever the pair or term changes, so the first quote afterwards is not
        /// compared with one for another instrument, and the flags keep their last values for that
        /// quote.
        /// </summary>
        private QLPRQM lastMqData;//上一次数据
        /// <summary>
        /// Current subscription handle from MQManager.Subscribe, null until the first subscription.
        /// UnSubscribeMq does not reset it, so setUniqueIdentification is what shows whether a
        /// topic is still subscribed.
        /// </summary>
        private MsgHandler msgHandlerQP = null;
        /// <summary>
        /// Topic id currently subscribed; an empty value means there is nothing to unsubscribe. It
        /// is copied from realTimeQbEntity.MqUniqueId on each subscription and cleared by
        /// UnSubscribeMq.
        /// </summary>
        private string setUniqueIdentification = string.Empty;
        /// <summary>
        /// Customer id and operator are read once from Environments at construction. Both are
        /// stamped into every EA17 and EA18 request, and CstID also goes into EA08.
        /// </summary>
        private string CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
        private UserInfo curUser = Allemex.Common.Env.Environments.Instance.CurUser;
        /// <summary>
        /// Entry of CurrencyPairList matching CurrencyPair, looked up by Get_ExRtPlsMnNuPcTpCd;
        /// null when the pair is not in the list.
        /// </summary>
        private CCYPAIRVo selectCurrencyPair = new CCYPAIRVo();
        /// <summary>
        /// Whether the last EA08 query returned any discount rows. HandlerMsgData applies
        /// buyDiscountMax and sellDiscountMax only when this is true. It starts true and keeps its
        /// previous value if the query throws.
        /// </summary>
        private bool discountBl = true;
        /// <summary>
        /// Validity window of the discount, taken from the first EA08 row. A quote whose send date
        /// lies outside it is shown unadjusted.
        /// </summary>
        private DateTime prefStDt;
        private DateTime prefEdDt;
        /// <summary>
        /// Largest buy and sell discount points across all EA08 rows, scaled into price units by 10
        /// to the power exRtPlsMnNuPcTpCd in Query_DisCount.
        /// </summary>
        private double buyDiscountMax = 0;
        private double sellDiscountMax = 0;
        /// <summary>
        /// Number of decimal places used to scale the discount points. Get_ExRtPlsMnNuPcTpCd
        /// derives it from the pair's ExRtPlsMnNuPcTpCd, and it is never negative.
        /// </summary>
        private int exRtPlsMnNuPcTpCd = 0;
        //实时报价
        private QuotationBlockEntity realTimeQbEntity = null;//保存块的实体
        /// <summary>
        /// Product code that picks the term list and its default: "01" uses the KeyDstlTxnDdlnCd
        /// list with default "00", and "02" uses the one-day-to-one-year list with default "36".
        /// MsgHandlerQP_OnMsg accepts quotes only for these two values.
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            set
            {
                Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value);
            }
            get
            {
                return frCltFxTnPDTpCd;
            }
        }
        private string frCltFxTnPDTpCd = "";
        public string Sell
        {
            set
            {
                Set(() => Sell, ref sell, value);
            }
            get
            {
                return sell;
            }
        }
        private string sell;
        /// <summary>
        /// SellPrice, SellPrice2 and SellPrice3 are the three strings GetBlockPrice cuts a sell
        /// price into. SellPrice21 and SellPrice22 hold SellPrice2 split at its dot. The Buy*
        /// properties mirror this for the buy side.
        /// </summary>
        public string SellPrice
        {
            set
            {
                Set(() => SellPrice, ref sellPrice, value);
            }
            get
            {
                return sellPrice;
            }
        }
        private string sellPrice;

        public string SellPrice2
        {
            set
            {
                Set(() => SellPrice2, ref sellPrice2, value);
            }
            get
            {
                return sellPrice2;
            }
        }
        private string sellPrice2 = "na";

        public string SellPrice3
        {
            set
            {
                Set(() => SellPrice3, ref sellPrice3, value);
            }
            get
            {
                return sellPrice3;
            }
        }
        private string sellPrice3 = "";
        public string SellPrice21
        {
            set
            {
                Set(() => SellPrice21, ref sellPrice21, value);
            }
            get
            {
                return sellPrice21;
            }
        }
        private string sellPrice21;

        public string SellPrice22
        {
            set
            {
                Set(() => SellPrice22, ref sellPrice22, value);
            }
            get
            {
                return sellPrice22;
            }
        }
        private string sellPrice22;

        /// <summary>
        /// Set to "1" when SellPrice2 contains a dot, which means SellPrice21/SellPrice22 were just
        /// refreshed; set to "0" otherwise.
        /// </summary>
        public string SellPriceType
        {
            set
            {
                Set(() => SellPriceType, ref sellPriceType, value);
            }
            get
            {
                return sellPriceType;
            }
        }
        private string sellPriceType = "0";
        public string Buy
        {
            set
            {
                Set(() => Buy, ref buy, value);
            }
            get
            {
                return buy;
            }
        }
        private string buy;
        public string BuyPrice
        {
            set
            {
                Set(() => BuyPrice, ref buyPrice, value);
            }
            get
            {
                return buyPrice;
            }
        }
        private string buyPrice;
        public string BuyPrice2
        {
            set
            {
                Set(() => BuyPrice2, ref buyPrice2, value);
            }
            get
            {
                return buyPrice2;
            }
        }
        private string buyPrice2 = "na";
        public string BuyPrice3
        {
            set
            {
                Set(() => BuyPrice3, ref buyPrice3, value);
            }
            get
            {
                return buyPrice3;
            }
        }
        private string buyPrice3 = "";

        public string BuyPrice21
        {
            set
            {
                Set(() => BuyPrice21, ref buyPrice21, value);
            }
            get
            {
                return buyPrice21;
            }
        }
        private string buyPrice21;

        public string BuyPrice22
        {
            set
            {
                Set(() => BuyPrice22, ref buyPrice22, value);
            }
            get
            {
                return buyPrice22;
            }
        }
        private string buyPrice22;

        public string BuyPriceType
        {
            set
            {
                Set(() => BuyPriceType, ref buyPriceType, value);
            }
            get
            {
                return buyPriceType;
            }
        }
        private string buyPriceType = "0";
        /// <summary>
        /// Direction of the last sell move, set by HandlerMsgData: "1" when the bid rose, "2" when
        /// it fell, "0" when it was unchanged. BuyForeColorFlag does the same from the offer.
        /// </summary>
        public string SellForeColorFlag
        {
            set
            {
                Set(() => SellForeColorFlag, ref sellForeColorFlag, value);
            }
            get
            {
                return sellForeColorFlag;
            }
        }
        private string sellForeColorFlag = "0";

        public string BuyForeColorFlag
        {
            set
            {
                Set(() => BuyForeColorFlag, ref buyForeColorFlag, value);
            }
            get
            {
                return buyForeColorFlag;
            }
        }
        private string buyForeColorFlag = "0";

        /// <summary>
        /// Role of the block. "0" loads branch and discount and reports clicks through
        /// QuickBlockEventTranfer. "1" sends prices to the overview owner and sends a panel message
        /// on click. "2" skips the EA17 save and forwards raw quotes.
        /// </summary>
        public string QBType
        {
            set
            {
                Set(() => QBType, ref qbType, value);
            }
            get
            {
                return qbType;
            }
        }
        private string qbType = "0";
        //货币对
        public string SelectedBranch
        {
            set
            {
                Set(() => SelectedBranch, ref selectedBranch, value);
            }
            get
            {
                return selectedBranch;
            }
        }
        private string selectedBranch;
        /// <summary>
        /// Pairs offered in the selector. InitControl loads them from PairCache, while the default
        /// constructor takes the caller's list. Get_ExRtPlsMnNuPcTpCd looks the current pair up
        /// here.
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            set
            {
                Set(() => CurrencyPairList, ref currencyPairList, value);
            }
            get
            {
                return currencyPairList;
            }
        }
        private ObservableCollection<CCYPAIRVo> currencyPairList = new ObservableCollection<CCYPAIRVo>();
        /// <summary>
        /// The setter records the outgoing value in oldCurrencyPair before raising the change, but
        /// only when the value differs, so assigning the same pair keeps the earlier rollback
        /// target. Example: "USD/CNY" followed by "EUR/USD" leaves oldCurrencyPair = "USD/CNY".
        /// </summary>
        public string CurrencyPair
        {
            set
            {
                if (currencyPair != value)
                {
                    oldCurrencyPair = currencyPair;
                }
                Set(() => CurrencyPair, ref currencyPair, value);
            }
            get
            {
                return currencyPair;
            }
        }
        private string currencyPair;//货币对公用
        /// <summary>
        /// SetCurrencyPair clears this flag while it assigns CurrencyPair from code.
        /// CurrencyPairChangeCommand's can-execute check reads it, so the command does not run for
        /// that assignment and no EA17 save is made.
        /// </summary>
        private bool canCurrencyPairChangeExecute = true;

        //交割日期RM_DT
        public ObservableCollection<Param> DstlTxnDdlnCdList
        {
            set
            {
                Set(() => DstlTxnDdlnCdList, ref dstlTxnDdlnCdList, value);
            }
            get
            {
                return dstlTxnDdlnCdList;
            }
        }
        private ObservableCollection<Param> dstlTxnDdlnCdList;

        /// <summary>
        /// Delivery term code. Like CurrencyPair, a differing assignment records the old value in
        /// oldDstlTxnDdlnCd for rollback.
        /// </summary>
        public string DstlTxnDdlnCd
        {
            set
            {
                if (dstlTxnDdlnCd != value)
                {
                    oldDstlTxnDdlnCd = dstlTxnDdlnCd;
                }
                Set(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);
            }
            get
            {
                return dstlTxnDdlnCd;
            }
        }
        private string dstlTxnDdlnCd = "00";
        private bool canDstlTxnDdlnCdChangeExecute = true;
        /// <summary>
        /// Display name of the term. Besides the UI, SetNewEntity uses it to build the MQ topic id
        /// for product "01", so it must be current before SetNewEntity runs.
        /// </summary>
        public string DstlTxnDdlnCdDes
        {
            set
            {
                Set(() => DstlTxnDdlnCdDes, ref dstlTxnDdlnCdDes, value);
            }
            get
            {
                return dstlTxnDdlnCdDes;
            }
        }
        private string dstlTxnDdlnCdDes;

        //报价有效期
        public string Date
        {
            set
            {
                Set(() => Date, ref date, value);
            }
            get
            {
                return date;
            }
        }
        private string date;

        /// <summary>
        /// Each command is created on first read and then reused. Close asks for confirmation and
        /// deletes the block through EA18.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                if (closeCommand == null)
                {
                    closeCommand = new RelayCommand(OnCloseAction);
                }
                return closeCommand;
            }
        }
        private ICommand closeCommand;
        public ICommand LeftClickCommand
        {
            get
            {
                if (leftClickCommand == null)
                {
                    leftClickCommand = new RelayCommand(OnLeftClickAction);
                }
                return leftClickCommand;
            }
        }
        private ICommand leftClickCommand;

        public ICommand RightClickCommand
        {
            get
            {
                if (rightClickCommand == null)
                {
                    rightClickCommand = new RelayCommand(OnRightClickAction);
                }
                return rightClickCommand;
            }
        }
        private ICommand rightClickCommand;
        /// <summary>
        /// Runs OnCurrencyPairChangeAction only while canCurrencyPairChangeExecute is true, that
        /// is, not during SetCurrencyPair. DstlTxnDdlnCdCommand below works the same way for the
        /// term.
        /// </summary>
        public ICommand CurrencyPairChangeCommand
        {
            get
            {
                if (currencyPairChangeCommand == null)
                {
                    currencyPairChangeCommand = new RelayCommand(OnCurrencyPairChangeAction, CanCurrencyPairChangeExecute);
                }
                return currencyPairChangeCommand;
            }
        }
        private ICommand currencyPairChangeCommand;
        public ICommand DstlTxnDdlnCdCommand
        {
            get
            {
                if (dstlTxnDdlnCdCommand == null)
                {
                    dstlTxnDdlnCdCommand = new RelayCommand(OnDstlTxnDdlnCdChangeAction, CanDstlTxnDdlnCdChangeExecute);
                }
                return dstlTxnDdlnCdCommand;
            }
        }
        private ICommand dstlTxnDdlnCdCommand;

        /// <summary>
        /// Builds a block from a saved entity. The product code is fixed to "01" before
        /// InitControl, because InitCommonBoxDataSource chooses the term list from it.
        /// </summary>
        public SwapTradingQuotationBlockViewModel(QuotationBlockEntity realtimeQbentity, string type)
        {
            QBType = type;
            FrCltFxTnPDTpCd = "01";
            realTimeQbEntity = realtimeQbentity;
            IsInitLoaded = InitControl();
        }
        /// <summary>
        /// Loads everything a saved block needs and starts live quotes. If any step throws, it
        /// reports the error and returns false, and the later steps are not run.
        /// </summary>
        private bool InitControl()
        {
            try
            {
                //初始化货币对和交易日期
                InitCommonBoxDataSource();
                //根据类型初始化货币对和交易日期   
                SetCurrencyPair(realTimeQbEntity.CurrencyPair);
                // Pair and term are assigned through SetCurrencyPair and SetDstlTxnDdlnCd, so the
                // change commands do not fire and save to EA17 during initialization. This also
                // overrides the default term that InitCommonBoxDataSource just set.
                SetDstlTxnDdlnCd(realTimeQbEntity.DstlTxnDdlnCd);
                DstlTxnDdlnCdDes = realTimeQbEntity.DstlTxnDdlnCdDes;
                SplitCurrencyPair();//分割货币对
                //初始化货币对和交易日期
                CurrencyPairList = new ObservableCollection<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR("", "11", ""));
                // Only quick-lock blocks (QBType "0") load the discount and the branch.
                // Query_DisCount needs CurrencyPairList, loaded just above, to find the decimal
                // places for scaling.
                if (QBType == "0")
                {
                    //计算打折点
                    Query_DisCount();
                    if (!string.IsNullOrEmpty(realTimeQbEntity.BranchName))
                    {
                        // The branch code is turned into a display name through parameter 115355.
                        // If the lookup returns nothing, the raw code is shown.
                        SelectedBranch = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("115355", realTimeQbEntity.BranchName);
                        if (string.IsNullOrEmpty(SelectedBranch))
                        {
                            SelectedBranch = realTimeQbEntity.BranchName;
                        }
                    }
                }
                //获取交割日期
                GetSetlDate();
                //接收MQ数据
                setUniqueIdentification = realTimeQbEntity.MqUniqueId;
                // Mode "0" subscribes without unsubscribing first. It uses the topic id stored on
                // the saved entity rather than one rebuilt by SetNewEntity.
                MqMsgHandler("0");
                // Starts the 200 ms drain of the quote queue. Until the first tick, accepted
                // quotes only accumulate in receiveDataList.
                InitTimer();
                return true;
            }
            catch (Exception ex)
            {
                // The block is left partly initialized, and the false result goes to IsInitLoaded.
                ExManager.ProcessException(ex, "报价块初始化报错", null);
                return false;
            }
        }

        /// <summary>
        /// 默认的报价块
        /// </summary>
        /// <param name="type">类型：即期或者远期</param>
        /// <param name="unitType">单元类型： 即:概览界面 制单界面 </param>
        public SwapTradingQuotationBlockViewModel(string type, string unitType, List<CCYPAIRVo> ccyPairs, string frCltFxTnPDTpCd = "01")
        {
            // Builds an empty block with no saved entity: prices are cleared and nothing is
            // subscribed until RefreshMakingPara supplies a pair. The product code must be set
            // before InitCommonBoxDataSource, which picks the term list and default from it.
            QBType = type;
            FrCltFxTnPDTpCd = frCltFxTnPDTpCd;
            InitCommonBoxDataSource();
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(ccyPairs);
            realTimeQbEntity = new QuotationBlockEntity();
            //价格控件清除
            PriceCtrlClear();
            // This timer gets a 300 ms interval and TimeCycle attached, but it is not started.
            // PropertyChangeEx starts it once a valid pair and term are set. InitTimer is not
            // called on this path.
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            timer.Tick += TimeCycle;
            IsInitLoaded = true;
        }
        /// <summary>
        /// 价格控件恢复成初始化
        /// </summary>
        private void PriceCtrlClear()
        {
            // Restores the values the fields start with: "na" in the middle price parts, empty
            // strings elsewhere, and "0" for price types and colour flags.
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
        /// 刷新报价块参数
        /// </summary>
        /// <param name="currencyPair">货币对</param>
        /// <param name="dstlTxnDdlnCd">交割时点</param>
        public void RefreshMakingPara(string currencyPair, string dstlTxnDdlnCd)
        {
            //判断dstlTxnDdlnCd是否为空，如果为空则按交易日类型设置dstlTxnDdlnCd
            if (string.IsNullOrEmpty(dstlTxnDdlnCd))
            {
                // An empty term falls back to the product default: "36" for product "02",
                // otherwise "00".
                dstlTxnDdlnCd = (FrCltFxTnPDTpCd == "02" ? "36" : "00");
            }

            if (!string.IsNullOrEmpty(currencyPair))
            {
                ChangeType = true;
                bool currencyPairChange = false;
                bool dstlTxnDdlnCdChange = false;
                if (currencyPair != CurrencyPair)
                {
                    // The Set* helpers keep the change commands from running, so no EA17 save is
                    // made for a change pushed in from outside.
                    SetCurrencyPair(currencyPair);
                    currencyPairChange = true;
                }
                if (dstlTxnDdlnCd != DstlTxnDdlnCd)
                {
                    SetDstlTxnDdlnCd(dstlTxnDdlnCd);
                    dstlTxnDdlnCdChange = true;
                }
                // A single PropertyChangeEx("ALL") handles either change or both. If neither value
                // differs, nothing is resubscribed. Example: the same pair with term "00" changed
                // to "01" still takes the ALL path.
                if (currencyPairChange | dstlTxnDdlnCdChange)
                {
                    PropertyChangeEx("ALL");
                }
                ChangeType = false;
            }
            else
            {
                // An empty pair blanks the block. Labels and prices are cleared, the timer is
                // stopped, queued quotes and the colour baseline are dropped, and the current
                // topic is unsubscribed if one is held.
                Sell = "";
                Buy = "";
                CurrencyPair = "";
                PriceCtrlClear();
                timer.Stop();
                lock (receiveDataLock)
                {
                    receiveDataList.Clear();
                }
                lastMqData = null;
                // Skipped when no topic id is held, for example on a default block that never had
                // a pair.
                if (msgHandlerQP != null && !string.IsNullOrEmpty(setUniqueIdentification))
                {
                    MqMsgHandler("2");
                }
            }
        }
        /// <summary>
        /// 设置货币对
        /// </summary>
        /// <param name="currencypair"></param>
        protected void SetCurrencyPair(string currencypair)
        {
            // The steps are disable, assign, re-enable. While the flag is false,
            // CanCurrencyPairChangeExecute returns false, so assigning from code does not trigger
            // OnCurrencyPairChangeAction.
            canCurrencyPairChangeExecute = false;
            CurrencyPair = currencypair;
            canCurrencyPairChangeExecute = true;
        }
        private bool CanCurrencyPairChangeExecute()
        {
            return canCurrencyPairChangeExecute;
        }
        //货币对修改
        private void OnCurrencyPairChangeAction()
        {
            // The change is kept only if the back-office save succeeds. Otherwise the value is
            // rolled back to the previous pair kept by the setter.
            if (SaveBlockBl())
            {
                PropertyChangeEx("CurrencyPair");
            }
            else
            {
                ConfirmMessageBox.Show("所选货币对没有报价");
                // PropertyChangeEx is not called here, so the subscription, prices and entity stay
                // on the previous pair.
                CurrencyPair = oldCurrencyPair;
            }
        }
        /// <summary>
        /// 设置交割时点
        /// </summary>
        /// <param name="dstltxnDdlnCd"></param>
        protected void SetDstlTxnDdlnCd(string dstltxnDdlnCd)
        {
            canDstlTxnDdlnCdChangeExecute = false;
            DstlTxnDdlnCd = dstltxnDdlnCd;
            canDstlTxnDdlnCdChangeExecute = true;
        }
        private bool CanDstlTxnDdlnCdChangeExecute()
        {
            return canDstlTxnDdlnCdChangeExecute;
        }
        //交割时点修改
        private void OnDstlTxnDdlnCdChangeAction()
        {
            // Same save-then-refresh pattern as OnCurrencyPairChangeAction, applied to the
            // delivery term.
            if (SaveBlockBl())
            {
                PropertyChangeEx("DstlTxnDdlnCd");
                DstlTxnDdlnCdDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
            }
            else
            {
                ConfirmMessageBox.Show("所选货币对没有报价");
                // Rolls back to the term recorded by the DstlTxnDdlnCd setter; no resubscription
                // happens.
                DstlTxnDdlnCd = oldDstlTxnDdlnCd;
            }
        }
        /// <summary>
        /// EA17 save request for the values just chosen in the selectors (CurrencyPair,
        /// DstlTxnDdlnCd), unlike CreatRequestEA17, which reads them from realTimeQbEntity. QBType
        /// "1" adds the template GroupID, "0" adds the branch, and "2" adds neither.
        /// </summary>
        private RequestA0551EA17 RequestEA17()
        {
            RequestA0551EA17 requestEA17 = new RequestA0551EA17();
            requestEA17.CstID = CstID;
            requestEA17.AplyEmpeNm = curUser.EntpOprNm;
            requestEA17.IPNm = curUser.EntpOprNm;
            requestEA17.TxnTrID = curUser.EntpOprId;
            requestEA17.CcyPairEngShtNm = CurrencyPair;
            requestEA17.DstlTxnDdlnCd = DstlTxnDdlnCd;
            if (QBType == "1")
            {
                requestEA17.RqsMsgIDNo = "99";
                requestEA17.RqsMsgRpInf = "4";
                requestEA17.TxnTplID = realTimeQbEntity.GroupID;
            }
            else if (QBType == "0")
            {
                requestEA17.RqsMsgIDNo = "11";
                requestEA17.RqsMsgRpInf = "6";
                requestEA17.OrgInstRgonCd = realTimeQbEntity.BranchName;
            }
            // PgFcMdlSN carries the block's server id. SaveBlockBl replaces UniqueId with the id
            // the response returns.
            requestEA17.PgFcMdlSN = realTimeQbEntity.UniqueId;
            return requestEA17;
        }
        /// <summary>
        /// EA17服务查询，保存修改的快捷报价块信息
        /// </summary>
        /// <returns></returns>
        private bool SaveBlockBl()
        {
            // QBType "2" blocks are never saved, so any pair or term change is accepted. Other
            // roles accept a change only when the response code is "1". Any other code, or an
            // exception (including one from a null response), rejects it.
            if (QBType != "2")
            {
                try
                {
                    RequestA0551EA17 requestA0551EA17 = RequestEA17();
                    ResponseA0551EA17 responseA0551EA17 = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(requestA0551EA17);
                    if (responseA0551EA17.RqsMsgIDNo == "1")
                    {
                        // The returned id becomes the entity's UniqueId, which later EA17 and EA18
                        // requests send as PgFcMdlSN.
                        realTimeQbEntity.UniqueId = responseA0551EA17.PgFcMdlSN;
                    }
                    else
                    {
                        ConfirmMessageBox.Show("修改失败", "修改服务A0551EA17请求报文标识号返回0！");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "修改服务A0551EA17", null);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 初始化货币对和交易日期
        /// </summary>
        private void InitCommonBoxDataSource()
        {
            // Fills the term list for the product and sets its default term through the public
            // setter, so oldDstlTxnDdlnCd is updated as well. For any other product code the list
            // stays null and the term keeps its current value.
            if (FrCltFxTnPDTpCd == "01")
            {
                var dstlTxnDdlnCdList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);//取交割时点类型列表
                // Entries with value "99" are removed from the term list.
                dstlTxnDdlnCdList.RemoveAll(n => n.ParVal == "99");
                DstlTxnDdlnCdList = new ObservableCollection<Param>(dstlTxnDdlnCdList);
                DstlTxnDdlnCd = "00";
            }
            else if (FrCltFxTnPDTpCd == "02")
            {
                var list = ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams();
                // Applies the same "99" exclusion to the forward list, through a Remove overload
                // that takes a predicate.
                list.Remove(n => n.ParVal == "99");
                DstlTxnDdlnCdList = new ObservableCollection<Param>(list);
                DstlTxnDdlnCd = "36";
            }
        }
        /// <summary>
        /// 分割货币对，初始化售汇，购汇文字
        /// </summary>
        private void SplitCurrencyPair()
        {
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                // Example: "USD/CNY" gives ["USD", "CNY"], so the labels read "SELL USD" and "BUY
                // USD"; both sides name the first currency.
                pairSplit2Single = CurrencyPair.Split(new char[] { '/' }).ToList();
                Sell = "SELL " + pairSplit2Single[0];
                Buy = "BUY " + pairSplit2Single[0];
            }
        }
        /// <summary>
        /// 查询交割日期
        /// </summary>
        private void GetSetlDate()
        {
            // The settlement date depends on both pair and term. If either is missing, today's
            // local date is shown.
            if (!string.IsNullOrEmpty(CurrencyPair) && !string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                Date = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, DstlTxnDdlnCd);
                // Only an 8-character result is reformatted to yyyy-MM-dd through
                // ParseExactValueToStr. Any other non-empty result is shown as returned.
                if (!string.IsNullOrEmpty(Date) && Date.Length == 8)
                {
                    Date = Date.ParseExactValueToStr(null, "yyyy-MM-dd");
                }
            }
            else
            {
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
                // The decimal count is reset to 0 before the lookup, so a pair missing from the
                // list scales discounts by 1. A null or empty list leaves the previous count in
                // place.
                if (CurrencyPairList != null && CurrencyPairList.Count > 0)
                {
                    selectCurrencyPair = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).FirstOrDefault();
                    exRtPlsMnNuPcTpCd = 0;
                    if (selectCurrencyPair != null)
                    {
                        // Every '0' becomes a space and the ends are trimmed, which drops leading
                        // and trailing zeros. The rest goes to Object2Int(1), and one is
                        // subtracted. Example: "04" becomes "4"; if Object2Int reads that as 4,
                        // the count is 3. "10" becomes "1", giving 0.
                        string exRtPlsMnNuPcTpCdStr = selectCurrencyPair.ExRtPlsMnNuPcTpCd.Replace('0', ' ').Trim();
                        exRtPlsMnNuPcTpCd = exRtPlsMnNuPcTpCdStr.Object2Int(1) - 1;
                        // Negative results are floored at 0, for example when the value is read as
                        // 0.
                        if (exRtPlsMnNuPcTpCd < 0)
                        {
                            exRtPlsMnNuPcTpCd = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exRtPlsMnNuPcTpCd = 0;
                LogHelper.Error("获取货币对：" + CurrencyPair + "汇率加减点分比类型代码错误:" + ex.ToString());
            }
        }
        /// <summary>
        /// Builds the EA08 discount query for the entity's branch and pair on the cached business
        /// date; the channel, method and remark codes are fixed. It reads the pair from
        /// realTimeQbEntity, not from CurrencyPair.
        /// </summary>
        private RequestA0551EA08 CreatRequestEA08()
        {
            RequestA0551EA08 requestA0551EA08 = new RequestA0551EA08()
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
                Rmrk = "1"
            };

            return requestA0551EA08;
        }
        /// <summary>
        /// 查询汇率加减点分比
        /// </summary>
        private void Query_DisCount()
        {
            //取汇率加减点分比类型代码
            Get_ExRtPlsMnNuPcTpCd();
            // The maxima start at 0, so negative point values never raise them.
            double maxBuyDisCount = 0;
            double maxSellDisCount = 0;
            try
            {
                RequestA0551EA08 requestA0551EA08 = CreatRequestEA08();
                ResponseA0551EA08 responseA0551EA08 = iQuickLockPriceControlBllService.GetQuickLockPriceDisCountPoints(requestA0551EA08);
                if (responseA0551EA08.cusDetailGroup != null && responseA0551EA08.cusDetailGroup.Count > 0)
                {
                    discountBl = true;
                    // Validity dates come from the first row only, even when several rows are
                    // returned.
                    prefStDt = responseA0551EA08.cusDetailGroup[0].PrefStDt.ParseDateNullValue("yyyyMMdd").Value;
                    prefEdDt = responseA0551EA08.cusDetailGroup[0].PrefTmDt.ParseDateNullValue("yyyyMMdd").Value;
                    // Each side's maximum is taken over all rows independently, so the buy and
                    // sell maxima may come from different rows.
                    foreach (CusDetailGroup response in responseA0551EA08.cusDetailGroup)
                    {
                        int sellDisCount = response.ExgSellPrfrPntNum.Object2Int(0);
                        if (maxSellDisCount < sellDisCount)
                        {
                            maxSellDisCount = (double)sellDisCount;
                        }
                        int buyDisCount = response.ExgBuyPrfrPntNum.Object2Int(0);
                        if (maxBuyDisCount < buyDisCount)
                        {
                            maxBuyDisCount = (double)buyDisCount;
                        }
                    }
                    // Points are divided by 10^exRtPlsMnNuPcTpCd and rounded to that many
                    // decimals. Example: 25 points with 4 decimals gives 25 / 10000 = 0.0025; with
                    // 3 decimals it gives 0.025.
                    double sizeX = Math.Pow(10, exRtPlsMnNuPcTpCd);
                    buyDiscountMax = Math.Round(maxBuyDisCount / sizeX, exRtPlsMnNuPcTpCd);
                    sellDiscountMax = Math.Round(maxSellDisCount / sizeX, exRtPlsMnNuPcTpCd);
                }
                else
                {
                    // With no rows the discount is switched off. Only the local maxima are reset;
                    // buyDiscountMax and sellDiscountMax keep their earlier values but go unused
                    // while discountBl is false.
                    discountBl = false;
                    maxSellDisCount = 0;
                    maxBuyDisCount = 0;    
                }
            }
            catch (Exception ex)
            {
                // On failure, discountBl and the discount fields keep whatever they held before
                // this call or were set to before the exception.
                ExManager.ProcessException(ex, "A0551EA08服务查询失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 订阅消息和退订消息处理
        /// </summary>
        /// <param name="initStatus">0:初始化 1：发生变化且退订老的主题 2：退订</param>
        private void MqMsgHandler(string initStatus)
        {
            // The work is queued through TaskQueryFactory, so this method returns before
            // unsubscribing, loading history or subscribing has finished.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                if (initStatus == "2")
                {
                    UnSubscribeMq();
                }
                else
                {
                    // The unsubscribe must run before setUniqueIdentification is overwritten
                    // below, because UnSubscribeMq uses that field to name the old topic.
                    if (initStatus == "1")
                    {
                        UnSubscribeMq();
                    }
                    // The new topic id comes from realTimeQbEntity.MqUniqueId, which
                    // PropertyChangeEx sets through SetNewEntity before calling in mode "1".
                    setUniqueIdentification = realTimeQbEntity.MqUniqueId;
                    //每次获取初次报价数据
                    ReadHistroyData();
                    // History is read first so the block shows a price straight away; live quotes
                    // then arrive through MsgHandlerQP_OnMsg and the queue. If Subscribe returns
                    // null, no handler is attached and only the history price is shown.
                    msgHandlerQP = MQManager.Instance.Subscribe(new string[] { setUniqueIdentification });
                    if (msgHandlerQP != null)
                    {
                        msgHandlerQP.OnMsg += new Allemex.MQ.Manager.MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg);
                    }
                }
                Task.Delay(10);
            });
        }
        private void UnSubscribeMq()
        {
            if (msgHandlerQP != null)
            {
                // A new delegate for the same method on this instance removes the earlier one,
                // because delegates compare by target and method.
                msgHandlerQP.OnMsg -= new Allemex.MQ.Manager.MsgHandler.OnMsgDel(MsgHandlerQP_OnMsg);
            }
            // The topic is unsubscribed only when an id is held, and the id is then cleared, so a
            // second call does nothing here.
            if (!string.IsNullOrEmpty(setUniqueIdentification))
            {
                MQManager.Instance.UnSubscribe(new string[] { setUniqueIdentification }, msgHandlerQP);
                setUniqueIdentification = string.Empty;
            }
        }
        /// <summary>
        /// 处理MQ的消息
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="data"></param>
        private void MsgHandlerQP_OnMsg(string msgTraceId, string topic, string data)
        {
            // Called by the MQ layer with each message. It only filters and queues; TimeCycle does
            // the display work.
            if (string.IsNullOrWhiteSpace(data)) return;
            QLPRQM MQData = JsonConvert.DeserializeObject<QLPRQM>(data);
            try
            {
                if (FrCltFxTnPDTpCd == "01")
                {
                    // A quote is queued only if refOfrInd is not "1" and its pair and term equal
                    // the current ones, which discards late quotes for a previous selection. Both
                    // product branches apply the same test, and any other product code queues
                    // nothing.
                    if (MQData.refOfrInd != "1" && MQData.ccyPairEngshtNm == CurrencyPair && MQData.trmCd == DstlTxnDdlnCd)
                    {
                        lock (receiveDataLock)
                        {
                            receiveDataList.Add(MQData);
                        }
                    }
                }
                else if (FrCltFxTnPDTpCd == "02")
                {
                    if (MQData.refOfrInd != "1" && MQData.ccyPairEngshtNm == CurrencyPair && MQData.trmCd == DstlTxnDdlnCd)
                    {
                        lock (receiveDataLock)
                        {
                            receiveDataList.Add(MQData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the queue is replaced with an empty list under the lock, dropping
                // quotes not yet shown, and the error is logged with a label built from the
                // product and role.
                lock (receiveDataLock)
                {
                    receiveDataList = new List<QLPRQM>();
                }
                string str1 = FrCltFxTnPDTpCd == "01" ? "即期" : "远期";
                if (QBType == "0")
                {
                    str1 = str1 + "快捷锁价";
                }
                else if (QBType == "1")
                {
                    str1 = str1 + "概览界面";
                }
                else
                {
                    str1 = str1 + "制单界面";
                }
                str1 = str1 + "报价块接收数据报错。";
                LogHelper.Error(str1 + ex.ToString());
            }

        }
        /// <summary>
        /// 转入界面初次接收历史报价
        /// </summary>
        private void ReadHistroyData()
        {
            // Synchronous MQ request on topic "CFT_INTPLAT" for a quote of the entity's pair and
            // term. It runs inside the MqMsgHandler task.
            string qianValue = JsonConvert.SerializeObject(new CedaStruct() { OFR_GRPG_ID = "1", CCYPAIR_ENGSHTNM = realTimeQbEntity.CurrencyPair,TRM_CD = realTimeQbEntity.DstlTxnDdlnCd });
            string hanLiang = MQManager.Instance.MQSynRequest(new string[] { "CFT_INTPLAT" }, qianValue);
            if (!string.IsNullOrEmpty(hanLiang))
            {
                var MQData = JsonConvert.DeserializeObject<QLPRQM>(hanLiang);
                // The reply must pass the same test as live quotes. If it fails the test, or no
                // reply comes back, the prices are cleared so nothing from the previous pair
                // remains.
                if (MQData.refOfrInd != "1" && MQData.ccyPairEngshtNm == CurrencyPair && MQData.trmCd == DstlTxnDdlnCd)
                {
                    HandlerMsgData(MQData);
                }
                else
                {
                    PriceCtrlClear();
                }
            }
            else
            {
                PriceCtrlClear();
            }
        }
        //处理接收到的消息数据
        private void HandlerMsgData(QLPRQM vo)
        {
            // A quote without both bid and offer clears the display and leaves lastMqData
            // unchanged, so the next complete quote is compared with the last complete one.
            if ((vo.bidRateOfCcy == null) || (vo.ofrRateOfCcy == null))
            {
                PriceCtrlClear();
                return;
            }

            // The colour flags compare against the previous quote: the sell side uses the bid and
            // the buy side uses the offer. Example: previous bid 6.8512 and new bid 6.8520 give
            // SellForeColorFlag "1"; the reverse gives "2", and equal values give "0".
            if (lastMqData != null)
            {
                if (lastMqData.bidRateOfCcy != null)
                {
                    if (lastMqData.bidRateOfCcy > vo.bidRateOfCcy)
                    {
                        SellForeColorFlag = "2";
                    }
                    else if (lastMqData.bidRateOfCcy < vo.bidRateOfCcy)
                    {
                        SellForeColorFlag = "1";
                    }
                    else
                    {
                        SellForeColorFlag = "0";
                    }
                }
                if (lastMqData.bidRateOfCcy != null)
                {
                    if (lastMqData.ofrRateOfCcy > vo.ofrRateOfCcy)
                    {
                        BuyForeColorFlag = "2";
                    }
                    else if (lastMqData.ofrRateOfCcy < vo.ofrRateOfCcy)
                    {
                        BuyForeColorFlag = "1";
                    }
                    else
                    {
                        BuyForeColorFlag = "0";
                    }
                }
            }
            // The baseline for the next comparison is taken through CurrentMg2Last, after the
            // flags are set.
            lastMqData = ForeignHelper.ForeignHelper.Instance.CurrentMg2Last(vo);

            // Roles "1" and "2" show bid and offer unadjusted and copy price and colour into the
            // shared entity before notifying the owner.
            if ((QBType == "1") || (QBType == "2"))
            {
                if (realTimeQbEntity == null)
                {
                    realTimeQbEntity = new QuotationBlockEntity();
                }
                realTimeQbEntity.SellPrice = vo.bidRateOfCcy.ToString();
                realTimeQbEntity.SellForeColor = SellForeColorFlag;
                realTimeQbEntity.BuyPrice = vo.ofrRateOfCcy.ToString();
                realTimeQbEntity.BuyForeColor = BuyForeColorFlag;
                GetSellPrice(vo.bidRateOfCcy.ToString());
                GetBuyPrice(vo.ofrRateOfCcy.ToString());
                //概览界面数据传递
                if (QBType == "1")
                {
                    // Code "3" tells the overview owner that the entity carries a new price.
                    OverViewBlockEventTranfer?.Invoke(realTimeQbEntity, "3");
                }
                else if (QBType == "2")
                {
                    MsgEntityEventTranfer?.Invoke(vo);
                }
            }
            else
            {
                // Role "0", and any other role value, may show discounted prices. That happens
                // only when discountBl is true, the quote's send date lies within
                // prefStDt..prefEdDt, and both sellPrc and buyPrc are present. Otherwise bid and
                // offer are shown as received.
                if (discountBl)
                {
                    DateTime vbDt = vo.prcSndDt.ParseDateNullValue("yyyy-MM-dd").Value;
                    if (vbDt >= prefStDt && vbDt <= prefEdDt)
                    {
                        if (vo.sellPrc == null || vo.buyPrc == null)
                        {
                            GetSellPrice(vo.bidRateOfCcy.ToString());
                            GetBuyPrice(vo.ofrRateOfCcy.ToString());
                        }
                        else
                        {
                            // Sell display = buyPrc − buyDiscountMax and buy display = sellPrc +
                            // sellDiscountMax. Example: buyPrc 6.8500 with buyDiscountMax 0.0025
                            // gives 6.8475; sellPrc 6.8600 with sellDiscountMax 0.0030 gives
                            // 6.8630.
                            GetSellPrice((vo.buyPrc.Object2Double(0) - buyDiscountMax).ToString());
                            GetBuyPrice((vo.sellPrc.Object2Double(0) + sellDiscountMax).ToString());
                        }
                    }
                    else
                    {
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
        /// 属性改变后报价块更新操作
        /// </summary>
        /// <param name="propertyName"></param>
        private void PropertyChangeEx(string propertyName)
        {
            // Requires a pair containing '/' and a term. Otherwise it returns before stopping the
            // timer, so the current subscription and display stay as they are.
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd) || !CurrencyPair.Contains('/')) return;
            // The timer is stopped and the queue and baseline cleared before resubscribing, so
            // quotes for the old selection are neither drawn nor used to colour the first new one.
            timer.Stop();
            lock (receiveDataLock)
            {
                receiveDataList.Clear();
            }
            lastMqData = null;
            try
            {
                if (propertyName.Equals("CurrencyPair"))
                {
                    // A pair change gets new SELL/BUY labels. For role "0" it also gets a fresh
                    // discount query, because the points and decimals depend on the pair.
                    SplitCurrencyPair();
                    //计算打折点
                    if (QBType == "0")
                    {
                        Query_DisCount();
                    }
                }
                else if (propertyName.Equals("DstlTxnDdlnCd"))
                {
                    if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
                    {
                        // For a term change the description comes from parameter
                        // KeyDstlTxnDdlnCdForward, falling back to the code itself when the lookup
                        // is empty.
                        DstlTxnDdlnCdDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
                        if (string.IsNullOrEmpty(DstlTxnDdlnCdDes))
                        {
                            DstlTxnDdlnCdDes = DstlTxnDdlnCd;
                        }
                    }
                }
                else if (propertyName.Equals("ALL"))
                {
                    // ALL does both label and description, but the discount is not re-queried on
                    // this path.
                    SplitCurrencyPair();
                    DstlTxnDdlnCdDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
                    if (string.IsNullOrEmpty(DstlTxnDdlnCdDes))
                    {
                        DstlTxnDdlnCdDes = DstlTxnDdlnCd;
                    }
                }
                //获取交割日期
                GetSetlDate();
                //当groupID是空时，重新实体化为一个唯一标识
                SetNewEntity();
                //货币对、交割日期发生修改后处理流程
                MqMsgHandler("1");
                // Runs after GetSetlDate, SetNewEntity and MqMsgHandler("1") above. SetNewEntity
                // must come before the resubscription, because it writes the MqUniqueId that the
                // queued task reads, and it builds that id from the DstlTxnDdlnCdDes set earlier
                // in this method.
                timer.Start();
                //概览界面联动,当货币对和交易期限的联动改变才进行,且发生联动的不再发送。
                if (!ChangeType || QBType != "1")
                {
                    // Raised with "1" in every case except an overview block during
                    // RefreshMakingPara or RefreshOverViewPara.
                    OverViewBlockEventTranfer?.Invoke(realTimeQbEntity, "1");
                }
            }
            catch (Exception ex)
            {
                // A failure after the timer was stopped leaves it stopped until a later change
                // succeeds.
                ExManager.ProcessException(ex, "PropertyChangeEx:货币对或交易期限修改", null);
            }
        }
        /// <summary>
        /// 修改货币对或交割时点后实体化一个唯一标识
        /// </summary>
        private void SetNewEntity()
        {
            //货币对修改，选定交割时点正则表达提取表达式对应的值
            string txnType = (DstlTxnDdlnCd == "00") ? "SPOT" : "FWD";
            // txnType above is "SPOT" for term "00" and "FWD" otherwise. For product "01" the term
            // description goes into the topic id; for "02", terms "36" and "37" use "SN" and "SW"
            // instead.
            string dlyTime = DstlTxnDdlnCdDes;
            string uniqueIdentification = "";
            // Each id is "CFT.1." followed by QuoteHelper.SetUniqueIdentification's result. For a
            // product code other than "01" or "02" the id stays empty.
            if (FrCltFxTnPDTpCd == "01")
            {
                uniqueIdentification = "CFT.1." + QuoteHelper.SetUniqueIdentification(CurrencyPair, DstlTxnDdlnCdDes, txnType, "FX");
            }
            else if (FrCltFxTnPDTpCd == "02")
            {
                if (DstlTxnDdlnCd == "36")
                {
                    dlyTime = "SN";
                }
                else if (DstlTxnDdlnCd == "37")
                {
                    dlyTime = "SW";
                }
                uniqueIdentification = "CFT.1." + QuoteHelper.SetUniqueIdentification(CurrencyPair, dlyTime, txnType, "FX");
            }
            if (realTimeQbEntity == null)
            {
                realTimeQbEntity = new QuotationBlockEntity();
            }
            // Writes the new selection and topic id back into the shared entity;
            // MqMsgHandler("1"), ReadHistroyData and CreatRequestEA08 read them from here.
            realTimeQbEntity.CurrencyPair = CurrencyPair;
            realTimeQbEntity.DstlTxnDdlnCd = DstlTxnDdlnCd;
            realTimeQbEntity.MqUniqueId = uniqueIdentification;
        }
        /// <summary>
        /// Same fields as RequestEA17, except that the pair and term come from realTimeQbEntity.
        /// </summary>
        private RequestA0551EA17 CreatRequestEA17()
        {
            RequestA0551EA17 requestA0551EA17 = new RequestA0551EA17();
            requestA0551EA17.CstID = CstID;
            requestA0551EA17.AplyEmpeNm = curUser.EntpOprNm;
            requestA0551EA17.IPNm = curUser.EntpOprNm;
            requestA0551EA17.TxnTrID = curUser.EntpOprId;
            requestA0551EA17.CcyPairEngShtNm = realTimeQbEntity.CurrencyPair;
            requestA0551EA17.DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd;
            if (QBType == "1")
            {
                requestA0551EA17.RqsMsgIDNo = "99";
                requestA0551EA17.RqsMsgRpInf = "4";
                requestA0551EA17.TxnTplID = realTimeQbEntity.GroupID;
            }
            else if (QBType == "0")
            {
                requestA0551EA17.RqsMsgIDNo = "11";
                requestA0551EA17.RqsMsgRpInf = "6";
                requestA0551EA17.OrgInstRgonCd = realTimeQbEntity.BranchName;
            }
            requestA0551EA17.PgFcMdlSN = realTimeQbEntity.UniqueId;
            return requestA0551EA17;
        }
        /// <summary>
        /// EA18 deletion request built from the selected pair and term, with the block's server id
        /// in PgFcMdlSN. Role "1" sends RqsMsgIDNo "99" with GroupID, and role "0" sends "11" with
        /// the branch.
        /// </summary>
        private RequestA0551EA18 CreatRequestEA18()
        {
            RequestA0551EA18 request = new RequestA0551EA18();
            request.CstID = CstID;
            request.AplyEmpeNm = curUser.EntpOprNm;
            request.IPNm = curUser.EntpOprNm;
            request.TxnTrID = curUser.EntpOprId;
            request.CcyPairEngShtNm = CurrencyPair;
            request.DstlTxnDdlnCd = DstlTxnDdlnCd;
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
            request.PgFcMdlSN = realTimeQbEntity.UniqueId;

            return request;
        }
        private void OnCloseAction()
        {
            // Only an OK confirmation deletes. DeleteBlock(true) lets an overview block announce
            // its own removal.
            if (ConfirmMessageBox.ShowConfirm("删除", "确认要删除该定制界面吗？") == MessageBoxResult.OK)
            {
                DeleteBlock(true);
            }
        }
        private void OnLeftClickAction()
        {
            // Clicks on a block with no pair or no term are ignored.
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd)) return;
            if (QBType == "0")
            {
                if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd)) return;
                // A left click marks direction "02" on the entity before handing it to the owner
                // with code "3"; a right click uses "01".
                realTimeQbEntity.CcyDirection = "02";
                QuickBlockEventTranfer?.Invoke(realTimeQbEntity, "3");
            }
            else if (QBType == "1")
            {
                // The panel payload is "pair|term|direction", for example "EUR/USD|00|02" for a
                // left click, sent to the ForeignExChangeTrading flow.
                string content = (CurrencyPair + "|" + DstlTxnDdlnCd) + "|02";
                PanelMsgDefinition message;
                // Pairs containing CNY go to the SettlementAndSale flow instead. When CNY is the
                // second currency the direction flips to "01": a left click on "USD/CNY" with term
                // "00" sends "USD/CNY|00|01", while "CNY/JPY" keeps "02".
                if (CurrencyPair.ToUpper().Contains("CNY"))
                {
                    if (pairSplit2Single == null || pairSplit2Single.Count <= 0)
                    {
                        // The split is rebuilt here only if SplitCurrencyPair has not filled it.
                        pairSplit2Single = CurrencyPair.Split(new char[] { '/' }).ToList();
                    }
                    if (pairSplit2Single[1].Equals("CNY"))
                    {
                        content = (CurrencyPair + "|" + DstlTxnDdlnCd) + "|01";
                    }
                    message = new PanelMsgDefinition()
                    {
                        FlowType = Allemex.Common.UIFrame.Flow.FlowType.SettlementAndSale,
                        ChnNm = "即期结售汇",
                        EngNm = "SettlementAndSale",
                        OriginalData = content
                    };
                    // The message goes through the Messenger on the application's panel token. The
                    // return keeps the ForeignExChangeTrading message below from being sent as
                    // well.
                    MessengerInstance.Send<PanelMsgDefinition>(message, ApplicationContext.Instance.PanelMsgToken);
                    return;
                }
                message = new PanelMsgDefinition()
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.ForeignExChangeTrading,
                    ChnNm = "即期外汇买卖",
                    EngNm = "ForeignExChangeTrading",
                    OriginalData = content
                };
                MessengerInstance.Send<PanelMsgDefinition>(message, ApplicationContext.Instance.PanelMsgToken);
            }
        }
        private void OnRightClickAction()
        {
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DstlTxnDdlnCd)) return;
            if (QBType == "0")
            {
                realTimeQbEntity.CcyDirection = "01";
                QuickBlockEventTranfer?.Invoke(realTimeQbEntity, "3");
            }
            else if (QBType == "1")
            {
                // A right click mirrors the left one: "01" by default and "02" when CNY is the
                // second currency, for example "USD/CNY|00|02" sent to SettlementAndSale.
                string content = (CurrencyPair + "|" + DstlTxnDdlnCd) + "|01";
                PanelMsgDefinition message;
                if (CurrencyPair.ToUpper().Contains("CNY"))
                {
                    if (pairSplit2Single == null || pairSplit2Single.Count <= 0)
                    {
                        pairSplit2Single = CurrencyPair.Split(new char[] { '/' }).ToList();
                    }
                    if (pairSplit2Single[1].Equals("CNY"))
                    {
                        content = (CurrencyPair + "|" + DstlTxnDdlnCd) + "|02";
                    }
                    message = new PanelMsgDefinition()
                    {
                        FlowType = Allemex.Common.UIFrame.Flow.FlowType.SettlementAndSale,
                        ChnNm = "即期结售汇",
                        EngNm = "SettlementAndSale",
                        OriginalData = content
                    };
                    MessengerInstance.Send<PanelMsgDefinition>(message, ApplicationContext.Instance.PanelMsgToken);
                    return;
                }
                message = new PanelMsgDefinition()
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.ForeignExChangeTrading,
                    ChnNm = "即期外汇买卖",
                    EngNm = "ForeignExChangeTrading",
                    OriginalData = content
                };
                MessengerInstance.Send<PanelMsgDefinition>(message, ApplicationContext.Instance.PanelMsgToken);
            }
        }
        /// <summary>
        /// Each call attaches TimeCycle to Tick again; InitControl calls it once.
        /// </summary>
        public void InitTimer()
        {
            timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            timer.Tick += TimeCycle;
            timer.Start();
        }
        private void TimeCycle(object sender, EventArgs e)
        {
            // The timer is stopped while a quote is handled and restarted at the end, so ticks
            // never overlap and the next interval counts from the end of handling.
            timer.Stop();

            try
            {
                QLPRQM qlprqm = null;
                // The queue is read and cleared together under its lock, before the quote is
                // handled, so a quote that throws is not retried forever.
                lock (receiveDataLock)
                {
                    if (receiveDataList != null && receiveDataList.Count > 0)
                    {
                        // Only the newest queued quote is shown. If three arrive within one
                        // interval, the third is handled and the first two are discarded.
                        qlprqm = receiveDataList[receiveDataList.Count - 1];
                    }
                    receiveDataList.Clear();
                }
                if (qlprqm != null)
                {
                    HandlerMsgData(qlprqm);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("处理报价块定时函数TimeCycle:" + ex.ToString());
            }
            // Restarted even after an error, so one bad quote does not stop updates.
            timer.Start();
        }
        /// <summary>
        /// 处理接收到的价格
        /// </summary>
        /// <param name="price"></param>
        private void GetSellPrice(string price)
        {
            // An empty price leaves the previous sell display untouched.
            if (string.IsNullOrEmpty(price)) return;
            try
            {
                string SellpriceStr = "";
                var SellpriceStr2 = "";
                var SellpriceStr3 = "";
                // GetBlockPrice cuts the price into the three display parts written below.
                ForeignHelper.ForeignHelper.Instance.GetBlockPrice(price, out SellpriceStr, out SellpriceStr2, out SellpriceStr3);
                SellPrice = SellpriceStr;
                SellPrice2 = SellpriceStr2;
                SellPrice3 = SellpriceStr3;
                // When the middle part has a dot, SellPrice21 gets the text before the first dot
                // and SellPrice22 the text after it; any text after a second dot is dropped.
                // Without a dot, SellPrice21 and SellPrice22 are left as they were. A null middle
                // part throws here and is logged.
                if (SellPrice2.Contains('.'))
                {
                    SellPriceType = "1";
                    string[] priceArray = SellPrice2.Split(new char[] { '.' });
                    if (priceArray.Count() > 1)
                    {
                        SellPrice21 = priceArray[0];
                        SellPrice22 = priceArray[1];
                    }
                }
                else
                {
                    SellPriceType = "0";
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("处理报价块接收的价格函数GetSellPrice:" + ex.ToString());
            }
        }
        /// <summary>
        /// 处理接收到的价格
        /// </summary>
        /// <param name="price"></param>
        private void GetBuyPrice(string price)
        {
            // Buy-side twin of GetSellPrice, writing the BuyPrice* fields.
            if (string.IsNullOrEmpty(price)) return;
            try
            {
                string buyPriceStr = "";
                var buyPriceStr2 = "";
                var buyPriceStr3 = "";
                ForeignHelper.ForeignHelper.Instance.GetBlockPrice(price, out buyPriceStr, out buyPriceStr2, out buyPriceStr3);
                BuyPrice = buyPriceStr;
                BuyPrice2 = buyPriceStr2;
                BuyPrice3 = buyPriceStr3;
                if (BuyPrice2.Contains('.'))
                {
                    BuyPriceType = "1";
                    string[] priceArray = BuyPrice2.Split(new char[] { '.' });
                    if (priceArray.Count() > 1)
                    {
                        BuyPrice21 = priceArray[0];
                        BuyPrice22 = priceArray[1];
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
        /// 保证报价快实例化
        /// </summary>
        /// <param name="index"></param>
        public void ChangeEntityIndex(int index)
        {
            // Creates the entity if none exists, then stores the index on it; nothing else
            // changes.
            if (realTimeQbEntity == null)
            {
                realTimeQbEntity = new QuotationBlockEntity();
            }
            realTimeQbEntity.Index = index;
        }

        /// <summary>
        /// 刷新概览界面数据
        /// </summary>
        /// <param name="realTimeQbEntity">实体</param>
        public void RefreshOverViewPara(QuotationBlockEntity realTimeQbEntity)
        {
            // Ignored unless the given entity names both a pair and a term. The parameter shadows
            // the field: only its pair and term are read, and the block's own entity is kept and
            // later updated by SetNewEntity.
            if (realTimeQbEntity == null || string.IsNullOrEmpty(realTimeQbEntity.CurrencyPair)
                || string.IsNullOrEmpty(realTimeQbEntity.DstlTxnDdlnCd)) return;
            // While ChangeType is true, PropertyChangeEx does not raise the change event back to
            // an overview owner.
            ChangeType = true;
            if (realTimeQbEntity.CurrencyPair != CurrencyPair)
            {
                // The public setters are used rather than SetCurrencyPair and SetDstlTxnDdlnCd, so
                // the rollback targets are updated. PropertyChangeEx("ALL") then runs even if
                // neither value changed, which resubscribes.
                CurrencyPair = realTimeQbEntity.CurrencyPair;
            }
            if (DstlTxnDdlnCd != realTimeQbEntity.DstlTxnDdlnCd)
            {
                DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd;
            }
            PropertyChangeEx("ALL");
            ChangeType = false;
        }
        /// <summary>
        /// 概览界面的删除操作
        /// </summary>
        public void DeleteBlockCtrl(QuotationBlockEntity realTimeQbEntity)
        {
            // Copies only the pair and term into this block's entity, with this. telling the field
            // from the parameter. It then deletes without selfDelete, so an overview block raises
            // no removal event of its own.
            if (realTimeQbEntity == null) return;
            this.realTimeQbEntity.CurrencyPair = realTimeQbEntity.CurrencyPair;
            this.realTimeQbEntity.DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd;
            DeleteBlock(false);
        }
        /// <summary>
        /// 删除快捷报价块（实时报价）
        /// </summary>
        private void DeleteBlock(bool selfDelete)
        {
            try
            {
                //调用服务A0551EA18快捷锁价实时报价模块删除
                RequestA0551EA18 requestA0551EA18 = CreatRequestEA18();
                ResponseA0551EA18 responseA0551EA18 = iQuickLockPriceControlBllService.QuickLockPriceControlDel(requestA0551EA18);
                // Only response code "1" counts as deleted. In that case the timer is stopped,
                // TimeCycle detached and the topic unsubscribed before the owner is told.
                if (responseA0551EA18 != null && responseA0551EA18.RqsMsgIDNo == "1")
                {
                    timer.Stop();
                    timer.Tick -= new EventHandler(TimeCycle);
                    MqMsgHandler("2");
                    if (QBType == "1")
                    {
                        // An overview block reports "2" only when it removed itself through
                        // CloseCommand, so deletions started by DeleteBlockCtrl stay silent. A
                        // quick-lock block always reports.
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
                    ConfirmMessageBox.Show("删除失败", "删除实时报价模块服务A0551EA18请求报文标识号返回0！");
                }
            }
            catch (Exception e)
            {
                // The error is shown in an error window. The timer and subscription are left
                // running.
                ExManager.ProcessException(e, "A0551EA18快捷锁价实时报价模块删除失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// On unload the timer is stopped, TimeCycle detached and the topic unsubscribed.
        /// PropertyChangeEx can restart the timer later, but it does not reattach TimeCycle.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            timer.Stop();
            timer.Tick -= new EventHandler(TimeCycle);
            MqMsgHandler("2");
        }
        #endregion
    }
}
