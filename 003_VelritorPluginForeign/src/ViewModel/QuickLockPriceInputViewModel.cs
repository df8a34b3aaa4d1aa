/*
 * Backs a WPF entry dialog for a quick lock-price quote on a currency pair, as a spot or a forward
 * deal. ViewLoaded fills the option lists and picks defaults, either from the quotation block
 * passed in or from the first available pair. After that, edits to pair, tenor code, settlement
 * dates, branch and transaction mode are dispatched by name in PropertyChangedEx. The handlers
 * keep these fields consistent through the business-date cache and a tenor lookup on the service.
 * OnInquiryPriceAction validates with the spot or forward rule set, chosen by fnMktBsnTpCd, and
 * sends the matching request. It then opens a result window for the returned contract ID, hiding
 * this window while that window is open.
 */
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E103;
using Allemex.Communication.VO.P8.A0551E203;
using Allemex.Communication.VO.P8.A0551EA01;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PW03;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Allemex.Core.Extension;
using Allemex.Core.Ex;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication;
using GalaSoft.MvvmLight.Command;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 快捷锁价录入 YC0213
    /// </summary>
    public class QuickLockPriceInputViewModel : BaseViewModel
    {

        /// <summary>
        /// Parameter handler used by ViewLoaded to read the product-type and trade-direction option
        /// lists.
        /// </summary>
        Allemex.Common.StaticData.ParamHandler paramhandler = Allemex.Common.StaticData.ParamHandler.Instance;
        /// <summary>
        /// Optional quotation block given to the second constructor. When it is set, ViewLoaded
        /// copies its pair, direction, tenor and branch, and uses its tenor code to choose spot or
        /// forward. With the parameterless constructor it stays null and the spot defaults apply.
        /// </summary>
        QuotationBlockEntity inputData;
        /// <summary>
        /// Service used for the tenor lookup in QueryDstlTxnDdlnCd and for the spot and forward
        /// input calls in OnInquiryPriceAction.
        /// </summary>
        IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();

        /// <summary>
        /// Rule-set keys registered in SetValidtionRule and passed to Validate in
        /// OnInquiryPriceAction. A rule set is found only when both places use the same string.
        /// </summary>
        private readonly string spotInputValidationRule = "SpotInputValidationRule";
        private readonly string fwdInputValidationRule = "FwdInputValidationRule";

        /// <summary>
        /// 市场业务类型（01即期，02远期）
        /// </summary>
        private string fnMktBsnTpCd = "01";
        /// <summary>
        /// 快捷锁价合约编号
        /// </summary>
        private string shrctTnArID = string.Empty;
        /// <summary>
        /// 产品类型（00000998：即期自营，00000999：即期代客，00001000：远期自营，00001001：远期代客）
        /// </summary>
        public ObservableCollection<Param> PrductTypelist
        {
            get { return prductTypelist; }
            set
            {
                // Replaced as a whole in ViewLoaded with the four product types that this dialog
                // supports.
                base.Set<ObservableCollection<Param>>(() => PrductTypelist, ref prductTypelist, value);
            }
        }
        private ObservableCollection<Param> prductTypelist = new ObservableCollection<Param>();
        /// <summary>
        /// 产品类型（00000998：即期自营，00000999：即期代客，00001000：远期自营，00001001：远期代客）
        /// </summary>
        public string PrductTypeCd
        {
            get { return prductTypeCd; }
            set
            {
                base.Set<string>(() => PrductTypeCd, ref prductTypeCd, value);
            }
        }
        /// <summary>
        /// The product type also filters the pairs in GetCurrencyPairList, so it must be set before
        /// that list is loaded. ViewLoaded and OnPrductTypeCdAction both keep that order.
        /// </summary>
        private string prductTypeCd = "00000998";
        /// <summary>
        /// 货币对
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return currencypairlist; }
            set
            {
                base.Set<ObservableCollection<CCYPAIRVo>>(() => CurrencyPairList, ref currencypairlist, value);
            }
        }
        private ObservableCollection<CCYPAIRVo> currencypairlist = new ObservableCollection<CCYPAIRVo>();
        /// <summary>
        /// 货币对
        /// </summary>
        public string CurrencyPair
        {
            get { return currencypair; }
            set
            {
                // An assignment here reaches CurrencyPairChange through PropertyChangedEx, which
                // rebuilds the trading currencies and the settlement dates and clears the amount.
                base.Set<string>(() => CurrencyPair, ref currencypair, value);
            }
        }
        /// <summary>
        /// Null until ViewLoaded takes the pair from the input block or from the first entry of the
        /// loaded pair list.
        /// </summary>
        private string currencypair;
        /// <summary>
        /// 交易方向（01：买，02：卖）
        /// </summary>
        public ObservableCollection<Param> TradingDirectionList
        {
            get { return tradingDirectionlist; }
            set
            {
                base.Set<ObservableCollection<Param>>(() => TradingDirectionList, ref tradingDirectionlist, value);
            }
        }
        private ObservableCollection<Param> tradingDirectionlist = new ObservableCollection<Param>();
        /// <summary>
        /// 交易方向（01：买，02：卖）
        /// </summary>
        public string TradingDirectionCd
        {
            get { return tradingDirectionCd; }
            set
            {
                base.Set<string>(() => TradingDirectionCd, ref tradingDirectionCd, value);
            }
        }
        /// <summary>
        /// Starts on the first direction entry. ViewLoaded overwrites it with the input block's
        /// direction when a block is given.
        /// </summary>
        private string tradingDirectionCd = "01";
        /// <summary>
        /// 交易期限（36:1Y、37:1M、38:1W、39:SP、40:TN、99即期自选）
        /// </summary>
        public ObservableCollection<Param> DstlTxnDdlnCdList
        {
            get { return dstlTxnDdlnCdList; }
            set
            {
                base.Set<ObservableCollection<Param>>(() => DstlTxnDdlnCdList, ref dstlTxnDdlnCdList, value);
            }
        }
        /// <summary>
        /// Null until ViewLoaded. It is then rebuilt whenever the deal switches between spot, which
        /// uses the tenor parameter list, and forward, which uses the helper's 1-day-to-1-year term
        /// list.
        /// </summary>
        private ObservableCollection<Param> dstlTxnDdlnCdList;
        /// <summary>
        /// 交易期限
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set
            {
                // A new tenor reaches DstlTxnDdlnCdChange, which looks up the settlement date for
                // the pair. A settlement date chosen by hand writes the tenor back through
                // SettlementDayChange.
                base.Set<string>(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);
            }
        }
        /// <summary>
        /// Spot default "39" (SP). OnPrductTypeCdAction sets "39" for spot and "36" for forward.
        /// </summary>
        private string dstlTxnDdlnCd = "39";
        /// <summary>
        /// 近端交易日期
        /// </summary>
        public ObservableCollection<Param> NrEndTxnDdlnCdList
        {
            get { return nrEndTxnDdlnCdList; }
            set
            {
                base.Set<ObservableCollection<Param>>(() => NrEndTxnDdlnCdList, ref nrEndTxnDdlnCdList, value);
            }
        }
        private ObservableCollection<Param> nrEndTxnDdlnCdList;
        /// <summary>
        /// 近端交易日期
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            // A new near-end tenor reaches NrEndTxnDdlnCdChange, which fills NrSettlementDay from
            // the cache.
            get { return nrEndTxnDdlnCd; }
            set
            {
                base.Set<string>(() => NrEndTxnDdlnCd, ref nrEndTxnDdlnCd, value);
            }
        }
        /// <summary>
        /// TransactionMode "1" clears this to null, so it only keeps a value in mode "2".
        /// </summary>
        private string nrEndTxnDdlnCd = "39";
        /// <summary>
        /// 交易日期
        /// </summary>
        public string FnMkTnDt
        {
            get { return fnmktndt; }
            set
            {
                base.Set<string>(() => FnMkTnDt, ref fnmktndt, value);
            }
        }
        /// <summary>
        /// Business date string read from the cache at load time. It is sent as TxnDt in every
        /// tenor lookup.
        /// </summary>
        private string fnmktndt;
        /// <summary>
        /// 交割日期
        /// </summary>
        private DateTime? SettlementDayMax = DateTime.Now.AddDays(3);
        /// <summary>
        /// 交割日期
        /// </summary>
        public DateTime? SettlementDay
        {
            get { return settlementday; }
            set
            {
                base.Set<DateTime?>(() => SettlementDay, ref settlementday, value);
            }
        }
        /// <summary>
        /// Starts at today and is replaced at load with the date derived from the pair and tenor.
        /// </summary>
        private DateTime? settlementday = DateTime.Now;
        /// <summary>
        /// 近端交割日期
        /// </summary>
        public DateTime? NrSettlementDay
        {
            get { return nrSettlementDay; }
            set
            {
                base.Set<DateTime?>(() => NrSettlementDay, ref nrSettlementDay, value);
            }
        }
        /// <summary>
        /// Only used in forward transaction mode "2". CreateFwdInputRequest reads .Value from it in
        /// that mode, which the forward rule set requires to be present.
        /// </summary>
        private DateTime? nrSettlementDay;
        /// <summary>
        /// 交易币种相关属性
        /// </summary>
        public ObservableCollection<CcycdInfo> TradingCurrencylist
        {
            get { return tradingCurrencylist; }
            set
            {
                base.Set<ObservableCollection<CcycdInfo>>(() => TradingCurrencylist, ref tradingCurrencylist, value);
            }
        }
        /// <summary>
        /// Holds exactly two entries after GetTradingCurrencylist: the pair's commodity currency,
        /// then its valuation currency.
        /// </summary>
        private ObservableCollection<CcycdInfo> tradingCurrencylist = new ObservableCollection<CcycdInfo>();
        /// <summary>
        /// 交易币种
        /// </summary>
        public string TradingCurrencyCd
        {
            get { return tradingCurrencyCd; }
            set
            {
                base.Set<string>(() => TradingCurrencyCd, ref tradingCurrencyCd, value);
            }
        }
        /// <summary>
        /// Defaults to the commodity currency. Its English description is compared with the two
        /// halves of the pair to decide which amount field a request fills.
        /// </summary>
        private string tradingCurrencyCd;
        /// <summary>
        /// 交易金额
        /// </summary>
        public string TradingBalace
        {
            get { return tradingBalace; }
            set
            {
                base.Set<string>(() => TradingBalace, ref tradingBalace, value);
            }
        }
        /// <summary>
        /// Text that alternates between a plain number while the field has focus and the formatted
        /// form after focus is lost. It is cleared when the pair or the trading currency changes.
        /// </summary>
        private string tradingBalace;
        /// <summary>
        /// 额度占用方式
        /// </summary>
        public ObservableCollection<Param> QuotaOccuPancylist
        {
            get { return quotaOccuPancylist; }
            set
            {
                base.Set<ObservableCollection<Param>>(() => QuotaOccuPancylist, ref quotaOccuPancylist, value);
            }
        }
        private ObservableCollection<Param> quotaOccuPancylist = new ObservableCollection<Param>();
        /// <summary>
        /// 额度占用方式
        /// </summary>
        public string QuotaOccuPancy
        {
            get { return quotaOccuPancy; }
            set
            {
                base.Set<string>(() => QuotaOccuPancy, ref quotaOccuPancy, value);
            }
        }
        /// <summary>
        /// Only value offered, matching the single entry that ViewLoaded puts into
        /// QuotaOccuPancylist.
        /// </summary>
        private string quotaOccuPancy = "1";
        /// <summary>
        /// 分行名称
        /// </summary>
        public ObservableCollection<Param> BranchNamelist
        {
            get { return branchNamelist; }
            set
            {
                base.Set<ObservableCollection<Param>>(() => BranchNamelist, ref branchNamelist, value);
            }
        }
        /// <summary>
        /// Branch choices built by GetBranchNameLsit from the signed branch info. Each entry
        /// carries region code, institution ID and display name.
        /// </summary>
        private ObservableCollection<Param> branchNamelist = new ObservableCollection<Param>();

        /// <summary>
        /// Raw branch parameter list, used only to look up display names for region codes. It must
        /// be loaded before GetBranchNameLsit runs.
        /// </summary>
        private List<Param> AllBranchNamelist = new List<Param>();
        /// <summary>
        /// 分行名称
        /// </summary>
        public string BranchName
        {
            get { return branchName; }
            set
            {
                base.Set<string>(() => BranchName, ref branchName, value);
            }
        }
        /// <summary>
        /// Holds the selected branch's region code (ParVal), not its display name. Both requests
        /// send it as OrgInstRgonCd.
        /// </summary>
        private string branchName;
        /// <summary>
        /// 机构编号
        /// </summary>
        private string TELTEVANInsID = string.Empty;

        /// <summary>
        /// 即远期可见标志
        /// </summary>
        public Visibility IsSpotVisibility
        {
            get { return isSpotVisibility; }
            set
            {
                base.Set<Visibility>(() => IsSpotVisibility, ref isSpotVisibility, value);
            }
        }
        /// <summary>
        /// Starts as Visible, which is the default value of the WPF Visibility enum. Spot sets it
        /// to Visible and forward sets it to Collapsed.
        /// </summary>
        private Visibility isSpotVisibility;
        /// <summary>
        /// 交易方式（YPTLC092快捷锁价/1）期权定金日期（YPTLC089快捷锁价/2）
        /// </summary>
        public string TransactionMode
        {
            get { return transactionMode; }
            set
            {
                base.Set<string>(() => TransactionMode, ref transactionMode, value);
            }
        }
        /// <summary>
        /// Null until a forward deal sets "1". Value "2" enables the near-end tenor and date, which
        /// the forward request and its validation then include.
        /// </summary>
        private string transactionMode;

        public ObservableCollection<Param> TransactionModeList
        {
            get { return transactionModeList; }
            set
            {
                base.Set<ObservableCollection<Param>>(() => TransactionModeList, ref transactionModeList, value);
            }
        }
        /// <summary>
        /// Loaded in ViewLoaded from the forward transaction-mode parameters.
        /// </summary>
        private ObservableCollection<Param> transactionModeList;

        /// <summary>
        /// Bound enable flag for the near-end inputs. Only the TransactionMode handler changes it:
        /// false for "1", true for any other value.
        /// </summary>
        public bool IsNrEndTxnDdlnCdEnable
        {
            get
            {
                return isNrEndTxnDdlnCdEnable;
            }
            set
            {
                base.Set<bool>(() => IsNrEndTxnDdlnCdEnable, ref isNrEndTxnDdlnCdEnable, value);
            }
        }
        private bool isNrEndTxnDdlnCdEnable;

        /// <summary>
        /// Each command is created on first access and then reused, so the binding always sees the
        /// same instance.
        /// </summary>
        public ICommand InquiryPriceCommand
        {
            get { return (inquiryPriceCommand = inquiryPriceCommand ?? new RelayCommand(OnInquiryPriceAction)); }
        }
        private ICommand inquiryPriceCommand;
        public ICommand LostFocusCommand
        {
            get { return (lostFocusCommand = lostFocusCommand ?? new RelayCommand(OnLostFocusAction)); }
        }
        ICommand lostFocusCommand;
        public ICommand GotFocusCommand
        {
            get { return (gotFocusCommand = gotFocusCommand ?? new RelayCommand(OnGotFocusAction)); }
        }
        ICommand gotFocusCommand;
        public ICommand PrductTypeCdChangedCommand
        {
            get { return (prductTypeCdChangedCommand = prductTypeCdChangedCommand ?? new RelayCommand(OnPrductTypeCdAction)); }
        }
        ICommand prductTypeCdChangedCommand;

        /// <summary>
        /// Set to true only when the result window returns true and this window is closed. The
        /// caller can read it afterwards to tell a completed quote from a cancelled one.
        /// </summary>
        public bool InputDialogResult = false;

        /// <summary>
        /// 构造
        /// </summary>
        public QuickLockPriceInputViewModel()
        {
            //接口对应的FlowType和SubFlowType
            FlowType = FlowType.YC0213;
            // The flow type and sub-flow name are the same in both constructors.
            SubFlowType = "Input";
            Title = "快捷锁价录入";
        }

        /// <summary>
        /// Only the stored input block differs from the parameterless constructor; everything else
        /// waits for ViewLoaded.
        /// </summary>
        public QuickLockPriceInputViewModel(QuotationBlockEntity inputData)
        {
            FlowType = FlowType.YC0213;
            SubFlowType = "Input";
            this.inputData = inputData;
            Title = "快捷锁价录入";
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The whole load runs inside SafeLoadOperation. Later steps depend on earlier ones:
            // branches before the branch name is set, and product type before the pair list is
            // loaded.
            SafeLoadOperation(() =>
            {
                TradingCurrencylist = new ObservableCollection<CcycdInfo>();
                // This date is sent as TxnDt in every later tenor lookup, so it must be read
                // before any settlement-date handler runs.
                FnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
                // Keeps only the four product codes that this dialog handles out of the whole
                // parameter group.
                IEnumerable<Param> tpPrdouctTypelist = paramhandler.GetParamBySrcEntId("109606").Where(o => o.ParVal == "00000998" || o.ParVal == "00000999" || o.ParVal == "00001000" || o.ParVal == "00001001");
                PrductTypelist = new ObservableCollection<Param>(tpPrdouctTypelist);
                var tpTradingDirectionList = paramhandler.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd);
                TradingDirectionList = new ObservableCollection<Param>();
                // Copies only the first two direction entries, in order. The parameter list must
                // hold at least two.
                for (int i = 0; i < 2; i++)
                {
                    TradingDirectionList.Add(tpTradingDirectionList[i]);
                }
                TransactionModeList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFxFwdTxnModCd));
                // The credit-line method offers a single hard-coded option whose value matches the
                // default QuotaOccuPancy.
                QuotaOccuPancylist = new ObservableCollection<Param>(){
                new Param(){ ParmNm="授信", ParVal="1"}
                };

                //默认初始化数据交易期限，接口有些情况交易期限返回的是99，102，因此以0开始的交易期限交易日需要手动增加
                List<Param> tpNrEndTxnDdlnCdList = ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams();
                // The near-end tenor list is always the 1-day-to-1-year term list, whatever the
                // product type.
                NrEndTxnDdlnCdList = new ObservableCollection<Param>(tpNrEndTxnDdlnCdList);

                // Must be loaded before GetBranchNameLsit, which reads display names from it.
                AllBranchNamelist = ParamHandler.Instance.GetParamBySrcEntId("115355");
                GetBranchNameLsit();
                if (inputData != null)
                {
                    // At this point CurrencyPairList has not yet been loaded for the chosen
                    // product. CurrencyPairChange therefore cannot build the trading currencies
                    // yet, which is why GetTradingCurrencylist runs again at the end of the load.
                    CurrencyPair = inputData.CurrencyPair;

                    //交易期限直接返回的是99，因此需要额外处理非标准交易期限
                    //即期传39（SP）、40（TN）,先加载Param<126340>,再手工添加只能处理即期快速锁价
                    //远期传36（1YY）、37（1M）、38（1W）、00（B轮）
                    //包含即期自选直接加载，其他走正常流程
                    if (inputData.DstlTxnDdlnCd == "39" || inputData.DstlTxnDdlnCd == "40" || inputData.DstlTxnDdlnCd == "00")
                    {
                        // Tenors 39, 40 and 00 are treated as spot, and any other code as forward.
                        // The product code then depends on whether the pair text contains CNY,
                        // ignoring case. For example, a pair containing "CNY" becomes 00000998 for
                        // spot, and a pair without it becomes 00000999.
                        fnMktBsnTpCd = "01";
                        IsSpotVisibility = Visibility.Visible;
                        if (CurrencyPair.ToUpper().Contains("CNY"))
                        {
                            PrductTypeCd = "00000998";
                        }
                        else
                        {
                            PrductTypeCd = "00000999";
                        }
                        // Spot uses the tenor parameter list, while the forward branch below uses
                        // the helper's term list.
                        DstlTxnDdlnCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
                    }
                    else
                    {
                        fnMktBsnTpCd = "02";
                        IsSpotVisibility = Visibility.Collapsed;
                        if (CurrencyPair.ToUpper().Contains("CNY"))
                        {
                            PrductTypeCd = "00001000";
                        }
                        else
                        {
                            PrductTypeCd = "00001001";
                        }
                        List<Param> tpDstlTxnDdlnCdList = ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams();
                        DstlTxnDdlnCdList = new ObservableCollection<Param>(tpDstlTxnDdlnCdList);

                        // Forward deals start in mode "1". The TransactionMode handler then
                        // disables and clears the near-end fields.
                        TransactionMode = "1";
                    }
                    // The tenor is assigned after the pair, so the settlement-date lookup
                    // triggered by DstlTxnDdlnCdChange already has a pair. The pair list is loaded
                    // only now, after PrductTypeCd has been decided above.
                    TradingDirectionCd = inputData.CcyDirection;
                    DstlTxnDdlnCd = inputData.DstlTxnDdlnCd;
                    // The branch handler finds this region code in BranchNamelist to refresh
                    // TELTEVANInsID.
                    BranchName = inputData.BranchName;
                    GetCurrencyPairList();
                }
                else
                {
                    // With no input block, the spot defaults apply: spot tenor list, product
                    // 00000998, and the first pair in the filtered list.
                    DstlTxnDdlnCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
                    GetCurrencyPairList();
                    if (CurrencyPairList != null && CurrencyPairList.Count > 0)
                    {
                        CurrencyPair = CurrencyPairList[0].CcyPairEngShtNm;
                    }
                }
                // Sets the spot maximum settlement date for whichever pair was chosen above.
                string tpSettlementDayMax = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, "00");
                SettlementDayMax = DateTimeExtension.ParseDateNullValue(tpSettlementDayMax, "yyyyMMdd");

                // Recomputes the settlement date for the final pair and tenor. An empty cache
                // answer leaves the current date unchanged.
                if (!string.IsNullOrEmpty(CurrencyPair) && !string.IsNullOrEmpty(DstlTxnDdlnCd))
                {
                    string tpSettlement = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, DstlTxnDdlnCd);
                    if (!string.IsNullOrWhiteSpace(tpSettlement))
                    {
                        SettlementDay = DateTimeExtension.ParseDateNullValue(tpSettlement, "yyyyMMdd");
                    }
                }

                // Builds the trading-currency list once CurrencyPairList holds the chosen pair.
                GetTradingCurrencylist();
            });
        }
        /// <summary>
        /// Central dispatcher for property changes. Each handled property either recomputes
        /// dependent fields or clears values that no longer fit.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            //货币对改变
            if (propertyName.Equals("CurrencyPair"))
            {
                CurrencyPairChange();
                // The amount is cleared because its decimal places follow the trading currency,
                // which the pair change has just reset.
                TradingBalace = "";
            }
            //交易币种切换
            else if (propertyName.Equals("TradingCurrencyCd"))
            {
                TradingBalace = "";
            }
            //交割日期切换
            else if (propertyName.Equals("SettlementDay"))
            {
                SettlementDayChange();
            }
            //交易期限切换
            else if (propertyName.Equals("DstlTxnDdlnCd"))
            {
                DstlTxnDdlnCdChange();
            }
            //分支机构切换
            else if (propertyName.Equals("BranchName"))
            {
                // The branch's institution ID is kept in ParmEngNm, so it is copied here for later
                // tenor lookups.
                TELTEVANInsID = BranchNamelist.Where(n => n.ParVal.Equals(BranchName)).FirstOrDefault().ParmEngNm;
            }
            else if (propertyName.Equals("TransactionMode"))
            {
                // Mode "1" turns off the near-end fields and clears them, so they stay out of the
                // forward request and its validation.
                if (TransactionMode == "1")
                {
                    IsNrEndTxnDdlnCdEnable = false;
                    NrEndTxnDdlnCd = null;
                    NrSettlementDay = null;
                }
                else
                {
                    IsNrEndTxnDdlnCdEnable = true;
                }
            }
            else if (propertyName.Equals("NrEndTxnDdlnCd"))
            {
                NrEndTxnDdlnCdChange();
            }
            else if (propertyName.Equals("NrSettlementDay"))
            {
                NrSettlementdayChange();
            }
        }

        /// <summary>
        /// 交易币种联动相关方法
        /// </summary>
        private void GetTradingCurrencylist()
        {
            // Finds the current pair in CurrencyPairList by its English short name and builds a
            // two-item list: commodity currency first, then valuation currency. The commodity
            // currency is selected. When the pair is missing from the list, the existing
            // currencies are left unchanged.
            if (string.IsNullOrEmpty(CurrencyPair))
                return;
            CCYPAIRVo tpCCYPAIRVo = CurrencyPairList.FirstOrDefault(n => n.CcyPairEngShtNm.Equals(this.CurrencyPair));
            if (tpCCYPAIRVo != null)
            {
                this.TradingCurrencylist = new ObservableCollection<CcycdInfo>();
                this.TradingCurrencylist.Add(PairCache.Instance.GetCcycdInfo(tpCCYPAIRVo.CmdtyCcyCd));
                this.TradingCurrencylist.Add(PairCache.Instance.GetCcycdInfo(tpCCYPAIRVo.ValCcyCd));
                TradingCurrencyCd = tpCCYPAIRVo.CmdtyCcyCd;
            }
        }

        /// <summary>
        /// 获取货币对列表
        /// </summary>
        private void GetCurrencyPairList()
        {
            // Pairs are filtered by the current PrductTypeCd, so this must run after the product
            // type is set.
            List<CCYPAIRVo> tpCurrencypairlist = PairCache.Instance.GetListCCYPAIR(PrductTypeCd, "11", "");
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(tpCurrencypairlist);
        }
        /// <summary>
        /// 成交点
        /// </summary>
        private void GetBranchNameLsit()
        {
            // Each branch entry keeps the region code in ParVal, which becomes BranchName and is
            // sent as OrgInstRgonCd. It keeps the handling institution ID in ParmEngNm, which
            // becomes TELTEVANInsID. If no display name is found, the region code is shown instead.
            foreach (WtListGroup tpData in SignCache.Instance.GetBranchInfo())
            {
                Param tpParam = AllBranchNamelist.Where(n => n.ParVal.Equals(tpData.OrgInstRgonCd)).FirstOrDefault();
                string tpParmNm = tpData.OrgInstRgonCd;
                if (tpParam != null)
                {
                    tpParmNm = tpParam.ParmNm;
                }
                BranchNamelist.Add(new Param()
                {
                    ParVal = tpData.OrgInstRgonCd,
                    ParmEngNm = tpData.HdlInsID,
                    ParmNm = tpParmNm
                });
            }
            // The first branch is selected by default. If there are no branches, TELTEVANInsID stays
            // empty, and every date lookup in QueryDstlTxnDdlnCd then stops with a message.
            if (BranchNamelist != null && BranchNamelist.Count > 0)
            {
                BranchName = BranchNamelist[0].ParVal;
                TELTEVANInsID = BranchNamelist[0].ParmEngNm;
            }
        }

        /// <summary>
        /// 产品类型切换
        /// </summary>
        private void OnPrductTypeCdAction()
        {
            // Order matters. The pair list is reloaded and its first pair selected, which runs
            // CurrencyPairChange with the old tenor. The default tenor is set afterwards, which
            // recomputes the settlement date for the new pair.
            try
            {
                TradingCurrencylist = new ObservableCollection<CcycdInfo>();
                GetCurrencyPairList();
                if (CurrencyPairList != null && CurrencyPairList.Count > 0)
                {
                    CurrencyPair = CurrencyPairList[0].CcyPairEngShtNm;
                }
                if (PrductTypeCd == "00000998" || PrductTypeCd == "00000999")
                {
                    // Spot: the spot tenor parameter list with default "39". TransactionMode is
                    // left as it was.
                    IsSpotVisibility = Visibility.Visible;
                    fnMktBsnTpCd = "01";
                    DstlTxnDdlnCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
                    DstlTxnDdlnCd = "39";
                }
                else
                {
                    IsSpotVisibility = Visibility.Collapsed;
                    // TransactionMode is set before the tenor, so the near-end fields are cleared
                    // before the new settlement date is derived.
                    TransactionMode = "1";
                    fnMktBsnTpCd = "02";
                    List<Param> tpDstlTxnDdlnCdList = ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams();
                    DstlTxnDdlnCdList = new ObservableCollection<Param>(tpDstlTxnDdlnCdList);
                    DstlTxnDdlnCd = "36";
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "切换产品类型加载数据失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 交易日期、交割日期联动
        /// </summary>
        private string QueryDstlTxnDdlnCd(DateTime? settleDay)
        {
            // Maps a chosen settlement date to a tenor code through the service, using the pair,
            // business date and branch institution ID. It returns an empty string on any
            // rejection, and the callers treat that as a signal to clear the date.
            if (string.IsNullOrWhiteSpace(CurrencyPair) || !settleDay.HasValue)
            {
                ConfirmMessageBox.Show("提示", "货币对和交割日期选项不能为空！");
                return string.Empty;
            }
            if (string.IsNullOrEmpty(TELTEVANInsID))
            {
                ConfirmMessageBox.Show("提示", "机构编号为空！");
                return string.Empty;
            }
            RequestA0551PW03 tpRequestA0551PW03 = new RequestA0551PW03();
            tpRequestA0551PW03.CcyPairEngShtNm = CurrencyPair;
            tpRequestA0551PW03.SDDt = settleDay.Value.ToString("yyyyMMdd");
            tpRequestA0551PW03.TxnDt = FnMkTnDt;
            tpRequestA0551PW03.TELTEVANInsID = TELTEVANInsID;
            try
            {
                ResponseA0551PW03 tpResponseA0551PW03 = iQuickLockPriceBllService.QueryTradingDeadline(tpRequestA0551PW03);
                // RefOfrInd "N" means the date is not a delivery date, so no tenor is returned.
                if (tpResponseA0551PW03.RefOfrInd == "N")
                {
                    ConfirmMessageBox.Show("提示", "选择的日期是非交割日期。请重新选择。");
                    return string.Empty;
                }
                else
                {
                    // The standard tenor code returned here replaces the tenor field in the
                    // calling handler.
                    return tpResponseA0551PW03.FxSwapStdDdlnCd;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions whose message contains this code show a message, which says the
                // settlement date is earlier than the trade date. Every other failure returns
                // empty without a message.
                if (ex.Message.Contains("YCEA0551PY04"))
                {
                    ConfirmMessageBox.Show("提示", "选择在交割日期不能小于交易日期！");
                }
                return string.Empty;
            }



        }
        /// <summary>
        /// 货币对联动
        /// </summary>
        private void CurrencyPairChange()
        {
            // Skips work when there is no pair yet. Otherwise it refreshes the trading currencies
            // before the date lookups.
            if (string.IsNullOrEmpty(CurrencyPair) || CurrencyPairList == null)
            {
                return;
            }
            GetTradingCurrencylist();
            SafeLoadOperation(() =>
            {
                // Each pair has its own spot maximum settlement date, so the limit is refreshed
                // before any new date is checked against it.
                string tpSettlementDayMax = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, "00");
                SettlementDayMax = DateTimeExtension.ParseDateNullValue(tpSettlementDayMax, "yyyyMMdd");
                // Tenor "99" is the custom-date choice, so the date is cleared for the user to
                // pick instead of being derived.
                if (DstlTxnDdlnCd == "99")
                {
                    SettlementDay = null;
                    return;
                }
                if (string.IsNullOrWhiteSpace(DstlTxnDdlnCd))
                {
                    ConfirmMessageBox.Show("提示", "货币对或交易期限不能为空！");
                    return;
                }
                // An empty cache answer leaves the existing settlement date in place.
                string tpSettlement = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, DstlTxnDdlnCd);
                if (!string.IsNullOrWhiteSpace(tpSettlement))
                {
                    SettlementDay = DateTimeExtension.ParseDateNullValue(tpSettlement, "yyyyMMdd");
                }
            });

        }
        /// <summary>
        /// 近端交割日期
        /// </summary>
        private void NrSettlementdayChange()
        {
            // Runs when the near-end date changes. A valid date writes its tenor into
            // NrEndTxnDdlnCd. A rejected date is cleared, and the next call then returns at the
            // HasValue check.
            if (!NrSettlementDay.HasValue)
            {
                return;
            }
            SafeLoadOperation(() =>
            {
                string tpDstlTxnDdlnCd = QueryDstlTxnDdlnCd(NrSettlementDay);
                if (!string.IsNullOrWhiteSpace(tpDstlTxnDdlnCd))
                {
                    NrEndTxnDdlnCd = tpDstlTxnDdlnCd;
                }
                else
                {
                    NrSettlementDay = null;
                }
            });
        }

        /// <summary>
        /// 交割日期
        /// </summary>
        private void SettlementDayChange()
        {
            // For spot deals, a date later than SettlementDayMax is rejected before any service
            // call. For example, if the maximum is three days from today, picking a date four days
            // out shows the message and clears the date.
            if (!SettlementDay.HasValue || !SettlementDayMax.HasValue)
            {
                return;
            }
            if (fnMktBsnTpCd == "01" && SettlementDay > SettlementDayMax)
            {
                ConfirmMessageBox.Show("提示", "选择的交割日期大于该货币对能取得的最大交割日期:" + SettlementDayMax.Value.ToString("yyyyMMdd") + "。");
                SettlementDay = null;
                return;
            }
            // The tenor returned for the date is written back into DstlTxnDdlnCd. On an empty
            // result the date is cleared, which makes the next call return early.
            SafeLoadOperation(() =>
            {
                string tpDstlTxnDdlnCd = QueryDstlTxnDdlnCd(SettlementDay);
                if (!string.IsNullOrWhiteSpace(tpDstlTxnDdlnCd))
                {
                    DstlTxnDdlnCd = tpDstlTxnDdlnCd;
                }
                else
                {
                    SettlementDay = null;
                }
            });




        }
        /// <summary>
        /// 近端交易期限切换
        /// </summary>
        private void NrEndTxnDdlnCdChange()
        {
            // A null or empty near-end tenor does nothing; mode "1" sets it to null. Tenor "99"
            // clears the near-end date so it can be picked by hand.
            if (!string.IsNullOrEmpty(NrEndTxnDdlnCd))
            {
                if (NrEndTxnDdlnCd.Equals("99"))
                {
                    NrSettlementDay = null;
                    return;
                }
                // Otherwise the near-end date is read from the cache for the pair and tenor. An
                // empty answer leaves the date unchanged.
                SafeLoadOperation(() =>
                {
                    if (string.IsNullOrWhiteSpace(CurrencyPair))
                    {
                        ConfirmMessageBox.Show("提示", "货币对或交易期限不能为空！");
                        return;
                    }
                    string tpSettlement = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, NrEndTxnDdlnCd);
                    if (!string.IsNullOrWhiteSpace(tpSettlement))
                    {
                        NrSettlementDay = DateTimeExtension.ParseDateNullValue(tpSettlement, "yyyyMMdd");
                    }
                });
            }
        }
        /// <summary>
        /// 交易期限切换方法
        /// </summary>
        private void DstlTxnDdlnCdChange()
        {
            // Mirrors NrEndTxnDdlnCdChange for the far-end tenor and SettlementDay.
            if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                if (DstlTxnDdlnCd.Equals("99"))
                {
                    SettlementDay = null;
                    return;
                }
                SafeLoadOperation(() =>
                {
                    if (string.IsNullOrWhiteSpace(CurrencyPair))
                    {
                        ConfirmMessageBox.Show("提示", "货币对或交易期限不能为空！");
                        return;
                    }
                    string tpSettlement = BusinessDateCache.Instance.GetSetlDt(CurrencyPair, DstlTxnDdlnCd);
                    if (!string.IsNullOrWhiteSpace(tpSettlement))
                    {
                        SettlementDay = DateTimeExtension.ParseDateNullValue(tpSettlement, "yyyyMMdd");
                    }
                });
            }
        }

        /// <summary>
        /// 确认询价
        /// </summary>
        private void OnInquiryPriceAction()
        {

            // fnMktBsnTpCd decides both the rule set and the request type: "01" sends the spot
            // request, and any other value sends the forward request.
            if (fnMktBsnTpCd == "01")
            {
                //即期快捷索价
                if (!Validate(spotInputValidationRule))
                {
                    return;
                }

                try
                {
                    RequestA0551E103 tpRequestA0551E103 = CreateSpotInputRequest();
                    ResponseA0551E103 tpResponseA0551E103 = iQuickLockPriceBllService.SpotInputQuickPrice(tpRequestA0551E103);
                    // The contract ID from the response is needed to open the result window. An
                    // empty ID stops here with a message.
                    shrctTnArID = tpResponseA0551E103.ShrctTnArID;
                    if (string.IsNullOrWhiteSpace(shrctTnArID))
                    {
                        ConfirmMessageBox.Show("A0551E103", "录入即期快捷锁价合约编号为空！");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in building or sending the request is reported and ends the
                    // action, so the result window never opens.
                    ExManager.ProcessException(ex, "A0551E103快捷索价录入失败", new ExceptonMessageWindow());
                    return;
                }
            }
            else
            {
                //远期快捷索价
                if (!Validate(fwdInputValidationRule))
                {
                    return;
                }
                try
                {
                    RequestA0551E203 tpRequestA0551E203 = CreateFwdInputRequest();
                    ResponseA0551E203 tpResponseA0551E203 = iQuickLockPriceBllService.FwdInputQuickPrice(tpRequestA0551E203);
                    shrctTnArID = tpResponseA0551E203.ShrctTnArID;
                    if (string.IsNullOrWhiteSpace(shrctTnArID))
                    {
                        ConfirmMessageBox.Show("A0551E203", "录入远期快捷锁价合约编号为空！");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "A0551E203快捷索价录入失败", new ExceptonMessageWindow());
                    return;
                }
            }
            // The result window loads its data from the contract ID. This window is hidden while
            // the modal result window is open.
            if (!string.IsNullOrEmpty(shrctTnArID))
            {
                QuickLockPriceBackWindow tpMiddleMessageWindow = new QuickLockPriceBackWindow();
                QuickLockPriceBackViewModel tpWindowsVM = new QuickLockPriceBackViewModel(shrctTnArID);
                tpMiddleMessageWindow.DataContext = tpWindowsVM;
                if (Window != null)
                {
                    Window.Visibility = Visibility.Hidden;
                }
                // ShowDialog blocks until the result window closes, and its result decides what
                // happens to this window.
                bool? tpResult = tpMiddleMessageWindow.ShowDialog();
                if (tpResult.HasValue)
                {
                    if (tpResult.Value)
                    {
                        if (Window != null)
                        {
                            // The flag is set before Close so that a caller waiting on this window
                            // sees it.
                            InputDialogResult = true;
                            Window.Close();
                        }
                    }
                    else
                    {
                        // A false result brings this window back so the user can edit and ask
                        // again.
                        Window.Visibility = Visibility.Visible;
                    }
                }

            }
        }

        /// <summary>
        /// 获取交易金额
        /// </summary>
        /// <returns></returns>
        public string GetAccountBalance()
        {
            string tpBalance = string.Empty;
            if (!string.IsNullOrEmpty(TradingBalace))
            {
                tpBalance = Convert.ToDouble(TradingBalace).ToString();
            }
            return tpBalance;
        }

        private void OnLostFocusAction()
        {
            // On lost focus, the amount is shown in formatted form with the trading currency's
            // decimal places.
            TradingBalace = GetBalanceFormart(TradingBalace);
        }

        /// <summary>
        /// 格式化输出字符串
        /// </summary>
        /// <param name="balance"></param>
        /// <returns></returns>
        private string GetBalanceFormart(string balance)
        {
            // The number of decimal places starts at 2. When the current pair is in
            // CurrencyPairList, it is replaced by the trading currency's FloatNum. Text that
            // GetDoubleValue cannot read comes back as double.MinValue, and this returns an empty
            // string.
            string tpBalance = string.Empty;
            if (!string.IsNullOrEmpty(balance))
            {
                int numberInt = 2;
                if (!string.IsNullOrEmpty(CurrencyPair))
                {
                    if ((from a in CurrencyPairList where a.CcyPairEngShtNm == CurrencyPair select a).FirstOrDefault() != null)
                    {
                        numberInt = PairCache.Instance.GetCcycdInfo(TradingCurrencyCd).FloatNum;
                    }
                }
                double tpDouble = ForeignHelper.ForeignHelper.Instance.GetDoubleValue(balance);
                if (tpDouble != double.MinValue)
                {
                    tpBalance = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(tpDouble, numberInt, 1);
                }
            }
            return tpBalance;
        }


        private void OnGotFocusAction()
        {
            // On focus, the formatted amount is replaced by plain numeric text for editing.
            TradingBalace = GetAccountBalance();
        }

        /// <summary>
        /// 创建即期快速索价接口
        /// </summary>
        private RequestA0551E103 CreateSpotInputRequest()
        {
            // The spot request uses the fixed codes shown plus the current inputs.
            // SettlementDay.Value relies on the spot rule set having already required a settlement
            // date.
            RequestA0551E103 tpRequestA0551E103 = new RequestA0551E103();
            tpRequestA0551E103.RgonCgyCd = "99";
            tpRequestA0551E103.FrCltFxTnPDTpCd = "01";
            tpRequestA0551E103.FnMkTnDrcCd = TradingDirectionCd;
            tpRequestA0551E103.CcyPairEngShtNm = CurrencyPair;
            tpRequestA0551E103.DstlTxnDdlnCd = DstlTxnDdlnCd;
            tpRequestA0551E103.DstlDlvDt = SettlementDay.Value.ToString("yyyyMMdd");
            tpRequestA0551E103.ShrctLockPrcTxnInd = "1";
            tpRequestA0551E103.ExecTpInd = "1";
            tpRequestA0551E103.CmdtyCcyCd = TradingCurrencyCd;
            tpRequestA0551E103.TnCcyCd = TradingCurrencyCd;
            // The amount goes into the slot of whichever side of the pair matches the trading
            // currency's English description. For "AAA/BBB" with currency "BBB", only
            // FrCltFxTnCcy2DstlAmt is set. If neither side matches, no amount is sent.
            string[] tpCurrencyPairList = CurrencyPair.Split('/');
            CcycdInfo tpCcycdInfo = TradingCurrencylist.Where(n => n.CcyCd.Equals(TradingCurrencyCd)).FirstOrDefault();

            if (tpCcycdInfo!= null)
            {
                if (tpCcycdInfo.CcyEnDesc.Equals(tpCurrencyPairList[0]))
                {
                    tpRequestA0551E103.FrCltFxTnCcy1DstlAmt = GetAccountBalance();
                }
                else if (tpCcycdInfo.CcyEnDesc.Equals(tpCurrencyPairList[1]))
                {
                    tpRequestA0551E103.FrCltFxTnCcy2DstlAmt = GetAccountBalance();
                }
            }
            // The operator, company and phone number come from the current user and company in
            // Environments.
            tpRequestA0551E103.IPNm = Environments.Instance.CurUser.EntpOprNm;
            tpRequestA0551E103.CstID = Environments.Instance.CurCompany.CompanyId;
            tpRequestA0551E103.TxnTrID = Environments.Instance.CurUser.EntpOprId;
            tpRequestA0551E103.MblPhNo = Environments.Instance.CurUser.MoveTelNo;
            tpRequestA0551E103.OrgInstRgonCd = BranchName;
            return tpRequestA0551E103;
        }

        //创建远期快速索价接口
        private RequestA0551E203 CreateFwdInputRequest()
        {
            // The forward request has the same shape as the spot request, plus forward mode,
            // grace-period flag and special-business flag.
            RequestA0551E203 tpRequestA0551E203 = new RequestA0551E203();
            tpRequestA0551E203.RgonCgyCd = "99";//地域类型码
            tpRequestA0551E203.FrCltFxTnPDTpCd = "02";//客户外汇交易产品类别码
            tpRequestA0551E203.FnMktBsnTpCd = "02";
            tpRequestA0551E203.FxFwdTxnModCd = TransactionMode;
            tpRequestA0551E203.FnMkTnDrcCd = TradingDirectionCd;
            tpRequestA0551E203.GrcPrdInd = "0";
            tpRequestA0551E203.CcyPairEngShtNm = CurrencyPair;
            tpRequestA0551E203.DstlTxnDdlnCd = DstlTxnDdlnCd;
            tpRequestA0551E203.DstlDlvDt = SettlementDay.Value.ToString("yyyyMMdd");

            // Only mode "2" sends the near-end tenor and date. The forward rule set guarantees
            // NrSettlementDay has a value in that mode.
            if (TransactionMode == "2")
            {
                tpRequestA0551E203.NrEndTxnDdlnCd = NrEndTxnDdlnCd;
                tpRequestA0551E203.NrEndDlvDt = NrSettlementDay.Value.ToString("yyyyMMdd");
            }
            tpRequestA0551E203.SpclBsnInd = "1";
            tpRequestA0551E203.CmdtyCcyCd = TradingCurrencyCd;
            tpRequestA0551E203.RgonCgyCd = "99";
            // The amount is placed by matching the pair side, in the same way as the spot request.
            string[] tpCurrencyPairList = CurrencyPair.Split('/');
            CcycdInfo tpCcycdInfo = TradingCurrencylist.Where(n => n.CcyCd.Equals(TradingCurrencyCd)).FirstOrDefault();
            if (tpCcycdInfo != null)
            {
                if (tpCcycdInfo.CcyEnDesc.Equals(tpCurrencyPairList[0]))
                {
                    tpRequestA0551E203.FrCltFxTnCcy1DstlAmt = GetAccountBalance();
                }
                else if (tpCcycdInfo.CcyEnDesc.Equals(tpCurrencyPairList[1]))
                {
                    tpRequestA0551E203.FrCltFxTnCcy2DstlAmt = GetAccountBalance();
                }
            }

            tpRequestA0551E203.TxnTrID = Environments.Instance.CurUser.EntpOprId;
            tpRequestA0551E203.OrgInstRgonCd = BranchName;
            tpRequestA0551E203.IPNm = Environments.Instance.CurUser.EntpOprNm;
            tpRequestA0551E203.CstID = Environments.Instance.CurCompany.CompanyId;
            tpRequestA0551E203.ShrctLockPrcTxnInd = "1";
            tpRequestA0551E203.MblPhNo = Environments.Instance.CurUser.MoveTelNo;
            tpRequestA0551E203.TxnTrID = Environments.Instance.CurUser.EntpOprId;
            tpRequestA0551E203.ExecTpInd = "1";
            tpRequestA0551E203.TnCcyCd = TradingCurrencyCd;
            tpRequestA0551E203.OrgInstRgonCd = BranchName;
            return tpRequestA0551E203;
        }

        /// <summary>
        /// Each When predicate describes the failing condition, and its message is shown when the
        /// predicate is true. Spot and forward share most checks, and only the forward set covers
        /// near-end dates.
        /// </summary>
        protected override void SetValidtionRule()
        {

            //定义进行验证的属性和验证消息
            RuleSet(spotInputValidationRule, () =>
            {
                RuleFor(() => CurrencyPair).When(() => {
                    return string.IsNullOrWhiteSpace(CurrencyPair);
                }).WithMessge("货币对不能为空");

                RuleFor(() => SettlementDay).When(() => !SettlementDay.HasValue).WithMessge("交割日期不能为空");

                RuleFor(() => TradingCurrencyCd).When(() => string.IsNullOrWhiteSpace(TradingCurrencyCd)).WithMessge("交易币种不能为空");

                RuleFor(() => TradingBalace).When(() => string.IsNullOrWhiteSpace(TradingBalace)).WithMessge("交易金额不能为空");
                
                RuleFor(() => BranchName).When(() => string.IsNullOrWhiteSpace(BranchName)).WithMessge("分行名称不能为空");
            });
            //定义进行验证的属性和验证消息
            RuleSet(fwdInputValidationRule, () =>
            {
                RuleFor(() => CurrencyPair).When(() => string.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                // The near-end date is required only when TransactionMode is "2".
                RuleFor(() => NrSettlementDay).When(() => TransactionMode == "2" && !NrSettlementDay.HasValue).WithMessge("近端交割日期不能为空");
                RuleFor(() => SettlementDay).When(() => !SettlementDay.HasValue).WithMessge("远端交割日期不能为空");
                // A lifted nullable comparison is false when either date is null. So in mode "1",
                // where the near-end date is null, this check always passes.
                RuleFor(() => SettlementDay).When(() => SettlementDay < NrSettlementDay).WithMessge("远端交割日期不得早于近端交割日期");
                RuleFor(() => TradingCurrencyCd).When(() => string.IsNullOrWhiteSpace(TradingCurrencyCd)).WithMessge("交易币种不能为空");

                RuleFor(() => TradingBalace).When(() => string.IsNullOrWhiteSpace(TradingBalace)).WithMessge("交易金额不能为空");

                RuleFor(() => BranchName).When(() => string.IsNullOrWhiteSpace(BranchName)).WithMessge("分行名称不能为空");
            });
        }
    }
}
