/*
 * Abstract base for a commodity order-entry view model: it binds the contract choice, price mode,
 * lot count, tolerance and dates to the UI, and builds the order's price and volume. Quotes from
 * market subscriptions arrive on another thread. They are pushed onto a synchronized stack and
 * signalled through an AutoResetEvent. A long-running task started by StartDealMsgDataTask keeps
 * only the newest message and applies it on the UI thread to the quote model, the side locks,
 * DefaultPrice and the block price. Derived classes supply SetBlockPrice,
 * OnPriceManualChangeAction and RequestCanTradeMaxHands. ViewUnLoaded or Dispose ends the loop,
 * and Dispose also cancels the subscriptions.
 */
using Velritor.Frame.Model.CommonControl;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551C470;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using Allemex.Core.Logger;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 交易基本VIEWMODEL类
    /// </summary>
    public abstract class BaseBlockViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// Raised with GuidId by SetContract and by SeCtrlHeightBySetContract, so a listener can
        /// resize the control that shows this block once the contract has been applied.
        /// </summary>
        public delegate void SetUCtrlHeightByChangeContract(string guid);
        public event SetUCtrlHeightByChangeContract SetUCtrlHeightBySetContract;

        /// <summary>
        /// GUID号
        /// </summary>
        public string GuidId;
        /// <summary>
        /// 当前订阅的合约交易所编号
        /// </summary>
        protected string currentContactFutrsExgARID;
        /// <summary>
        /// 当前订阅的合约
        /// </summary>
        protected ContractInfo curContractInfo;
        /// <summary>
        /// 每手最小交易重量
        /// </summary>
        protected int minWghtUnit;
        /// <summary>
        /// 最优卖价
        /// </summary>
        protected string bestSellPrice;
        /// <summary>
        /// 最优买价
        /// </summary>
        protected string bestBuyPrice;
        /// <summary>
        /// Upper bound for pricing dates, set at construction to 363 days ahead of the current
        /// time. SetMaxPricingEndDate moves it back off a weekend, and SetPricingDate uses it as
        /// the end of the selectable range.
        /// </summary>
        public DateTime maxPricingEndDate = DateTime.Now.AddDays(363);
        /// <summary>
        /// 单位不确定，如美元/打，00260不动态判断
        /// </summary>
        protected string ContractUnit = "元/吨";
        /// <summary>
        /// Owns this block's market subscriptions. Its SubscribeMsgHandler is where
        /// SubscribeMsgHandler_OnMsg is attached when subscribing and detached when unsubscribing.
        /// </summary>
        private MarketHelper marketHelper = new MarketHelper();
        /// <summary>
        /// 是否第一次请求C470报文
        /// </summary>
        protected bool IsFirstMarketMsgRequestC470 = true;
        /// <summary>
        /// Limits OnTradeHandsManualChangeAction to one RequestCanTradeMaxHands call, on the first
        /// manual edit of the lot count. Nothing in this class sets it back to true.
        /// </summary>
        private bool isHandFirstRequest = true;
        /// <summary>
        /// 是否需要提交确认
        /// </summary>
        protected bool isShowConfirmInfo = TradeParamCache.Instance.ParamSetComm.ConfirmOp == "1";
        /// <summary>
        /// 是否启动跳转
        /// </summary>
        public bool isStartJump = true;
        /// <summary>
        /// 是否可以请求c470
        /// </summary>
        public bool IsCanRequestA0551C470 = true;

        /// <summary>
        /// Buffer between the subscription callback and the processing loop. Because it is a stack,
        /// the loop pops the newest quote first and then clears the rest, so stale quotes are
        /// dropped rather than replayed. Stack.Synchronized makes Push, Pop and Clear usable from
        /// both threads.
        /// </summary>
        private Stack stack = Stack.Synchronized(new Stack());
        /// <summary>
        /// Wakes the processing loop after a quote is pushed or when the view model shuts down. It
        /// resets itself after releasing one waiter, so each Set buys exactly one more pass of the
        /// loop.
        /// </summary>
        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by Dispose or ViewUnLoaded so the quote processing loop ends.
        /// </summary>
        private volatile bool isDisposed = false;

        /// <summary>
        /// Each of these three flags is false only while SetTradeVolumeStatusCode, SetToleranceText
        /// or SetPriceTypeStatusCode writes its property. During that moment the matching command's
        /// CanExecute reports false, so a value written from code does not look like a user action
        /// to the bound command.
        /// </summary>
        private bool canTradeVolumeCodeExecute = true;
        private bool canToleranceTextExecute = true;
        private bool canPriceTypeStatusExecute = true;
        /// <summary>
        /// 是否允许切换合约
        /// </summary>
        protected bool canContractChangeCmdExecute = true;

        /// <summary>
        /// 交易服务
        /// </summary>
        protected IOrderTransactionBllService OrderTransactionBllService = new OrderTransactionBllService();

        #region 编辑状态数据校验字段

        /// <summary>
        /// 编辑状态重置价格的校验规则集名称
        /// </summary>
        protected string resetPriceRuleSetName = "resetPriceRuleSet";
        /// <summary>
        /// 编辑状态一般的校验规则集名称
        /// </summary>
        protected string normalOrderRuleSetName = "normalOrderRuleSet";
        /// <summary>
        /// 编辑手工报价的校验规则集名称
        /// </summary>
        protected string manualPriceRuleSetName = "manualPriceRuleSetName";
        /// <summary>
        /// 编辑状态平仓的校验规则集名称
        /// </summary>
        protected string closePositionRuleSetName = "closePositionRuleSet";
        /// <summary>
        /// 编辑状态leaveOuse事件的校验规则集名称
        /// </summary>
        protected string lostFocusRuleSetName = "lostFocusRuleSet";

        #endregion 

        #region 抽象方法

        /// <summary>
        /// 手工价格修改时事件
        /// </summary>
        /// <param name="priceManualChangeInfo"></param>
        protected abstract void OnPriceManualChangeAction(TextManualChangeModel priceManualChangeInfo);

        /// <summary>
        /// 根据交易价格状态设置价格
        /// </summary>
        /// <param name="priceTypeStatusCode"></param>
        protected abstract void SetBlockPrice(string priceTypeStatusCode);

        /// <summary>
        /// 请求最大可交易手数
        /// </summary>
        /// <param name="offsetFlagBool"></param>
        protected abstract void RequestCanTradeMaxHands(bool offsetFlagBool);

        #endregion

        #region Public Property

        /// <summary>
        /// Master lock for choosing a book side. Its setter copies the value to both side flags,
        /// and those setters then recolor the prices.
        /// </summary>
        private bool btnLockIsEnabled = true;
        /// <summary>
        /// 是否可以选择买卖报价
        /// </summary>
        public bool BtnLockIsEnabled
        {
            get { return btnLockIsEnabled; }
            set
            {
                // Set stores the value and raises the notification first, so the getter already
                // returns the new value when it is copied to both sides.
                Set(() => BtnLockIsEnabled, ref btnLockIsEnabled, value);
                BtnLeftLockIsEnabled = BtnLockIsEnabled;
                BtnRightLockIsEnabled = BtnLockIsEnabled;
            }
        }

        private bool btnLeftLockIsEnabled = true;
        /// <summary>
        /// 是否可以选择报价
        /// </summary>
        public bool BtnLeftLockIsEnabled
        {
            get { return btnLeftLockIsEnabled; }
            set
            {
                Set(() => BtnLeftLockIsEnabled, ref btnLeftLockIsEnabled, value);
                // When disabled, the colour flag becomes "0", which per the property comment means
                // not settable. When enabled, it is recomputed from the current bestBuyPrice field
                // through FiveStage.GetPriceColor.
                if (!BtnLeftLockIsEnabled)
                {
                    BuyPriceColorFlag = "0";
                }
                else
                {
                    BuyPriceColorFlag = FiveStage.GetPriceColor(CommonHelper.GetDecimalNumber(bestBuyPrice), 0);
                }
            }
        }

        private bool btnRightLockIsEnabled = true;
        /// <summary>
        /// 是否可以选择买价
        /// </summary>
        public bool BtnRightLockIsEnabled
        {
            get { return btnRightLockIsEnabled; }
            set
            {
                // Mirrors the left side, but uses bestSellPrice and drives SellPriceColorFlag.
                Set(() => BtnRightLockIsEnabled, ref btnRightLockIsEnabled, value);
                if (!BtnRightLockIsEnabled)
                {
                    SellPriceColorFlag = "0";
                }
                else
                {
                    SellPriceColorFlag = FiveStage.GetPriceColor(CommonHelper.GetDecimalNumber(bestSellPrice), 0);
                }
            }
        }
        /// <summary>
        /// When true, the quote loop copies quote-side validity straight into the side flags and
        /// recomputes BtnSubmitEnabled. When false, the loop combines validity with the master
        /// lock, and SetContract resets both sides to the master lock.
        /// </summary>
        public bool IsLmeOffSet = false;
        private bool btnSubmitEnabled = false;
        /// <summary>
        /// 是否可以选择买卖价
        /// </summary>
        public bool BtnSubmitEnabled
        {
            get { return btnSubmitEnabled; }
            set { Set(() => BtnSubmitEnabled, ref btnSubmitEnabled, value); }
        }

        private string sellPriceColorFlag;
        /// <summary>
        /// 卖价赋值0不可设置，1红色，2绿色
        /// </summary>
        public string SellPriceColorFlag
        {
            get { return sellPriceColorFlag; }
            set { Set(() => SellPriceColorFlag, ref sellPriceColorFlag, value); }
        }

        private string buyPriceColorFlag;
        /// <summary>
        /// 买价赋值0不可设置，1红色，2绿色
        /// </summary>
        public string BuyPriceColorFlag
        {
            get { return buyPriceColorFlag; }
            set { Set(() => BuyPriceColorFlag, ref buyPriceColorFlag, value); }
        }

        private Visibility bIOIndVisibility = Visibility.Collapsed;
        /// <summary>
        /// 界面布局是否显示欧式/还是普通块状，0显示块状显示欧式远期
        /// </summary>
        public Visibility BIOIndVisibility
        {
            get { return bIOIndVisibility; }
            set { Set(() => BIOIndVisibility, ref bIOIndVisibility, value); }
        }

        private string flrOTCIndCdValue = "0";
        /// <summary>
        /// 0LME实物合约，1LME结算合约
        /// </summary>
        public string FlrOTCIndCdValue
        {
            get { return flrOTCIndCdValue; }
            set { Set(() => FlrOTCIndCdValue, ref flrOTCIndCdValue, value); }
        }

        private Visibility dealTypeVisibility;
        /// <summary>
        /// 成交方式是否可见，LME非标准合约价格类型存在
        /// </summary>
        public Visibility DealTypeVisibility
        {
            get { return dealTypeVisibility; }
            set { Set(() => DealTypeVisibility, ref dealTypeVisibility, value); }
        }

        private string deadLineDisplay = "期限";
        /// <summary>
        /// 根据有效期起始日与结束日是否相等判断显示期限、有效期
        /// </summary>
        public string DeadLineDisplay
        {
            get { return deadLineDisplay; }
            set { Set(() => DeadLineDisplay, ref deadLineDisplay, value); }
        }

        private Visibility lmeVisibility = Visibility.Collapsed;
        /// <summary>
        /// 页签是否可见，在即时行情PANEL页面内显示
        /// </summary>
        public Visibility LmeVisibility
        {
            get { return lmeVisibility; }
            set { Set(() => LmeVisibility, ref lmeVisibility, value); }
        }
        /// <summary>
        /// Replaced by the quote loop with FiveStage.MarketData after every processed quote.
        /// GetLme3MPrcAndPointPrc reads its 3M and point prices from here.
        /// </summary>
        public MarketModel MarketLmeData { get; set; }

        /// <summary>
        /// 参数设置
        /// </summary>
        protected ParamSetModel ParamSet { get; set; }

        private Visibility conditonBtnVisibility;
        /// <summary>
        /// 欧式交易下为MULTIUNIT展示形式
        /// </summary>
        public Visibility ConditonBtnVisibility
        {
            get { return conditonBtnVisibility; }
            set { Set(() => ConditonBtnVisibility, ref conditonBtnVisibility, value); }
        }

        /// <summary>
        /// 提交的价格：容忍值模式下提交限价，反之为空或者五档盘口价
        /// </summary>
        public string SubmitPrice
        {
            get
            {
                // An empty or whitespace price mode means manual entry, so the typed Price is
                // returned unchanged. Under any mode, buying (DirectionBool true) returns
                // bestBuyPrice and selling returns bestSellPrice. Those fields are written
                // elsewhere, so this getter reflects the last block price that was computed.
                string submitPrice = null;
                if (string.IsNullOrWhiteSpace(PriceTypeStatusCode))
                {
                    submitPrice = Price;
                }
                else
                {
                    submitPrice = DirectionBool ? bestBuyPrice : bestSellPrice;
                }
                return submitPrice;
            }
        }

        private string tradeStyle;
        /// <summary>
        /// 交易方式
        /// </summary>
        public string TradeStyle
        {
            get { return tradeStyle; }
            set { Set(() => TradeStyle, ref tradeStyle, value); }
        }

        private string tradeStyleOne;
        /// <summary>
        /// 交易方式类型1，0连续匹配，1批量匹配
        /// </summary>
        public string TradeStyleOne
        {
            get { return tradeStyleOne; }
            set { Set(() => TradeStyleOne, ref tradeStyleOne, value); }
        }

        private string tradeStyleTwo;
        /// <summary>
        /// 交易方式类型2，0限价委托，1市价委托
        /// </summary>
        public string TradeStyleTwo
        {
            get { return tradeStyleTwo; }
            set { Set(() => TradeStyleTwo, ref tradeStyleTwo, value); }
        }

        private bool directionBool;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public bool DirectionBool
        {
            get { return directionBool; }
            set { Set(() => DirectionBool, ref directionBool, value); }
        }
        private bool offsetFlagBool = true;
        /// <summary>
        /// 开平标志
        /// </summary>
        public bool OffsetFlagBool
        {
            get { return offsetFlagBool; }
            set { Set(() => OffsetFlagBool, ref offsetFlagBool, value); }
        }

        private string price;
        /// <summary>
        /// 限价
        /// </summary>
        public string Price
        {
            get { return price; }
            set { Set(() => Price, ref price, value); }
        }

        /// <summary>
        /// 选择合约List
        /// </summary>
        public List<ContractInfo> ContractDataSource
        {
            get { return contractDataSource; }
            set { Set(() => ContractDataSource, ref contractDataSource, value); }
        }

        private decimal minPrcChangeUnit;
        /// <summary>
        /// 最小变动价位
        /// </summary>
        public decimal MinPrcChangeUnit
        {
            get { return minPrcChangeUnit; }
            set { Set(() => MinPrcChangeUnit, ref minPrcChangeUnit, value); }
        }

        private string minPriceUnit;
        /// <summary>
        /// 最小变动价位文本
        /// </summary>
        public string MinPriceUnit
        {
            get { return minPriceUnit; }
            set { Set(() => MinPriceUnit, ref minPriceUnit, value); }
        }

        private string wightUnit;
        /// <summary>
        /// 数量重量单位
        /// </summary>
        public string WightUnit
        {
            get { return wightUnit; }
            set { Set(() => WightUnit, ref wightUnit, value); }
        }

        private string quotationSettlementUnit;
        /// <summary>
        /// 报价交割单位
        /// </summary>
        public string QuotationSettlementUnit
        {
            get { return quotationSettlementUnit; }
            set { Set(() => QuotationSettlementUnit, ref quotationSettlementUnit, value); }
        }

        private string currencyPair;
        /// <summary>
        /// 订阅币种
        /// </summary>
        public string CurrencyPair
        {
            get { return currencyPair; }
            set { Set(() => CurrencyPair, ref currencyPair, value); }
        }

        /// <summary>
        /// 选择合约数据源
        /// </summary>
        private List<ContractInfo> contractDataSource = new List<ContractInfo>();

        private string tradeHands;
        /// <summary>
        /// 交易手数
        /// </summary>
        public string TradeHands
        {
            get { return tradeHands; }
            set { Set(() => TradeHands, ref tradeHands, value); }
        }

        private long tradeVolume;
        /// <summary>
        /// 交易量
        /// </summary>
        public long TradeVolume
        {
            get { return tradeVolume; }
            set { Set(() => TradeVolume, ref tradeVolume, value); }
        }

        private long canTradeMaxHands;
        /// <summary>
        /// 可交易最大手数
        /// </summary>
        public long CanTradeMaxHands
        {
            get { return canTradeMaxHands; }
            set { Set(() => CanTradeMaxHands, ref canTradeMaxHands, value); }
        }

        private long canTradeVolume;
        /// <summary>
        /// 可交易最大量
        /// </summary>
        public long CanTradeVolume
        {
            get { return canTradeVolume; }
            set { Set(() => CanTradeVolume, ref canTradeVolume, value); }
        }

        private string tradeVolumeStatusCode;
        /// <summary>
        /// 交易量状态码
        /// </summary>
        public string TradeVolumeStatusCode
        {
            get { return tradeVolumeStatusCode; }
            set { Set(() => TradeVolumeStatusCode, ref tradeVolumeStatusCode, value); }
        }

        private bool tradeVolumeStatusEnabled = true;
        /// <summary>
        /// 交易量状态码是否可用
        /// </summary>
        public bool TradeVolumeStatusEnabled
        {
            get { return tradeVolumeStatusEnabled; }
            set { Set(() => TradeVolumeStatusEnabled, ref tradeVolumeStatusEnabled, value); }
        }

        private Visibility tradeVolumeStatusVisibility;
        /// <summary>
        /// 交易量状态码是否显示
        /// </summary>
        public Visibility TradeVolumeStatusVisibility
        {
            get { return tradeVolumeStatusVisibility; }
            set { Set(() => TradeVolumeStatusVisibility, ref tradeVolumeStatusVisibility, value); }
        }

        private bool isHandsManualChanged;
        /// <summary>
        /// 手数是否手工更改
        /// </summary>
        public bool IsHandsManualChanged
        {
            get { return isHandsManualChanged; }
            set { Set(() => IsHandsManualChanged, ref isHandsManualChanged, value); }
        }

        private bool isPriceManualChanged;
        /// <summary>
        /// 价格是否手工更改
        /// </summary>
        public bool IsPriceManualChanged
        {
            get { return isPriceManualChanged; }
            set { Set(() => IsPriceManualChanged, ref isPriceManualChanged, value); }
        }

        private Visibility _showOrderWindowVisiable;
        /// <summary>
        /// 确认窗体是否可见
        /// </summary>
        public Visibility ShowOrderWindowVisiable
        {
            get { return _showOrderWindowVisiable; }
            set { Set(() => ShowOrderWindowVisiable, ref _showOrderWindowVisiable, value); }
        }

        private Visibility manualPriceVisibility = Visibility.Collapsed;
        /// <summary>
        /// 手工价是否可见
        /// </summary>
        public Visibility ManualPriceVisibility
        {
            get { return manualPriceVisibility; }
            set { Set(() => ManualPriceVisibility, ref manualPriceVisibility, value); }
        }

        private string priceTypeStatusCode;
        /// <summary>
        /// 价格状态类型
        /// </summary>
        public string PriceTypeStatusCode
        {
            get { return priceTypeStatusCode; }
            set { Set(() => PriceTypeStatusCode, ref priceTypeStatusCode, value); }
        }

        private Visibility priceTypeVisibility = Visibility.Collapsed;
        /// <summary>
        /// 价格状态是否可见
        /// </summary>
        public Visibility PriceTypeVisibility
        {
            get { return priceTypeVisibility; }
            set { Set(() => PriceTypeVisibility, ref priceTypeVisibility, value); }
        }

        private FiveStageViewModel fiveStage = new FiveStageViewModel();
        /// <summary>
        /// 五档行情ViewModel实体类
        /// </summary>
        public FiveStageViewModel FiveStage
        {
            get { return fiveStage; }
            set
            {
                Set(() => FiveStage, ref fiveStage, value);
            }
        }

        /// <summary>
        /// 查询合约类型交易价格类型
        /// </summary>
        public ObservableCollection<Param> PriceTypeDataSource
        {
            get { return priceTypeDataSource; }
            set
            {
                Set(() => PriceTypeDataSource, ref priceTypeDataSource, value);
            }
        }

        private string dealType;
        /// <summary>
        /// 成交方式
        /// </summary>
        public string DealType
        {
            get { return dealType; }
            set { Set(() => DealType, ref dealType, value); }
        }

        private ObservableCollection<Param> dealTypeDataSource;
        /// <summary>
        /// 选择合约类型方式
        /// </summary>
        public ObservableCollection<Param> DealTypeDataSource
        {
            get { return dealTypeDataSource; }
            set
            {
                Set(() => DealTypeDataSource, ref dealTypeDataSource, value);
            }
        }

        private ObservableCollection<Param> pricingDateDataSource;
        /// <summary>
        /// 定价日数据源
        /// </summary>
        public ObservableCollection<Param> PricingDateDataSource
        {
            get { return pricingDateDataSource; }
            set
            {
                Set(() => PricingDateDataSource, ref pricingDateDataSource, value);
            }
        }

        private ObservableCollection<TreeSelectItem> varietyDataSource;
        /// <summary>
        /// 品种数据源
        /// </summary>
        public ObservableCollection<TreeSelectItem> VarietyDataSource
        {
            get { return varietyDataSource; }
            set
            {
                Set(() => VarietyDataSource, ref varietyDataSource, value);
            }
        }

        /// <summary>
        /// 选择合约
        /// </summary>
        private ContractInfo contract;
        /// <summary>
        /// 选择合约
        /// </summary>
        public ContractInfo Contract
        {
            get { return contract; }
            set
            {
                Set(() => Contract, ref contract, value);
            }
        }

        private string varietyCode;
        /// <summary>
        /// 品种编码
        /// </summary>
        public string VarietyCode
        {
            get { return varietyCode; }
            set
            {
                Set(() => VarietyCode, ref varietyCode, value);
            }
        }

        private string varietyName;
        /// <summary>
        /// 品种名称
        /// </summary>
        public string VarietyName
        {
            get { return varietyName; }
            set { Set(() => VarietyName, ref varietyName, value); }
        }

        /// <summary>
        /// 非欧式交割商品合约交收日期
        /// </summary>
        public DateTime? ContractLastDealDate { get; set; }
        /// <summary>
        /// LME最后交割日
        /// </summary>
        public DateTime? LmeLastDealDate { get; set; }

        private DateTime? pricingDate;
        /// <summary>
        /// 定价日
        /// </summary>
        public DateTime? PricingDate
        {
            get { return pricingDate; }
            set { Set(() => PricingDate, ref pricingDate, value); }
        }

        private DateTime? pricingStartDate;
        /// <summary>
        /// 定价开始日期
        /// </summary>
        public DateTime? PricingStartDate
        {
            get { return pricingStartDate; }
            set
            {
                Set(() => PricingStartDate, ref pricingStartDate, value);
            }
        }

        private DateTime? pricingEndDate;
        /// <summary>
        /// 定价结束日期
        /// </summary>
        public DateTime? PricingEndDate
        {
            get { return pricingEndDate; }
            set
            {
                Set(() => PricingEndDate, ref pricingEndDate, value);
            }
        }

        private bool pricingDateIsEnabled;
        /// <summary>
        /// 选择日期控件是否可用
        /// </summary>
        public bool PricingDateIsEnabled
        {
            get { return pricingDateIsEnabled; }
            set
            {
                Set(() => PricingDateIsEnabled, ref pricingDateIsEnabled, value);
            }
        }

        /// <summary>
        /// 参数设置List
        /// </summary>
        protected List<ParamSetModel> ParamSetList { get; set; }

        private decimal defaultPrice;
        /// <summary>
        /// 获取默认最新成交价
        /// </summary>
        public decimal DefaultPrice
        {
            get { return defaultPrice; }
            set { Set(() => DefaultPrice, ref defaultPrice, value); }
        }

        /// <summary>
        /// 价格类型数据源
        /// </summary>
        private ObservableCollection<Param> priceTypeDataSource;

        private Param priceType;

        /// <summary>
        /// 价格类型
        /// </summary>
        public Param PriceType
        {
            get
            {
                return priceType;
            }

            set
            {
                Set(() => PriceType, ref priceType, value);
            }
        }

        /// <summary>
        /// Signed display text written by SetTolerancePrice, for example "+1.5" when buying with 3
        /// ticks of 0.5.
        /// </summary>
        private string tolerancePrice;
        /// <summary>
        /// 容忍价，EG:+-1
        /// </summary>
        public string TolerancePrice
        {
            get { return tolerancePrice; }
            set { Set(() => TolerancePrice, ref tolerancePrice, value); }
        }

        private string toleranceValueText;
        /// <summary>
        /// 容忍值滴点数
        /// </summary>
        public string ToleranceValueText
        {
            get { return toleranceValueText; }
            set { Set(() => ToleranceValueText, ref toleranceValueText, value); }
        }
        /// <summary>
        /// Stored tolerance in ticks. It is kept apart from ToleranceValueText, which shows "- -"
        /// outside over-price mode. SetToleranceStatusAndText copies values between the two when
        /// the mode changes.
        /// </summary>
        public string ToleranceValue { get; set; }
        private bool toleranceValueIsReadOnly = false;
        /// <summary>
        /// 容忍值是否只读
        /// </summary>
        public bool ToleranceValueIsReadOnly
        {
            get { return toleranceValueIsReadOnly; }
            set { Set(() => ToleranceValueIsReadOnly, ref toleranceValueIsReadOnly, value); }
        }

        private Visibility toleranceValueVisibility;
        /// <summary>
        /// 容忍值是否显示
        /// </summary>
        public Visibility ToleranceValueVisibility
        {
            get { return toleranceValueVisibility; }
            set { Set(() => ToleranceValueVisibility, ref toleranceValueVisibility, value); }
        }

        private string directionValue;
        /// <summary>
        /// 买卖方向值
        /// </summary>
        public string DirectionValue
        {
            get { return directionValue; }
            set { Set(() => DirectionValue, ref directionValue, value); }
        }

        private string offsetFlagValue;
        /// <summary>
        /// 开平仓标志值
        /// </summary>
        public string OffsetFlagValue
        {
            get { return offsetFlagValue; }
            set { Set(() => OffsetFlagValue, ref offsetFlagValue, value); }
        }

        private string rvsClPstTpValue = "持仓反平";
        /// <summary>
        /// 反平仓方式值
        /// </summary>
        public string RvsClPstTpValue
        {
            get { return rvsClPstTpValue; }
            set { Set(() => RvsClPstTpValue, ref rvsClPstTpValue, value); }
        }

        private string rvsClPstModTpValue = "后进先出";
        /// <summary>
        /// 反平仓模式值
        /// </summary>
        public string RvsClPstModTpValue
        {
            get { return rvsClPstModTpValue; }
            set { Set(() => RvsClPstModTpValue, ref rvsClPstModTpValue, value); }
        }

        private bool rvsClPstModTpCdBool = false;
        /// <summary>
        /// 反平仓模式
        /// </summary>
        public bool RvsClPstModTpCdBool
        {
            get { return rvsClPstModTpCdBool; }
            set { Set(() => RvsClPstModTpCdBool, ref rvsClPstModTpCdBool, value); }
        }

        private bool rvsClPstTpCdBool;
        /// <summary>
        /// 是否反平仓
        /// </summary>
        public bool RvsClPstTpCdBool
        {
            get { return rvsClPstTpCdBool; }
            set { Set(() => RvsClPstTpCdBool, ref rvsClPstTpCdBool, value); }
        }

        private string canOptionText;
        /// <summary>
        /// 交易状态值
        /// </summary>
        public string CanOptionText
        {
            get { return canOptionText; }
            set { Set(() => CanOptionText, ref canOptionText, value); }
        }

        private string buttonText;
        /// <summary>
        /// 按钮显示值
        /// </summary>
        public string ButtonText
        {
            get { return buttonText; }
            set { Set(() => ButtonText, ref buttonText, value); }
        }

        private string handsAndPriceText;
        /// <summary>
        /// 手数和价格text
        /// </summary>
        public string HandsAndPriceText
        {
            get { return handsAndPriceText; }
            set { Set(() => HandsAndPriceText, ref handsAndPriceText, value); }
        }

        private string flrOTCIndValue;
        /// <summary>
        /// flrOTCIndValue
        /// </summary>
        public string FlrOTCIndValue
        {
            get { return flrOTCIndValue; }
            set { Set(() => FlrOTCIndValue, ref flrOTCIndValue, value); }
        }

        private string pdOrdTpValue;
        /// <summary>
        /// 价格类型
        /// </summary>
        public string PdOrdTpValue
        {
            get { return pdOrdTpValue; }
            set { Set(() => PdOrdTpValue, ref pdOrdTpValue, value); }
        }

        private ObservableCollection<Param> termValidityDatasource = new ObservableCollection<Param>();
        /// <summary>
        /// 有效期数据源
        /// </summary>
        public ObservableCollection<Param> TermValidityDatasource
        {
            get { return termValidityDatasource; }
            set { Set(() => TermValidityDatasource, ref termValidityDatasource, value); }
        }

        private string termValidityCd = "01";
        /// <summary>
        /// 有效期CD
        /// </summary>
        public string TermValidityCd
        {
            get { return termValidityCd; }
            set { Set(() => TermValidityCd, ref termValidityCd, value); }
        }

        private DateTime? termValidityDate;
        /// <summary>
        /// 有效期日期
        /// </summary>
        public DateTime? TermValidityDate
        {
            get { return termValidityDate; }
            set { Set(() => TermValidityDate, ref termValidityDate, value); }
        }

        private DateTime? termValidityStartDate = DateTime.Now;
        /// <summary>
        /// 有效期开始日期
        /// </summary>
        public DateTime? TermValidityStartDate
        {
            get { return termValidityStartDate; }
            set { Set(() => TermValidityStartDate, ref termValidityStartDate, value); }
        }

        private DateTime? termValidityEndDate = DateTime.Now;
        /// <summary>
        /// 有效期结束日期
        /// </summary>
        public DateTime? TermValidityEndDate
        {
            get { return termValidityEndDate; }
            set { Set(() => TermValidityEndDate, ref termValidityEndDate, value); }
        }

        private bool termValidityIsEnabled;
        /// <summary>
        /// 有效期日期是否可用
        /// </summary>
        public bool TermValidityIsEnabled
        {
            get { return termValidityIsEnabled; }
            set { Set(() => TermValidityIsEnabled, ref termValidityIsEnabled, value); }
        }

        /// <summary>
        /// SetContract sets this to "VWAP" for contracts whose BIOInd and FlrOTCIndCd are both "1",
        /// and to "最新" for every other contract.
        /// </summary>
        private string vWapOrLastContent = "最新";
        /// <summary>
        /// 最新取C005的WAP，让C470显示choose立即行情取
        /// </summary>
        public string VWapOrLastContent
        {
            get { return vWapOrLastContent; }
            set { Set(() => VWapOrLastContent, ref vWapOrLastContent, value); }
        }

        private ICommand priceTypeStatusCommand;
        /// <summary>
        /// 交易价格状态切换命令
        /// </summary>
        public ICommand PriceTypeStatusCommand
        {
            get
            {
                // Created lazily on first read and then cached, so the binding always sees the
                // same instance. The CanExecute delegate lets SetPriceTypeStatusCode suppress it
                // while the code is assigned programmatically.
                return priceTypeStatusCommand ?? (priceTypeStatusCommand = new RelayCommand<object>(OnPriceTypeStatusAction, CanPriceTypeStatusCodeExecute));
            }
        }

        private ICommand priceManualChangeCommand;
        /// <summary>
        /// 手工价格修改命令
        /// </summary>
        public ICommand PriceManualChangeCommand
        {
            get
            {
                // This command has no CanExecute guard, so every change object the view sends
                // reaches the derived OnPriceManualChangeAction.
                return priceManualChangeCommand ?? (priceManualChangeCommand = new RelayCommand<TextManualChangeModel>(OnPriceManualChangeAction));
            }
        }

        private ICommand tradeHandsManualChangeCommand;
        /// <summary>
        /// 手数手工修改命令
        /// </summary>
        public ICommand TradeHandsManualChangeCommand
        {
            get
            {
                return tradeHandsManualChangeCommand ?? (tradeHandsManualChangeCommand = new RelayCommand<TextManualChangeModel>(OnTradeHandsManualChangeAction));
            }
        }

        private ICommand tradeVolumeCodeChangeCommand;
        /// <summary>
        /// 交易量状态码切换命令
        /// </summary>
        public ICommand TradeVolumeCodeChangeCommand
        {
            get
            {
                // Guarded by canTradeVolumeCodeExecute, so SetTradeVolumeStatusCode can change the
                // code without recomputing the lot count.
                return tradeVolumeCodeChangeCommand ?? (tradeVolumeCodeChangeCommand = new RelayCommand(OnTradeVolumeStatusChangeAction, CanTradeVolumeCodeExecute));
            }
        }

        private ICommand toleranceTextChangeCommand;
        /// <summary>
        /// 容忍值变更命令
        /// </summary>
        public ICommand ToleranceTextChangeCommand
        {
            get
            {
                // Guarded by canToleranceTextExecute, so SetToleranceText can replace the text,
                // for example with "- -", without re-running the tolerance price calculation.
                return toleranceTextChangeCommand ?? (toleranceTextChangeCommand = new RelayCommand(OnToleranceTextChangeAction, CanToleranceTextChangeExecute));
            }
        }

        private ICommand rvsClPstTpCdChangeCommand;
        /// <summary>
        /// 反平方式切换命令
        /// </summary>
        public ICommand RvsClPstTpCdChangeCommand
        {
            get
            {
                // Unguarded. OnRvsClPstTpCdChangeAction itself checks isStartJump and the current
                // flag before it acts.
                return rvsClPstTpCdChangeCommand ?? (rvsClPstTpCdChangeCommand = new RelayCommand(OnRvsClPstTpCdChangeAction));
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 重置定价日是否可用
        /// </summary>
        protected void ReSetPricingDateIsEnabled()
        {
            // For contracts whose BIOInd and FlrOTCIndCd are both "1", the pricing date is always
            // disabled here. Every other contract enables it only when OffsetFlagBool is true,
            // which SetOffsetFlagContent shows as opening.
            if (Contract?.BIOInd == "1")//SGE00260 面议
            {
                if (Contract?.FlrOTCIndCd == "1")//LME 5月2日 15:15 讨论结果 定价日永久禁用
                {
                    PricingDateIsEnabled = false;
                    return;
                }
            }
            PricingDateIsEnabled = OffsetFlagBool;
        }

        /// <summary>
        /// 设置定价日结束日期
        /// </summary>
        protected void SetMaxPricingEndDate()
        {
            // Example: if the date 363 days out is a Sunday, it moves back two days to the Friday;
            // a Saturday moves back one day. After one call the date is never on a weekend, so
            // repeated calls leave it unchanged.
            if (maxPricingEndDate.DayOfWeek == DayOfWeek.Sunday)
            {
                maxPricingEndDate = maxPricingEndDate.AddDays(-2);
            }
            else if (maxPricingEndDate.DayOfWeek == DayOfWeek.Saturday)
            {
                maxPricingEndDate = maxPricingEndDate.AddDays(-1);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected void InitDataSource()
        {
            //设置定价结束日期
            SetMaxPricingEndDate();
            // A new quote model is created before the lists are loaded, so this block starts with
            // no market data. Its setter notifies the binding of the replacement.
            FiveStage = new FiveStageViewModel();
            // Taken from the shared cache. TradeParamCache_OnContractParamChange later replaces
            // this list whenever the cache reports new contract parameters.
            ParamSetList = TradeParamCache.Instance.ContractParams;
            InitVarietyListDataSource();//初始化合约数据
            InitPriceTypeDataSource(); //初始化交易状态数据
            InitDealTypeDataSource(); //初始化价格类型
            ConditonBtnVisibility = Visibility.Collapsed; //多档行情
            TradeStyle = "欧式远期";
            DealType = "限当日";
            QuotationSettlementUnit = "CNY - CNY";
        }

        /// <summary>
        /// 初始化默认值
        /// </summary>
        protected void InitDefaultData(bool directionBool = false, bool offsetFlagBool = true, bool rvsClPstTpCdBool = true)
        {
            // The price mode is set to "01" through the guarded setter, so the price-type command
            // does not run. The tolerance is made read-only, hidden and shown as "- -" until
            // over-price mode is chosen.
            DefaultPrice = 0;
            DirectionBool = directionBool;
            OffsetFlagBool = offsetFlagBool;
            RvsClPstModTpCdBool = true;
            ManualPriceVisibility = Visibility.Collapsed;
            IsPriceManualChanged = false;
            SetPriceTypeStatusCode("01");
            Price = "";
            ToleranceValueIsReadOnly = true;
            ToleranceValueVisibility = Visibility.Collapsed;
            SetToleranceText("- -");
            RvsClPstTpCdBool = rvsClPstTpCdBool;
            // The labels are derived from the flags just set, so the button text and offset labels
            // match the arguments passed in.
            RvsClPstTpValue = rvsClPstTpCdBool ? "持仓反平" : "指定反平";
            DirectionValue = DirectionBool ? "买入" : "卖出";
            SetOffsetFlagContent(offsetFlagBool);//修改确认按钮显示文本
            SetNormalSubmitBtnContent(directionBool, offsetFlagBool);//修改买入开仓按钮文字
            TradeVolumeStatusEnabled = true;
            PricingDateIsEnabled = directionBool;
            TradeHands = "1";
            // Price was cleared above, so the summary reads "1手@" until a price is filled in.
            HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);
        }

        /// <summary>
        /// 初始化品种合约数据源
        /// </summary>
        private void InitVarietyListDataSource()
        {
            List<TreeSelectItem> list = new List<TreeSelectItem>();

            // Builds one top-level tree item for each cached node; LoadChildItem then attaches all
            // of its descendants. IsSelected is set explicitly only on top-level items.
            foreach (ChildNodeItem node in NodeItemCache.Instance.GetNodeItem())
            {
                TreeSelectItem item = new TreeSelectItem(0);
                item.Text = node.CodeName;
                item.Value = node.CodeId;
                item.IsSelected = false;
                item = LoadChildItem(node, item);
                list.Add(item);
            }
            VarietyDataSource = new ObservableCollection<TreeSelectItem>(list);
        }

        /// <summary>
        /// 加载树形结构
        /// </summary>
        /// <param name="cp"></param>
        private TreeSelectItem LoadChildItem(ChildNodeItem cp, TreeSelectItem tp)
        {
            // Works depth first: each child receives its own subtree before it is added to tp, so
            // tp always gets complete branches. A null ChildNodes ends the recursion at that node,
            // and the returned item is the same tp that was passed in.
            if (cp.ChildNodes != null)
            {
                foreach (ChildNodeItem childNode in cp.ChildNodes)
                {
                    TreeSelectItem item = new TreeSelectItem(0);
                    item.Text = childNode.CodeName;
                    item.Value = childNode.CodeId;
                    LoadChildItem(childNode, item);
                    tp.AddChild(item);
                }
            }
            return tp;
        }

        /// <summary>
        /// 初始化交易状态数据源
        /// </summary>
        private void InitPriceTypeDataSource()
        {
            // Codes 01 to 04 are the price modes used across this class: opposite side, queue,
            // over-price with tolerance, and latest. SetContract rebuilds this list for each
            // contract and relabels 04 as VWAP where BIOInd and FlrOTCIndCd are both "1".
            PriceTypeDataSource = new ObservableCollection<Param>
                {
                    new Param { ParmNm = "对手", ParmEngNm = "E", ParVal = "01", SeqNo = "01"},
                    new Param { ParmNm = "排队", ParmEngNm = "E", ParVal = "02", SeqNo = "02"},
                    new Param { ParmNm = "超价", ParmEngNm = "E", ParVal = "03", SeqNo = "03"},
                    new Param { ParmNm = "最新", ParmEngNm = "E", ParVal = "04", SeqNo = "04"}
                };
        }

        /// <summary>
        /// 初始化价格类型数据源
        /// </summary>
        private void InitDealTypeDataSource()
        {
            // Three deal types coded 01 to 03. InitDataSource then sets DealType to the "限当日"
            // label rather than to a code.
            DealTypeDataSource = new ObservableCollection<Param>
                {
                    new Param { ParmNm = "有效期", ParmEngNm = "E", ParVal = "01", SeqNo = "01"},
                    new Param { ParmNm = "限当日", ParmEngNm = "E", ParVal = "02", SeqNo = "02"},
                    new Param { ParmNm = "成交前", ParmEngNm = "E", ParVal = "03", SeqNo = "03"}
                };
        }

        /// <summary>
        /// 合约参数发生变化时事件
        /// </summary>
        protected void TradeParamCache_OnContractParamChange(List<ParamSetModel> ContractParamList)
        {
            // Handler for the cache's OnContractParamChange event, which Dispose detaches. It
            // picks the parameter set whose VarietyCode equals the current contract's
            // CmdtyARVrtyID. If the list is null or nothing matches, no other state changes.
            ParamSetList = ContractParamList;
            if (ParamSetList != null)
            {
                try
                {
                    // If Contract is null, the predicate throws inside Find. The catch below logs
                    // that at info level, and nothing is applied.
                    ParamSet = ParamSetList.Find(delegate (ParamSetModel p)
                    {
                        return p.VarietyCode == Contract.CmdtyARVrtyID;
                    });

                    if (ParamSet != null)
                    {
                        // Re-reads the shared confirm option, then applies the default lot count
                        // and recomputes the volume with a best-price reset. A reverse-close mode
                        // code of "0" maps to true.
                        isShowConfirmInfo = TradeParamCache.Instance.ParamSetComm.ConfirmOp == "1";
                        TradeHands = ParamSet.DfaltTnum;
                        SetTradeVolume(true);
                        RvsClPstModTpCdBool = ParamSet.RvsClPstModTpCd == "0";
                        string toleranceText = ParamSet.TlrncVal;
                        // In over-price mode the new tolerance is shown, stored and priced at
                        // once, and the block price is rebuilt. In any other mode it is only
                        // stored in ToleranceValue, and SetToleranceStatusAndText displays it when
                        // the user later switches to "03".
                        if (PriceTypeStatusCode == "03")
                        {
                            SetToleranceText(toleranceText);
                            SetToleranceValueAndPrice(toleranceText);
                            SetBlockPrice("03");
                        }
                        else
                        {
                            ToleranceValue = toleranceText;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Info($"获取合约相关参数设置:{ex.ToString()}");
                }
            }
        }

        /// <summary>
        /// 手数手工修改时事件
        /// </summary>
        /// <param name="tradeHandsManualChangeInfo"></param>
        private void OnTradeHandsManualChangeAction(TextManualChangeModel tradeHandsManualChangeInfo)
        {
            // Ignored unless the change object marks a real manual change. Each such change
            // recomputes the volume and resets the best price.
            if (tradeHandsManualChangeInfo.IsTextManualChanged)
            {
                try
                {
                    SetTradeVolume(true);
                    // On the first manual change the quick-pick volume code is cleared through the
                    // guarded setter, so OnTradeVolumeStatusChangeAction does not overwrite the
                    // typed lots. The maximum-hands request is sent only once per instance,
                    // because isHandFirstRequest is cleared after it.
                    if (tradeHandsManualChangeInfo.IsTextManualFirstChanged)
                    {
                        SetTradeVolumeStatusCode(null);
                        if (isHandFirstRequest)
                        {
                            RequestCanTradeMaxHands(OffsetFlagBool);
                            isHandFirstRequest = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }

        /// <summary>
        /// 选择指定反平时跳转成交查询
        /// </summary>
        private void OnRvsClPstTpCdChangeAction()
        {
            // Acts only when jumping is enabled and the user has just chosen specified reverse
            // close (RvsClPstTpCdBool false). A panel message carrying the direction, contract and
            // hands opens the transaction query. The flag is then set back to true, so the form
            // itself stays on position-based reverse close.
            if (isStartJump && !RvsClPstTpCdBool)
            {
                OrderParameter orderParameter = new OrderParameter();
                orderParameter.DirectionBool = DirectionBool.ToString();
                orderParameter.Contract = Contract;
                orderParameter.Hands = TradeHands;
                PanelMsgDefinition panelMsg = new PanelMsgDefinition
                {
                    FlowType = FlowType.CmdtyTransactionQuery,
                    ChnNm = "成交查询",
                    EngNm = "CmdtyTransactionQuery",
                    OriginalData = orderParameter
                };
                Messenger.Default.Send(panelMsg, ApplicationContext.Instance.PanelMsgToken);
                RvsClPstTpCdBool = true;
            }
        }

        #endregion

        #region 校验相关方法

        /// <summary>
        /// 设置校验规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Four named rule sets. In each rule, the When condition is true when the value is
            // invalid, and the message is then reported. Callers choose a set by name through
            // Validate, as OnPriceTypeStatusAction does with the reset set.
            RuleSet(normalOrderRuleSetName, () =>
            {
                RuleFor(() => ToleranceValueText)
                .When(() => !ValidToleranceValue(ToleranceValueText)).WithMessge("不正确的容忍值");
                RuleFor(() => PricingDate)
                .When(() => !ValidPricingDateDayOfWeek(PricingDate, true))
                .WithMessge("定价日不能为周六周日");//是否符合星期规则
                // The after-afternoon check on today's pricing date is only in the normal set; the
                // default set checks weekdays, price and hands instead.
                RuleFor(() => PricingDate)
                .When(() => ValidPricingDateNextDay(PricingDate))
                .WithMessge("下午3点后定价日不能选择当天");
                RuleFor(() => TermValidityDate)
                .When(() => !ValidPricingDateDayOfWeek(TermValidityDate, false))
                .WithMessge("有效期不能为周日");
            });
            // defaultRuleSetName comes from the base class. Most price rules apply only to manual
            // entry (empty PriceTypeStatusCode); the tick-divisibility rule relies on
            // ValidMinPrcChangeValue to skip a mode price that is still empty.
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => Price)
                    .When(() => string.IsNullOrEmpty(PriceTypeStatusCode) && string.IsNullOrEmpty(Price))
                    .WithMessge("手工价不能为空");
                RuleFor(() => Price)
                    .When(() => !ValidMinPrcChangeValue())
                    .WithMessageAction(() => { return string.Format("不能被tick数整除数"); });
                RuleFor(() => Price)
                    .When(() => string.IsNullOrEmpty(PriceTypeStatusCode) && !string.IsNullOrEmpty(Price) && !ValidPrcIn(Price))
                    .WithMessge("价格不能超过涨跌停");
                RuleFor(() => Price)
                    .When(() => string.IsNullOrEmpty(PriceTypeStatusCode) && !string.IsNullOrEmpty(Price) && !ValidPrcPoint())
                    .WithMessge("手工报价可输入位数与展示位数保持一致");
                RuleFor(() => PricingDate)
                    .When(() => !ValidPricingDateDayOfWeek(PricingDate, true))
                    .WithMessge("定价日不能为周六周日");//是否符合星期规则
                RuleFor(() => TermValidityDate)
                    .When(() => !ValidPricingDateDayOfWeek(TermValidityDate, false))
                    .WithMessge("有效期不能为周日");
                // Hands are rejected only when empty or exactly "0". Text such as "00" passes this
                // rule.
                RuleFor(() => TradeHands)
                    .When(() => string.IsNullOrEmpty(TradeHands) || TradeHands == "0")
                    .WithMessge("交易手数不能为0或为空");
            });
            RuleSet(resetPriceRuleSetName, () =>
            {
                // The condition is always true and the message is empty. OnPriceTypeStatusAction
                // validates this set on every price-mode switch.
                RuleFor(() => Price)
                        .When(() => true)
                        .WithMessge("");
            });
            RuleSet(manualPriceRuleSetName, () =>
            {
                // Checks only the limit band. ValidPrcIn passes any price while a price mode is
                // set.
                RuleFor(() => Price)
                   .When(() => !ValidPrcIn(Price))
                   .WithMessge("价格不在涨跌停范围内");
            });
        }

        /// <summary>
        /// 校验价格是否在涨跌停范围内
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        protected bool ValidPrcIn(string price)
        {
            bool bln = false;
            // Only manual prices are checked, and only when both limits are non-zero. A zero in
            // either limit counts as no limits known, so the price passes. Example: with limits
            // 105 and 95, prices 95, 100 and 105 pass and 106 fails.
            if (string.IsNullOrEmpty(PriceTypeStatusCode))
            {
                if (FiveStage != null && FiveStage.RaiseLmtVal != 0 && FiveStage.DownLmtVal != 0)
                {
                    decimal priceValid = CommonHelper.GetDecimalNumber(price);
                    bool compareRaise = FiveStage.RaiseLmtVal >= priceValid;
                    bool compareDown = FiveStage.DownLmtVal <= priceValid;
                    bln = compareRaise && compareDown;
                }
                else
                {
                    bln = true;
                }
            }
            else
            {
                bln = true;
            }
            return bln;
        }

        /// <summary>
        /// 校验交易不能大于可交易量
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidHandsOver(string orderHands)
        {
            bool bln = true;
            var numberAfterChange = CommonHelper.GetDecimalNumber(orderHands);  //交易改变后手数
            return bln;
        }


        /// <summary>
        /// 校验价格合法性
        /// </summary>
        /// <returns></returns>
        protected bool ValidMinPrcChangeValue()
        {
            // When a price mode is set and no price exists yet, the check passes. Otherwise
            // CommonHelper.ValidPositiveNumberDivisible judges Price against MinPrcChangeUnit,
            // which is the divisibility the default rule's message refers to.
            if (!string.IsNullOrEmpty(PriceTypeStatusCode) && string.IsNullOrEmpty(Price))
            {
                return true;
            }
            return CommonHelper.ValidPositiveNumberDivisible(MinPrcChangeUnit, Price);
        }

        /// <summary>
        /// 手工报价可输入位数与展示位数保持一致
        /// </summary>
        protected bool ValidPrcPoint()
        {
            // Manual prices may not carry more decimal places than the tick, compared on the text
            // of each. Example with tick 0.5: "12.5" and "12" pass, "12.25" fails. With tick 1,
            // "12.5" fails. The decimal's ToString keeps the scale it was parsed with, so a tick
            // read from "0.50" allows two places.
            if (string.IsNullOrEmpty(PriceTypeStatusCode))
            {
                // Split is called on Price directly; the default rule that uses this check first
                // makes sure Price is not empty.
                string[] priceArray = Price.Split('.');
                string[] tinkPrcArray = MinPrcChangeUnit.ToString().Split('.');
                var priceHasPoint = Price.Contains('.');
                var tinkPrcHasPoint = MinPrcChangeUnit.ToString().Contains('.');
                if (priceHasPoint == tinkPrcHasPoint)
                {
                    if (priceHasPoint)
                    {
                        if (priceArray[1].Length <= tinkPrcArray[1].Length)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    if (!priceHasPoint && tinkPrcHasPoint)
                    {
                        return true;
                    }
                    else if (priceHasPoint && !tinkPrcHasPoint)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 校验容忍值
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private bool ValidToleranceValue(string number)
        {
            // A read-only tolerance, which means any mode other than over-price, always passes.
            // Otherwise values above 99 fail, for example "120", and CommonHelper.ValidNum decides
            // everything else.
            if (ToleranceValueIsReadOnly)
            {
                return true;
            }
            if (CommonHelper.GetDecimalNumber(number) > 99)
            {
                return false;
            }
            return CommonHelper.ValidNum(number);
        }

        /// <summary>
        /// 校验定价日与当前时间
        /// 远期：只要选择的日期在起始日与今天之间就返回true 远期交易日在1到363天之间
        /// </summary>
        /// <returns></returns>
        private bool ValidPricingDate()
        {
            if (!OffsetFlagBool)//开仓状态才验证
            {
                return true;
            }
            else
            {
                if (PricingDate.Value.DayOfWeek == DayOfWeek.Sunday || PricingDate.Value.DayOfWeek == DayOfWeek.Saturday)
                {
                    return false;
                }
                return CommonHelper.ValidDateInArea(System.DateTime.Now, ContractLastDealDate, PricingDate);
            }
        }

        /// <summary>
        /// A null date passes. Pricing dates reject both Saturday and Sunday, while validity dates
        /// reject only Sunday.
        /// </summary>
        private bool ValidPricingDateDayOfWeek(DateTime? dt, bool isPricingDate)
        {
            bool valid = true;
            if (dt.HasValue)
            {
                if (isPricingDate)
                {
                    if (dt.Value.DayOfWeek == DayOfWeek.Sunday || dt.Value.DayOfWeek == DayOfWeek.Saturday)
                    {
                        valid = false;
                    }
                }
                else
                {
                    if (dt.Value.DayOfWeek == DayOfWeek.Sunday)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        private bool ValidPricingDateNextDay(DateTime? dt)
        {
            // Returns true for an invalid date. Hour > 15 holds from 16:00 onward. At that time a
            // date-only value for today (midnight) or any earlier date compares as not later than
            // now and is flagged; tomorrow passes.
            if (DateTime.Now.Hour > 15)
            {
                if (dt.HasValue)
                {
                    if (dt.Value <= DateTime.Now)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 请求行情及关闭订阅

        /// <summary>
        /// 开始订阅
        /// </summary>
        /// <param name="futrsExgARID"></param>
        /// <param name="minPrcChangeUnit"></param>
        /// <param name="init3M"></param>
        protected void SubscribeMarketMsg(string futrsExgARID, decimal minPrcChangeUnit, bool init3M)
        {
            // The quote model is reset on the calling thread with the current lots, exchange id
            // and tick before the background subscribe starts. For example, lots "1" become 1.
            FiveStage.InitMarketData((int)CommonHelper.GetDecimalNumber(TradeHands), futrsExgARID, minPrcChangeUnit);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Reset so that the first quote processed after subscribing triggers
                    // RequestCanTradeMaxHands in the loop.
                    IsFirstMarketMsgRequestC470 = true;
                    // Always subscribes to the stream with arguments "1", "1", "1" and an empty
                    // date, which is the one UnSubscribeMarketMsg(string) cancels. When init3M is
                    // false and a pricing date is set, it also subscribes to the contract-specific
                    // stream keyed by the date as yyyyMMdd.
                    marketHelper.SubscribeMarket(futrsExgARID, "1", "1", "1", "");
                    if (marketHelper.SubscribeMsgHandler != null)
                        marketHelper.SubscribeMsgHandler.OnMsg += SubscribeMsgHandler_OnMsg;
                    if (!init3M)
                    {
                        if (PricingDate != null)
                        {
                            marketHelper.SubscribeMarket(futrsExgARID, Contract.BIOInd, Contract.FlrOTCIndCd, Contract.WthrStd3MARInd, PricingDate.Value.ToString("yyyyMMdd"));
                            curContractInfo = Contract;
                            if (marketHelper.SubscribeMsgHandler != null)
                                marketHelper.SubscribeMsgHandler.OnMsg += SubscribeMsgHandler_OnMsg;
                        }
                    }
                    // The subscribed exchange id is recorded last. Dispose cancels subscriptions
                    // only when this is non-empty.
                    currentContactFutrsExgARID = futrsExgARID;
                    curContractInfo = Contract;
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            });
        }

        /// <summary>
        /// 开始订阅
        /// </summary>
        /// <param name="futrsExgARID"></param>
        /// <param name="minPrcChangeUnit"></param>
        protected void SubscribeMarketMsg(string futrsExgARID, decimal minPrcChangeUnit)
        {
            FiveStage.InitMarketData((int)CommonHelper.GetDecimalNumber(TradeHands), futrsExgARID, minPrcChangeUnit);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    IsFirstMarketMsgRequestC470 = true;
                    // Contracts whose BIOInd and FlrOTCIndCd are both "1" need a pricing date.
                    // Without one, nothing is subscribed and the id is set to empty, so Dispose
                    // skips them. A standard 3M contract (WthrStd3MARInd "1") subscribes with an
                    // empty date, and the others use the pricing date. All other contracts
                    // subscribe by exchange id and BIOInd only.
                    if (Contract?.BIOInd == "1")
                    {
                        if (Contract?.FlrOTCIndCd == "1")
                        {
                            if (PricingDate == null)
                            {
                                curContractInfo = Contract;
                                currentContactFutrsExgARID = "";
                                return;
                            }
                            if (Contract.WthrStd3MARInd == "1")
                            {
                                marketHelper.SubscribeMarket(futrsExgARID, Contract.BIOInd, Contract.FlrOTCIndCd, Contract.WthrStd3MARInd, "");
                            }
                            else
                            {
                                marketHelper.SubscribeMarket(futrsExgARID, Contract.BIOInd, Contract.FlrOTCIndCd, Contract.WthrStd3MARInd, PricingDate.Value.ToString("yyyyMMdd"));
                            }
                        }
                        else
                        {
                            marketHelper.SubscribeMarket(futrsExgARID, Contract.BIOInd);
                        }
                    }
                    else
                    {
                        marketHelper.SubscribeMarket(futrsExgARID, Contract.BIOInd);
                    }
                    // Recorded even on the path that subscribes with no date, so curContractInfo
                    // always names the contract for this exchange id.
                    curContractInfo = Contract;
                    if (marketHelper.SubscribeMsgHandler != null)
                        marketHelper.SubscribeMsgHandler.OnMsg += SubscribeMsgHandler_OnMsg;
                    currentContactFutrsExgARID = futrsExgARID;
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            });
        }

        /// <summary>
        /// 取消订阅非LME标准3M合约
        /// </summary>
        /// <param name="oldContractInfo"></param>
        protected void UnSubscribeMarketMsg(string oldFutrsExgARID, ContractInfo oldContractInfo)
        {
            // The handler is detached before unsubscribing, and the stack is cleared, so quotes
            // already queued for the old contract are never processed after a switch. With no
            // handler, nothing is cancelled. Errors are logged and not rethrown.
            if (!string.IsNullOrWhiteSpace(oldFutrsExgARID))
            {
                if (marketHelper.SubscribeMsgHandler != null)
                {
                    marketHelper.SubscribeMsgHandler.OnMsg -= SubscribeMsgHandler_OnMsg;
                    stack.Clear();
                    try
                    {
                        marketHelper.UnSubscribeMarket(oldFutrsExgARID, oldContractInfo.BIOInd);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("期货通取消境内或SP产品订阅报错" + ex);
                    }
                }
            }
        }

        /// <summary>
        /// 取消订阅LME非标准3M合约
        /// </summary>
        /// <param name="oldContractInfo"></param>
        protected void UnSubscribeMarketMsg(string oldFutrsExgARID, ContractInfo oldContractInfo, string pricingDt)
        {
            if (!string.IsNullOrWhiteSpace(oldFutrsExgARID))
            {
                if (marketHelper.SubscribeMsgHandler != null)
                {
                    marketHelper.SubscribeMsgHandler.OnMsg -= SubscribeMsgHandler_OnMsg;
                    stack.Clear();
                    try
                    {
                        // Takes the old contract's indicators and the date string, mirroring the
                        // contract-specific subscription made with a pricing date.
                        marketHelper.UnSubscribeMarket(oldFutrsExgARID, oldContractInfo.BIOInd, oldContractInfo.FlrOTCIndCd, oldContractInfo.WthrStd3MARInd, pricingDt);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("期货通取消LME非标准3M产品订阅报错" + ex);
                    }
                }
            }
        }

        /// <summary>
        /// 取消订阅LME标准3M合约
        /// </summary>
        /// <param name="oldFutrsExgARID"></param>
        protected void UnSubscribeMarketMsg(string oldFutrsExgARID)
        {
            if (!string.IsNullOrWhiteSpace(oldFutrsExgARID))
            {
                if (marketHelper.SubscribeMsgHandler != null)
                {
                    marketHelper.SubscribeMsgHandler.OnMsg -= SubscribeMsgHandler_OnMsg;
                    stack.Clear();
                    try
                    {
                        // Uses the same fixed arguments as the standard stream in the
                        // three-argument SubscribeMarketMsg.
                        marketHelper.UnSubscribeMarket(oldFutrsExgARID, "1", "1", "1", "");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("期货通取消LME标准3M订阅报错" + ex);
                    }
                }
            }
        }

        #endregion

        private void SubscribeMsgHandler_OnMsg(string msgTraceId, string topic, string data)
        {
            // Runs on the messaging thread. Only non-empty messages that mention the current
            // Contract's FutrsExgARID in the topic or the body are queued. Contract is read on
            // each call, so after a switch, messages for the old id are dropped here.
            if (!string.IsNullOrWhiteSpace(data))
            {
                if (topic.Contains(Contract.FutrsExgARID) || data.Contains(Contract.FutrsExgARID))
                {
                    stack.Push(data);
                    autoResetEvent.Set();
                }
            }
        }

        /// <summary>
        /// 行情数据处理
        /// </summary>
        protected void StartDealMsgDataTask()
        {
            // LongRunning asks for a dedicated thread, because this loop blocks in WaitOne for the
            // block's whole life. It exits when it sees isDisposed at the top of a pass.
            Task.Factory.StartNew(() =>
            {
                while (!isDisposed)
                {
                    if (stack.Count > 0)
                    {
                        try
                        {
                            // Only the newest message is handled; everything queued before it is
                            // discarded.
                            string data = (string)stack.Pop();
                            stack.Clear();
                            // Deserialization runs off the UI thread. A bad message throws, is
                            // logged, and the loop moves on.
                            MarketModel tempTradeMarketData = Newtonsoft.Json.JsonConvert.DeserializeObject<MarketModel>(data);//最新成交价
                            // The UI work is posted without waiting, so the loop can sleep and
                            // continue while the dispatcher applies this quote.
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                // For BIOInd "1" with FlrOTCIndCd "0", the middle price is copied
                                // into the latest price before the quote model uses it, so latest
                                // mode and DefaultPrice follow MDl_Prc.
                                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "0")
                                {
                                    tempTradeMarketData.Ltst_Prc = tempTradeMarketData.MDl_Prc;
                                }
                                FiveStage.DealMsgData(tempTradeMarketData, MinPrcChangeUnit);
                                MarketLmeData = FiveStage.MarketData;
                                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")//LME合约
                                {
                                    if (!IsLmeOffSet)
                                    {
                                        // Without offset, a side is enabled only when the master
                                        // lock is on and that side of the quote is valid. A master
                                        // lock that is off forces both sides false. Example:
                                        // master true and left data invalid gives left false.
                                        BtnLeftLockIsEnabled = !BtnLockIsEnabled ? BtnLockIsEnabled : FiveStage.LMELeftDataVality;
                                        BtnRightLockIsEnabled = !BtnLockIsEnabled ? BtnLockIsEnabled : FiveStage.LMERightDataVality;
                                    }
                                    else
                                    {
                                        // With offset, the side flags follow quote validity alone.
                                        // Submitting is allowed in manual mode, or when the side
                                        // that matches the direction is available: the left side
                                        // when buying, the right side when selling.
                                        BtnLeftLockIsEnabled = FiveStage.LMELeftDataVality;
                                        BtnRightLockIsEnabled = FiveStage.LMERightDataVality;
                                        if (DirectionBool)
                                        {
                                            BtnSubmitEnabled = (string.IsNullOrEmpty(PriceTypeStatusCode) || BtnLeftLockIsEnabled);
                                        }
                                        else
                                        {
                                            BtnSubmitEnabled = (string.IsNullOrEmpty(PriceTypeStatusCode) || BtnRightLockIsEnabled);
                                        }
                                    }
                                }
                                // DefaultPrice changes only when the latest price converts to a
                                // number; otherwise it keeps the previous value.
                                decimal? num = (FiveStage.MarketData?.Ltst_Prc).ToNullableDecimal();
                                if (num != null)
                                {
                                    DefaultPrice = (decimal)num;
                                }
                                // In any price mode, every quote recomputes the block price. In
                                // manual mode the typed price is left alone.
                                if (!string.IsNullOrEmpty(PriceTypeStatusCode))
                                {
                                    SetBlockPrice(PriceTypeStatusCode);
                                }
                                // After the first quote since subscribing, the maximum tradable
                                // hands is requested once. SubscribeMarketMsg sets this flag
                                // again, and GetTradeMaxVolume clears it.
                                if (IsFirstMarketMsgRequestC470)
                                {
                                    RequestCanTradeMaxHands(OffsetFlagBool);
                                    IsFirstMarketMsgRequestC470 = false;
                                }
                            });

                            // Handles at most one quote per 200 ms. The continue skips WaitOne, so
                            // quotes pushed during the sleep are handled on the next pass even if
                            // their signal was already consumed.
                            Thread.Sleep(200);
                            continue;
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error(ex);
                            continue;
                        }
                    }
                    // The stack is empty, so the loop blocks until a push or a shutdown signals
                    // the event.
                    autoResetEvent.WaitOne();
                }
            }, TaskCreationOptions.LongRunning);
        }

        #region 客户端逻辑相关
        /// <summary>
        /// 设置场内远期交易数据
        /// </summary>
        /// <param name="contract"></param>
        /// <param name="isDeepClone"></param>
        protected void SetContract(ContractInfo contract, bool isDeepClone = false)
        {
            // The contract-change command is disabled while the new contract and lists are
            // applied, and enabled again at the end.
            canContractChangeCmdExecute = false;
            //更换合约
            if (isDeepClone)
            {
                // With isDeepClone true, the result of contract.DeepClone() is stored instead of
                // the passed object.
                Contract = contract.DeepClone();
            }
            else
            {
                Contract = contract;
            }
            // Outside offset mode, both sides are reset to the master lock, so a side disabled by
            // the previous contract's quotes becomes usable again until new quotes arrive.
            if (!IsLmeOffSet)
            {
                BtnLeftLockIsEnabled = BtnLockIsEnabled;
                BtnRightLockIsEnabled = BtnLockIsEnabled;
            }
            // The list is rebuilt for every contract. The only difference between the branches is
            // the label of code 04 and VWapOrLastContent.
            if (Contract?.BIOInd == "1")//SGE00260 面议
            {
                if (Contract?.FlrOTCIndCd == "1")//LME
                {
                    VWapOrLastContent = "VWAP";
                    PriceTypeDataSource = new ObservableCollection<Param>
                        {
                            new Param { ParmNm = "对手", ParmEngNm = "E", ParVal = "01", SeqNo = "01"},
                            new Param { ParmNm = "排队", ParmEngNm = "E", ParVal = "02", SeqNo = "02"},
                            new Param { ParmNm = "超价", ParmEngNm = "E", ParVal = "03", SeqNo = "03"},
                            new Param { ParmNm = "VWAP", ParmEngNm = "E", ParVal = "04", SeqNo = "04"}
                        };
                }
                else
                {
                    VWapOrLastContent = "最新";
                    PriceTypeDataSource = new ObservableCollection<Param>
                        {
                            new Param { ParmNm = "对手", ParmEngNm = "E", ParVal = "01", SeqNo = "01"},
                            new Param { ParmNm = "排队", ParmEngNm = "E", ParVal = "02", SeqNo = "02"},
                            new Param { ParmNm = "超价", ParmEngNm = "E", ParVal = "03", SeqNo = "03"},
                            new Param { ParmNm = "最新", ParmEngNm = "E", ParVal = "04", SeqNo = "04"}
                        };
                }
            }
            else
            {
                VWapOrLastContent = "最新";
                PriceTypeDataSource = new ObservableCollection<Param>
                    {
                        new Param { ParmNm = "对手", ParmEngNm = "E", ParVal = "01", SeqNo = "01"},
                        new Param { ParmNm = "排队", ParmEngNm = "E", ParVal = "02", SeqNo = "02"},
                        new Param { ParmNm = "超价", ParmEngNm = "E", ParVal = "03", SeqNo = "03"},
                        new Param { ParmNm = "最新", ParmEngNm = "E", ParVal = "04", SeqNo = "04"}
                    };
            }

            // Raised only after the contract and price lists are in place, so a listener sizing
            // the control sees the new contract.
            SetUCtrlHeightBySetContract?.Invoke(GuidId);
            canContractChangeCmdExecute = true;
        }
        /// <summary>
        /// 设置合约中的信息
        /// </summary>
        public void SeCtrlHeightBySetContract()
        {
            SetUCtrlHeightBySetContract?.Invoke(GuidId);
        }
        /// <summary>
        /// 容忍值变更时事件是否可用
        /// </summary>
        /// <returns></returns>
        private bool CanToleranceTextChangeExecute()
        {
            return canToleranceTextExecute;
        }

        /// <summary>
        /// 容忍值变更转换时间
        /// </summary>
        private void OnToleranceTextChangeAction()
        {
            // A user edit stores the tolerance and recomputes TolerancePrice. The block price is
            // refreshed only in over-price mode "03".
            SetToleranceValueAndPrice(ToleranceValueText);
            if (PriceTypeStatusCode == "03")
            {
                SetBlockPrice("03");
            }
        }

        /// <summary>
        /// 设置容忍值
        /// </summary>
        /// <param name="toleranceText"></param>
        protected void SetToleranceText(string toleranceText)
        {
            // Guarded write: the tolerance command cannot execute while the text is replaced from
            // code.
            canToleranceTextExecute = false;
            ToleranceValueText = toleranceText;
            canToleranceTextExecute = true;
        }





        /// <summary>
        /// 交易量状态码改变时是否可用
        /// </summary>
        /// <returns></returns>
        private bool CanTradeVolumeCodeExecute()
        {
            return canTradeVolumeCodeExecute;
        }


        /// <summary>
        /// 可交易价格类型状态是否可用
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanPriceTypeStatusCodeExecute(object obj)
        {
            return canPriceTypeStatusExecute;
        }

        /// <summary>
        /// 设置交易状态码
        /// </summary>
        /// <param name="code"></param>
        protected void SetPriceTypeStatusCode(string code = null)
        {
            // Guarded write: the price-type command cannot execute while the mode is set from
            // code, for example "01" in InitDefaultData.
            canPriceTypeStatusExecute = false;
            PriceTypeStatusCode = code;
            canPriceTypeStatusExecute = true;
        }
        /// <summary>
        /// 交易状态改变时事件
        /// </summary>
        /// <param name="control"></param>
        protected virtual void OnPriceTypeStatusAction(object control)
        {
            // On a mode switch, the manual flag is cleared, the reset rule set is validated, the
            // tolerance display is swapped for the new mode and the tolerance price is recomputed.
            // Focus then moves to the passed control when it is a WPF Control; the is check
            // already rejects null.
            IsPriceManualChanged = false;
            Validate(resetPriceRuleSetName);
            SetToleranceStatusAndText(PriceTypeStatusCode);
            SetToleranceValueAndPrice(ToleranceValueText);
            if (control != null && control is Control)
            {
                (control as Control).Focus();
            }
            //超价时不能切交易量状态按钮
            if (PriceTypeStatusCode == "03")
            {
                // Over-price disables the volume quick-pick and clears its code through the
                // guarded setter, so the hands stay as entered.
                TradeVolumeStatusEnabled = false;
                SetTradeVolumeStatusCode(null); //切换交易类型将交易量状态按钮变为手工输入
            }
            else
            {
                TradeVolumeStatusEnabled = true;
            }
            // Done last, after tolerance and volume state match the new mode, so the derived
            // SetBlockPrice sees consistent values.
            SetBlockPrice(PriceTypeStatusCode);
        }

        /// <summary>
        /// 设置容忍值状态及容忍值文本
        /// </summary>
        /// <param name="priceTypeStatusCode"></param>
        protected void SetToleranceStatusAndText(string priceTypeStatusCode)
        {
            // Entering "03" shows the stored tolerance, or "0" when none or only the placeholder
            // is stored. Leaving it saves the displayed value into ToleranceValue before showing
            // "- -". Example: typing 3, switching to 01 and back to 03 shows 3 again.
            if (priceTypeStatusCode == "03")
            {
                ToleranceValueIsReadOnly = false;
                ToleranceValueVisibility = Visibility.Visible;
                if (string.IsNullOrEmpty(ToleranceValue) || ToleranceValue == "- -")
                {
                    ToleranceValue = "0";
                }
                SetToleranceText(ToleranceValue);
            }
            else
            {
                ToleranceValueIsReadOnly = true;
                ToleranceValueVisibility = Visibility.Collapsed;
                if (!string.IsNullOrWhiteSpace(ToleranceValueText) && ToleranceValueText != "- -")
                {
                    ToleranceValue = ToleranceValueText;
                }
                SetToleranceText("- -");
            }
        }
        /// <summary>
        /// 设置容忍值和容忍价格
        /// </summary>
        /// <param name="toleranceValueText"></param>
        protected void SetToleranceValueAndPrice(string toleranceValueText)
        {
            // Applies only while editable. The check uses the argument, and the stored value is
            // read from ToleranceValueText; callers pass that same text. Example: "5" is stored,
            // while "150" or text that converts to null stores "0". TolerancePrice is then
            // recomputed.
            if (!ToleranceValueIsReadOnly)
            {
                var raw = toleranceValueText.ToNullableDecimal();
                if (raw != null && raw <= 99/*容忍值在99以内*/)
                {
                    ToleranceValue = ToleranceValueText;
                }
                else
                {
                    ToleranceValue = "0";
                }
                SetTolerancePrice();
            }
        }


        /// <summary>
        /// 重置合约单位
        /// </summary>
        /// <param name="contract"></param>
        protected void ChangeContractUnit(ContractInfo contract)
        {
            // int.Parse and decimal.Parse throw on null or non-numeric text, so the contract's
            // MinTxnWght and MinPrcChgUt must hold numbers. minWghtUnit then feeds SetTradeVolume,
            // and MinPrcChangeUnit feeds the tick checks and the tolerance price.
            minWghtUnit = int.Parse(contract?.MinTxnWght);
            MinPrcChangeUnit = decimal.Parse(contract?.MinPrcChgUt);
            WightUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.WghtUnCd, contract?.WghtUnCd);//吨
            if (contract?.BIOInd == "1")
            {
                // PrcUnCd holds unit codes separated by ';'. The first code's name is used unless
                // it is a yuan unit (contains 元 but neither 美元 nor 欧元), in which case the second
                // code's name is used; arr[1] must then exist.
                string[] arr = contract?.PrcUnCd.Split(';');
                ContractUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", arr[0]);
                if (ContractUnit.Contains("元") && !ContractUnit.Contains("美元") && !ContractUnit.Contains("欧元"))
                {
                    ContractUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", arr[1]);
                }
                MinPriceUnit = "最小变动价位" + MinPrcChangeUnit + ContractUnit;//最小变动价位
            }
            else
            {
                // For other contracts the unit is yuan per weight unit; for example, a weight unit
                // named 吨 gives "元/吨".
                ContractUnit = "元/" + WightUnit;
                MinPriceUnit = string.Format("最小变动价位 {0}{1}/{2}", MinPrcChangeUnit, "元", WightUnit);//最小变动价位
            }
        }

        /// <summary>
        /// 根据盘口价格计算滴点数
        /// </summary>
        protected virtual void SetTolerancePrice()
        {
            // Example: tolerance "3" with tick 0.5 gives 1.5, shown as "+1.5" when buying and
            // "-1.5" when selling. Only the display text changes here.
            decimal price = CommonHelper.GetDecimalNumber(ToleranceValue) * MinPrcChangeUnit;
            string addSub = DirectionBool ? "+" : "-";
            TolerancePrice = addSub + price; //计算上下定点价格
        }


        /// <summary>
        /// 设置交易量状态码
        /// </summary>
        /// <param name="statusCode"></param>
        protected void SetTradeVolumeStatusCode(string statusCode = null)
        {
            canTradeVolumeCodeExecute = false;
            TradeVolumeStatusCode = statusCode;
            canTradeVolumeCodeExecute = true;
        }

        /// <summary>
        /// 交易量状态码改变时事件
        /// </summary>
        private void OnTradeVolumeStatusChangeAction()
        {
            IsHandsManualChanged = false;
            string hands = null;
            // Quick-pick shares of CanTradeMaxHands use integer division. Example with 10: code 11
            // gives "10", 12 gives "5" and 13 gives "3". Any other code leaves hands null.
            if (TradeVolumeStatusCode == "11")
            {
                hands = CanTradeMaxHands.ToString();
            }
            else if (TradeVolumeStatusCode == "12")
            {
                hands = (CanTradeMaxHands / 2).ToString();
            }
            else if (TradeVolumeStatusCode == "13")
            {
                hands = (CanTradeMaxHands / 3).ToString();
            }
            // When the new text differs, TradeHands is replaced and the volume recomputed. A null
            // hands reaches SetTradeVolume's empty branch, which stores "".
            if (hands != TradeHands)
            {
                TradeHands = hands; //任然会出发TradeHands的值变化事件
                SetTradeVolume(true);
            }
        }

        /// <summary>
        /// 设置交易量
        /// </summary>
        protected virtual void SetTradeVolume(bool isResetBestPrice)
        {
            // Accepts lot text of up to six characters. Example: "3" with minWghtUnit 1000 gives
            // TradeVolume 3000 and OrderVolume 3. Both factors are cast to long before
            // multiplying, so the product cannot overflow int. The cast to int truncates any
            // fraction GetDecimalNumber returns.
            if (!string.IsNullOrEmpty(TradeHands) && TradeHands.Length < 7)
            {
                int num = (int)CommonHelper.GetDecimalNumber(TradeHands);
                TradeVolume = (long)num * (long)minWghtUnit; //设置TradeVolume

                // The order volume uses the same lot count parsed by GetDecimalNumber above.
                FiveStage.OrderVolume = num;
            }
            else
            {
                // Empty text, or text of seven or more characters, zeroes both volumes and clears
                // TradeHands.
                TradeVolume = 0;
                FiveStage.OrderVolume = 0;
                TradeHands = "";
            }

            if (isResetBestPrice)
            {
                // The quote model's best price is reset only when the caller asks for it.
                FiveStage.ResetBestPrice();
            }

            // The summary uses SubmitPrice, so it shows the typed price in manual mode and the
            // current best price otherwise.
            HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);
        }

        /// <summary>
        /// 设置买入/卖出，开仓/平仓按钮克重属性
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="offsetFlag"></param>
        protected void SetNormalSubmitBtnContent(bool direction, bool offsetFlag)
        {
            string trade = direction ? "买入" : "卖出";
            string offset = offsetFlag ? "开仓" : "平仓";
            string submitBtnContent = string.Format("{0}{1}", trade, offset);
            if (submitBtnContent != ButtonText)
            {
                ButtonText = submitBtnContent;
            }
        }




        /// <summary>
        /// 设置开仓|平仓属性
        /// </summary>
        protected virtual void SetOffsetFlagContent(bool offsetFlag)
        {
            // Opening hides the price-type selector and shows "可交易"; closing shows the selector
            // and "可反平", with matching offset labels.
            if (offsetFlag)
            {
                PriceTypeVisibility = Visibility.Collapsed;
                CanOptionText = "可交易";
                OffsetFlagValue = "开仓";
            }
            else
            {
                PriceTypeVisibility = Visibility.Visible;
                CanOptionText = "可反平";
                OffsetFlagValue = "平仓";
            }
        }

        /// <summary>
        /// 设置日期
        /// </summary>
        /// <param name="isOffset"></param>
        protected void SetPricingDate(bool isOffset)
        {
            if (isOffset)
            {
                // When isOffset is true and BIOInd and FlrOTCIndCd are both "1", the range runs
                // from two days after today to maxPricingEndDate, and the date is fixed to
                // ContractLastDealDate.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    PricingEndDate = maxPricingEndDate;
                    PricingDate = ContractLastDealDate;//置灰
                    PricingStartDate = DateTime.Now.Date.AddDays(2);
                }
                else
                {
                    // For other contracts, the end is the earlier of ContractLastDealDate and
                    // maxPricingEndDate, and the default date is that end. Example: a last deal
                    // date 30 days out gives end and default 30 days out; a null last deal date
                    // gives maxPricingEndDate.
                    if (ContractLastDealDate != null && ContractLastDealDate < maxPricingEndDate)
                    {
                        PricingEndDate = ContractLastDealDate;
                    }
                    else
                    {
                        PricingEndDate = maxPricingEndDate;
                    }
                    PricingStartDate = DateTime.Now.Date;
                    PricingDate = PricingEndDate;//设置默认日期为最后交割日
                }
            }
            else
            {
                // When isOffset is false, the date becomes ContractLastDealDate for contracts
                // whose BIOInd and FlrOTCIndCd are both "1", and null otherwise. The end is set to
                // yesterday, before the start of today, so the range is empty.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    PricingDate = ContractLastDealDate;
                }
                else
                {
                    PricingDate = null;
                }
                PricingStartDate = DateTime.Now.Date;
                PricingEndDate = DateTime.Now.AddDays(-1);
            }
        }

        /// <summary>
        /// 设定容忍价格的涨、跌幅限制的值
        /// </summary>
        /// <param name="bestPrice"></param>
        /// <returns></returns>
        private string TolerancePriceRaiseDownLmt(decimal bestPrice, bool isSell)
        {
            // A best price of zero or below is returned unchanged as text. Otherwise it is shifted
            // by tolerance times tick: subtracted when isSell is true and added otherwise. The
            // result then goes through CommonHelper.RaiseDownLmtValue with the limits and BIOInd.
            // Example: 100 with tolerance 2 and tick 0.5 gives 99 or 101 before the limit step.
            string result = bestPrice.ToString();
            if (bestPrice > (decimal)0)
            {
                decimal price = CommonHelper.GetDecimalNumber(ToleranceValue) * MinPrcChangeUnit;
                decimal priceValue = isSell ? bestPrice - price : bestPrice + price;
                result = CommonHelper.RaiseDownLmtValue(FiveStage.RaiseLmtVal, FiveStage.DownLmtVal, priceValue, Contract.BIOInd).ToString();
            }
            return result;
        }

        /// <summary>
        /// 根据选择的交易价格状态获得提交价格
        /// 为了报单正确：
        /// 买入：提交价格不相等，若相等可能买入价格高了
        /// 卖出：提交价格不相等，若相等可能买出价格低了
        /// </summary>
        /// <returns></returns>
        protected bool GetFiveStageBestPrice(string priceTypeStatusCode, out string bestBuyPrice, out string bestSellPrice)
        {
            // Both outputs are null, and the method returns false, only when there is no quote
            // model or market data. Any present data returns true, even for an unknown code, in
            // which case both strings stay empty before formatting.
            bestBuyPrice = null;
            bestSellPrice = null;
            bool bln = false;
            string sellPriceStr = string.Empty;
            string buyPriceStr = string.Empty;
            if (FiveStage != null && FiveStage.MarketData != null)
            {
                // Mode 01 puts the lowest ask into the sell output and the highest bid into the
                // buy output; mode 02 swaps them.
                if (priceTypeStatusCode == "01")//对手 leaveOurs
                {
                    sellPriceStr = FiveStage.MarketData.LwsSalePrc;//leaveOurs
                    buyPriceStr = FiveStage.MarketData.HighBuyPrc;
                }
                else if (priceTypeStatusCode == "02")//排队  Ours
                {
                    sellPriceStr = FiveStage.MarketData.HighBuyPrc;//Ours
                    buyPriceStr = FiveStage.MarketData.LwsSalePrc;
                }
                else if (priceTypeStatusCode == "03")//超价  other
                {
                    // GetBestPrice returns [buy side, sell side], so priceAskOne holds the bid and
                    // priceBidOne the ask. As in mode 01, sellPriceStr reaches the callers as the buy
                    // price, so buying takes the ask plus the tolerance and selling the bid minus it.
                    List<string> priceList = FiveStage.GetBestPrice();
                    decimal priceAskOne = CommonHelper.GetDecimalNumber(priceList[0]);
                    decimal priceBidOne = CommonHelper.GetDecimalNumber(priceList[1]);
                    // Example: bid 100, ask 101, tolerance 2, tick 0.5. sellPriceStr becomes 102
                    // (ask plus 1), and buyPriceStr becomes 99 (bid minus 1), before the limit
                    // step.
                    sellPriceStr = TolerancePriceRaiseDownLmt(priceBidOne, false);//other
                    buyPriceStr = TolerancePriceRaiseDownLmt(priceAskOne, true);
                }
                else if (priceTypeStatusCode == "04")//最新或VWAP latest
                {
                    // Mode 04 uses the VWAP sides for contracts whose BIOInd and FlrOTCIndCd are
                    // both "1", and the latest price for both outputs otherwise.
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        sellPriceStr = FiveStage.MarketData.VWapSellPrc;
                        buyPriceStr = FiveStage.MarketData.VWapBuyPrc;
                    }
                    else
                    {
                        sellPriceStr = FiveStage.MarketData.Ltst_Prc;
                        buyPriceStr = FiveStage.MarketData.Ltst_Prc;
                    }
                }
                bln = true;
                // Both outputs are formatted to the tick's digits by SetSameDigit, using the
                // tick's text as the pattern.
                bestSellPrice = CommonHelper.SetSameDigit(MinPrcChangeUnit.ToString(), sellPriceStr);
                bestBuyPrice = CommonHelper.SetSameDigit(MinPrcChangeUnit.ToString(), buyPriceStr);
            }
            return bln;
        }

        /// <summary>
        /// 向后台请求最大可交易量
        /// </summary>
        /// <param name="offsetFlag"></param>
        /// <returns></returns>
        protected virtual long GetTradeMaxVolume(bool offsetFlag)
        {
            long canMaxTradeVolume = 0;
            try
            {
                //请求查询C470可交易数量
                RequestA0551C470 requestA0551C470 = CreateEntityRequestC470();
                // When offsetFlag is false, the request carries price "0" instead of SubmitPrice.
                if (!offsetFlag)
                {
                    requestA0551C470.BulkCmdtyCstPdOrdPrc = "0";
                }
                // A synchronous service call. The first-request flag is cleared, so the quote loop
                // does not ask again. Any failure is logged and 0 is returned.
                ResponseA0551C470 responseA0551C470 = OrderTransactionBllService.CalCanTradeVolume(requestA0551C470);
                IsFirstMarketMsgRequestC470 = false;
                canMaxTradeVolume = responseA0551C470.TxnNum.ToLong();
            }
            catch (Exception ex)
            {
                LogHelper.Error("获取最大可交易量", ex);
            }
            return canMaxTradeVolume;
        }

        /// <summary>
        /// 根据不同交易类型创建请求实体对象
        /// </summary>
        protected RequestA0551C470 CreateEntityRequestC470()
        {
            RequestA0551C470 requestA0551C470 = new RequestA0551C470();
            // With no contract, an empty request object is returned.
            if (Contract != null)
            {
                requestA0551C470.CstID = Environments.Instance.CurCompany.CompanyId;
                requestA0551C470.CstNm = Environments.Instance.CurCompany.CompanyNm;
                requestA0551C470.TxnVrtyECD = Contract.TxnVrtyECD;
                requestA0551C470.CmdtyARVrtyID = Contract.CmdtyARVrtyID;
                requestA0551C470.CmdtyLrgClssCd = Contract.CmdtyLrgClssCd;
                // The price comes from SubmitPrice, the direction code from DirectionBool, and the
                // currency and purpose codes from BIOInd and OffsetFlagBool.
                requestA0551C470.BulkCmdtyCstPdOrdPrc = SubmitPrice;
                requestA0551C470.FnMkTnDrcCd = DirectionBool ? "01" : "02";
                requestA0551C470.CcyCd = Contract.BIOInd == "1" ? "840" : "156";
                requestA0551C470.TxnPpsCd = OffsetFlagBool ? "29" : "39"; //开平方向
                requestA0551C470.CmdtyARID = Contract.CmdtyARID;//商品线仓位编号
                requestA0551C470.PerHndNum = Contract.MinTxnWght; //交易单位每手量
                requestA0551C470.ArNm = Contract?.ArNm;
            }
            return requestA0551C470;
        }

        /// <summary>
        /// 获取价格类型文本
        /// </summary>
        /// <param name="pdOrdTpCd"></param>
        /// <returns></returns>
        protected string GetPdOrdTpValue(string pdOrdTpCd)
        {
            string result = null;
            // Codes 05, 06 and 07 map to their labels. Any other code, including null, is returned
            // unchanged.
            if (pdOrdTpCd == "05")//获利
            {
                result = "获利";
            }
            else if (pdOrdTpCd == "06")//止损
            {
                result = "止损";
            }
            else if (pdOrdTpCd == "07")//限价单
            {
                result = "限价单";
            }
            else
            {
                result = pdOrdTpCd;
            }
            return result;
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// Closing an order dialog (change or offset) ends its quote processing loop.
        /// </summary>
        public override void ViewUnLoaded()
        {
            // Sets the stop flag, then wakes the loop so it sees the flag and exits. This method
            // does not cancel the market subscriptions.
            base.ViewUnLoaded();
            isDisposed = true;
            autoResetEvent.Set();
        }

        /// <summary>
        /// 以异步多线程方式释放处理订阅报价的资源
        /// </summary>
        public void Dispose()
        {
            // The loop is stopped on the caller's thread. The parameter handler is then detached
            // and the subscriptions cancelled on a background task, so the caller is not blocked.
            isDisposed = true;
            autoResetEvent.Set();
            Task.Factory.StartNew(() =>
            {
                try
                {
                    TradeParamCache.OnContractParamChange -= TradeParamCache_OnContractParamChange;
                    if (Contract != null && !string.IsNullOrEmpty(currentContactFutrsExgARID))
                    {
                        // For contracts whose BIOInd and FlrOTCIndCd are both "1", the standard
                        // stream is always cancelled. The contract-specific stream is cancelled
                        // too when the contract is not standard 3M and a pricing date is set,
                        // using the current PricingDate. Other contracts cancel by exchange id and
                        // BIOInd.
                        if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")//LME合约
                        {
                            UnSubscribeMarketMsg(currentContactFutrsExgARID);//订阅LME标准3M和非标准3M
                            if (Contract.WthrStd3MARInd != "1" && !string.IsNullOrEmpty(currentContactFutrsExgARID))
                            {
                                if (PricingDate != null)
                                    UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract, PricingDate.Value.ToString("yyyyMMdd"));
                            }
                        }
                        else
                        {
                            UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged with the contract's exchange id and not rethrown.
                    LogHelper.Error("取消订阅合约：" + Contract.FutrsExgARID + "失败", e);
                }
            });
        }
        #endregion

        public void GetLme3MPrcAndPointPrc(ref string lmPrc, ref string lmePoint)
        {
            // For non-standard 3M ("0"), buying reads sell-side fields and selling reads buy-side
            // fields. Mode 04 picks the VWAP fields, and any other mode the non-VWAP ones. A null
            // MarketLmeData yields null outputs.
            if (Contract?.WthrStd3MARInd == "0")//非标准3M
            {
                if (DirectionBool)//买入
                {
                    if (PriceTypeStatusCode == "04")//vwap
                    {
                        lmePoint = MarketLmeData?.VWapSellPointPrc;
                        lmPrc = MarketLmeData?.VWap3MSellPrc;
                    }
                    else
                    {
                        lmePoint = MarketLmeData?.NotVWapSellPointPrc;
                        lmPrc = MarketLmeData?.NotVWap3MSellPrc;
                    }
                }
                else
                {
                    if (PriceTypeStatusCode == "04")//vwap
                    {
                        lmePoint = MarketLmeData?.VWapBuyPointPrc;
                        lmPrc = MarketLmeData?.VWap3MBuyPrc;
                    }
                    else
                    {
                        lmePoint = MarketLmeData?.NotVWapBuyPointPrc;
                        lmPrc = MarketLmeData?.NotVWap3MBuyPrc;
                    }
                }
            }
            else
            {
                // For any other WthrStd3MARInd, including null, there is no point price. In mode
                // 04 the price is the VWAP side; in any other mode it is SubmitPrice.
                lmePoint = null;
                if (DirectionBool)//买入
                {
                    if (PriceTypeStatusCode == "04")//vwap
                    {
                        lmPrc = MarketLmeData?.VWapSellPrc;
                    }
                    else
                    {
                        lmPrc = SubmitPrice;
                    }
                }
                else
                {
                    if (PriceTypeStatusCode == "04")//vwap
                    {
                        lmPrc = MarketLmeData?.VWapBuyPrc;
                    }
                    else
                    {
                        lmPrc = SubmitPrice;
                    }
                }
            }
        }


        /// <summary>
        /// 普通委托要加锁
        /// </summary>
        protected static object normalLockObject = new object();
    }
}
