/*
 * View model for a forward foreign-exchange entry form. The user picks a currency pair, a
 * direction, two currency accounts with amounts, and then tenors or settlement dates. From those
 * choices it loads account lists, settlement-date bounds, discount points, risk exposure, capital
 * limit and frozen amounts from back-end services. UnitType selects the branch: "01", "06" and
 * "10" each have their own validation rule set, date fields and request shape. A three-second
 * timer polls a price service once a pair is chosen, using whatever tenor or date state is current
 * at each tick. Submission validates the page, runs the size and limit checks, builds a
 * RequestA0551EA10 and a DocumentationInfo, and opens a confirmation window; the skip loaders call
 * ClearPage and refill the form, while flags such as changeCcyPair, fstFrozen and _pDCLCd carry
 * state from one step to the next.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.View.ForwardExchangeTrading;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551E493;
using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Communication.VO.P8.A0551E556;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551E653;
using Allemex.Communication.VO.P8.A0551E656;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551E779;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PF18;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551PW03;
using Allemex.Communication.VO.P8.A0551R011;
using Allemex.Communication.VO.P8.A09462003;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Common.Utils;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Common.Cache;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Foreign.ViewModel.ForwardExchangeTrading
{
    /// <summary>
    /// BaseViewModel supplies the rule-set validation (RuleSet, RuleFor, Validate) and the view
    /// load and unload hooks that SetValidtionRule, ViewLoaded and ViewUnLoaded override further
    /// down.
    /// </summary>
    public class ForwardForeignExchangTransactionCtrViewModel : BaseViewModel
    {
        #region 事件
        //快捷跳脚本跳转单据录入页面
        public delegate void QuickTradeSubmissonDelegate();
        /// <summary>
        /// Raised only at the end of OnSubmissionAction, after a confirmed submission made while
        /// IsQuickSkip is true and UnitType is "06". IsQuickSkip is reset to false just before the
        /// raise, so handlers already see the page out of skip mode.
        /// </summary>
        public event QuickTradeSubmissonDelegate QuickTradeSubmissonEvnet;
        //下层模块初始化上层界面的选项
        public delegate void CtrlModel2PageDelegate(string str, string operate);
        /// <summary>
        /// The second argument tells handlers what the first one holds. "0" comes with the currency
        /// pair after RefreshCcyPairAccount; "1" comes with BlockProximalTermCd after a far tenor
        /// or settlement-date change. Every raise site checks for null first, so the page works
        /// with no subscriber.
        /// </summary>
        public event CtrlModel2PageDelegate CtrlModel2PageEvent;
        #endregion

        #region 常量
        /// <summary>
        /// Set after the first ViewLoaded, so IntializeCtrl loads the pair list, order types,
        /// business date and tenor lists only once per instance, however often the view is loaded
        /// again.
        /// </summary>
        private bool isload = false;
        private ICodeBllService codeBllService = new CodeBllService();

        private IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);
        private IForeignExChangeBllService service = new ForeignExChangeBllService();
        private IQuickLockPriceBllService quicklockservice = new QuickLockPriceBllService();
        private ISettlementForwardBllService settlementForwardService = new SettlementForwardService();
        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();

        /// <summary>
        /// Company and user are read once, when the instance is built. RequestA0551E656 and
        /// CreateA0551EA10 use these fields, while most other requests read
        /// Environments.Instance.CurCompany at the moment of the call.
        /// </summary>
        private CompanyInfo curCompany = Environments.Instance.CurCompany;
        private UserInfo curUser = Environments.Instance.CurUser;
        /// <summary>
        /// True after RefreshCcyPairAccount or ClearPage. OnCcyAccount1ChangeAction and
        /// OnCcyAccount2ChangeAction run the bond/margin account query only while it is true, and
        /// then set it false. So after a pair refresh, that query runs for whichever account is
        /// confirmed first and not again until the next refresh.
        /// </summary>
        private bool changeCcyPair = true;
        #endregion

        #region 校验规则
        /// <summary>
        /// Keys for the rule sets registered in SetValidtionRule. OnSubmissionAction passes
        /// allTypeRule together with the key that matches UnitType to Validate.
        /// </summary>
        private readonly string allTypeRule = "allTypeRule";
        private readonly string templateSaveRule = "templateSaveRule";
        private readonly string marketTypeRule = "MarketTypeRule";
        private readonly string orderTypeRule = "OrderTypeRule";
        private readonly string quickTypeRule = "QuickTypeRule";
        #endregion

        #region 变量定义
        private readonly string _enqrInd = "1";
        /// <summary>
        /// Sent as the trade type in the EA14, E556, E779, E656 and EA10 requests and as the
        /// product id of the risk trial. It also filters the pair list in IntializeCtrl.
        /// </summary>
        private readonly string _fnMkTnTpCd = "00001001";
        /// <summary>
        /// Filled once in IntializeCtrl from the business-date cache. It is the TxnDt of every PW02
        /// and PW03 lookup, the base date for minDt2BusinessDay, and the fallback SetlDt in EA10
        /// for UnitType "01" and "06".
        /// </summary>
        private string _fnMkTnDt;
        /// <summary>
        /// Business type sent in EA14 lookups, the E657 branch check, the E656 limit check and the
        /// EA10 request.
        /// </summary>
        public readonly string _fnMktBsnTpCd = "03";
        /// <summary>
        /// Product type sent in the E556, E656 and EA10 requests; CreateA0551PF18 and
        /// BranchInquiryAuthority write the same "02" inline.
        /// </summary>
        private readonly string _frCltFxTnPDTpCd = "02";
        /// <summary>
        /// Returned by the can-execute delegates of the matching RelayCommands; a false value makes
        /// the command report that it cannot run.
        /// </summary>
        private bool canCurrencyPairChangeExecute = true;
        private bool canFnMkTnDrcCdExecute = true;
        private bool canItemCategoryExecute = true;
        private bool canPdOrdTpCdChangeExecute = true;
        /// <summary>
        /// Taken from the E497 response in LoadedQuickSkipParam. It is sent as ShrctTnArID only for
        /// UnitType "06" submissions made while IsQuickSkip is still true.
        /// </summary>
        private string _quickLockPriceShrctTnArID;
        /// <summary>
        /// fnMktSplLmt and aplyAmt hold the E656 limit and applied amount after formatting by
        /// GetLargeTransactionAmt. They are shown only in the DocumentationInfo built for the
        /// confirmation window.
        /// </summary>
        private string fnMktSplLmt;
        private string aplyAmt;
        /// <summary>
        /// Pricing method code from the E556 discount lookup. CreateA0551PF18 maps "03" to price
        /// mode "02" and "04" to "03", and treats null or empty as "03". GetDiscountByE556 nulls it
        /// at the start of every call.
        /// </summary>
        protected string prefMtdCd = "03";
        /// <summary>
        /// Gates the frozen-amount calculation in A0551E779GetCapitalLimit. OnRiskExposureAction
        /// and ClearPage set it true before a capital-limit query.
        /// </summary>
        private bool fstQueryE779 = true;
        /// <summary>
        /// Precision argument for FormatBal and for each BondAccountModel. It is replaced by the
        /// FloatNum of the commodity currency when RefreshCcyPairAccount finds that currency in
        /// PairCache; otherwise it keeps 2 or the last value found.
        /// </summary>
        private int floatnum = 2;
        /// <summary>
        /// Result of the last RequestA0551E656 call; true blocks submission. It starts true, so if
        /// the first E656 call throws, that call still returns true.
        /// </summary>
        private bool _largerTipBl = true;
        /// <summary>
        /// Tenor code passed to the parent page through CtrlModel2PageEvent with operate "1". It is
        /// derived from the far tenor or from a chosen settlement date.
        /// </summary>
        public string BlockProximalTermCd = "";
        /// <summary>
        /// Copied from the R011 bond-account response and passed to the confirmation document.
        /// </summary>
        private string wrntOflnAgrmBTLNNUM = "";
        /// <summary>
        /// Customer class from the R011 response. In QueryBondAccount it decides whether UnitType
        /// "06" gets the longer tenor list; it is also sent in the E779, E493 and EA10 requests.
        /// </summary>
        private string fnMktCstCLCd = "";
        /// <summary>
        /// Discount points from E556, sent as FltRngVal on every price poll. GetDiscountByE556
        /// resets it to 0 before each lookup.
        /// </summary>
        protected decimal selDiscount;
        /// <summary>
        /// Reduction ratio that scales RiskExposure into fstFrozen. It comes first from the R011
        /// ratio list, matched on the product class code; the E779 response fills it when no match
        /// is found.
        /// </summary>
        private string inlQlfdFncPDExmptPctg;
        public string _pDCLCd;
        /// <summary>
        /// Currency of the available limit returned by E779, sent in the LmtInf of EA10.
        /// </summary>
        private string fnMktAvlLmtCcyCd;
        private ISwapTradingBllService swapTradingBllService = new SwapTradingBllService();
        /// <summary>
        /// Rebuilt by CreateA0551PF18 on every timer tick, then completed with dates and tenors
        /// before the price query.
        /// </summary>
        private RequestA0551PF18 requsetA0551PF18 = null;
        /// <summary>
        /// Calendar-day gap between the business date and the minimum settlement date, set by
        /// CreateMinMaxSetlDt. It stays 3 until that lookup returns, and GetTermCdBySelDt receives
        /// it when a date is mapped to a tenor.
        /// </summary>
        private int minDt2BusinessDay = 3;
        /// <summary>
        /// Frozen amount derived from the risk exposure times the reduction ratio. The market and
        /// quick rule sets cap Frozen at this value, and CreateA0551EA10 subtracts it from the
        /// exposure. Every reset of the exposure sets it back to 0.
        /// </summary>
        decimal fstFrozen = 0;
        /// <summary>
        /// Reduction ratios per product class from the R011 response. QueryBondAccount replaces the
        /// list before each query, so a failed query leaves it empty rather than stale.
        /// </summary>
        private List<FrCltPdReductionRatio> frCltPdReductionRatioGrp = new List<FrCltPdReductionRatio>();
        /// <summary>
        /// Commodity currency of the selected pair, recorded by the first EA14 task in
        /// RefreshCcyPairAccount.
        /// </summary>
        private string cmdtyCcyCd;
        /// <summary>
        /// Currency of the risk exposure returned by the risk trial; sent as InlQlfdFncPlgCcyCd in
        /// the WrntInf of EA10.
        /// </summary>
        private string riskExposureCcycd;
        /// <summary>
        /// Amounts seen at the end of the last OnAccountBalanceAction. Comparing against them lets
        /// a repeat trigger with unchanged text return early, without clearing the other amount or
        /// the exposure.
        /// </summary>
        private string accountBalance1Last;
        private string accountBalance2Last;
        #endregion

        #region 双向绑定属性

        //定时更新价格
        private bool isTimerRunning;

        /// <summary>
        /// System.Timers.Timer built in InitTime with a 3000 ms interval. Its Elapsed handler runs
        /// off the UI thread, and isTimerRunning makes a tick return at once while an earlier price
        /// query is still in progress.
        /// </summary>
        private Timer currentTimer;

        /// <summary>
        /// Trade-entry mode. "01", "06" and "10" pick different validation rule sets,
        /// settlement-date fields, request fields and submission checks throughout this class.
        /// </summary>
        private string unitType = "01";

        public string UnitType
        {
            get { return unitType; }
            set { Set<string>(() => UnitType, ref unitType, value); }
        }

        private ObservableCollection<CCYPAIRVo> currencyPairList;
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return currencyPairList; }
            set { Set<ObservableCollection<CCYPAIRVo>>(() => CurrencyPairList, ref currencyPairList, value); }
        }

        private string currencyPair;
        public string CurrencyPair
        {
            get { return currencyPair; }
            set { Set<string>(() => CurrencyPair, ref currencyPair, value); }
        }

        /// <summary>
        /// Public backing field defaulting to "01"; ClearPage restores that default.
        /// BranchInquiryAuthority, QueryPDCLCd and the price poll send it as the trade direction.
        /// </summary>
        public string fnMkTnDrcCd = "01";
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set<string>(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); }
        }

        private ObservableCollection<Param> pdOrdTpCdList;
        public ObservableCollection<Param> PdOrdTpCdList
        {
            get { return pdOrdTpCdList; }
            set { Set<ObservableCollection<Param>>(() => PdOrdTpCdList, ref pdOrdTpCdList, value); }
        }

        private string selectedPdOrdTpCd;
        public string SelectedPdOrdTpCd
        {
            get { return selectedPdOrdTpCd; }
            set { Set<string>(() => SelectedPdOrdTpCd, ref selectedPdOrdTpCd, value); }
        }

        private ObservableCollection<AccGroup> currencyAccountFstList = new ObservableCollection<AccGroup>();
        public ObservableCollection<AccGroup> CurrencyAccountFstList
        {
            get { return currencyAccountFstList; }
            set
            {
                Set<ObservableCollection<AccGroup>>(() => CurrencyAccountFstList, ref currencyAccountFstList, value);
            }
        }

        private AccGroup accGroup1 = new AccGroup();
        public AccGroup AccGroup1
        {
            get { return accGroup1; }
            set { Set<AccGroup>(() => AccGroup1, ref accGroup1, value); }
        }

        private string currencyAccount1;
        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set { Set<string>(() => CurrencyAccount1, ref currencyAccount1, value); }
        }

        private string currencyBalance1;
        public string CurrencyBalance1
        {
            get { return currencyBalance1; }
            set { Set<string>(() => CurrencyBalance1, ref currencyBalance1, value); }
        }

        private ObservableCollection<AccGroup> currencyAccountSndList = new ObservableCollection<AccGroup>();
        public ObservableCollection<AccGroup> CurrencyAccountSndList
        {
            get { return currencyAccountSndList; }
            set
            {
                Set<ObservableCollection<AccGroup>>(() => CurrencyAccountSndList, ref currencyAccountSndList, value);
            }
        }

        private AccGroup accGroup2 = new AccGroup();
        public AccGroup AccGroup2
        {
            get { return accGroup2; }
            set { Set<AccGroup>(() => AccGroup2, ref accGroup2, value); }
        }

        private string currencyAccount2;
        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set { Set<string>(() => CurrencyAccount2, ref currencyAccount2, value); }
        }

        private string currencyBalance2;
        public string CurrencyBalance2
        {
            get { return currencyBalance2; }
            set { Set<string>(() => CurrencyBalance2, ref currencyBalance2, value); }
        }

        private string accountBalance1;
        public string AccountBalance1
        {
            get { return accountBalance1; }
            set
            {
                // Non-empty input is passed through FormatBal; empty input stores null. Because
                // the setter skips Set, it raises the change notice on every assignment, even when
                // the text is unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    accountBalance1 = FormatBal(value);
                }
                else
                {
                    accountBalance1 = null;
                }
                RaisePropertyChanged("AccountBalance1");
            }
        }

        private string FormatBal(string value)
        {
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                decimal bal = DataConvert.Object2Decimal(value, 0);
                if (bal != decimal.MinValue)
                {
                    value = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(bal, floatnum, 1);
                }
                if (Convert.ToDouble(value) < 0)
                {
                    value = string.Empty;
                }
            }
            return value;
        }

        private string accountBalance2;
        public string AccountBalance2
        {
            get { return accountBalance2; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    accountBalance2 = FormatBal(value);
                }
                else
                {
                    accountBalance2 = null;
                }
                RaisePropertyChanged("AccountBalance2");
            }
        }

        private ObservableCollection<Param> transactionModeList = new ObservableCollection<Param>();
        public ObservableCollection<Param> TransactionModeList
        {
            get { return transactionModeList; }
            set { Set<ObservableCollection<Param>>(() => TransactionModeList, ref transactionModeList, value); }
        }

        private string transactionMode = "1";
        public string TransactionMode
        {
            get { return transactionMode; }
            set { Set<string>(() => TransactionMode, ref transactionMode, value); }
        }

        private decimal? singleQuota;
        public decimal? SingleQuota
        {
            get { return singleQuota; }
            set
            {
                Set<decimal?>(() => SingleQuota, ref singleQuota, value);
                // Derives the display text right after the value is stored. Null shows just "USD";
                // 500000 shows "USD 500,000.00" under a culture that groups with commas, because
                // the "N" format follows the current culture.
                if (!SingleQuota.HasValue)
                {
                    SingleQuotaDesc = "USD";
                }
                else
                {
                    SingleQuotaDesc = "USD " + string.Format("{0:N}", SingleQuota);
                }
            }
        }

        private string singleQuotaDesc;
        public string SingleQuotaDesc
        {
            get { return singleQuotaDesc; }
            set
            {
                Set<string>(() => SingleQuotaDesc, ref singleQuotaDesc, value);
            }
        }

        private ObservableCollection<Param> tenorList = new ObservableCollection<Param>();
        public ObservableCollection<Param> TenorList
        {
            get { return tenorList; }
            set { Set<ObservableCollection<Param>>(() => TenorList, ref tenorList, value); }
        }

        private string proximalTermCd = "";
        public string ProximalTermCd
        {
            get { return proximalTermCd; }
            set
            {
                Set<string>(() => ProximalTermCd, ref proximalTermCd, value);
            }
        }

        private string remoteTermCd = "";
        public string RemoteTermCd
        {
            get { return remoteTermCd; }
            set
            {
                Set<string>(() => RemoteTermCd, ref remoteTermCd, value);
            }
        }

        /// <summary>
        /// The handlers keep ProximalSetlDt earlier than RemoteSetlDt. Whenever a change breaks
        /// that order, the handler clears the date that was just changed.
        /// </summary>
        private DateTime? proximalSetlDt;
        public DateTime? ProximalSetlDt
        {
            get { return proximalSetlDt; }
            set
            {
                Set<DateTime?>(() => ProximalSetlDt, ref proximalSetlDt, value);
            }
        }

        private DateTime? remoteSetlDt;
        public DateTime? RemoteSetlDt
        {
            get { return remoteSetlDt; }
            set
            {
                Set<DateTime?>(() => RemoteSetlDt, ref remoteSetlDt, value);
            }
        }

        private DateTime? proximalMaxSetlDt;
        public DateTime? ProximalMaxSetlDt
        {
            get { return proximalMaxSetlDt; }
            set
            {
                Set<DateTime?>(() => ProximalMaxSetlDt, ref proximalMaxSetlDt, value);
            }
        }

        private DateTime? proximalMinSetlDt;
        public DateTime? ProximalMinSetlDt
        {
            get { return proximalMinSetlDt; }
            set
            {
                Set<DateTime?>(() => ProximalMinSetlDt, ref proximalMinSetlDt, value);
            }
        }

        private DateTime? remoteMaxSetlDt;
        public DateTime? RemoteMaxSetlDt
        {
            get { return remoteMaxSetlDt; }
            set
            {
                Set<DateTime?>(() => RemoteMaxSetlDt, ref remoteMaxSetlDt, value);
            }
        }

        private DateTime? remoteMinSetlDt;
        public DateTime? RemoteMinSetlDt
        {
            get { return remoteMinSetlDt; }
            set
            {
                Set<DateTime?>(() => RemoteMinSetlDt, ref remoteMinSetlDt, value);
            }
        }

        /// <summary>
        /// Shows "--" until the first price tick. The timer then writes the price text, or null
        /// when the response has no value.
        /// </summary>
        private string quotationPrice = "--";
        public string QuotationPrice
        {
            get { return quotationPrice; }
            set
            {
                Set<string>(() => QuotationPrice, ref quotationPrice, value);
            }
        }

        /// <summary>
        /// Compared against the stop prices by CheckStopEarningPrice and CheckStopLostPrice. When
        /// it does not convert to a number, only the sign checks on the stop prices apply.
        /// </summary>
        private string prefMtdPrice = "--";
        public string PrefMtdPrice
        {
            get { return prefMtdPrice; }
            set
            {
                Set<string>(() => PrefMtdPrice, ref prefMtdPrice, value);
            }
        }

        private DateTime? setlDt;
        public DateTime? SetlDt
        {
            get { return setlDt; }
            set
            {
                Set<DateTime?>(() => SetlDt, ref setlDt, value);
            }
        }

        /// <summary>
        /// MaxSetlDt and MinSetlDt stay DateTime.MinValue until the PW02 lookups in
        /// CreateMinMaxSetlDt or RestMaxSetlDt return. ClearPage resets only MaxSetlDt.
        /// </summary>
        private DateTime maxSetlDt = DateTime.MinValue;
        public DateTime MaxSetlDt
        {
            get { return maxSetlDt; }
            set { Set<DateTime>(() => MaxSetlDt, ref maxSetlDt, value); }
        }

        private DateTime minSetlDt = DateTime.MinValue;
        public DateTime MinSetlDt
        {
            get { return minSetlDt; }
            set { Set<DateTime>(() => MinSetlDt, ref minSetlDt, value); }
        }

        private decimal? stopEarningsPice;
        public decimal? StopEarningsPice
        {
            get { return stopEarningsPice; }
            set
            {
                // Runs only when the value actually changes. For UnitType "10" it limits the
                // decimal places to the pair's SpotExrtSnbit. For example, 6.12345 prints as
                // "6.12345": the point is at index 1 and the length is 7, so xquan is 5; with
                // SpotExrtSnbit "4" the value is rejected and stored as null. A SpotExrtSnbit of 0
                // or text that does not parse turns the check off.
                if (stopEarningsPice != value)
                {
                    //增加小数点位数的限制 
                    if (UnitType == "10" && value != null && !string.IsNullOrEmpty(CurrencyPair) && value.ToString().IndexOf('.') > 0)
                    {
                        int xquan = value.ToString().Length - value.ToString().IndexOf('.') - 1;
                        var ccypair = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();
                        if (ccypair != null && ccypair.Count > 0)
                        {
                            var _spotExrtSnbit = 0;
                            int.TryParse(ccypair.First().SpotExrtSnbit, out _spotExrtSnbit);

                            if (xquan > _spotExrtSnbit && _spotExrtSnbit > 0)
                            {
                                ConfirmMessageBox.Show("价格小数位不符，请重新输入");
                                value = null;
                            }

                        }
                    }
                    stopEarningsPice = value;
                    RaisePropertyChanged("StopEarningsPice");
                }
            }
        }

        private decimal? stopLossPice;
        public decimal? StopLossPice
        {
            get { return stopLossPice; }
            set
            {
                // Applies the same decimal-place limit as StopEarningsPice. A rejected value is
                // still stored, as null, and raises the change notice, so the bound field clears.
                if (stopLossPice != value)
                {
                    //增加小数点位数的限制 
                    if (UnitType == "10" && value != null && !string.IsNullOrEmpty(CurrencyPair) && value.ToString().IndexOf('.') > 0)
                    {
                        int xquan = value.ToString().Length - value.ToString().IndexOf('.') - 1;
                        var ccypair = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();

                        if (ccypair != null && ccypair.Count > 0)
                        {
                            var _spotExrtSnbit = 0;
                            int.TryParse(ccypair.First().SpotExrtSnbit, out _spotExrtSnbit);

                            if (xquan > _spotExrtSnbit && _spotExrtSnbit > 0)
                            {
                                ConfirmMessageBox.Show("价格小数位不符，请重新输入");
                                value = null;
                            }

                        }
                    }
                    stopLossPice = value;
                    RaisePropertyChanged("StopLossPice");

                }
            }
        }

        /// <summary>
        /// Filled with "1" to "10" by IntializeCtrl, for UnitType "10" only.
        /// </summary>
        private ObservableCollection<string> frCltFxTnCstTlrnNValList = new ObservableCollection<string>();
        public ObservableCollection<string> FrCltFxTnCstTlrnNValList
        {
            get { return frCltFxTnCstTlrnNValList; }
            set { Set(() => FrCltFxTnCstTlrnNValList, ref frCltFxTnCstTlrnNValList, value); }
        }

        private string frCltFxTnCstTlrnNVal;
        public string FrCltFxTnCstTlrnNVal
        {
            get { return frCltFxTnCstTlrnNVal; }
            set { Set(() => FrCltFxTnCstTlrnNVal, ref frCltFxTnCstTlrnNVal, value); }
        }

        /// <summary>
        /// For UnitType "10", IntializeCtrl fills this with 15 consecutive calendar days starting
        /// at the business date. OnCutoffTimeChangeAction checks whether the chosen cutoff is the
        /// last of them.
        /// </summary>
        private ObservableCollection<DateTime> settlementDayList = new ObservableCollection<DateTime>();
        public ObservableCollection<DateTime> SettlementDayList
        {
            get { return settlementDayList; }
            set
            {
                Set<ObservableCollection<DateTime>>(() => SettlementDayList, ref settlementDayList, value);
            }
        }

        /// <summary>
        /// Setting it also notifies CutoffTimeDesc, which is computed from CutoffTime, Hour and
        /// Minute and has no backing field.
        /// </summary>
        private DateTime? cutoffTime;
        public DateTime? CutoffTime
        {
            get { return cutoffTime; }
            set
            {
                Set<DateTime?>(() => CutoffTime, ref cutoffTime, value);
                RaisePropertyChanged("CutoffTimeDesc");
            }
        }

        public string CutoffTimeDesc
        {
            get
            {
                string CutoffTimeDesc = string.Empty;
                if (CutoffTime.HasValue)
                {
                    // Joins the short date with Hour and Minute. For example, Hour "15" and Minute
                    // "30" append " 15:30". With no CutoffTime the result is empty.
                    CutoffTimeDesc = Convert.ToDateTime(CutoffTime).ToShortDateString() + " " + Hour + ":" + Minute;
                }
                return CutoffTimeDesc;
            }
        }

        private bool lastCutoffTimeEnabled;
        public bool LastCutoffTimeEnabled
        {
            get { return lastCutoffTimeEnabled; }
            set
            {
                Set<bool>(() => LastCutoffTimeEnabled, ref lastCutoffTimeEnabled, value);
            }
        }

        private string hour;
        public string Hour
        {
            get { return hour; }
            set
            {
                Set<string>(() => Hour, ref hour, value);
                RaisePropertyChanged("CutoffTimeDesc");
            }
        }

        private string minute;
        public string Minute
        {
            get { return minute; }
            set
            {
                Set<string>(() => Minute, ref minute, value);
                RaisePropertyChanged("CutoffTimeDesc");
            }
        }

        private decimal? intentionalPrice;
        public decimal? IntentionalPrice
        {
            get { return intentionalPrice; }
            set { Set<decimal?>(() => IntentionalPrice, ref intentionalPrice, value); }
        }

        private string riskExposure;
        public string RiskExposure
        {
            get { return riskExposure; }
            set
            {

                // Only acts on a real change. Text that parses as a decimal is reformatted through
                // GetDecimal2String with arguments 2 and 2; text that does not parse is stored as
                // typed.
                if (riskExposure != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        decimal out2;
                        if (decimal.TryParse(value, out out2))
                        {
                            value = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(out2, 2, 2);
                        }
                    }
                    riskExposure = value;
                    RaisePropertyChanged("RiskExposure");
                }
            }
        }

        private string rMBFrozenAmount;
        public string RMBFrozenAmount
        {
            get { return rMBFrozenAmount; }
            set { Set<string>(() => RMBFrozenAmount, ref rMBFrozenAmount, value); }
        }

        private string frozen;
        public string Frozen
        {
            get { return frozen; }
            set { Set<string>(() => Frozen, ref frozen, value); }
        }

        private string capitalLimit;
        public string CapitalLimit
        {
            get { return capitalLimit; }
            set { Set<string>(() => CapitalLimit, ref capitalLimit, value); }
        }

        private string marginAccount;
        public string MarginAccount
        {
            get
            {
                // Replaces null with an empty string on read, so comparisons such as the lookup in
                // OnRefreshOrderBondBalAction and the margin-account rule never get null from this
                // property.
                if (marginAccount == null)
                {
                    marginAccount = string.Empty;
                }
                return marginAccount;
            }
            set { Set<string>(() => MarginAccount, ref marginAccount, value); }
        }

        private ObservableCollection<FMTDT701SUBARGUP1> trmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>();
        public ObservableCollection<FMTDT701SUBARGUP1> TrmDepSeqNoList
        {
            get { return trmDepSeqNoList; }
            set { Set<ObservableCollection<FMTDT701SUBARGUP1>>(() => TrmDepSeqNoList, ref trmDepSeqNoList, value); }
        }

        private string depSeqNo;
        public string DepSeqNo
        {
            get { return depSeqNo; }
            set { Set<string>(() => DepSeqNo, ref depSeqNo, value); }
        }

        private string bondDepAcBal;
        public string BondDepAcBal
        {
            // The field keeps the raw service text, and each read formats it with "N2". Set
            // therefore compares the raw values, not the formatted ones.
            get { return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(bondDepAcBal, "N2"); }
            set { Set<string>(() => BondDepAcBal, ref bondDepAcBal, value); }
        }

        private string bondAvlBal;
        public string BondAvlBal
        {
            get { return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(bondAvlBal, "N2"); }
            set { Set<string>(() => BondAvlBal, ref bondAvlBal, value); }
        }

        private ObservableCollection<AccGroup> marginAccountList = new ObservableCollection<AccGroup>();
        public ObservableCollection<AccGroup> MarginAccountList
        {
            get { return marginAccountList; }
            set
            {
                Set<ObservableCollection<AccGroup>>(() => MarginAccountList, ref marginAccountList, value);
            }
        }

        private AccGroup marginAccGroup;
        public AccGroup MarginAccGroup
        {
            get { return marginAccGroup; }
            set
            {
                Set<AccGroup>(() => MarginAccGroup, ref marginAccGroup, value);
            }
        }

        private bool trmDepSeqNoIsEnable;
        public bool TrmDepSeqNoIsEnable
        {
            get { return trmDepSeqNoIsEnable; }
            set
            {
                Set<bool>(() => TrmDepSeqNoIsEnable, ref trmDepSeqNoIsEnable, value);
            }
        }

        private ObservableCollection<BondAccountCtrl> bondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
        public ObservableCollection<BondAccountCtrl> BondAccountCtrlList
        {
            get { return bondAccountCtrlList; }
            set
            {
                Set<ObservableCollection<BondAccountCtrl>>(() => BondAccountCtrlList, ref bondAccountCtrlList, value);
            }
        }

        private bool capitalLimitIsChecked;
        public bool CapitalLimitIsChecked
        {
            get { return capitalLimitIsChecked; }
            set
            {
                Set<bool>(() => CapitalLimitIsChecked, ref capitalLimitIsChecked, value);
            }
        }

        private bool capitalLimitIsEnabled;
        public bool CapitalLimitIsEnabled
        {
            get { return capitalLimitIsEnabled; }
            set
            {
                Set<bool>(() => CapitalLimitIsEnabled, ref capitalLimitIsEnabled, value);
            }
        }

        private bool depositAccountIsChecked;
        public bool DepositAccountIsChecked
        {
            get { return depositAccountIsChecked; }
            set
            {
                Set<bool>(() => DepositAccountIsChecked, ref depositAccountIsChecked, value);
            }
        }

        private bool depositAccountIsEnabled;
        public bool DepositAccountIsEnabled
        {
            get { return depositAccountIsEnabled; }
            set
            {
                Set<bool>(() => DepositAccountIsEnabled, ref depositAccountIsEnabled, value);
            }
        }

        private bool stopEarningsPriceIsEnabled;
        public bool StopEarningsPriceIsEnabled
        {
            get { return stopEarningsPriceIsEnabled; }
            set
            {
                Set<bool>(() => StopEarningsPriceIsEnabled, ref stopEarningsPriceIsEnabled, value);
            }
        }

        private bool stopLossPiceIsEnabled;
        public bool StopLossPiceIsEnabled
        {
            get { return stopLossPiceIsEnabled; }
            set
            {
                Set<bool>(() => StopLossPiceIsEnabled, ref stopLossPiceIsEnabled, value);
            }
        }

        private bool submissionIsEnabled;
        public bool SubmissionIsEnabled
        {
            get { return submissionIsEnabled; }
            set
            {
                Set<bool>(() => SubmissionIsEnabled, ref submissionIsEnabled, value);
            }
        }

        /// <summary>
        /// True only while the page holds data loaded by LoadedQuickSkipParam. With UnitType "06"
        /// it skips the trading-hours check and the tenor-list switch, keeps the entered amounts
        /// across an account refresh, and sends ShrctTnArID.
        /// </summary>
        private bool isQuickSkip;
        public bool IsQuickSkip
        {
            get { return isQuickSkip; }
            set { Set<bool>(() => IsQuickSkip, ref isQuickSkip, value); }
        }
        //报价区块
        public decimal? SellBlockPrice
        {
            get;
            set;
        }
        public decimal? BuyBlockPrice
        {
            get;
            set;
        }
        #endregion

        #region 命令
        private ICommand currencyPairChangeCommand;

        public ICommand CurrencyPairChangeCommand
        {
            // Each command is created on first read and cached in its field. Where a can-execute
            // delegate is given, it returns the matching can...Execute flag.
            get { return currencyPairChangeCommand ?? (currencyPairChangeCommand = new RelayCommand(OnCurrencyPairChangeAction, CanCurrencyPairChangeExecute)); }
        }

        private ICommand fnMkTnDrcCdCommand;

        public ICommand FnMkTnDrcCdCommand
        {
            get { return fnMkTnDrcCdCommand ?? (fnMkTnDrcCdCommand = new RelayCommand(OnFnMkTnDrcCdAction, CanFnMkTnDrcCdExecute)); }
        }

        private ICommand pdOrdTpCdChangeCommand;

        public ICommand PdOrdTpCdChangeCommand
        {
            get { return pdOrdTpCdChangeCommand ?? (pdOrdTpCdChangeCommand = new RelayCommand(OnPdOrdTpCdChangeAction, CanPdOrdTpCdChangeExecute)); }
        }

        private ICommand currencyAccount1ChangeCommand;
        public ICommand CurrencyAccount1ChangeCommand
        {
            get { return currencyAccount1ChangeCommand ?? (currencyAccount1ChangeCommand = new RelayCommand(OnCcyAccount1ChangeAction)); }
        }

        private ICommand currencyAccount2ChangeCommand;
        public ICommand CurrencyAccount2ChangeCommand
        {
            get { return currencyAccount2ChangeCommand ?? (currencyAccount2ChangeCommand = new RelayCommand(OnCcyAccount2ChangeAction)); }
        }

        private ICommand accountBalanceCommand;
        public ICommand AccountBalanceCommand
        {
            // The command parameter is "1" or "2" and names the amount that was edited;
            // OnAccountBalanceAction clears the other one.
            get { return accountBalanceCommand ?? (accountBalanceCommand = new RelayCommand<string>(OnAccountBalanceAction)); }
        }
        private ICommand refreshcurrencybalancecmd;

        public ICommand RefreshCurrencyBalanceCmd
        {
            // Same "1" or "2" parameter, choosing which account's available balance to re-query.
            get { return refreshcurrencybalancecmd ?? (refreshcurrencybalancecmd = new RelayCommand<string>(OnRefreshAccountBalanceAction)); }
        }


        private ICommand transactionModeCommand;
        public ICommand TransactionModeCommand
        {
            get { return transactionModeCommand ?? (transactionModeCommand = new RelayCommand(OnTransactionModeAction)); }
        }

        private ICommand proximalTermCdCommand;
        public ICommand ProximalTermCdCommand
        {
            get { return proximalTermCdCommand ?? (proximalTermCdCommand = new RelayCommand(OnProximalTermCdAction)); }
        }

        private ICommand remoteTermCdCommand;
        public ICommand RemoteTermCdCommand
        {
            get { return remoteTermCdCommand ?? (remoteTermCdCommand = new RelayCommand(OnRemoteTermCdAction)); }
        }


        private ICommand proximalSetlDtCommand;
        public ICommand ProximalSetlDtCommand
        {
            get { return proximalSetlDtCommand ?? (proximalSetlDtCommand = new RelayCommand(OnProximalSetlDtAction)); }
        }

        private ICommand remoteSetlDtCommand;
        public ICommand RemoteSetlDtCommand
        {
            get { return remoteSetlDtCommand ?? (remoteSetlDtCommand = new RelayCommand(OnRemoteSetlDtAction)); }
        }

        private ICommand setlDtCommand;

        public ICommand SetlDtCommand
        {
            get { return setlDtCommand ?? (setlDtCommand = new RelayCommand(OnSetlDtAction)); }
        }

        private ICommand cutffimeChangeCommand;
        public ICommand CutoffTimeChangeCommand
        {
            get { return cutffimeChangeCommand ?? (cutffimeChangeCommand = new RelayCommand(OnCutoffTimeChangeAction)); }
        }

        private ICommand riskexposurecmd;
        public ICommand RiskExposureCmd
        {
            get { return riskexposurecmd ?? (riskexposurecmd = new RelayCommand(OnRiskExposureAction)); }
        }

        private ICommand checkCapitalLimitCommand;
        public ICommand CheckCapitalLimitCommand
        {
            get { return checkCapitalLimitCommand ?? (checkCapitalLimitCommand = new RelayCommand(OnCheckCapitalLimitAction)); }
        }
        private ICommand capitalLimitChangeCommand;
        public ICommand CapitalLimitChangeCommand
        {
            get { return capitalLimitChangeCommand ?? (capitalLimitChangeCommand = new RelayCommand(OncapitalLimitChangeAction)); }
        }


        private ICommand checkDepositAccountCommand;
        public ICommand CheckDepositAccountCommand
        {
            get { return checkDepositAccountCommand ?? (checkDepositAccountCommand = new RelayCommand(OnDepositAccountChkAction)); }
        }

        private ICommand bondOrderAccountCommand;
        public ICommand BondOrderAccountCommand
        {
            get { return bondOrderAccountCommand ?? (bondOrderAccountCommand = new RelayCommand(OnBondOrderAccountAction)); }
        }

        private ICommand bondTrmDepSeqNoChangedCommand;
        public ICommand BondTrmDepSeqNoChangedCommand
        {
            get { return bondTrmDepSeqNoChangedCommand ?? (bondTrmDepSeqNoChangedCommand = new RelayCommand(OnBondTrmDepSeqNoChangedAction)); }
        }

        private ICommand frozenChangedCommand;
        public ICommand FrozenChangedCommand
        {
            get { return frozenChangedCommand ?? (frozenChangedCommand = new RelayCommand(OnFrozenChangedAction)); }
        }


        private ICommand refreshOrderBondBalCommand;
        public ICommand RefreshOrderBondBalCommand
        {
            get { return refreshOrderBondBalCommand ?? (refreshOrderBondBalCommand = new RelayCommand<string>(OnRefreshOrderBondBalAction)); }
        }

        private ICommand submissionCommand;

        public ICommand SubmissionCommand
        {
            get { return submissionCommand ?? (submissionCommand = new RelayCommand(OnSubmissionAction)); }
        }
        #endregion

        #region 命令执行逻辑

        private bool CanCurrencyPairChangeExecute()
        {
            return canCurrencyPairChangeExecute;
        }

        private void OnCurrencyPairChangeAction()
        {
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                // For modes other than "10", two background tasks look up new far and near
                // settlement dates for the current tenor codes and post them to the UI. An empty
                // tenor code posts null and clears that date. The tasks are not awaited, so the
                // dates arrive after this method continues.
                if (UnitType != "10")
                {
                    var t1 = new Task(() =>
                    {
                        DateTime? xSDDt = null;
                        if (!string.IsNullOrEmpty(RemoteTermCd))
                        {
                            xSDDt = TermCdChangeByPW02(RemoteTermCd, "1");
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            RemoteSetlDt = xSDDt;
                        });
                    });
                    t1.Start();
                    var t2 = new Task(() =>
                    {
                        DateTime? xSDDt = null;
                        if (!string.IsNullOrEmpty(ProximalTermCd))
                        {
                            xSDDt = TermCdChangeByPW02(ProximalTermCd, "0");
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ProximalSetlDt = xSDDt;
                        });
                    });
                    t2.Start();
                }
                // CreateMinMaxSetlDt starts its own tasks and returns at once, so MaxSetlDt and
                // MinSetlDt may still hold values for the previous pair while the accounts reload.
                CreateMinMaxSetlDt();
                RefreshCurrencyAccountList();

                // Starting an already running System.Timers.Timer changes nothing. The tick
                // handler checks for the tenor codes or dates it needs before it queries a price.
                currentTimer.Start();
            }
        }

        private void RefreshCurrencyAccountList()
        {
            // Both pair and direction are required; when one is missing, the previous account data
            // is left as it is.
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(FnMkTnDrcCd))
            {
                return;
            }


            // Clears everything tied to the previous pair or direction: margin and bond accounts,
            // balances, single quota, cutoff, frozen amounts, exposure, capital limit, term
            // deposits and check boxes. RefreshCcyPairAccount then reloads the account lists.
            MarginAccountList.Clear();
            MarginAccGroup = null;
            BondAccountCtrlList.Clear();

            CurrencyAccountFstList.Clear();
            CurrencyAccountSndList.Clear();
            CurrencyAccount1 = string.Empty;
            CurrencyBalance1 = null;
            CurrencyAccount2 = string.Empty;
            CurrencyBalance2 = null;

            MarginAccount = string.Empty;
            BondDepAcBal = string.Empty;
            BondAvlBal = string.Empty;

            SingleQuota = null;
            CutoffTime = null;
            // The entered amounts survive only when IsQuickSkip is true and UnitType is "06", so a
            // template amount set by LoadedQuickSkipParam stays after the account reload.
            if (!isQuickSkip || UnitType != "06")
            {
                AccountBalance1 = null;
                AccountBalance2 = null;
            }
            Frozen = string.Empty;
            fstFrozen = 0;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
            CapitalLimit = string.Empty;
            TrmDepSeqNoList.Clear();
            DepSeqNo = string.Empty;
            CapitalLimitIsEnabled = false;
            CapitalLimitIsChecked = false;
            DepositAccountIsChecked = false;
            TrmDepSeqNoIsEnable = false;
            BondAccountCtrlList.Clear();

            RefreshCcyPairAccount();
        }

        //常规交易，发起报价交易，首次加载，时间期限改变时调用
        private void RefreshCcyPairAccount()
        {
            // TenorList is reset to the one-day to one-year list before the guard, so even a call
            // with no pair puts the short list back, for example after QueryBondAccount had
            // switched it to the three-year list.
            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(FnMkTnDrcCd))
            {
                return;
            }
            // When the pair list has entries but none match CurrencyPair, the method stops. When
            // the list is null or empty, an empty CCYPAIRVo is used and the EA14 requests go out
            // with null currency codes.
            var CurrentCcy = new CCYPAIRVo();
            if (CurrencyPairList != null && CurrencyPairList.Count > 0)
            {
                CurrentCcy = CurrencyPairList.FirstOrDefault(a => a.CcyPairEngShtNm == CurrencyPair);
                if (CurrentCcy == null)
                {
                    return;
                }
            }

            CurrencyAccountFstList.Clear();
            CurrencyAccountSndList.Clear();
            SingleQuota = null;

            ResponseA0551EA14 response1 = null;
            ResponseA0551EA14 response2 = null;

            // t1 and t2 each load the accounts for one side of the pair: t1 for the commodity
            // currency, which fills the first account list, and t2 for the value currency, which
            // fills the second. Each catches its own exception and reports it on the UI thread, so
            // one failure doesn't stop the other.
            var t1 = new Task(() =>
            {
                try
                {
                    RequestA0551EA14 request = new RequestA0551EA14();
                    request.FXPrcDetrModCd = UnitType;
                    request.EnqrInd = _enqrInd;
                    request.CstID = Environments.Instance.CurCompany.CompanyId;
                    request.FnMkTnTpCd = _fnMkTnTpCd;
                    request.FnMktBsnTpCd = _fnMktBsnTpCd;
                    // cmdtyCcyCd and floatnum are written from this background task. floatnum
                    // changes only when PairCache knows the currency.
                    cmdtyCcyCd = CurrentCcy.CmdtyCcyCd;
                    var xCcyinfo = PairCache.Instance.GetCcycdInfo(cmdtyCcyCd);
                    if (xCcyinfo != null)
                    {
                        floatnum = xCcyinfo.FloatNum;
                    }
                    request.CcyCd = cmdtyCcyCd;
                    response1 = service.LoadA0551EA14(request);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (response1.AccGroup != null && response1.AccGroup.Count > 0)
                        {

                            CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response1.AccGroup));
                            // When an account number is still set, the matching group is
                            // reselected, its balance is re-queried and the account-change handler
                            // runs again, so dependent data follows the new list.
                            if (!string.IsNullOrEmpty(CurrencyAccount1))
                            {
                                AccGroup1 = CurrencyAccountFstList.Where(a => a.ACCID == CurrencyAccount1).FirstOrDefault();
                                OnRefreshAccountBalanceAction("1");
                                OnCcyAccount1ChangeAction();
                            }
                        }

                        if (response1.PdGroup != null && response1.PdGroup.Count > 0)
                        {
                            // The per-transaction quota comes from the first product entry whose
                            // trade type matches and whose ExRtDetrModDsc is not "06". With no
                            // such entry, SingleQuota stays null and later counts as 0 in
                            // EBnkgBigAmtTxnIndFlagFlag.
                            var pd = response1.PdGroup.FirstOrDefault(a => a.FnMkTnTpCd == _fnMkTnTpCd && a.ExRtDetrModDsc != "06");
                            if (pd != null)
                            {
                                SingleQuota = pd.PerTxnQot.ToNullableDecimal();
                            }
                        }


                    });


                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "查找币种1账号报错。", new ExceptonMessageWindow());
                    });
                }

            });

            // Mirrors t1 for the value currency, but does not touch SingleQuota or floatnum.
            var t2 = new Task(() =>
            {
                try
                {
                    RequestA0551EA14 request = new RequestA0551EA14();
                    request.FXPrcDetrModCd = UnitType;
                    request.EnqrInd = _enqrInd;
                    request.CstID = Environments.Instance.CurCompany.CompanyId;
                    request.FnMkTnTpCd = _fnMkTnTpCd;
                    request.FnMktBsnTpCd = _fnMktBsnTpCd;
                    string ValCcyCd = CurrentCcy.ValCcyCd;
                    request.CcyCd = ValCcyCd;
                    response2 = service.LoadA0551EA14(request);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (response2.AccGroup != null && response2.AccGroup.Count > 0)
                        {
                            CurrencyAccountSndList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response2.AccGroup));
                            if (!string.IsNullOrEmpty(CurrencyAccount2))
                            {
                                AccGroup2 = CurrencyAccountSndList.Where(a => a.ACCID == CurrencyAccount2).FirstOrDefault();
                                OnRefreshAccountBalanceAction("2");
                                OnCcyAccount2ChangeAction();
                            }
                        }
                    });

                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "查找币种2账号报错。", new ExceptonMessageWindow());
                    });
                }
            });
            t1.Start();
            t2.Start();
            // Blocks until both EA14 calls finish. Their list updates go through
            // CheckBeginInvokeOnUI, which queues them when the caller is off the UI thread. When
            // this method itself runs on the UI thread, those queued updates run only after it
            // returns, so GetDiscountByE556 below reads AccGroup1 and AccGroup2 as they were
            // before the reload.
            Task.WaitAll(t1, t2);
            // Refreshes the discount points and pricing method for the price poll;
            // GetDiscountByE556 returns early without both accounts and a non-zero amount.
            GetDiscountByE556();
            if (CtrlModel2PageEvent != null)
            {
                CtrlModel2PageEvent(CurrencyPair, "0");
            }
            // Re-arms the one-time bond/margin query for the next account confirmation.
            changeCcyPair = true;
        }

        //当币种1账户确认时调用
        private void QueryBondAccount(string orgInstRgonCd)
        {
            // Clears both account views and the ratio list before the R011 query, so a failed
            // query leaves them empty rather than holding the previous branch's accounts.
            BondAccountCtrlList.Clear();
            MarginAccountList.Clear();
            MarginAccGroup = null;
            TrmDepSeqNoList.Clear();
            frCltPdReductionRatioGrp = new List<FrCltPdReductionRatio>();
            // Queries the bond/margin agreement accounts for the branch region of the confirmed
            // account; AgrmTpCd and the empty EmpeBlngInsID are fixed.
            RequestA0551R011 request = new RequestA0551R011()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                AgrmTpCd = "17",
                OrgInstRgonCd = orgInstRgonCd,
                EmpeBlngInsID = ""
            };

            try
            {
                ResponseA0551R011 res = settlementForwardService.QueryForwardBondAccount(request);
                wrntOflnAgrmBTLNNUM = res.WrntOflnAgrmBTLNNUM;
                fnMktCstCLCd = res.FnMktCstCLCd;
                frCltPdReductionRatioGrp = res.frCltPdReductionRatio;

                //保证金账号视图
                if (res.toCusCptlTxnSetlAccVO != null && res.toCusCptlTxnSetlAccVO.Count > 0)
                {
                    foreach (var item in res.toCusCptlTxnSetlAccVO)
                    {
                        var vo = new AccGroup()
                        {
                            ACCID = item.AccID,
                            CcyCd = item.CcyCd,
                            CshExCd = item.CshExCd
                        };
                        // The display text is the account number followed by the currency's
                        // English description. An empty currency code gives a null description, so
                        // the display becomes the number plus a trailing space.
                        string cyDesc = (string.IsNullOrEmpty(vo.CcyCd) ? null : PairCache.Instance.GetCcycdInfoCcyEnDesc(vo.CcyCd, true));
                        vo.ACCIDDisPlay = vo.ACCID + " " + cyDesc;
                        // Each account's balance is queried one at a time on the calling thread.
                        // An account whose query fails returns null, shows an error and is left
                        // out of both lists.
                        ResponseE0181S421 resE421 = GetE0181S421Response(vo);
                        if (resE421 != null)
                        {
                            ResponseA0181T701 resT701 = null;
                            // Only accounts of detail type "TD00001" get their term-deposit
                            // sequence list from T701; every other account has no resT701 and gets
                            // an empty list.
                            if (resE421.ACCTDTLTYPE == "TD00001")
                            {
                                RequestA0181T701 request701 = new RequestA0181T701()
                                {
                                    CstAccNo = item.AccID,
                                    DepAccStCd = "0009001"
                                };
                                resT701 = settlementForwardService.QueryBondAccountTrmDepSeqNo(request701);
                            }

                            // UnitType "10" collects the accounts as selectable margin accounts
                            // (AccGroup). Every other mode wraps each one in its own
                            // BondAccountCtrl with a child view model that holds the frozen input
                            // for that account.
                            if (UnitType == "10")
                            {
                                vo.AvlBal = resE421.AvlBal;
                                vo.DepAcBa = resE421.DepAcBa;
                                vo.FnMktCstCLCd = res.FnMktCstCLCd;
                                var tmpList = new List<FMTDT701SUBARGUP1>();
                                if (resT701 != null)
                                {

                                    vo.DepSeqNo = resT701?.CurDepSeqNo;
                                    if (resT701.sUBARGUP != null && resT701.sUBARGUP.Count > 0)
                                    {
                                        // Copies the first VldRcrdCnt entries of the T701 list,
                                        // counted as a decimal. A count of 0 copies nothing even
                                        // when the list has entries.
                                        decimal VldRcrdCnt = DataConvert.Object2Decimal(resT701.sUBARGUP[0].VldRcrdCnt, 0);
                                        if (resT701.sUBARGUP[0].fMTDT701SUBARGUP1 != null && resT701.sUBARGUP[0].fMTDT701SUBARGUP1.Count > 0)
                                        {
                                            for (int i = 0; i < VldRcrdCnt; i++)
                                            {
                                                tmpList.Add(resT701.sUBARGUP[0].fMTDT701SUBARGUP1[i]);
                                            }
                                            // The entry whose sequence number equals CurDepSeqNo
                                            // supplies the currency, the cash flag and a new
                                            // display text for the margin account.
                                            var selobj = tmpList.FirstOrDefault(n => n.TrmDepSeqNo == resT701.CurDepSeqNo);
                                            if (selobj != null)
                                            {
                                                vo.CcyCd = selobj.CcyCd;
                                                vo.CshExCd = selobj.CshExCd;
                                                if (!string.IsNullOrEmpty(selobj.CcyCd))
                                                {
                                                    vo.ACCIDDisPlay = vo.ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(vo.CcyCd, true);
                                                }
                                            }
                                        }
                                    }
                                }
                                vo.TrmDepSeqNoList = tmpList;
                                MarginAccountList.Add(vo);
                            }
                            else
                            {
                                // The child model takes the service balances through
                                // ToNullableDecimal, together with the current floatnum, so the
                                // control formats with the pair's precision.
                                var dt = new BondAccountModel()
                                {
                                    SetlAccTpCd = item.SetlAccTpCd,
                                    CtAcSN = item.CtAcSN,
                                    CcyCd = item.CcyCd,
                                    AccID = item.AccID,
                                    AccStCd = item.AccStCd,
                                    DepAcCharCd = resE421.ACCTDTLTYPE,
                                    CshExCd = resE421.CshExCd,
                                    DpBkInNo = item.DpBkInNo,
                                    CstAccNoNm = item.CstAccNoNm,
                                    TELTEVANInsChnFullNm = item.TELTEVANInsChnFullNm,
                                    DepArID = item.DepArID,
                                    DepAcBal = resE421.DepAcBa.ToNullableDecimal(),
                                    AvlBal = resE421.AvlBal.ToNullableDecimal(),
                                    FloatNum = floatnum

                                };
                                dt.TrmDepSeqNoList = new List<FMTDT701SUBARGUP1>();
                                if (resT701 != null)
                                {
                                    dt.TrmDepSeqNo = resT701?.CurDepSeqNo;
                                    if (resT701.sUBARGUP != null && resT701.sUBARGUP.Count > 0)
                                    {
                                        decimal VldRcrdCnt = DataConvert.Object2Decimal(resT701.sUBARGUP[0].VldRcrdCnt, 0);
                                        if (resT701.sUBARGUP[0].fMTDT701SUBARGUP1 != null && resT701.sUBARGUP[0].fMTDT701SUBARGUP1.Count > 0)
                                        {
                                            for (int i = 0; i < VldRcrdCnt; i++)
                                            {
                                                dt.TrmDepSeqNoList.Add(resT701.sUBARGUP[0].fMTDT701SUBARGUP1[i]);
                                            }
                                        }
                                    }
                                }
                                // This view model subscribes to each child's frozen-amount change
                                // so RMBFrozenAmount is re-summed; ViewUnLoaded removes these
                                // subscriptions.
                                var uc = new BondAccountCtrl();
                                var ucvm = new BondAccountCtrlViewModel(dt, false);
                                ucvm.FrozenAvlChangedEvnet += this.FrozenAvlChangedEvnet;
                                uc.DataContext = ucvm;
                                BondAccountCtrlList.Add(uc);
                            }
                        }
                    }
                }


                #region 查询标准期限
                // For UnitType "06" outside quick skip, customer classes "01" and "02" get tenors
                // up to three years and every other class up to one year. RestMaxSetlDt then
                // narrows MaxSetlDt.
                if (UnitType == "06" && !isQuickSkip)
                {
                    switch (fnMktCstCLCd)
                    {
                        case "01":
                        case "02":
                            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo3YTremParams());
                            break;
                        default:
                            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
                            break;
                    }
                    RestMaxSetlDt();
                }

                #endregion
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询担保通保证金账号获取失败", new ExceptonMessageWindow());
            }
            // Cleared even when the query fails, so the next account change does not repeat the
            // bond query until the pair is refreshed.
            changeCcyPair = false;
        }

        private ResponseE0181S421 GetE0181S421Response(AccGroup accgroup)
        {
            // Balance query for one account. TrmDepSeqNo is sent only when a deposit sequence is
            // known, so plain accounts go without it.
            RequestE0181S421 request = new RequestE0181S421();
            request.CstAccNo = accgroup.ACCID;
            request.CcyCd = accgroup.CcyCd;
            request.CshExCd = accgroup.CshExCd;
            // Returns null after showing an error when the service throws, and callers test for
            // that null.
            if (!string.IsNullOrEmpty(accgroup.DepSeqNo))
            {
                request.TrmDepSeqNo = accgroup.DepSeqNo;
            }
            try
            {
                return service.RefreshCurrencyBalance(request);
            }
            catch (Exception ex1)
            {
                ExManager.ProcessException(ex1, "查询" + accgroup.ACCID + "帐户余额报错。", new ExceptonMessageWindow());
                return null;
            }
        }

        //刷新保证金账户余额
        private void OnRefreshOrderBondBalAction(string refreshFalg)
        {
            // Re-queries the selected margin account's balances. The flag "1" or "2" only chooses
            // the wording of the error message; when MarginAccount matches no list entry, nothing
            // happens.
            var bondGroup = MarginAccountList.FirstOrDefault(n => n.ACCID == MarginAccount);
            if (bondGroup == null)
            {
                return;
            }
            var vo = new AccGroup()
            {
                ACCID = MarginAccount,
                CcyCd = bondGroup.CcyCd,
                CshExCd = bondGroup.CshExCd,
                DepSeqNo = bondGroup.DepSeqNo
            };
            try
            {


                ResponseE0181S421 resE421 = GetE0181S421Response(vo);
                BondDepAcBal = resE421.DepAcBa;
                BondAvlBal = resE421.AvlBal;
            }
            catch (Exception ex1)
            {
                string str = refreshFalg == "1" ? "帐户余额报错。" : "可用余额报错。";
                ExManager.ProcessException(ex1, "查询" + vo.ACCID + str, new ExceptonMessageWindow());
            }
        }

        //选择保证金账户
        private void OnBondOrderAccountAction()
        {
            // Syncs the margin fields with the selected account. When it has term deposits, the
            // list is enabled, and the entry matching the current sequence number overrides the
            // account's currency, cash flag and balances.
            if (MarginAccountList.Count > 0)
            {
                MarginAccGroup = MarginAccountList.FirstOrDefault(n => n.ACCID == MarginAccount);
                MarginAccount = MarginAccGroup?.ACCID;
                BondDepAcBal = MarginAccGroup?.DepAcBa;
                BondAvlBal = MarginAccGroup?.AvlBal;
                DepSeqNo = MarginAccGroup?.DepSeqNo;
                TrmDepSeqNoList.Clear();
                // The balances of the matched term-deposit entry are written back into
                // MarginAccGroup, so a later reselection shows them without a new query.
                if (MarginAccGroup != null && MarginAccGroup.TrmDepSeqNoList != null && MarginAccGroup.TrmDepSeqNoList.Count > 0)
                {
                    TrmDepSeqNoList.AddRange(MarginAccGroup.TrmDepSeqNoList);
                    TrmDepSeqNoIsEnable = true;
                    var refreshBalObj = TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == DepSeqNo);
                    if (refreshBalObj != null)
                    {
                        DepSeqNo = refreshBalObj.TrmDepSeqNo;
                        MarginAccGroup.CcyCd = refreshBalObj.CcyCd;
                        MarginAccGroup.ACCID = MarginAccGroup.ACCID;
                        MarginAccGroup.CshExCd = refreshBalObj.CshExCd;
                        BondDepAcBal = refreshBalObj.AcBa;
                        BondAvlBal = refreshBalObj.DepAvlBal;
                        MarginAccGroup.DepAcBa = BondDepAcBal;
                        MarginAccGroup.AvlBal = BondAvlBal;
                    }
                }
                else
                {
                    TrmDepSeqNoIsEnable = false;
                }
            }
        }

        //切换存期
        private void OnBondTrmDepSeqNoChangedAction()
        {

            // Applies the chosen deposit sequence to MarginAccGroup: currency, cash flag, sequence
            // number and both balances. The display text is rebuilt only when the entry has a
            // currency code.
            var refreshBalObj = TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == DepSeqNo);
            if (refreshBalObj != null)
            {
                MarginAccGroup.CcyCd = refreshBalObj.CcyCd;
                MarginAccGroup.CshExCd = refreshBalObj.CshExCd;
                MarginAccGroup.DepSeqNo = DepSeqNo;
                BondAvlBal = refreshBalObj.DepAvlBal;
                BondDepAcBal = refreshBalObj.AcBa;
                MarginAccGroup.DepAcBa = BondDepAcBal;
                MarginAccGroup.AvlBal = BondAvlBal;
                if (!string.IsNullOrEmpty(refreshBalObj.CcyCd))
                {
                    MarginAccGroup.ACCIDDisPlay = MarginAccGroup.ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(MarginAccGroup.CcyCd, true);
                }
            }
        }

        //冻结资金变化订购冻结资金合计
        private void FrozenAvlChangedEvnet(string cnyVal)
        {
            // Total = Frozen + each child's CnyBalDes. For example, Frozen "100" and children at
            // 50 and 25 give 175. OnFrozenChangedAction and A0551E779GetCapitalLimit sum CnyBal
            // instead.
            if (BondAccountCtrlList.Count > 0)
            {
                decimal total = DataConvert.Object2Decimal(Frozen, decimal.Zero);
                foreach (var item in BondAccountCtrlList)
                {
                    var bond = item.DataContext as BondAccountCtrlViewModel;
                    // The cast result is used without a null check, so every item's DataContext
                    // has to be a BondAccountCtrlViewModel.
                    total = total + DataConvert.Object2Decimal(bond.CnyBalDes, 0);
                }
                RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(total, 2, 1).ToString();
            }
        }

        private void CreateMinMaxSetlDt()
        {
            // Two background lookups run side by side and are not awaited: tenor "18" with flag
            // "2" gives the maximum settlement date, and tenor "36" with flag "3" gives the
            // minimum. A lookup that returns null leaves its bound unchanged.
            var t1 = new Task(() =>
            {
                var dateMax = TermCdChangeByPW02("18", "2");
                if (dateMax.HasValue)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        MaxSetlDt = dateMax.Value;
                        // For UnitType "10", a SetlDt later than the new maximum is moved back to
                        // the business date.
                        if (UnitType == "10")
                        {
                            if (SetlDt.HasValue)
                            {
                                if (SetlDt.Value > MaxSetlDt)
                                {
                                    SetlDt = _fnMkTnDt.Convert2DateTime();
                                }
                            }
                        }
                    });
                }
            });
            var t11 = new Task(() =>
            {

                var dateMin = TermCdChangeByPW02("36", "3");
                if (dateMin.HasValue)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        MinSetlDt = dateMin.Value;
                        // Calendar-day difference. For example, a minimum settlement date three
                        // days after _fnMkTnDt stores 3.
                        var days = MinSetlDt - _fnMkTnDt.Convert2DateTime();
                        minDt2BusinessDay = days.Days;

                    });
                }
            });
            t1.Start();
            t11.Start();
        }

        //控制交割日最大范围，限制为20个工作日
        private void RestMaxSetlDt()
        {
            // Runs synchronously inside QueryBondAccount and replaces MaxSetlDt with the tenor
            // "23" date whenever the lookup returns one.
            var maxDt = TermCdChangeByPW02("23", "2");
            if (maxDt.HasValue)
            {
                MaxSetlDt = maxDt.Value;
            }
        }

        private bool CanFnMkTnDrcCdExecute()
        {
            return canFnMkTnDrcCdExecute;
        }

        private void OnFnMkTnDrcCdAction()
        {
            //刷新账号
            RefreshCurrencyAccountList();
        }

        private bool CanItemCategoryExecute()
        {
            return canItemCategoryExecute;
        }

        private bool CanPdOrdTpCdChangeExecute()
        {
            return canPdOrdTpCdChangeExecute;
        }

        //订单类型改变
        private void OnPdOrdTpCdChangeAction()
        {
            // Order type "05" enables only the take-profit price and clears the stop-loss and the
            // tolerance. "06" enables only the stop-loss and clears the take-profit. "02" enables
            // both. Any other code leaves the enabled states as they were.
            if (!string.IsNullOrEmpty(SelectedPdOrdTpCd))
            {
                switch (SelectedPdOrdTpCd)
                {
                    // The tolerance is cleared here because the order rule set requires it for
                    // every order type except "05".
                    case "05":
                        StopLossPice = null;
                        StopLossPiceIsEnabled = false;
                        FrCltFxTnCstTlrnNVal = null;
                        StopEarningsPriceIsEnabled = true;
                        break;
                    case "06":
                        StopEarningsPice = null;
                        StopLossPiceIsEnabled = true;
                        StopEarningsPriceIsEnabled = false;
                        break;
                    case "02":
                        StopLossPiceIsEnabled = true;
                        StopEarningsPriceIsEnabled = true;
                        break;
                }
            }
        }

        //账户1变化
        private void OnCcyAccount1ChangeAction()
        {
            // Shows the chosen account's available balance from the list data, without a new
            // query.
            if (!string.IsNullOrEmpty(CurrencyAccount1))
            {
                AccGroup1 = CurrencyAccountFstList.Where(a => a.ACCID == currencyAccount1).FirstOrDefault();
                if (null != AccGroup1)
                {
                    var balance = AccGroup1.AvlBal.ToNullableDecimal();
                    if (balance.HasValue)
                    {
                        CurrencyBalance1 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(balance.Value, 2, 1);
                    }
                    // The bond/margin query runs only on the first account confirmation after a
                    // pair refresh, and only when the account carries a branch region code.
                    if (changeCcyPair == true)
                    {
                        if (!string.IsNullOrEmpty(AccGroup1.OrgInstRgonCd))
                        {
                            QueryBondAccount(AccGroup1.OrgInstRgonCd);
                        }
                        // For UnitType "10", the first margin account is preselected. If it has
                        // term deposits, OnBondTrmDepSeqNoChangedAction applies the current
                        // sequence's balances.
                        if (UnitType == "10" && MarginAccountList.Count > 0)
                        {
                            MarginAccGroup = MarginAccountList.FirstOrDefault();
                            MarginAccount = MarginAccGroup.ACCID;
                            BondDepAcBal = MarginAccGroup.DepAcBa;
                            BondAvlBal = MarginAccGroup.AvlBal;
                            DepSeqNo = MarginAccGroup.DepSeqNo;
                            if (MarginAccGroup.TrmDepSeqNoList != null && MarginAccGroup.TrmDepSeqNoList.Count > 0)
                            {
                                TrmDepSeqNoIsEnable = true;
                                TrmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>(MarginAccGroup.TrmDepSeqNoList);
                                OnBondTrmDepSeqNoChangedAction();
                            }
                            else
                            {
                                TrmDepSeqNoIsEnable = false;
                            }
                        }
                    }
                }
                // These run whenever CurrencyAccount1 is non-empty, even when no group matched.
                // OnCcyAccount2ChangeAction runs them only inside its null check.
                changeCcyPair = false;
                GetDiscountByE556();

            }
        }

        //账户2变化
        private void OnCcyAccount2ChangeAction()
        {
            // Same flow as the first account, except that the balance text is formatted even when
            // AvlBal does not convert, by passing the nullable straight to GetDecimal2String.
            if (!string.IsNullOrEmpty(CurrencyAccount2))
            {
                AccGroup2 = CurrencyAccountSndList.Where(a => a.ACCID == currencyAccount2).FirstOrDefault();
                if (null != AccGroup2)
                {
                    var balance = AccGroup2.AvlBal.ToNullableDecimal();
                    CurrencyBalance2 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(balance, 2, 1);
                    // Whichever account is confirmed first after a pair refresh triggers the bond
                    // query, using that account's branch region.
                    if (changeCcyPair == true)
                    {
                        if (!string.IsNullOrEmpty(AccGroup2.OrgInstRgonCd))
                        {
                            QueryBondAccount(AccGroup2.OrgInstRgonCd);
                        }
                        if (UnitType == "10" && MarginAccountList.Count > 0)
                        {
                            MarginAccGroup = MarginAccountList.FirstOrDefault();
                            MarginAccount = MarginAccGroup.ACCID;
                            BondDepAcBal = MarginAccGroup.DepAcBa;
                            BondAvlBal = MarginAccGroup.AvlBal;
                            DepSeqNo = MarginAccGroup.DepSeqNo;
                            if (MarginAccGroup.TrmDepSeqNoList != null && MarginAccGroup.TrmDepSeqNoList.Count > 0)
                            {
                                TrmDepSeqNoIsEnable = true;
                                TrmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>(MarginAccGroup.TrmDepSeqNoList);
                                OnBondTrmDepSeqNoChangedAction();
                            }
                            else
                            {
                                TrmDepSeqNoIsEnable = false;
                            }
                        }
                    }
                    GetDiscountByE556();
                    changeCcyPair = false;

                }
            }
        }

        //金额变化
        private void OnAccountBalanceAction(string accountFlag)
        {
            // Only one amount is kept: editing amount 1 clears amount 2, and the reverse. A repeat
            // with unchanged text returns before anything is cleared.
            if (accountFlag == "1")
            {
                if (AccountBalance1 == accountBalance1Last)
                {
                    return;
                }
                // Assigning null runs that property's setter, which raises its own change notice.
                AccountBalance2 = null;
            }
            else if (accountFlag == "2")
            {
                if (AccountBalance2 == accountBalance2Last)
                {
                    return;
                }
                AccountBalance1 = null;
            }

            // A new amount makes the previous risk exposure and frozen totals invalid, so they are
            // cleared; the discount points are fetched again for the new amount.
            RiskExposure = string.Empty;
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            fstFrozen = 0;
            GetDiscountByE556();
            accountBalance1Last = AccountBalance1;
            accountBalance2Last = AccountBalance2;
        }

        //刷新金额
        private void OnRefreshAccountBalanceAction(string accountFlag)
        {
            // Needs the group and the account number both present; otherwise it asks the user to
            // pick an account first. A failed query leaves the shown balance as it was.
            if (accountFlag == "1")
            {
                if (AccGroup1 == null || string.IsNullOrEmpty(AccGroup1.ACCID) || string.IsNullOrEmpty(CurrencyAccount1))
                {
                    ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                    return;
                }

                decimal? balance = RefreshAccountBalances(AccGroup1);
                if (balance.HasValue)
                {
                    CurrencyBalance1 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(balance.Value, 2, 1);
                }
            }
            else if (accountFlag == "2")
            {
                if (AccGroup2 == null || string.IsNullOrEmpty(AccGroup2.ACCID) || string.IsNullOrEmpty(CurrencyAccount2))
                {
                    ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                    return;
                }
                decimal? balance = RefreshAccountBalances(AccGroup2);
                if (balance.HasValue)
                {
                    CurrencyBalance2 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(balance.Value, 2, 1);
                }
            }
        }

        //刷新汇币余额
        public decimal? RefreshAccountBalances(AccGroup accgroup)
        {
            // Returns null when the balance query failed or AvlBal does not convert to a decimal.
            decimal? balance = null;
            var resE421 = GetE0181S421Response(accgroup);
            if (resE421 != null)
            {
                balance = resE421.AvlBal.ToNullableDecimal();
            }
            return balance;
        }

        //交易方式为远期时，改变交易期限
        private void OnTransactionModeAction()
        {
            // Mode "1" uses no near leg, so the near tenor and date are cleared. Other modes keep
            // whatever near values were entered.
            if (TransactionMode == "1")
            {
                ProximalTermCd = "";
                ProximalSetlDt = null;
            }
        }

        //近端期限改变
        private void OnProximalTermCdAction()
        {
            // Every tenor and date handler first requires a pair, because the PW02 and PW03
            // lookups are keyed by CurrencyPair.
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                return;
            }
            // Tenor code "99" clears the date without a lookup, so the user can pick a date
            // directly.
            if (ProximalTermCd == "99")
            {
                ProximalSetlDt = null;
                return;
            }

            ProximalSetlDt = TermCdChangeByPW02(ProximalTermCd, "0");

            // For example, a near date that resolves to the same day as the far date fails the
            // check, and the near date is cleared.
            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt.Value <= ProximalSetlDt.Value)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    ProximalSetlDt = null;
                }
            }
        }

        //远端期限改变
        private void OnRemoteTermCdAction()
        {
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                return;
            }
            // A far-leg change makes the earlier exposure and frozen total invalid, so they are
            // cleared before the new date is looked up.
            fstFrozen = 0;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
            if (RemoteTermCd == "99")
            {
                RemoteSetlDt = null;
                return;
            }

            RemoteSetlDt = TermCdChangeByPW02(RemoteTermCd, "1");

            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt.Value <= ProximalSetlDt.Value)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    RemoteSetlDt = null;
                    return;
                }
            }
            // Without a supported-tenor list for the pair, the parent page is not told about the
            // new tenor.
            List<Param> TermList = GetSupportTermList(CurrencyPair);
            if (TermList == null)
            {
                return;
            }
            // Maps the far tenor onto a tenor the pair supports and sends it to the parent page.
            BlockProximalTermCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(RemoteTermCd, TermList);
            if (CtrlModel2PageEvent != null)
            {
                CtrlModel2PageEvent(BlockProximalTermCd, "1");
            }
        }

        //根据PW02期限代码改变交割时间
        //termCdFlag：0是查近端交易期限，1是查远端交易期限,2是查远端交易期限对应的最大交割时间,3是查远端交易期限对应的最小交割日期
        private DateTime? TermCdChangeByPW02(string TermCd, string termCdFlag = "0")
        {

            // Returns null when no pair is selected, when the response has no SDDt, or when the
            // call throws. The flag only chooses the wording of the error, which is posted to the
            // UI thread because the method also runs in background tasks.
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                return null;
            }
            try
            {
                RequestA0551PW02 request = new RequestA0551PW02();
                request.CcyPairEngShtNm = CurrencyPair;
                request.FxSwapStdDdlnCd = TermCd;
                request.TxnDt = _fnMkTnDt;
                ResponseA0551PW02 reponse = quicklockservice.QuerySettlementDay(request);
                // SDDt is parsed with the "yyyyMMdd" pattern.
                if (reponse != null && !string.IsNullOrEmpty(reponse.SDDt))
                {
                    return DataConvert.ToNullableDateTime(reponse.SDDt, "yyyyMMdd");
                }
            }
            catch (Exception ex)
            {
                // Flags "0" to "3" give the four message texts; any other flag gives an empty
                // message.
                string str = "";
                if (termCdFlag == "0")
                {
                    str = "近端交易期限查找交割日期报错";
                }
                else if (termCdFlag == "1")
                {
                    str = "远端交易期限查找交割日期报错";
                }
                else if (termCdFlag == "2")
                {
                    str = "远端交易期限查找最大交割日期报错";
                }
                else if (termCdFlag == "3")
                {
                    str = "远端交易期限查找最小交割日期报错";
                }
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, str, true);
                });
                return null;
            }
            return null;
        }

        //近端交割日改变
        private void OnProximalSetlDtAction()
        {
            // After the order check, the date is mapped back to a tenor through PW03, which also
            // validates it as a settlement day.
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                return;
            }

            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt.Value <= ProximalSetlDt.Value)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    ProximalSetlDt = null;
                    return;
                }
            }
            // Flag "0" makes SetlDtChangeByPW03 write the resolved tenor into ProximalTermCd, or
            // clear ProximalSetlDt when the date is not a settlement day.
            SetlDtChangeByPW03(ProximalSetlDt, "0");
        }

        //远端交割日改变
        private void OnRemoteSetlDtAction()
        {
            // The exposure is cleared before the pair check, so it is reset even when the handler
            // then stops for a missing pair.
            fstFrozen = 0;
            RiskExposure = string.Empty;

            if (string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                return;
            }

            //添加时间互斥的判断
            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt.Value <= ProximalSetlDt.Value)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    RemoteSetlDt = null;
                    return;
                }
            }

            // Flag "1" writes RemoteTermCd and also derives BlockProximalTermCd for the parent
            // page.
            SetlDtChangeByPW03(RemoteSetlDt, "1");
        }

        //交割日改变，用于单一交割报价
        private void OnSetlDtAction()
        {
            // SetlDt has no near/far order check; flag "2" only updates BlockProximalTermCd or
            // clears SetlDt.
            SetlDtChangeByPW03(SetlDt, "2");

        }

        //通过交割日，查找交易期限，根据setlDtFlag改变交易期限后同时渲染屏幕
        //setlDtFlag:0远期近端，1远期远端，2是单一报价
        private void SetlDtChangeByPW03(DateTime? sDDt, string setlDtFlag)
        {
            // DateTime.MinValue counts as no date, just like null.
            if (string.IsNullOrEmpty(CurrencyPair) || (sDDt == null || sDDt == DateTime.MinValue))
            {
                return;
            }

            // The tenor for the changed leg is cleared at once, so it never shows a code for the
            // old date while the lookup runs.
            if (setlDtFlag == "0")
            {
                ProximalTermCd = null;
            }
            else if (setlDtFlag == "1")
            {
                RemoteTermCd = null;
            }
            // The lookup runs in a task that the caller waits on. Its results are applied through
            // CheckBeginInvokeOnUI, which queues them when called off the UI thread, so when this
            // method runs on the UI thread they apply only after it returns.
            var t1 = new Task(() =>
            {
                try
                {
                    RequestA0551PW03 request = new RequestA0551PW03();
                    request.CcyPairEngShtNm = CurrencyPair;
                    request.SDDt = sDDt.Value.ToString("yyyyMMdd");
                    request.TxnDt = _fnMkTnDt;
                    // Besides the pair and dates, the request carries the handling institution id
                    // from SignCache.
                    request.TELTEVANInsID = SignCache.Instance.GetHdlInsID();
                    ResponseA0551PW03 reponse = quicklockservice.QueryTradingDeadline(request);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (reponse != null)
                        {
                            // "N" means the chosen date is not a valid settlement day. The date
                            // that matches the flag is cleared.
                            if (reponse.RefOfrInd == "N")
                            {
                                ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");
                                if (setlDtFlag == "0")
                                {
                                    ProximalSetlDt = null;
                                }
                                else if (setlDtFlag == "1")
                                {
                                    RemoteSetlDt = null;
                                }
                                else
                                {
                                    SetlDt = null;
                                }
                            }
                            else
                            {
                                // The tenor returned by PW03 is written back into the matching
                                // tenor field.
                                if (setlDtFlag == "0")
                                {
                                    ProximalTermCd = reponse.FxSwapStdDdlnCd;
                                }

                                else if (setlDtFlag == "1")
                                {
                                    RemoteTermCd = reponse.FxSwapStdDdlnCd;
                                    BlockProximalTermCd = RemoteTermCd;
                                    // BlockProximalTermCd is derived again from the date itself
                                    // through GetTermCdBySelDt with minDt2BusinessDay, so the
                                    // value taken from the response just before is overwritten.
                                    string TermCdBySelDt = ForeignHelper.ForeignHelper.Instance.GetTermCdBySelDt(sDDt, _fnMkTnDt, minDt2BusinessDay);
                                    List<Param> TermList = GetSupportTermList(CurrencyPair);
                                    // When the pair has no supported-tenor list, tenor "36" is
                                    // sent to the parent page.
                                    if (TermList == null)
                                    {
                                        BlockProximalTermCd = "36";
                                    }
                                    else
                                    {
                                        BlockProximalTermCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(TermCdBySelDt, TermList);
                                    }
                                    if (CtrlModel2PageEvent != null)
                                    {
                                        CtrlModel2PageEvent(BlockProximalTermCd, "1");
                                    }

                                }
                                else if (setlDtFlag == "2")
                                {
                                    BlockProximalTermCd = reponse.FxSwapStdDdlnCd;
                                    string TermCdBySelDt = ForeignHelper.ForeignHelper.Instance.GetTermCdBySelDt(sDDt, _fnMkTnDt, minDt2BusinessDay);
                                    List<Param> TermList = GetSupportTermList(CurrencyPair);
                                    if (TermList == null)
                                    {
                                        BlockProximalTermCd = "36";
                                    }
                                    else
                                    {
                                        BlockProximalTermCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(TermCdBySelDt, TermList);
                                    }
                                    if (CtrlModel2PageEvent != null)
                                    {
                                        CtrlModel2PageEvent(BlockProximalTermCd, "1");
                                    }
                                }
                            }
                        }
                    });
                }
                catch (Exception ex)
                {

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Flag "0" gets the near-leg text; flags "1" and "2" both get the far-leg
                        // text.
                        string str = (setlDtFlag == "0") ? "近端交割日查找近端交易期限" : "远端交割日查找远端交易期限";
                        ExManager.ProcessException(ex, str + "A0551PW03报错", true);
                    });
                }
            });
            t1.Start();
            // Blocks the caller until the lookup has finished and its UI updates have been queued.
            t1.Wait();
        }

        //获取支持的标准期限
        private List<Param> GetSupportTermList(string pair)
        {
            try
            {
                // Returns null after showing an error when the cache lookup throws; callers treat
                // null as no supported tenors.
                return CcyPairTermCache.Instance.GetStantardTerm(pair);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "根据货币对获取标准期限报错。", new ExceptonMessageWindow());
                return null;
            }
        }
        #region 订单交易
        //订单交易截止时间修改
        private void OnCutoffTimeChangeAction()
        {
            // Any new cutoff date resets the hour and minute to "00", so the time has to be chosen
            // again after the date.
            Minute = "00";
            Hour = "00";

            if (CutoffTime != null)
            {
                // A cutoff later than the delivery date is rejected and cleared.
                if (SetlDt != null && SetlDt < CutoffTime)
                {
                    ConfirmMessageBox.Show("订单截止时间大于交割日期。");
                    CutoffTime = null;
                }
            }

            if (CutoffTime != null)
            {
                List<DateTime> xday = SettlementDayList.ToList();

                // When the cutoff is the last of the 15 listed days, LastCutoffTimeEnabled becomes
                // false. A date missing from the list gives -1 from LastIndexOf, which never
                // equals 14, so the flag stays true.
                if (xday.LastIndexOf((DateTime)CutoffTime) == SettlementDayList.Count - 1)
                {
                    LastCutoffTimeEnabled = false;
                }
                else
                {
                    LastCutoffTimeEnabled = true;
                }
            }
        }
        #endregion


        //风险试算
        private void OnRiskExposureAction()
        {
            // The trial needs both accounts, at least one amount that is neither empty nor "0",
            // and a far settlement date.
            if (string.IsNullOrEmpty(CurrencyAccount1) || string.IsNullOrEmpty(CurrencyAccount2))
            {
                ConfirmMessageBox.Show("请选择币种1账号和币种2账号。");
                return;
            }

            if ((string.IsNullOrEmpty(AccountBalance1) && string.IsNullOrEmpty(AccountBalance2)) || (AccountBalance1 == "0" && AccountBalance2 == "0"))
            {
                ConfirmMessageBox.Show("至少有一组账号和金额录入完整。");
                return;
            }
            if (!RemoteSetlDt.HasValue)
            {
                ConfirmMessageBox.Show("请输入远端交割日期");
                return;
            }
            //风险试算
            RequestA09462003 request = new RequestA09462003();

            // Only one product row is sent. Its notional is amount 1 with the first account's
            // currency when amount 1 is present, and amount 2 with the second account's currency
            // otherwise.
            request.DfltInd = "0";
            request.TrlDt = _fnMkTnDt;
            request.PDID = _fnMkTnTpCd;
            var pd = new PD();
            pd.SNID = "1";
            pd.FnMkTnDt = _fnMkTnDt;
            pd.ValtAmt = "0";
            if (!string.IsNullOrEmpty(AccountBalance1))
            {
                // The notional currency is the currency of the account whose amount is used.
                pd.DrvtPDSrplsNmlPnAmt = DataConvert.Object2Decimal(AccountBalance1, 0).ToString();
                pd.NmlPnpCcyCd = AccGroup1.CcyCd;
            }
            else if (!string.IsNullOrEmpty(AccountBalance2))
            {
                pd.DrvtPDSrplsNmlPnAmt = DataConvert.Object2Decimal(AccountBalance2, 0).ToString();
                pd.NmlPnpCcyCd = AccGroup2.CcyCd;
            }
            // The offered and countered currencies always come from AccGroup1 and AccGroup2,
            // whichever amount is used.
            pd.OfrCcyCcyCd = AccGroup1.CcyCd;
            pd.OfrdCcyCcyCd = AccGroup2.CcyCd;
            pd.ValDt = _fnMkTnDt;
            pd.ExDat = Convert.ToDateTime(RemoteSetlDt).ToString("yyyyMMdd");

            var pdList = new List<PD>();
            pdList.Add(pd); //加入list

            request.PdInf = pdList;
            // Customer class, available limit, limit currency, pledge amount and exemption ratio
            // are fixed values in the trial request, not taken from the page.
            request.FnMktCstCLCd = "01";
            request.AvlLmt = "0";
            request.AvlLmtCcyCd = "156";
            request.ActPyQlfdFncPlgAmt = "0";
            request.InlQlfdFncPDExmptPctg = "0";

            try
            {
                ResponseA09462003 reponse = service.RiskExposure(request);
                // Re-arms the frozen calculation for the capital-limit query that follows.
                fstQueryE779 = true;
                if (reponse != null)
                {
                    var exposure = DataConvert.Object2Decimal(reponse.DrvtPDInlRskEsrAmt, 0);

                    riskExposureCcycd = reponse.InlQlfdFncPlgCcyCd;
                    // An exposure in a currency other than "156" is converted by GetRMBdecimalAmt
                    // before it is shown; both branches round through Getdecimal with arguments 2
                    // and 3.
                    if (riskExposureCcycd != "156")
                    {
                        decimal ret = ForeignHelper.ForeignHelper.Instance.GetRMBdecimalAmt(riskExposureCcycd, exposure.ToString(), "156");
                        RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(ret, 2, 3).ToString();
                    }
                    else
                    {
                        RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(exposure, 2, 3).ToString();
                    }
                    // A successful trial always ends with a capital-limit query, which rebuilds
                    // Frozen and RMBFrozenAmount from the new exposure.
                    OncapitalLimitChangeAction();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "风险试算报错。", new ExceptonMessageWindow());
            }
        }

        #region 选第三方交易限额
        private void OnCheckCapitalLimitAction()
        {
            // The capital-limit check box and the capital-limit change both run the same query.
            A0551E779GetCapitalLimit();
        }
        //选第三方交易限额    
        private void OncapitalLimitChangeAction()
        {
            A0551E779GetCapitalLimit();
        }
        //非保证金交易，且客户属于中小微企业、个人的，存在额度扣减情形。
        //第三方本外币套保交易额度：数据字段信息- 合作事权类型代码- 第三方本外币套保交易额度(FRCLTFXTNPDLMT)
        private void A0551E779GetCapitalLimit()
        {
            try
            {
                // The frozen amounts, limit, ratio and limit currency are cleared first, so an
                // early return or a failed call leaves them empty.
                this.RMBFrozenAmount = null;
                this.fstFrozen = 0;
                this.Frozen = null;
                this.CapitalLimit = null;

                this.inlQlfdFncPDExmptPctg = null;
                this.fnMktAvlLmtCcyCd = null;
                // The product class code is stored in _pDCLCd for later use by CreateA0551EA10. An
                // empty code stops the query here.
                _pDCLCd = QueryPDCLCd();
                if (string.IsNullOrEmpty(_pDCLCd))
                {
                    return;
                }
                // The ratio from the bond-query list wins; the E779 response supplies it only when
                // the list has no entry for this product class.
                inlQlfdFncPDExmptPctg = QueryInlQlfdFncPDExmptPctg(_pDCLCd);

                RequestA0551E779 request = new RequestA0551E779()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    FnMktCstCLCd = fnMktCstCLCd,
                    PDCLCd = _pDCLCd,
                    ASPDECD = _fnMkTnTpCd,
                };

                ResponseA0551E779 resp = service.LoadA0551E779(request);
                if (resp != null)
                {
                    // CapitalLimit becomes the formatted available limit from the response.
                    CapitalLimit = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(resp.AvlLmt, 2, 1);
                    if (string.IsNullOrEmpty(inlQlfdFncPDExmptPctg))
                    {
                        inlQlfdFncPDExmptPctg = resp.InlQlfdFncPDExmptPctg;
                    }
                    fnMktAvlLmtCcyCd = resp.CcyCd;
                    // Example: RiskExposure 10000 with ratio 0.2 gives fstFrozen 2000, which
                    // becomes the starting Frozen value.
                    if (fstQueryE779 && UnitType != "10")
                    {
                        decimal _inlQlfdFncPDExmptPctg = DataConvert.Object2Decimal(inlQlfdFncPDExmptPctg, 0);
                        // Frozen = exposure × ratio. A ratio that does not convert counts as 0,
                        // which makes Frozen 0.
                        decimal _riskExposure = DataConvert.Object2Decimal(RiskExposure, 0) * _inlQlfdFncPDExmptPctg;
                        fstFrozen = ForeignHelper.ForeignHelper.Instance.Getdecimal(_riskExposure, 2, 3);
                        Frozen = fstFrozen.ToString();

                        //订单冻结资金也要纳入
                        decimal bondVal = fstFrozen;
                        // RMBFrozenAmount adds the children's CnyBal to fstFrozen. For example,
                        // 2000 plus bond amounts of 5000 and 3000 gives 10000.
                        if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
                        {
                            decimal bondFrozen = 0;
                            foreach (var item in BondAccountCtrlList)
                            {
                                if (item != null)
                                {
                                    var bond = item.DataContext as BondAccountCtrlViewModel;
                                    bondFrozen += bond.CnyBal;
                                }
                            }
                            bondVal = bondVal + bondFrozen;
                        }
                        RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(bondVal, 2, 1).ToString();
                    }
                    //发起报价界面
                    if (UnitType == "10")
                    {
                        // For UnitType "10", a response ratio of "1" lets the user pick either
                        // control. Any other value forces the margin-account choice: it is checked
                        // and disabled, and the capital limit stays enabled.
                        if (resp.InlQlfdFncPDExmptPctg == "1")
                        {
                            CapitalLimitIsEnabled = true;
                            DepositAccountIsEnabled = true;
                        }
                        else
                        {
                            DepositAccountIsEnabled = false;
                            CapitalLimitIsEnabled = true;
                            DepositAccountIsChecked = true;
                        }
                        // With no capital limit the capital-limit choice is disabled and
                        // unchecked, so ExecTpInd can only come from the margin account.
                        if (string.IsNullOrEmpty(CapitalLimit))
                        {
                            CapitalLimitIsEnabled = false;
                            CapitalLimitIsChecked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExManager.ProcessException(ex, "资金交易额度获取失败", new ExceptonMessageWindow());
            }
        }

        //根据产品代码查找的得交易额度的对象里对应交易额度减免比例
        private string QueryInlQlfdFncPDExmptPctg(string pDCLCd)
        {
            // Returns an empty string when the list is empty or has no entry for the product
            // class.
            string retPctg = "";
            if (frCltPdReductionRatioGrp != null && frCltPdReductionRatioGrp.Count > 0)
            {
                var pdVo = frCltPdReductionRatioGrp.FirstOrDefault(n => n.PDCLCd == pDCLCd);
                if (pdVo != null)
                {
                    retPctg = pdVo.InlQlfdFncPDExmptPctg;
                }
            }
            return retPctg;
        }

        //查询产品类型分类代码
        private string QueryPDCLCd()
        {
            string pdclCd = null;
            try
            {
                // One E493 row describes the trade so the service returns its product class code.
                RequestA0551E493 request = new RequestA0551E493();

                var group493 = new List<Group493InVo>();
                string vdt = null;
                // UnitType "10" uses SetlDt as the delivery date; every other mode uses
                // RemoteSetlDt. A missing date is sent as null.
                if (UnitType == "10")
                {
                    vdt = (SetlDt.HasValue) ? SetlDt.Value.ToString("yyyyMMdd") : null;
                }
                else
                {
                    vdt = (RemoteSetlDt.HasValue) ? RemoteSetlDt.Value.ToString("yyyyMMdd") : null;
                }
                Group493InVo vo = new Group493InVo()
                {
                    FnMkTnTpCd = "00001001", //外汇市场交易类型代码
                    FnMktCstCLCd = fnMktCstCLCd, //外汇市场客户类型代码 00001－个人外汇交易客户 00002－一般机构外汇交易客户 00003－内部机构外汇交易客户
                    CptlTxnExDat = vdt, //加载选中的交割日
                    EntrstStDt = DateTime.Now.ToString("yyyyMMdd"), //当天的日期
                    FnMkTnDrcCd = FnMkTnDrcCd, //批过来的：外汇市场交易方向代码 01－买入 02－卖出
                    DrwSdNmlPnpCcyCd = accGroup1.CcyCd,
                    PySdNmlPnpCcyCd = accGroup2.CcyCd
                };
                group493.Add(vo);
                request.Group493InVo = group493;
                // On an exception the error is shown and null is returned, which callers treat as
                // "no code".
                pdclCd = service.QueryPDCLCd(request).PDCLCd;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查找产品类型分类代码错误", true);
                return pdclCd;
            }
            return pdclCd;
        }
        #endregion



        //冻结资金
        private void OnDepositAccountChkAction()
        {
        }
        private void OnFrozenChangedAction()
        {
            #region 冻结资金校验
            // Empty Frozen counts as 0. A negative value or text that does not convert shows a
            // message, clears Frozen and counts as 0. A valid value is rounded through Getdecimal
            // and written back.
            decimal? val = null;
            if (!string.IsNullOrEmpty(Frozen))
            {
                val = Frozen.ToNullableDecimal();
                if (val.HasValue)
                {
                    // Writing Frozen back from this handler does not call the handler again; it
                    // only updates the bound text.
                    if (val < 0)
                    {
                        ConfirmMessageBox.Show("输入的冻结资金不能为负数！");
                        val = 0;
                        Frozen = null;
                    }
                    else
                    {
                        val = ForeignHelper.ForeignHelper.Instance.Getdecimal(val.Value, 2, 3);
                        Frozen = val.ToString();
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("输入冻结资金输入格式不对！");
                    val = 0;
                    Frozen = null;
                }
            }
            else
            {
                val = 0;
            }
            // Example: Frozen 1500 with children holding CnyBal 300 and 200 gives RMBFrozenAmount
            // 2000.
            var tmpFro = val;//保存当前冻结资金值
            if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
            {
                decimal bondVal = 0;
                foreach (var item in BondAccountCtrlList)
                {
                    if (item != null)
                    {
                        var bond = item.DataContext as BondAccountCtrlViewModel;
                        bondVal += bond.CnyBal;
                    }
                }
                tmpFro = val + bondVal;
            }
            RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(tmpFro, 2, 1).ToString();
            #endregion
        }
        #endregion

        #region 界面重置
        public void ClearPage()
        {
            #region 界面属性重置
            // Resets every entry field, list and flag for a fresh entry. The timer, the pair list,
            // the business date and _pDCLCd are left as they are.
            MaxSetlDt = DateTime.MinValue;
            StopEarningsPriceIsEnabled = false;
            StopLossPiceIsEnabled = false;

            // CurrencyPair is cleared, but the price timer is not stopped here. Callers that need
            // the timer stopped call CloseCurrencyTimer.
            CurrencyPair = string.Empty;
            FnMkTnDrcCd = "01";
            SelectedPdOrdTpCd = string.Empty;

            CurrencyAccountFstList.Clear();
            AccGroup1 = new AccGroup();
            CurrencyAccount1 = string.Empty;
            CurrencyBalance1 = string.Empty;
            AccountBalance1 = string.Empty;

            CurrencyAccountSndList.Clear();
            CurrencyBalance2 = string.Empty;
            AccGroup2 = new AccGroup();
            CurrencyAccount2 = string.Empty;
            AccountBalance2 = string.Empty;


            StopEarningsPice = null;
            StopLossPice = null;
            SingleQuota = null;

            CutoffTime = null;
            TransactionMode = "1";
            ProximalTermCd = string.Empty;
            RemoteTermCd = string.Empty;
            ProximalSetlDt = null;
            RemoteSetlDt = null;
            IntentionalPrice = null;

            QuotationPrice = "--";
            PrefMtdPrice = "--";

            SetlDt = null;
            fstQueryE779 = true;
            RiskExposure = string.Empty;

            MarginAccountList.Clear();
            BondAccountCtrlList.Clear();
            MarginAccGroup = new AccGroup();
            MarginAccount = string.Empty;
            TrmDepSeqNoList.Clear();
            DepSeqNo = string.Empty;
            Frozen = string.Empty;
            fstFrozen = 0;
            RMBFrozenAmount = string.Empty;
            BondDepAcBal = string.Empty;
            BondAvlBal = string.Empty;


            changeCcyPair = true; //保证模态框内的切换

            CapitalLimit = string.Empty;
            CapitalLimitIsEnabled = false;
            CapitalLimitIsChecked = false;
            DepositAccountIsChecked = false;
            BondAccountCtrlList.Clear();
            #endregion
        }
        #endregion

        #region 外汇交易提交处理
        private void OnSubmissionAction()
        {
            // Each mode validates allTypeRule plus its own rule set: market for "01", order and
            // cutoff for "10", and quick for every other value.
            bool validateFlag = false;
            if (UnitType == "01")
            {
                //订购冻结资金校验
                bool flag = true;
                // Each child checks its own frozen input, and the first child that fails stops the
                // submission at once.
                foreach (var item in BondAccountCtrlList)
                {
                    var bond = item.DataContext as BondAccountCtrlViewModel;
                    if (bond != null)
                    {
                        flag = bond.CheckFrozen();
                    }
                    if (!flag)
                    {
                        return;
                    }
                }
                // A failing rule stops the submission before any service call is made.
                validateFlag = Validate(allTypeRule) && Validate(marketTypeRule) && flag;
            }
            else if (UnitType == "10")
            {
                // CheckCutoffTime runs only when both rule sets pass, because && stops at the
                // first false.
                validateFlag = Validate(allTypeRule) && Validate(orderTypeRule) && CheckCutoffTime();
            }
            else
            {
                bool flag = true;
                foreach (var item in BondAccountCtrlList)
                {
                    var bond = item.DataContext as BondAccountCtrlViewModel;
                    if (bond != null)
                    {
                        flag = bond.CheckFrozen();
                    }
                    if (!flag)
                    {
                        return;
                    }
                }
                validateFlag = Validate(allTypeRule) && Validate(quickTypeRule) && flag;
            }
            // CheckCurrencyAccount enforces the amount and account-type rules described at that
            // method.
            if (!validateFlag || !CheckCurrencyAccount() || !CheckFronze())
            {
                return;
            }
            string eBnkgBigAmtTxnInd = null;
            //发起报价
            if (UnitType == "01")
            {
                // "1" means the amount is larger than SingleQuota. When it is "0", the branch
                // check decides instead: "Y" in any case becomes "1", and any other answer becomes
                // "0".
                eBnkgBigAmtTxnInd = EBnkgBigAmtTxnIndFlagFlag();
                if (eBnkgBigAmtTxnInd == "0")
                {
                    // A failed branch check returns null and stops the submission.
                    string verfRsp = BranchInquiryAuthority();
                    if (verfRsp == null)
                    {
                        return;
                    }
                    eBnkgBigAmtTxnInd = (verfRsp.ToUpper() == "Y") ? "1" : "0";
                }
                // A true result means the large-amount limit is short, or its check failed, so the
                // user is told and the submission stops.
                if (RequestA0551E656(_fnMktBsnTpCd, eBnkgBigAmtTxnInd))
                {
                    ConfirmMessageBox.Show("提交失败", "尊敬的用户,您的大额额度不足,请再次申请额度或调整页面的录入金额!");
                    return;
                }
            }
            else if (UnitType == "06" && !IsQuickSkip) //模板交易的条件判断
            {
                // Outside quick skip, UnitType "06" is accepted only when the local hour is from 9
                // up to 18.
                DateTime now = TimeUtil.GetCurrentTime();
                if (now.Hour < 9 || now.Hour >= 19)
                {
                    ConfirmMessageBox.Show("锁价交易时间为工作日9：00至19：00，请在该时间段内发起交易！");
                    return;
                }
            }
            else if (UnitType == "10") //订单交易判断大额询价权限
            {
                // UnitType "10" fetches the product class code here; "01" and "06" rely on the
                // code stored by the last capital-limit query.
                _pDCLCd = QueryPDCLCd();
                eBnkgBigAmtTxnInd = EBnkgBigAmtTxnIndFlagFlag();
            }

            //查询产品类型分类代码
            if (string.IsNullOrEmpty(_pDCLCd))
            {
                // Reached when QueryPDCLCd failed, or, for "01" and "06", when no capital-limit
                // query has stored a code yet.
                ConfirmMessageBox.Show("产品类型代码不能为空！");
                return;
            }
            //申请报价
            var reqTVo = CreateA0551EA10(eBnkgBigAmtTxnInd);
            //提交报价信息
            var resVo = CreateDocumentInfo();
            // UnitType "10" names the margin account only when that control is ticked. The other
            // modes join the accounts whose FrozenBal is non-zero; for example, A1 and A2 become
            // "A1、A2" after the trailing separator is trimmed.
            string bondAccStr = null;
            if (UnitType == "10")
            {
                if (DepositAccountIsChecked)
                {
                    bondAccStr = MarginAccount;
                }
                // For UnitType "10", at least one risk control must be ticked, because with
                // neither ticked ExecTpInd is null.
                if (string.IsNullOrEmpty(reqTVo.ExecTpInd))
                {
                    ConfirmMessageBox.Show("风险控制中保证金账号信息或者资金交易额度必须选一个！");
                    return;
                }
            }
            else if (BondAccountCtrlList.Count > 0)
            {
                // Items are joined with "、". `+=` on the null string starts from an empty string,
                // so the first item needs no special case.
                foreach (var item in BondAccountCtrlList)
                {
                    var bondItem = item?.DataContext as BondAccountCtrlViewModel;
                    if (bondItem != null && DataConvert.Object2Decimal(bondItem.FrozenBal, decimal.Zero) != decimal.Zero)
                    {
                        bondAccStr += bondItem.ACCID + "、";
                    }
                }
                if (!string.IsNullOrEmpty(bondAccStr))
                {
                    bondAccStr = bondAccStr.TrimEnd('、');
                }
            }

            // The confirmation window gets both objects. The page is reset only when ShowDialog
            // returns true.
            if (reqTVo != null && resVo != null)
            {
                resVo.BondAccId = bondAccStr;
                ForwardForeignExchangeConfrimWindow confirmWindow = new ForwardForeignExchangeConfrimWindow();
                ForwardForeignExchangeConfrimWindowViewModel confirmWindowVM = new ForwardForeignExchangeConfrimWindowViewModel(reqTVo, resVo);
                confirmWindow.DataContext = confirmWindowVM;
                // ShowDialog blocks until the window closes. A false or null result leaves every
                // entry in place for editing.
                var dialogresult = confirmWindow.ShowDialog();

                if (dialogresult != null)
                {
                    //查看详情
                    if (dialogresult.Value)
                    {
                        // After a confirmed submission, the page is cleared and the pair set to
                        // null. With no pair, RefreshCcyPairAccount only resets TenorList and the
                        // settlement lookups in CreateMinMaxSetlDt return null, so the bounds stay
                        // as they were.
                        ClearPage();
                        CurrencyPair = null;
                        CloseCurrencyTimer();
                        RefreshCcyPairAccount();

                        CreateMinMaxSetlDt();

                        if (IsQuickSkip && UnitType == "06")
                        {
                            IsQuickSkip = false;
                            if (null != QuickTradeSubmissonEvnet)
                            {
                                QuickTradeSubmissonEvnet();
                            }
                        }
                    }
                }
            }
        }

        //大额业务权限查询
        //大额申请查询、大额业务权限查询
        private string BranchInquiryAuthority()
        {
            try
            {
                // The branch check asks whether this trade may take the large-amount path. The far
                // tenor and far date are sent, or for UnitType "10" the single SetlDt with no
                // tenor.
                var request649 = new RequestA0551E657()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    FrCltFxTnPDTpCd = "02",
                    FnMkTnTpCd = "00001001",
                    FnMkTnDrcCd = FnMkTnDrcCd,
                    FnMktBsnTpCd = _fnMktBsnTpCd,
                    CcyPairEngShtNm = CurrencyPair,
                    FrCltFxTnDslCcy1AccNo = CurrencyAccount1,
                    FrCltFxTnDslCcy2AccNo = CurrencyAccount2,
                    FrCltFxTnCcy1DstlAmt = string.IsNullOrEmpty(AccountBalance1) ? "" : (DataConvert.Object2Decimal(AccountBalance1, 0)).ToString(),
                    FrCltFxTnCcy2DstlAmt = string.IsNullOrEmpty(AccountBalance2) ? "" : (DataConvert.Object2Decimal(AccountBalance2, 0)).ToString(),
                    Ccy1CshExStCd = AccGroup1?.CshExCd,
                    Ccy2CshExStCd = AccGroup2?.CshExCd,
                };
                // Amounts are normalised through Object2Decimal before sending; an empty amount
                // goes as an empty string.
                if (UnitType == "10")
                {
                    request649.DstlTxnDdlnCd = null;
                    request649.DstlDlvDt = SetlDt?.ToString("yyyyMMdd");
                }
                else
                {
                    request649.DstlTxnDdlnCd = RemoteTermCd;
                    request649.DstlDlvDt = RemoteSetlDt?.ToString("yyyyMMdd");
                }


                // Returns the verification result, an empty string when the response or its result
                // is missing, and null when the call throws, so the caller can tell a failure from
                // a negative answer.
                ResponseA0551E657 reponse = settlementForwardService.BranchInquiryAuthority(request649);
                if (reponse != null)
                {
                    return reponse.VerfRslt ?? "";
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "外汇渠道分行询价权限校验查询失败", new ExceptonMessageWindow());
                return null;
            }

            return "";
        }

        private bool CheckCurrencyAccount()
        {
            // At least one side needs both an account and an amount; otherwise the check fails
            // with a message.
            if ((string.IsNullOrEmpty(CurrencyAccount1) || string.IsNullOrEmpty(AccountBalance1)) &&
                (string.IsNullOrEmpty(CurrencyAccount2) || string.IsNullOrEmpty(AccountBalance2)))
            {
                ConfirmMessageBox.Show("注意", "币种账户至少有一个有输入交易金额！");
                return false;
            }

            decimal detAmt = 0;

            // Whenever the first account and amount are filled, amount 1 is the one checked
            // against zero, so a zero there fails even if amount 2 is positive.
            if ((!string.IsNullOrEmpty(CurrencyAccount1) && !string.IsNullOrEmpty(AccountBalance1)) && (!string.IsNullOrEmpty(CurrencyAccount2) && !string.IsNullOrEmpty(CurrencyBalance2)))
            {
                detAmt = DataConvert.Object2Decimal(AccountBalance1, 0);

            }
            else if (!string.IsNullOrEmpty(CurrencyAccount1) && !string.IsNullOrEmpty(AccountBalance1))
            {
                detAmt = DataConvert.Object2Decimal(AccountBalance1, 0);
            }
            else if (!string.IsNullOrEmpty(CurrencyAccount2) && !string.IsNullOrEmpty(AccountBalance2))
            {
                detAmt = DataConvert.Object2Decimal(AccountBalance2, 0);

            }
            // For example, "0" or text that converts to 0 fails with the "must be above zero"
            // message.
            if (detAmt <= 0)
            {
                ConfirmMessageBox.Show("输入的交易金额必须大于0");
                return false;
            }


            //发起报价交易，保证金账户和交易账户类型要保持一致 0 一般户 1 保证金账户
            var group1 = CurrencyAccountFstList.Where(a => a.ACCID == CurrencyAccount1).ToList();
            var group2 = CurrencyAccountSndList.Where(a => a.ACCID == CurrencyAccount2).ToList();

            // Both selected accounts must have the same settlement account type after trimming.
            // When either code is empty, or either account is not in its list, the check passes.
            if (group1.Count > 0 && group2.Count > 0)
            {
                if (string.IsNullOrEmpty(group1.FirstOrDefault().SetlAccTpCd) || string.IsNullOrEmpty(group2.First().SetlAccTpCd))
                {
                    return true;
                }
                if (!(group1.FirstOrDefault().SetlAccTpCd.Trim().Equals(group2.First().SetlAccTpCd.Trim())))
                {
                    ConfirmMessageBox.Show("交易账户类型不一致，请重新选择");
                    return false;
                }
            }

            return true;
        }

        private bool CheckFronze()
        {
            return true;
        }

        //非行业企业和订单截止时间的大小
        private bool CheckCutoffTime()
        {
            // Only UnitType "10" is checked. Empty Hour or Minute becomes "00" before the end time
            // is built.
            bool retunrTemp = true;
            if (UnitType == "10")
            {
                if (string.IsNullOrEmpty(Hour))
                {
                    Hour = "00";
                }
                if (string.IsNullOrEmpty(Minute))
                {
                    Minute = "00";
                }
                var cTime = TimeUtil.GetCurrentTime();
                // Example: a cutoff today at 15:00 with the current time 14:40 gives 15:10 >=
                // 15:00, so the order is refused; the end must be more than 30 minutes away.
                DateTime endT = Convert.ToDateTime(CutoffTime).AddHours(Convert.ToInt32(Hour)).AddMinutes(Convert.ToInt32(Minute));
                if (cTime.AddMinutes(30) >= endT)
                {
                    ConfirmMessageBox.Show("订单交易的截止时间需大于当前营业时间30分钟。");
                    retunrTemp = false;

                }

            }
            return retunrTemp;
        }

        //大额询价权限校验
        private bool RequestA0551E656(string fnMktBsnTpCd, string eBnkgBigAmtTxnInd)
        {
            // Uses the first account's currency as the trade currency and both accounts' cash
            // flags. AccGroup1 and AccGroup2 must not be null here.
            RequestA0551E656 request = new RequestA0551E656();
            request.CstID = this.curCompany.CompanyId;
            request.FrCltFxTnPDTpCd = _frCltFxTnPDTpCd;
            request.FnMkTnTpCd = _fnMkTnTpCd;
            request.FnMktBsnTpCd = fnMktBsnTpCd;
            request.FnMkTnDrcCd = FnMkTnDrcCd;
            request.CcyPairEngShtNm = CurrencyPair;
            var ccyCode = AccGroup1.CcyCd;
            request.TxnCcyCd = ccyCode;
            request.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
            request.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;
            request.Ccy1CshExStCd = AccGroup1.CshExCd;
            request.Ccy2CshExStCd = AccGroup2.CshExCd;
            try
            {
                ResponseA0551E656 response = this.service.LoadA0551E656(request);
                // Both amounts are formatted for the confirmation document before the comparison.
                this.aplyAmt = GetLargeTransactionAmt(response.AplyAmt);
                this.fnMktSplLmt = GetLargeTransactionAmt(response.FnMktSplLmt);
                decimal? fnMktSpllimit = response.FnMktSplLmt.ToNullableDecimal();
                // Only a large trade, flag "1", can be blocked. A missing limit blocks; otherwise
                // the trade is blocked when the limit is below the entered amount, for example a
                // limit of 100000 against an amount of 120000. A missing amount does not block.
                if (eBnkgBigAmtTxnInd == "1")
                {
                    decimal? trsAmt = null;
                    if (!string.IsNullOrEmpty(AccountBalance1))
                    {
                        trsAmt = AccountBalance1.ToNullableDecimal();
                    }
                    else if (!string.IsNullOrEmpty(AccountBalance2))
                    {
                        trsAmt = AccountBalance2.ToNullableDecimal();
                    }

                    if (!fnMktSpllimit.HasValue)
                    {
                        _largerTipBl = true;
                    }
                    else if (trsAmt.HasValue)
                    {
                        _largerTipBl = fnMktSpllimit.Value < trsAmt.Value;
                    }
                    else
                    {
                        _largerTipBl = false;
                    }
                }
                else
                {
                    _largerTipBl = false;
                }
                return this._largerTipBl;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "大额额度查询失败", true);
                return this._largerTipBl;
            }

        }

        // 判断是否大额交易标识  0：小额 1:大额
        private string EBnkgBigAmtTxnIndFlagFlag()
        {
            // The amount from account 1 is converted into currency "840" through
            // GetDollardecimalAmt when amount 1 is neither empty nor "0". Otherwise amount 2 is
            // converted with the second account's currency.
            decimal amt = 0;
            if (!string.IsNullOrEmpty(AccountBalance1) && (AccountBalance1 != "0"))
            {
                amt = ForeignHelper.ForeignHelper.Instance.GetDollardecimalAmt(AccGroup1.CcyCd, DataConvert.Object2Decimal(AccountBalance1, 0).ToString(), "840");
            }
            else
            {
                amt = ForeignHelper.ForeignHelper.Instance.GetDollardecimalAmt(AccGroup2.CcyCd, DataConvert.Object2Decimal(AccountBalance2, 0).ToString(), "840");
            }

            // Example: a quota of 50000 against a converted 60000 gives "1". A null SingleQuota
            // counts as 0, so any positive amount gives "1".
            decimal singleQuota = DataConvert.Object2Decimal(SingleQuota, 0);
            if (singleQuota < amt)
            {
                //大额
                return "1";
            }
            else
            {
                //小额
                return "0";
            }
        }

        //创建申请报价对象
        private RequestA0551EA10 CreateA0551EA10(string eBnkgBigAmtTxnInd)
        {
            // Builds the quote request from the page state. Mode-specific fields follow: near leg
            // for mode "2", SetlDt or the far date by UnitType, the intentional price for "06",
            // and one WrntInf whose shape depends on UnitType "10".
            RequestA0551EA10 request10 = new RequestA0551EA10();
            request10.CstID = this.curCompany.CompanyId;
            request10.IPNm = this.curCompany.CompanyNm;
            request10.FrCltFxTnPDTpCd = _frCltFxTnPDTpCd;
            request10.FnMkTnDrcCd = FnMkTnDrcCd; // 外汇市场交易方向代码
            request10.FnMktBsnTpCd = _fnMktBsnTpCd;
            request10.CcyPairEngShtNm = CurrencyPair;
            // When the pair is not in the list, the currency codes are left unset.
            var vo = CurrencyPairList.FirstOrDefault(a => a.CcyPairEngShtNm == CurrencyPair);
            if (vo != null)
            {
                request10.CmdtyCcyCd = vo.CmdtyCcyCd;
                request10.ValCcyCd = vo.ValCcyCd;
            }

            request10.FXPrcDetrModCd = UnitType;
            request10.Ccy1CshExStCd = AccGroup1.CshExCd;
            request10.Ccy2CshExStCd = AccGroup2.CshExCd;
            request10.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
            request10.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;
            // An amount that is present is resent as its decimal form; an empty one is sent as
            // null.
            request10.FrCltFxTnCcy1DstlAmt = !string.IsNullOrEmpty(AccountBalance1) ? AccountBalance1.ToNullableDecimal().ToString() : null;
            request10.FrCltFxTnCcy2DstlAmt = !string.IsNullOrEmpty(AccountBalance2) ? AccountBalance2.ToNullableDecimal().ToString() : null;
            request10.PdOrdTpCd = SelectedPdOrdTpCd;
            // Stop prices are formatted with -1 as the precision argument.
            request10.EntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(StopEarningsPice, -1, 1);
            request10.StplsEntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(StopLossPice, -1, 1);
            // The end time is the date as "yyyyMMdd" followed by Hour, Minute and "00"; for
            // example, Hour "14" and Minute "30" append "143000".
            request10.EdDtTm = CutoffTime == null ? null : Convert.ToDateTime(CutoffTime).ToString("yyyyMMdd") + Hour + Minute + "00";
            //风险额控制资金或保证金二选一
            string execTpInd = null;
            // Both controls ticked give "2", only the margin account gives "0", only the capital
            // limit gives "1", and neither gives null, which OnSubmissionAction rejects for
            // UnitType "10".
            if (DepositAccountIsChecked && CapitalLimitIsChecked)
            {
                execTpInd = "2";
            }
            else if (DepositAccountIsChecked)
            {
                execTpInd = "0";
            }
            else if (CapitalLimitIsChecked)
            {
                execTpInd = "1";
            }
            request10.ExecTpInd = execTpInd;

            // Empty or non-numeric exposure and frozen text is sent as 0.
            decimal exposeVal = DataConvert.Object2Decimal(RiskExposure, decimal.Zero);
            request10.DrvtInlRskEsrAmt = exposeVal.ToString();
            request10.FnMktOcpLmt = DataConvert.Object2Decimal(Frozen, decimal.Zero).ToString(); //冻结资金
            request10.MblPhNo = this.curUser.MoveTelNo;
            request10.TxnTrID = this.curUser.EntpOprId; //passID是柜员号
            request10.AplyEmpeNm = this.curUser.EntpOprNm;
            request10.EMPEIDLANDNM = this.curUser.EmpeIdLandNm;

            // Auto-rollover and grace-period flags are always sent as "0".
            request10.AutoSDInd = "0"; //自动展期标识默认 0
            request10.GrcPrdInd = "0"; //宽限期标识默认 0
            // Near-leg tenor and date go only with transaction mode "2"; the far date comes from
            // SetlDt for UnitType "10" and from RemoteSetlDt otherwise.
            request10.FxFwdTxnModCd = TransactionMode;
            if (TransactionMode == "2")
            {
                request10.NrEndTxnDdlnCd = ProximalTermCd;
                request10.NrEndDlvDt = ProximalSetlDt.HasValue ? ProximalSetlDt.Value.ToString("yyyyMMdd") : null;
            }
            // UnitType "10" sends no far tenor, because its delivery date is picked directly.
            request10.DstlTxnDdlnCd = (UnitType == "10") ? null : RemoteTermCd;
            if (UnitType == "10")
            {
                request10.DstlDlvDt = (SetlDt.HasValue) ? SetlDt.Value.ToString("yyyyMMdd") : null;
            }
            else
            {
                request10.DstlDlvDt = RemoteSetlDt.HasValue ? RemoteSetlDt.Value.ToString("yyyyMMdd") : null;
            }
            request10.EBnkgBigAmtTxnInd = eBnkgBigAmtTxnInd;
            // For "01" and "06" the settlement date falls back to the business date when SetlDt is
            // empty.
            if (UnitType == "01" || UnitType == "06")
            {
                if (SetlDt.HasValue)
                {
                    request10.SetlDt = SetlDt.Value.ToString("yyyyMMdd");
                }
                else
                {
                    request10.SetlDt = _fnMkTnDt;
                }
                if (UnitType == "06")
                {
                    request10.FrCltFxTnCstDstlPrc = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(IntentionalPrice, -1, 1);
                    if (IsQuickSkip && !string.IsNullOrEmpty(_quickLockPriceShrctTnArID))
                    {
                        request10.ShrctTnArID = _quickLockPriceShrctTnArID;
                    }
                }
            }

            request10.PDCLCd = _pDCLCd;
            request10.FnMktCstCLCd = fnMktCstCLCd;

            var wrnt = new WrntInf();
            // Modes other than "10" send the exposure, the limit and one pledge row per bond
            // control. UnitType "10" sends the tolerance and one pledge row for the selected
            // margin account.
            if (UnitType != "10")
            {
                request10.PDCLCd = _pDCLCd;

                var lmt = new LmtInf();
                lmt.DrvtInlRskEsrAmt = exposeVal.ToString(); //风险暴露额
                lmt.FnMktOcpLmt = request10.FnMktOcpLmt;
                lmt.FnMktAvlLmtCcyCd = fnMktAvlLmtCcyCd;

                wrnt.lmtInf = new List<LmtInf>();
                wrnt.lmtInf.Add(lmt);
                wrnt.wrntCstPDInf = new List<WrntCstPDInf>();

                // The same WrntInf carries the ratio, the full exposure and the exposure left
                // after the reduced freeze.
                wrnt.InlQlfdFncPDExmptPctg = inlQlfdFncPDExmptPctg;
                wrnt.AfCvInlQlfdFncPlgPrc = exposeVal.ToString();
                // Example: exposure 10000 with fstFrozen 2000 gives 8000.
                wrnt.DdcnExmptAfSPQFPlgAmt = (exposeVal - fstFrozen).ToString(); //交易额度减免后冻结汇币金额：(FLRDLWMOCPAMT)
                wrnt.InlQlfdFncPlgCcyCd = riskExposureCcycd;
                //非保证金交易，客户为中小微企业个人 有额度扣减情形,需要“担保通保证金账户信息”
                if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
                {
                    // The customer/product row and the pledge list are built only when bond
                    // controls exist; otherwise the empty product list created above is sent.
                    wrnt.wrntCstPDInf = new List<WrntCstPDInf>();
                    wrnt.plgDtlInf = new List<PlgDtlInf>();

                    WrntCstPDInf cstPDInf = new WrntCstPDInf();
                    cstPDInf.CstMGrpTpCd = fnMktCstCLCd;
                    cstPDInf.PDCLCd = _pDCLCd;
                    wrnt.wrntCstPDInf.Add(cstPDInf);

                    foreach (var item in BondAccountCtrlList)
                    {
                        if (item != null)
                        {
                            var bond = item.DataContext as BondAccountCtrlViewModel;

                            PlgDtlInf pIfo = new PlgDtlInf();
                            pIfo.CltCgyCd = "15";
                            // The converted amount and the frozen amount are filled only when they
                            // are non-zero, so zero rows go with those fields unset.
                            if (DataConvert.Object2Decimal(bond.CnyBal, decimal.Zero) != decimal.Zero)
                            {
                                pIfo.AfCvQlfdFncPlgAmt = bond?.CnyBal.ToString();
                            }

                            pIfo.mrgnInf = new List<MrgnInf>();
                            MrgnInf compInfo = new MrgnInf();
                            compInfo.AcFrzSN = bond?.CtAcSN;
                            compInfo.AccID = bond?.ACCID;
                            compInfo.CcyCd = bond?.CcyCd;
                            compInfo.MrgnCshExStCd = bond?.CshExCd;
                            compInfo.AvlBal = bond?.AvlBal.ToString();
                            compInfo.AcBa = bond?.DepAcBal.ToString();
                            compInfo.DepDepSeqNo = bond?.TrmDepSeqNo;
                            // Each pledge row carries its account's freeze serial, balances,
                            // deposit sequence and conversion rate.
                            if (DataConvert.Object2Decimal(bond.FrozenBal, decimal.Zero) != decimal.Zero)
                            {
                                compInfo.FnMktFrzAmt = bond?.FrozenBal;
                            }
                            compInfo.MdlCnvrCcyCd = "156";
                            // The conversion target is always "156". An account already in that
                            // currency sends rate "1"; any other takes the child's CnrtExRt.
                            compInfo.CnrtExRt = (compInfo.CcyCd == "156") ? "1" : bond?.CnrtExRt;
                            compInfo.FrzAmt = bond?.CnyBal.ToString();
                            pIfo.mrgnInf.Add(compInfo);

                            wrnt.plgDtlInf.Add(pIfo);
                        }

                    }
                }
            }
            else
            {
                // Only UnitType "10" sends the tolerance value.
                request10.FrCltFxTnCstTlrnNVal = FrCltFxTnCstTlrnNVal;
                wrnt.InlQlfdFncPDExmptPctg = inlQlfdFncPDExmptPctg;
                wrnt.AfCvInlQlfdFncPlgPrc = DataConvert.Object2Decimal(RiskExposure, decimal.Zero).ToString();
                wrnt.DdcnExmptAfSPQFPlgAmt = "0";
                wrnt.InlQlfdFncPlgCcyCd = riskExposureCcycd;
                //需要“担保通保证金账户信息”
                var wrntInf = new WrntCstPDInf();
                wrntInf.CstMGrpTpCd = fnMktCstCLCd;
                wrntInf.PDCLCd = _pDCLCd;
                wrnt.wrntCstPDInf = new List<WrntCstPDInf>();
                wrnt.wrntCstPDInf.Add(wrntInf);
                // Only the selected margin account is described: its currency and cash flag come
                // from MarginAccGroup, and there are no balances.
                var compInfo = new MrgnInf();
                compInfo.AccID = MarginAccount;
                compInfo.CcyCd = MarginAccGroup?.CcyCd;
                compInfo.MrgnCshExStCd = MarginAccGroup?.CshExCd;
                // The deposit sequence is sent only while the term-deposit list is enabled;
                // otherwise an empty string is sent.
                compInfo.DepDepSeqNo = (TrmDepSeqNoIsEnable) ? DepSeqNo : ""; //存量存期序号

                var plGDtl = new PlgDtlInf();
                plGDtl.CltCgyCd = "15";
                plGDtl.mrgnInf = new List<MrgnInf>();
                plGDtl.mrgnInf.Add(compInfo);
                wrnt.plgDtlInf = new List<PlgDtlInf>();
                wrnt.plgDtlInf.Add(plGDtl);
            }
            request10.wrntInf = new List<WrntInf>();
            request10.wrntInf.Add(wrnt);
            return request10;
        }

        //提交单据确认
        private DocumentationInfo CreateDocumentInfo()
        {
            // Builds the read-only summary for the confirmation window. Each code is paired with
            // its description from ParamHandler, and dates are written as "yyyy/MM/dd".
            DocumentationInfo resVo = new DocumentationInfo()
            {
                FnMkTnTpCd = _fnMkTnTpCd,
                UnitType = UnitType,
                UnitTypeDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, UnitType),
                PdOrdTpCd = SelectedPdOrdTpCd,
                PdOrdTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, SelectedPdOrdTpCd),
                CurrencyPair = CurrencyPair,
                FnMkTnDrcCd = FnMkTnDrcCd,
                FnMkTnDrcCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd),
                CurrencyAccount1 = CurrencyAccount1,
                CurrencyAccount2 = CurrencyAccount2,
                AccountBalance1 = AccountBalance1,
                AccountBalance2 = AccountBalance2,
                FnMktSplLmt = fnMktSplLmt,
                AplyAmt = aplyAmt,
                StopLossPice = StopLossPice,
                StopEarningsPice = StopEarningsPice,
                CutoffTime = CutoffTime,
                CutoffTimeDesc = CutoffTimeDesc,
                IsQuickSkip = IsQuickSkip, //快捷跳转标识
                IntentionalPrice = IntentionalPrice,
                TransactionMode = TransactionMode,
                TransactionModeDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxFwdTxnModCd, TransactionMode),
                ProximalTermCd = ProximalTermCd,
                ProximalTermCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, ProximalTermCd),
                RemoteTermCd = RemoteTermCd,
                RemoteTermCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, RemoteTermCd),
                WrntOflnAgrmBTLNNUM = wrntOflnAgrmBTLNNUM,
                FrCltFxTnCstTlrnNVal = FrCltFxTnCstTlrnNVal
            };

            // UnitType "10" shows only Sddt; every other mode shows the far date.
            if (UnitType == "10")
            {
                if (SetlDt.HasValue)
                {
                    resVo.Sddt = SetlDt.Value.ToString("yyyy/MM/dd");
                }
            }
            else
            {
                resVo.RemoteSetlDt = RemoteSetlDt.HasValue ? RemoteSetlDt.Value.ToString("yyyy/MM/dd") : null;
            }
            // The near date appears only for transaction mode "2".
            if (TransactionMode == "2")
            {
                resVo.ProximalSetlDt = ProximalSetlDt.HasValue ? ProximalSetlDt.Value.ToString("yyyy/MM/dd") : null;
            }
            return resVo;
        }

        public string GetLargeTransactionAmt(string lmt)
        {
            // Formats the limit with "N2". When that yields nothing, the text before '/' in the
            // pair is prefixed; for example, "EUR/USD" gives "EUR " followed by the empty result.
            string sum = ForeignHelper.ForeignHelper.Instance.BalanceToFormat(lmt, "N2");
            if (string.IsNullOrEmpty(sum))
            {
                string[] ia = CurrencyPair.Split('/');
                if (ia.Length == 2)
                {
                    sum = ia[0] + " " + sum;
                }
            }
            return sum;
        }

        #endregion

        #region 申请报价校验
        private bool CheckStopEarningPrice()
        {
            // A non-positive price fails. A null price passes, because a lifted comparison with
            // null is false; the null case is left to the required-field rule.
            if (StopEarningsPice <= 0)
            {
                return false;
            }
            bool retValue = true;
            //订单交易中止盈订单类型止损 止损价格 < 优惠价   止盈止损 止盈价格 > 最新价格
            decimal? fxprePrice = PrefMtdPrice.ToNullableDecimal();
            // With direction "01" the take-profit must not exceed the preferential price, and with
            // "02" it must not be below it. Example: "01" with PrefMtdPrice 7.1000 and a
            // take-profit of 7.1500 fails.
            if (FnMkTnDrcCd == "01")
            {
                if (StopEarningsPice > fxprePrice && fxprePrice.HasValue)
                {
                    retValue = false;
                }
            }
            else if (FnMkTnDrcCd == "02")
            {
                if (StopEarningsPice < fxprePrice && fxprePrice.HasValue)
                {
                    retValue = false;
                }
            }
            return retValue;
        }

        private bool CheckStopLostPrice()
        {
            // Mirror of the take-profit check: with "01" the stop-loss must not be below the
            // preferential price, and with "02" it must not be above it.
            if (StopLossPice <= 0)
            {
                return false;
            }
            bool retValue = true;
            decimal? fxprePrice = PrefMtdPrice.ToNullableDecimal();
            if (FnMkTnDrcCd == "01")
            {
                if (StopLossPice < fxprePrice && fxprePrice.HasValue)
                {
                    retValue = false;
                }
            }
            else if (FnMkTnDrcCd == "02")
            {
                if (StopLossPice > fxprePrice && fxprePrice.HasValue)
                {
                    retValue = false;
                }
            }
            return retValue;
        }
        #endregion

        #region 数据校验
        protected override void SetValidtionRule()
        {
            // Registers the five rule sets. Each RuleFor fires its message when its When condition
            // is true.
            RuleSet(allTypeRule, () =>
            {
                //制单类型、交易方向、货币对、交易金额  务必要校验
                RuleFor(() => UnitType).When(() => string.IsNullOrWhiteSpace(UnitType)).WithMessge("制单类型不能为空");
                RuleFor(() => FnMkTnDrcCd).When(() => string.IsNullOrWhiteSpace(FnMkTnDrcCd)).WithMessge("交易方向不能为空");
                RuleFor(() => CurrencyPair).When(() => string.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                RuleFor(() => CurrencyAccount1).When(() => string.IsNullOrWhiteSpace(CurrencyAccount1)).WithMessge("人民币账号不能为空");
                RuleFor(() => CurrencyAccount2).When(() => string.IsNullOrWhiteSpace(CurrencyAccount2)).WithMessge("外币账号对不能为空");
                // Both amount rules share one condition, so leaving both empty flags both fields
                // with the same message.
                RuleFor(() => AccountBalance1).When(() => string.IsNullOrWhiteSpace(AccountBalance1) && string.IsNullOrWhiteSpace(AccountBalance2))
                    .WithMessge("币种1和币种2金额一定要输入一个！");
                RuleFor(() => AccountBalance2).When(() => string.IsNullOrWhiteSpace(AccountBalance1) && string.IsNullOrWhiteSpace(AccountBalance2))
                    .WithMessge("币种1和币种2金额一定要输入一个！");
            });

            // Market rules for UnitType "01": tenors and dates are required only in mode "2", and
            // the exposure and frozen totals must be present and consistent.
            RuleSet(marketTypeRule, () =>
            {
                RuleFor(() => TransactionMode).When(() => TransactionMode == null).WithMessge("交易方式不能为空");
                RuleFor(() => ProximalTermCd).When(() => TransactionMode == "2" && string.IsNullOrEmpty(ProximalTermCd)).WithMessge("交易方式为择期时，近端期限不能为空");
                RuleFor(() => RemoteTermCd).When(() => TransactionMode == "2" && string.IsNullOrEmpty(RemoteTermCd)).WithMessge("交易方式为择期时，远端期限不能为空");

                RuleFor(() => ProximalSetlDt).When(() => TransactionMode == "2" && ProximalSetlDt == null).WithMessge("交易方式为择期时，近端交割日期不能为空");
                RuleFor(() => RemoteSetlDt).When(() => TransactionMode == "2" && RemoteSetlDt == null).WithMessge("交易方式为择期时，远端交割日期不能为空");

                RuleFor(() => RiskExposure).When(() => string.IsNullOrWhiteSpace(RiskExposure)).WithMessge("敞口金额不能为空");
                RuleFor(() => RMBFrozenAmount).When(() => string.IsNullOrWhiteSpace(RMBFrozenAmount)).WithMessge("合计折人民币金额不能为空");
                // Example: with exposure 10000 and fstFrozen 2000, bond amounts totalling 8000
                // bring RMBFrozenAmount to 10000, which passes; a total of 9000 fails.
                RuleFor(() => RMBFrozenAmount).When(() => DataConvert.Object2Decimal(RMBFrozenAmount, 0) < DataConvert.Object2Decimal(RiskExposure, 0)).WithMessge("合计折人民币金额不能小于敞口金额");
                // Frozen may be lowered but never raised above the amount derived from the
                // exposure and the ratio.
                RuleFor(() => Frozen).When(() => DataConvert.Object2Decimal(Frozen, 0) > DataConvert.Object2Decimal(fstFrozen, 0)).WithMessge("冻结资金不能大于减免后的敞口金额");
                RuleFor(() => Frozen).When(() => (Frozen.ToNullableDecimal().HasValue && Frozen.ToNullableDecimal() < 0)).WithMessge("输入冻结资金输入格式不对！");
            });

            // Order rules for UnitType "10": the order type decides which stop prices are
            // required, and their direction against PrefMtdPrice is checked.
            RuleSet(orderTypeRule, () =>
            {
                RuleFor(() => SelectedPdOrdTpCd).When(() => UnitType == "10" && string.IsNullOrEmpty(SelectedPdOrdTpCd)).WithMessge("订单类型不能为空");
                RuleFor(() => StopEarningsPice).When(() => (SelectedPdOrdTpCd == "05" || SelectedPdOrdTpCd == "02") && StopEarningsPice == null).WithMessge("止盈不能为空");
                RuleFor(() => StopLossPice).When(() => (SelectedPdOrdTpCd == "06" || SelectedPdOrdTpCd == "02") && StopLossPice == null).WithMessge("止损不能为空");
                RuleFor(() => CutoffTime).When(() => UnitType == "10" && CutoffTime == null).WithMessge("截止时间不能为空");
                RuleFor(() => SetlDt).When(() => UnitType == "10" && SetlDt == null).WithMessge("交割时间不能为空");
                // The message is built when the rule fires. Later checks overwrite earlier ones,
                // so a negative price on direction "01" keeps the "above zero" text, because it
                // cannot also exceed a positive preferential price.
                RuleFor(() => StopEarningsPice).When(() => UnitType == "10" && SelectedPdOrdTpCd != "06" && CheckStopEarningPrice() == false)
                    .WithMessageAction(() =>
                    {
                        string message = null;
                        decimal? fxprePrice = PrefMtdPrice.ToNullableDecimal();
                        if (StopEarningsPice <= 0 && StopEarningsPice != null)
                        {
                            message = "止盈价格需大于零";
                        }
                        //订单交易中止盈订单类型止损 止损价格 < 优惠价   止盈止损 止盈价格 > 最新价格
                        if (FnMkTnDrcCd == "01")
                        {
                            if (StopEarningsPice > fxprePrice && fxprePrice != null)
                            {
                                message = "输入的止盈价格需优于实时优惠价";
                            }
                        }
                        else if (FnMkTnDrcCd == "02")
                        {
                            if (StopEarningsPice < fxprePrice && fxprePrice != null)
                            {
                                message = "输入的止盈价格需优于优惠价";
                            }
                        }
                        return message;
                    });

                // The stop-loss rule is skipped for order type "05", which does not use a
                // stop-loss.
                RuleFor(() => StopLossPice).When(() => UnitType == "10" && SelectedPdOrdTpCd != "05" && CheckStopLostPrice() == false)
                    .WithMessageAction(() =>
                    {
                        decimal? fxprePrice = PrefMtdPrice.ToNullableDecimal();
                        string message = null;
                        if (StopLossPice <= 0 && StopLossPice != null)
                        {
                            message = "止损价格需大于零";
                        }
                        if (FnMkTnDrcCd == "01")
                        {
                            if (StopLossPice < fxprePrice && fxprePrice != null)
                            {
                                message = "输入的止损价格需劣于优惠价";
                            }
                        }
                        else if (FnMkTnDrcCd == "02")
                        {
                            if (StopLossPice > fxprePrice && fxprePrice != null)
                            {
                                message = "输入的止损价格需劣于优惠价";
                            }
                        }
                        return message;
                    });

                // The margin account is required only when the margin-account control is ticked.
                RuleFor(() => MarginAccount).When(() => DepositAccountIsChecked && string.IsNullOrWhiteSpace(MarginAccount)).WithMessge("保证金账号不能为空");
                RuleFor(() => FrCltFxTnCstTlrnNVal).When(() => SelectedPdOrdTpCd != "05" && string.IsNullOrEmpty(FrCltFxTnCstTlrnNVal)).WithMessge("容忍点差不能为空");
            });

            // Quick rules cover every UnitType except "01" and "10". On top of the market checks,
            // they also require an intentional price for "06" and cap Frozen by CapitalLimit.
            RuleSet(quickTypeRule, () =>
            {
                RuleFor(() => TransactionMode).When(() => TransactionMode == null).WithMessge("交易方式不能为空");
                RuleFor(() => ProximalTermCd).When(() => TransactionMode == "2" && string.IsNullOrEmpty(ProximalTermCd)).WithMessge("交易方式为择期时，近端期限不能为空");
                RuleFor(() => RemoteTermCd).When(() => TransactionMode == "2" && string.IsNullOrEmpty(RemoteTermCd)).WithMessge("交易方式为择期时，远端期限不能为空");

                RuleFor(() => ProximalSetlDt).When(() => TransactionMode == "2" && ProximalSetlDt == null).WithMessge("交易方式为择期时，近端交割日期不能为空");
                RuleFor(() => RemoteSetlDt).When(() => TransactionMode == "2" && RemoteSetlDt == null).WithMessge("交易方式为择期时，远端交割日期不能为空");

                RuleFor(() => RiskExposure).When(() => string.IsNullOrWhiteSpace(RiskExposure)).WithMessge("敞口金额不能为空");
                RuleFor(() => RMBFrozenAmount).When(() => string.IsNullOrWhiteSpace(RMBFrozenAmount)).WithMessge("合计折人民币金额不能为空");
                RuleFor(() => RMBFrozenAmount).When(() => (DataConvert.Object2Decimal(RMBFrozenAmount, 0) < DataConvert.Object2Decimal(RiskExposure, 0))).WithMessge("合计折人民币金额不能小于敞口金额");
                RuleFor(() => Frozen).When(() => (DataConvert.Object2Decimal(Frozen, 0) > DataConvert.Object2Decimal(fstFrozen, 0))).WithMessge("冻结资金不能大于减免后的敞口金额");
                RuleFor(() => Frozen).When(() => DataConvert.Object2Decimal(Frozen, 0) < 0).WithMessge("冻结资金不能小于0");
                // If CapitalLimit converts to the fallback 0, any positive Frozen fails this rule.
                RuleFor(() => Frozen).When(() => DataConvert.Object2Decimal(Frozen, 0) > DataConvert.Object2Decimal(CapitalLimit, 0)).WithMessge("冻结资金不能大于资金交易额度");

                RuleFor(() => IntentionalPrice).When(() => UnitType == "06" && IntentionalPrice == null).WithMessge("意向价格不能为空");

            });

            // Only the type and the pair are required for this rule set.
            RuleSet(templateSaveRule, () =>
            {
                RuleFor(() => UnitType).When(() => string.IsNullOrWhiteSpace(UnitType)).WithMessge("制单类型不能为空");
                RuleFor(() => CurrencyPair).When(() => string.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
            });
        }
        #endregion

        #region 初始化

        public ForwardForeignExchangTransactionCtrViewModel()
        {
            // Only the timer is built here; the lists and the business date wait for the first
            // ViewLoaded.
            InitTime();
        }

        //从决策树处加载
        public void LoadedQuickSkipParam(ResponseA0551E497 response497)
        {
            // The skip flag and the template id are set before ClearPage, which leaves them
            // untouched, so RefreshCcyPairAccount keeps the template amounts for "06".
            IsQuickSkip = true;
            _quickLockPriceShrctTnArID = response497.ShrctTnArID;
            ClearPage();
            FnMkTnDrcCd = response497.FnMkTnDrcCd;
            CurrencyPair = response497.CcyPairEngShtNm;

            TransactionMode = response497.FxFwdTxnModCd;
            RefreshCcyPairAccount();
            CreateMinMaxSetlDt();
            if (!string.IsNullOrWhiteSpace(response497.DstlDlvDt))
            {
                // The backing fields are assigned directly, followed by a change notice. This
                // bypasses Set, which would stay silent for an unchanged value, and avoids running
                // any handler tied to the properties.
                remoteSetlDt = response497.DstlDlvDt.ToNullableDateTime("yyyyMMdd");
                RaisePropertyChanged("RemoteSetlDt");
            }
            if (!string.IsNullOrWhiteSpace(response497.NrEndDlvDt))
            {
                proximalSetlDt = response497.NrEndDlvDt.ToNullableDateTime("yyyyMMdd");
                RaisePropertyChanged("ProximalSetlDt");
            }
            if (!string.IsNullOrWhiteSpace(response497.DstlTxnDdlnCd))
            {
                remoteTermCd = response497.DstlTxnDdlnCd;
                RaisePropertyChanged("RemoteTermCd");
            }
            if (!string.IsNullOrWhiteSpace(response497.NrEndTxnDdlnCd))
            {
                proximalTermCd = response497.NrEndTxnDdlnCd;
                RaisePropertyChanged("ProximalTermCd");
            }
            //常规交易,这里注意几点，TnCcyCd 002910-RMB 002278-USD
            string retDesc = response497.TnCcyCd;
            // The trade currency code is turned into its English description, so it can be
            // compared with the text before '/' in the pair.
            if (!string.IsNullOrEmpty(response497.TnCcyCd))
            {
                retDesc = PairCache.Instance.GetCcycdInfoCcyEnDesc(response497.TnCcyCd, false);
            }
            // Split always returns at least one element, so the base-currency comparison below
            // always runs.
            string[] ccydes = CurrencyPair.Split('/');
            if (ccydes.Count() > 0)
            {

                // The template amount goes to account 1 when the trade currency is the pair's base
                // currency; otherwise it goes to account 2. A missing currency code goes to
                // account 2.
                if (string.Equals(retDesc, ccydes[0]))
                {
                    AccountBalance1 = response497.FrCltFxTnCcy1DstlAmt;
                }
                else
                {
                    AccountBalance2 = response497.FrCltFxTnCcy2DstlAmt;
                }
            }

            // The intentional price comes from the template and is checked by the quick rule set
            // for "06".
            IntentionalPrice = response497.FrCltFxTnCstDstlPrc.ToNullableDecimal();
        }


        //辨伪交易界面数据回传初始赋值
        public void LoadAuthenticitySkipParam(FxtnAthLmtMgt skipEntity, string AuthenticityCurrency)
        {
            // Does nothing when the entity is null or no currency pair is given.
            if (skipEntity == null || string.IsNullOrEmpty(AuthenticityCurrency))
            {
                return;
            }
            //重置界面内容
            ClearPage();
            // The direction is taken from the entity's FnMktBsnTpCd.
            FnMkTnDrcCd = skipEntity.FnMktBsnTpCd;
            CurrencyPair = AuthenticityCurrency;
            RefreshCcyPairAccount();
            CreateMinMaxSetlDt();
            CurrencyAccount1 = skipEntity.FrCltFxTnCcy1AccNo;
            AccountBalance1 = skipEntity.FrCltFxTnDocAmt;
            // The account group is looked up in the first-currency list as it stands when
            // RefreshCcyPairAccount returns.
            AccGroup1 = CurrencyAccountFstList.Where(a => a.ACCID == CurrencyAccount1).FirstOrDefault();
        }

        //从大额询价跳转过来的数据处理
        public void LoadedLargerSkipParam(ResponseA0551E653 response653)
        {
            // Only the direction, the pair and both account numbers are carried over.
            // RefreshCcyPairAccount reselects the matching groups once their lists arrive.
            ClearPage();
            FnMkTnDrcCd = response653.FnMkTnDrcCd;
            CurrencyPair = response653.CcyPairEngShtNm;
            CurrencyAccount1 = response653.FrCltFxTnDslCcy1AccNo;
            CurrencyAccount2 = response653.FrCltFxTnDslCcy2AccNo;
            RefreshCcyPairAccount();
            CreateMinMaxSetlDt();

        }
        //从报价区块跳转过来的数据处理
        public void LoadedBlockSkipParam(string param)
        {
            ClearPage();
            // The parameter is "pair|term|direction". Fewer than three parts throws an index
            // exception.
            string[] srr = param.Split('|');
            RemoteTermCd = srr[1];
            FnMkTnDrcCd = srr[2];
            CurrencyPair = srr[0];
            // The far tenor is resolved before the accounts load, so its date lookup and the
            // BlockProximalTermCd notice happen first.
            OnRemoteTermCdAction();
            RefreshCcyPairAccount();
            CreateMinMaxSetlDt();

            // SetlDt comes from the business-date cache for this pair and tenor, and is parsed as
            // "yyyyMMdd".
            string sddt = BusinessDateCache.Instance.GetSetlDt(srr[0], srr[1]);
            SetlDt = sddt.ToNullableDateTime("yyyyMMdd");

        }

        public void SetTabDefinition(FlowType flowType, string subFlowType)
        {
            // Stores the flow type and subflow type on the base view model.
            FlowType = flowType;
            SubFlowType = subFlowType;
        }

        //ViewLoaded
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Removing the handler before adding it keeps exactly one subscription, both after
            // InitTime's subscription and after an unload that removed it.
            if (currentTimer != null)
            {
                currentTimer.Elapsed -= CurrentTimer_Elapsed;
                currentTimer.Elapsed += CurrentTimer_Elapsed;
            }
            // The first load runs the one-time setup, and isload blocks it on later loads.
            if (!isload)
            {
                InitParamData();
                IntializeCtrl();
                isload = true;
            }
        }

        private void InitParamData()
        {

        }
        //IntializeCtrl
        private void IntializeCtrl()
        {

            // The pair list is filtered by trade type and UnitType, so UnitType has to be set
            // before the first ViewLoaded.
            var pairlist = PairCache.Instance.GetListCCYPAIR(_fnMkTnTpCd, UnitType, "");
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(pairlist);
            PdOrdTpCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyPdOrdTpCd));
            // The business date is read once here; every later date lookup and default uses this
            // value.
            _fnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
            MinSetlDt = _fnMkTnDt.Convert2DateTime();
            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
            TransactionModeList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFxFwdTxnModCd));

            if (UnitType == "10")
            {
                try
                {
                    SettlementDayList = new ObservableCollection<DateTime>();
                    DateTime tmpDt = _fnMkTnDt.Convert2DateTime();
                    // Adds 15 calendar days, not business days, starting at the business date. The
                    // tolerance list gets "1" to "10" in the same loop.
                    for (int i = 0; i < 15; i++)
                    {
                        SettlementDayList.Add(tmpDt.AddDays(i));
                        string value = (i + 1).ToString();

                        if (i < 10)
                        {
                            FrCltFxTnCstTlrnNValList.Add(value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "查询一周剩余对公营业日", new ExceptonMessageWindow());
                }
            }
        }
        #endregion

        #region 实时更新价格
        private void InitTime()
        {
            // Built stopped. OnCurrencyPairChangeAction and OpenCurrencyTimer start it once a pair
            // is chosen.
            currentTimer = new Timer(3000);
            currentTimer.Elapsed += CurrentTimer_Elapsed;

        }

        void CurrentTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Skips the tick while an earlier query is still running; every exit path resets the
            // flag.
            if (isTimerRunning)
            {
                return;
            }
            isTimerRunning = true;
            ResponseA0551PF18 response = null;
            try
            {

                // A fresh request is built on every tick, so changes to the pair, the direction or
                // the discount take effect on the next poll.
                CreateA0551PF18();
                if (requsetA0551PF18 == null)
                {
                    isTimerRunning = false;
                    return;
                }
                //常规交易时，根据交割日期判断
                if (UnitType == "10")
                {
                    // UnitType "10" needs SetlDt; without it no price is requested.
                    if (!SetlDt.HasValue)
                    {
                        isTimerRunning = false;
                        return;
                    }

                    requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = SetlDt.Value.ToString("yyyyMMdd");
                }
                else //发起报价时，根据交易期限判断
                {
                    // Mode "1" needs the far tenor and date. Other modes need both near and far
                    // tenors and dates before a price is requested.
                    if (TransactionMode == "1")
                    {
                        if (string.IsNullOrEmpty(RemoteTermCd) || !RemoteSetlDt.HasValue)
                        {
                            isTimerRunning = false;
                            return;
                        }
                        requsetA0551PF18.FwdOptIGroup[0].DstlTxnDdlnCd = RemoteTermCd;// 远端交易期限
                        requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = RemoteSetlDt.Value.ToString("yyyyMMdd");// 远端交割日期;
                    }
                    else
                    {
                        // Any one missing near or far value skips the tick.
                        if (string.IsNullOrEmpty(ProximalTermCd) || string.IsNullOrEmpty(RemoteTermCd) || (!ProximalSetlDt.HasValue || !RemoteSetlDt.HasValue))
                        {
                            isTimerRunning = false;
                            return;
                        }
                        requsetA0551PF18.FwdOptIGroup[0].NrEndTxnDdlnCd = ProximalTermCd; // 近端交易期限
                        requsetA0551PF18.FwdOptIGroup[0].NrEndDlvDt = ProximalSetlDt.Value.ToString("yyyyMMdd");// 近端交割日期
                        requsetA0551PF18.FwdOptIGroup[0].DstlTxnDdlnCd = RemoteTermCd; // 远端交易期限
                        requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = RemoteSetlDt.Value.ToString("yyyyMMdd");// 远端交割日期;
                    }
                }
                // A failed query is only logged, with no dialog, so a polling error does not
                // interrupt the user.
                response = swapTradingBllService.QueryA0551PF18(requsetA0551PF18);
                if (response != null && response.FwdOptOGroup != null)
                {
                    if (response.FwdOptOGroup[0]?.FwdOptDGroup != null)
                    {
                        var res = response.FwdOptOGroup[0]?.FwdOptDGroup.FirstOrDefault();
                        if (res != null)
                        {
                            // Only the first detail row is read. A missing price writes null and
                            // replaces the "--" placeholder.
                            QuotationPrice = res.FrCltFxTnCstDstlPrc.HasValue ? res.FrCltFxTnCstDstlPrc.ToString() : null;
                            PrefMtdPrice = res.FrCltFxTnCstDstlPrc2.HasValue ? res.FrCltFxTnCstDstlPrc2.ToString() : null;
                        }
                    }
                }
                isTimerRunning = false;
            }
            catch (Exception ex)
            {
                isTimerRunning = false;
                LogHelper.Error("实时价格查询失败", ex);
            }
        }

        private void CreateA0551PF18()
        {
            // Every request has a single row with display serial 1.
            int DsplSN = 1;
            try
            {

                // Unlike the tick handler, this method reports errors in a dialog.
                requsetA0551PF18 = new RequestA0551PF18
                {
                    FwdOptIGroup = new List<FwdOptIVO>()
                };

                // 报价中心标识 默认为 1
                requsetA0551PF18.HdlInsID = SignCache.Instance.GetHdlInsID();
                requsetA0551PF18.lgcIdr = "1";// 页面调实推价格时设置为“2”（只查询的），其它场合设置为“1”（实推或调用时均需要保存的）

                requsetA0551PF18.FwdOptIGroup.Add(new FwdOptIVO());

                requsetA0551PF18.FwdOptIGroup[0].DsplSN = DsplSN;
                requsetA0551PF18.FwdOptIGroup[0].CcyPairEngShtNm = CurrencyPair; // 货币对英文简称
                requsetA0551PF18.FwdOptIGroup[0].FrCltFxTnPDTpCd = "02"; // 第三方本外币套保交易(非标)
                requsetA0551PF18.FwdOptIGroup[0].FnMkTnDrcCd = FnMkTnDrcCd; // 交易方向01买入 02卖出

                // A null pricing method, left by an early return in GetDiscountByE556, is treated
                // as "03".
                if (string.IsNullOrEmpty(prefMtdCd))
                {
                    prefMtdCd = "03";
                }
                if (prefMtdCd == "03")//选择点数优惠
                {
                    requsetA0551PF18.FwdOptIGroup[0].FxPrcDetrModCd = "02"; //客户询价非柜台汇率价格确定模式代码

                }
                else if (prefMtdCd == "04")//柜台汇率优惠
                {
                    requsetA0551PF18.FwdOptIGroup[0].FxPrcDetrModCd = "03"; //客户询价非柜台汇率价格确定模式代码
                }

                // The discount from GetDiscountByE556 is sent on every poll; it is 0 when that
                // lookup was skipped or failed.
                requsetA0551PF18.FwdOptIGroup[0].FltRngVal = selDiscount; //选价格优惠点数

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "实时价格查询失败", new ExceptonMessageWindow());
            }
        }
        #endregion

        public void CloseCurrencyTimer()
        {
            // Stops polling without removing the Elapsed handler, so OpenCurrencyTimer can resume
            // it.
            currentTimer?.Stop();
        }

        public void OpenCurrencyTimer()
        {
            // Resumes polling only when a pair is selected.
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                currentTimer?.Start();
            }
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();

            // Stopping the timer and removing the handler ends polling while the view is away;
            // ViewLoaded subscribes again.
            if (currentTimer != null)
            {
                currentTimer.Stop();
                currentTimer.Elapsed -= CurrentTimer_Elapsed;
            }
            // Removes this view model's frozen-change subscription from each child created in
            // QueryBondAccount.
            if (BondAccountCtrlList.Count > 0)
            {
                foreach (var item in BondAccountCtrlList)
                {
                    if (item != null)
                    {
                        var bond = item.DataContext as BondAccountCtrlViewModel;
                        bond.FrozenAvlChangedEvnet -= this.FrozenAvlChangedEvnet;
                    }
                }
            }
        }
        //获取优惠点数

        public void GetDiscountByE556()
        {
            // The discount and the method are reset first, so an early return or a failure leaves
            // discount 0 and method null for the next price poll.
            selDiscount = 0;
            prefMtdCd = null;
            try
            {
                // Both account groups, the pair, the direction and both account numbers are
                // required before the lookup.
                if (AccGroup1 == null || AccGroup2 == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(FnMkTnDrcCd) ||
                    string.IsNullOrEmpty(CurrencyAccount1) || string.IsNullOrEmpty(CurrencyAccount2))
                {
                    return;
                }
                // At least one amount must be present and not "0".
                if ((string.IsNullOrEmpty(AccountBalance1) && string.IsNullOrEmpty(AccountBalance2)) || (AccountBalance1 == "0" && AccountBalance2 == "0"))
                {
                    return;
                }
                var request = new RequestA0551E556();
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.CcyPairEngShtNm = CurrencyPair;
                request.OrgInstRgonCd = AccGroup1.OrgInstRgonCd;
                // Both amounts are sent as decimal text. An empty amount goes through
                // ToNullableDecimal and is sent as whatever that yields.
                request.FrCltFxTnCcy1Amt = AccountBalance1.ToNullableDecimal().ToString();
                request.FrCltFxTnCcy2Amt = AccountBalance2.ToNullableDecimal().ToString();
                request.FnMkTnDrcCd = FnMkTnDrcCd; //交易方向
                request.FxBySlDrwCshExCd = AccGroup1.CshExCd; //角色为英文是 取 账/卡号对应的现汇钞汇标志 
                request.FxBySlDepCshExCd = AccGroup2.CshExCd; //角色为英文是 取 账/卡号对应的现汇钞汇标志
                //以下为固定值
                request.FrCltFxTnPDTpCd = _frCltFxTnPDTpCd; //第三方本外币套保交易
                request.FXPrcDetrModCd = "01"; //客户询价非柜台汇率价格确定模式代码01：客户询价
                request.FnMkTnTpCd = _fnMkTnTpCd;

                // The branch region and both cash flags are taken from the selected account
                // groups.
                ResponseA0551E556 response = iQuickLockPriceControlBllService.GetQuickLockPriceDisCountPoints(request);
                if (response == null)
                {
                    return;
                }
                else
                {
                    prefMtdCd = "03";
                    selDiscount = 0;
                    // A response without a method falls back to "03".
                    prefMtdCd = response?.PrefMtdCd;
                    if (string.IsNullOrEmpty(prefMtdCd))
                    {
                        prefMtdCd = "03";
                    }
                    // Only a non-empty point count replaces the 0 default, and it is read as an
                    // integer.
                    if (!string.IsNullOrEmpty(response?.PrfrPntNum))
                    {
                        selDiscount = DataConvert.Object2Int(response?.PrfrPntNum, 0);
                    }
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "实时优惠点差A0551E556服务查询失败", new ExceptonMessageWindow());
            }
        }
    }
}
