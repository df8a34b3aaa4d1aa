/*
 * Drives the forward settlement and exchange page. It fills the page when another page opens it,
 * holds the page's backing fields, and sets up its validation rules. Each page-to-page loader
 * follows the same order: clear the page, set the direction and currency pair, refresh the
 * accounts and the min/max settlement dates, run the direction-change handler, then copy values
 * from the incoming payload. The loaders write through properties, so the change handlers run as
 * each value is set. Validation is split into named rule sets: all types, template save, market,
 * order and quick. Each rule's When predicate describes the failing state, and its message is
 * raised when that predicate is true. ViewLoaded does its one-time setup only on the first load.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551E653;
using Allemex.Communication.VO.P8.A0551E496;
using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Communication.VO.P8.A0551R011;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        #region "Field"
        private readonly string FnMkTnTpCd = "00001000";
        /// <summary>
        /// Keys under which SetValidtionRule registers its rule groups. Each value is the lookup
        /// name of one group, so the five must stay distinct.
        /// </summary>
        private readonly string allTypeRule = "allTypeRule";
        private readonly string templateSaveRule = "templateSaveRule";
        private readonly string marketTypeRule = "MarketTypeRule";
        private readonly string orderTypeRule = "OrderTypeRule";
        private readonly string quickTypeRule = "QuickTypeRule";
        #region BLLservice
        /// <summary>
        /// Each view model instance creates its own service objects when it is constructed. None of
        /// them are shared or injected.
        /// </summary>
        private ICodeBllService codeBllService = new CodeBllService();
        private ILargeQuotaSelectBllService largerSerive = new LargeQuotaSelectBllService();
        private IForeignExChangeBllService service = new ForeignExChangeBllService();
        private IQuickLockPriceBllService quicklockservice = new QuickLockPriceBllService();
        private ISettlementForwardBllService settlementForwardService = new SettlementForwardService();
        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        /// <summary>
        /// zh-CN culture built with user overrides enabled (the second constructor argument), kept
        /// as a format provider.
        /// </summary>
        private IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);
        /// <summary>
        /// Read once when the view model is created; no code here refreshes it.
        /// </summary>
        private Allemex.Common.Env.CompanyInfo curCompany = Allemex.Common.Env.Environments.Instance.CurCompany;
        #endregion
        private bool canCurrencyPairChangeExecute = true;

        private bool canFnMkTnDrcCdExecute = true;


        private bool canItemCategoryExecute = true;

        private bool canPdOrdTpCdChangeExecute = true;

        protected string prefMtdCd = "03";

        private int floatnum = 2;

        private bool changeCcyPair = true; 

        #endregion
        #region 公共method

        /// <summary>
        /// Fills the page from a quick lock price response. It sets the skip flags and keeps the
        /// response ID. It assigns the direction and pair before RefreshCcyPairAccount,
        /// CreateMinMaxSetlDt and FnMkTnDrcCdChange, so those helpers see the new values. Only
        /// after that does it overlay the balance, price and term fields.
        /// </summary>
        public void LoadedQuickSkipParam(Allemex.Communication.VO.P8.A0551E497.ResponseA0551E497 response497)
        {
            otherPageSkip = true;
            IsQuickSkip = true;
            QuickLockPriceShrctTnArID = response497.ShrctTnArID;
            ClearPage();
            FnMkTnDrcCd = response497.FnMktBsnTpCd;
            CurrencyPair = response497.CcyPairEngShtNm;
            RefreshCcyPairAccount();
            CreateMinMaxSetlDt();
            FnMkTnDrcCdChange();
            SetAbstract();
            // A non-empty trade currency code is mapped to its English short name through
            // PairCache, so it can be compared with the text parts of the pair. An empty code is
            // left as it came.
            var tnCcy = response497.TnCcyCd;
            if (!string.IsNullOrEmpty(response497.TnCcyCd))
            {
                tnCcy= Allemex.Common.Cache.PairCache.Instance.GetCcycdInfoCcyEnDesc(response497.TnCcyCd);
            }
            // The pair text is split on '/', so "USD/CNY" gives ["USD","CNY"] and element 0 is the
            // first currency.
            var ccyPari = this.CurrencyPair.Split('/');
            // The response amount is picked by whether the trade currency is the pair's first
            // currency (Ccy1 amount) or not (Ccy2 amount). The field it goes to depends on whether
            // that currency is CNY. For "USD/CNY" with trade currency "USD", AccountBalance1 gets
            // FrCltFxTnCcy1DstlAmt. For "CNY/JPY" with "CNY", AccountBalance2 gets
            // FrCltFxTnCcy1DstlAmt.
            if (tnCcy.Equals(ccyPari[0]))
            {
                if (tnCcy == "CNY")
                {
                    AccountBalance2 = response497.FrCltFxTnCcy1DstlAmt;
                }
                else
                {
                    AccountBalance1 = response497.FrCltFxTnCcy1DstlAmt;
                }
            }
            else
            {
                if (tnCcy == "CNY")
                { 
                    AccountBalance2 = response497.FrCltFxTnCcy2DstlAmt;
                }
                else
                {
                    AccountBalance1 = response497.FrCltFxTnCcy2DstlAmt;
                }
            }
            this.IntentionalPrice = response497.FrCltFxTnCstDstlPrc.ToNullableDecimal();
            TransactionMode = response497.FxFwdTxnModCd;
            // Mode "2" is the mode the validation rules call option-dated. Only in that mode are
            // the near-end term and delivery date copied, with the date parsed as yyyyMMdd.
            if (TransactionMode == "2")
            {
                this.ProximalTermCd = response497.NrEndTxnDdlnCd;
                this.ProximalSetlDt = response497.NrEndDlvDt.ToNullableDateTime("yyyyMMdd");
            }
            // The near-end date field is locked for this jump. The far-end term and date are
            // copied for every mode.
            QuickSkipNrDstDtEnabled = false;
            this.RemoteTermCd = response497.DstlTxnDdlnCd;
            this.RemoteSetlDt = response497.DstlDlvDt.ToNullableDateTime("yyyyMMdd");
        }
        /// <summary>
        /// Fills the page from an authenticity limit entry. It returns without touching the page
        /// when the entry is null or the currency text is null or empty.
        /// </summary>
        public void LoadAuthenticitySkipParam(FxtnAthLmtMgt skipEntity,string AuthenticityCurrency)
        {
            if (skipEntity == null||string.IsNullOrEmpty(AuthenticityCurrency))
                return;
            this.ClearPage();
            ItemCategory = skipEntity.FrCltFxTnFndsCharCd;
            this.FnMkTnDrcCd = skipEntity.FnMktBsnTpCd;
            this.CurrencyPair = AuthenticityCurrency;
            this.RefreshCcyPairAccount();
            this.CreateMinMaxSetlDt();
            this.FnMkTnDrcCdChange();
            OnItemCategoryAction();
            // The category is assigned a second time after the change handlers above have run.
            // This keeps the entry's value even if those handlers reset it.
            ItemCategory = skipEntity.FrCltFxTnFndsCharCd;
            // Takes the first statistical code whose text contains the entry's code as a
            // substring. It yields null when nothing matches.
            StatisticalCode = StatisticalCodeDataSource.Where(n => n.Contains(skipEntity.StatCdNmSbjCharCd)).FirstOrDefault();
            this.CurrencyAccount1 = skipEntity.FrCltFxTnCcy1AccNo;
            this.AccountBalance1 = skipEntity.FrCltFxTnDocAmt;
            // Looks up the account group whose ACCID equals the account number just set. It is
            // null if that account is not in the first account list.
            this.AccGroup1 = CurrencyAccountFstList.Where(a => a.ACCID == CurrencyAccount1).FirstOrDefault();
            AuthenticityBtnEnableChange();
            // Purpose is editable only for direction "01". For "02" both purpose fields are
            // emptied, which matches the rule that requires Purpose only for "01".
            Purposenabled = FnMkTnDrcCd=="01";
            if (this.FnMkTnDrcCd =="02")
            {
                //方向为买入交汇，用途不显示
                Purpose = "";
                DetailedUse = "";
            }
            // The corporate name list is reloaded only when the transaction code actually changes.
            // When it is the same, the existing list is reused for the lookup below.
            if (this.TransactionCode != skipEntity.SAFETxnID)
            {
                TransactionCode = skipEntity.SAFETxnID;
                GetCorporateNameDt();
            }
            // Like the statistical code, this takes the first entry containing the code as a
            // substring, or null.
            CorporateName = CorporateNameDataSource.Where(n => n.Contains(skipEntity.StatCdNmSBdyCharCd)).FirstOrDefault();
        }

        /// <summary>
        /// 购汇跳转加载跳转参数
        /// </summary>
        /// <param name="response653"></param>
        public void LoadedLargerSkipParam(Allemex.Communication.VO.P8.A0551E653.ResponseA0551E653 response653)
        {
            otherPageSkip = true;
            this.ClearPage();
            ItemCategory = response653.FrCltFxTnFndsCharCd;
            this.FnMkTnDrcCd = response653.FnMktBsnTpCd;
            this.CurrencyPair = response653.CcyPairEngShtNm;
            this.RefreshCcyPairAccount();
            this.CreateMinMaxSetlDt();
            this.FnMkTnDrcCdChange();
            OnItemCategoryAction();
            // The comparison is case-insensitive because of ToUpper. A pair that starts with CNY
            // swaps the account sources. For "CNY/JPY", CurrencyAccount1 gets
            // FrCltFxTnDslCcy2AccNo and CurrencyAccount2 gets FrCltFxTnDslCcy1AccNo.
            if (response653.CcyPairEngShtNm.ToUpper().StartsWith("CNY"))
            {
                this.CurrencyAccount1 = response653.FrCltFxTnDslCcy2AccNo;
                this.CurrencyAccount2 = response653.FrCltFxTnDslCcy1AccNo;
            }
            else
            {
                this.CurrencyAccount1 = response653.FrCltFxTnDslCcy1AccNo;
                this.CurrencyAccount2 = response653.FrCltFxTnDslCcy2AccNo;
            }
            // Both change handlers run after both account numbers are assigned, so each handler
            // sees the final pair of accounts.
            OnCcyAccount1ChangeAction();
            OnCcyAccount2ChangeAction();
        }

        /// <summary>
        /// Reads a '|'-separated string in the form pair|far-term|direction. Element 0 is the pair,
        /// 1 the far-end term code and 2 the direction. A string with fewer than three parts throws
        /// at the indexing.
        /// </summary>
        public void LoadedBlockSkipParam(string param)
        {
            this.ClearPage();
            otherPageSkip = true; 
            var paras = param.Split('|');
            this.RemoteTermCd = paras[1];
            this.FnMkTnDrcCd = paras[2];
            this.CurrencyPair = paras[0];
            // The transaction code, corporate name list and corporate name are emptied, so no
            // stale statistical sub-entry survives the jump.
            this.TransactionCode = "";
            this.CorporateNameDataSource = new ObservableCollection<string>();
            this.CorporateName = "";
            SetAbstract();
            this.RefreshCcyPairAccount();
            this.CreateMinMaxSetlDt();
            this.FnMkTnDrcCdChange();
            // The far-end settlement date is resolved from the business date cache for this pair
            // and term, then parsed as yyyyMMdd.
            var tddt = Allemex.Common.Cache.BusinessDateCache.Instance.GetSetlDt(paras[0], paras[1]);
            RemoteSetlDt = tddt.ToNullableDateTime("yyyyMMdd");
        }
        #endregion

        /// <summary>
        /// 制单类型
        /// </summary>
        private string unitType = "01";
        /// <summary>
        /// 交易方向
        /// </summary>
      public  string fnMkTnDrcCd = "01";
        /// <summary>
        /// 项目类别
        /// </summary>
       public string itemCategory = "01";
        #region  账户
        /// <summary>
        /// 账户对第1种账户对象
        /// </summary>
        private ObservableCollection<AccGroup> currencyAccountFstList = new ObservableCollection<AccGroup>();
        /// <summary>
        /// Starts as an empty AccGroup rather than null, so bindings read empty fields before any
        /// account is chosen.
        /// </summary>
        private AccGroup accGroup1 = new AccGroup();
        private ObservableCollection<AccGroup> currencyAccountSndList = new ObservableCollection<AccGroup>();
        private AccGroup accGroup2 = new AccGroup();
        #endregion
        #region 交易方式
        /// <summary>
        /// 交易方式列表
        /// </summary>
        private ObservableCollection<Param> transactionModeList = new ObservableCollection<Param>();
        /// <summary>
        /// 交易方式
        /// </summary>
        private string transactionMode = "1";
        /// <summary>
        /// 近端期限期限列表
        /// </summary>
        private ObservableCollection<Param> tenorList = new ObservableCollection<Param>();
        /// <summary>
        /// 近端期限
        /// </summary>
        private string proximalTermCd = "";
        /// <summary>
        /// 远端期限
        /// </summary>
        private string remoteTermCd = "";
        /// <summary>
        /// Both hold DateTime.MinValue until they are assigned.
        /// </summary>
        private DateTime maxSetlDt = DateTime.MinValue;
        private DateTime minSetlDt = DateTime.MinValue;

        #endregion
        #region 交易信息

        /// <summary>
        /// 容忍点差列表
        /// </summary>
        private ObservableCollection<string> frCltFxTnCstTlrnNValList = new ObservableCollection<string>();
        /// <summary>
        /// 交割日期列表
        /// </summary>
        private ObservableCollection<DateTime> settlementDayList = new ObservableCollection<DateTime>();
        /// <summary>
        /// 用途是否可编辑
        /// </summary>
        private bool purposenabled = true;
        /// <summary>
        /// 统计代码
        /// </summary>
        private ObservableCollection<string> statisticalCodeDataSource = new ObservableCollection<string>();
        /// <summary>
        /// 统计代码子体
        /// </summary>
        private ObservableCollection<string> corporateNameDataSource = new ObservableCollection<string>();
        private ObservableCollection<string> abstractDataSource = new ObservableCollection<string>();
        #endregion
        #region 择期

        /// <summary>
        /// 存放删除的择期编号列表
        /// </summary>
        public string BlockProximalTermCd = "";
        #endregion

        #region 远期结售汇属性
        /// <summary>
        /// 保函结售汇业务申请书单号
        /// </summary>
        private string wrntOflnAgrmBTLNNUM = "";
        /// <summary>
        /// 资金来源用途
        /// </summary>
        private string fnMktCstCLCd = "";
        /// <summary>
        /// Direction used by the stop-price message checks in the order rule set. "01" and "02"
        /// select opposite price comparisons.
        /// </summary>
        private string newFnMkTnDrcCd = "02";

        private int minDt2BusinessDay = 3;
        private List<FrCltPdReductionRatio> frCltPdReductionRatioGrp = new List<FrCltPdReductionRatio>();
        private ObservableCollection<FMTDT701SUBARGUP1> trmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>();
        private ObservableCollection<AccGroup> marginAccountList = new ObservableCollection<AccGroup>();
        private ObservableCollection<BondAccountCtrl> bondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
        private bool capitalLimitIsEnabled = true;
        private bool lastCutoffTimeEnabled = true;
        #endregion
        /// <summary>
        /// 数据校验
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Codes for which DetailedUse becomes mandatory. Any other Purpose value leaves it
            // optional.
            List<string> purposeList = new List<string> { "005", "006", "099" };
            // Checks common to every submit. The RMB and foreign account numbers are both
            // required, and Purpose is required only for direction "01".
            RuleSet(allTypeRule, () =>
            {
                RuleFor(() => this.UnitType)
                    .When(() => string.IsNullOrWhiteSpace(this.UnitType))
                    .WithMessge("制单类型不能为空");
                RuleFor(() => this.FnMkTnDrcCd)
                    .When(() => string.IsNullOrWhiteSpace(this.FnMkTnDrcCd))
                    .WithMessge("交易方向不能为空");
                RuleFor(() => this.ItemCategory)
                    .When(() => string.IsNullOrWhiteSpace(this.ItemCategory))
                    .WithMessge("项目类别不能为空");
                RuleFor(() => this.CurrencyPair)
                    .When(() => string.IsNullOrWhiteSpace(this.CurrencyPair))
                    .WithMessge("货币对不能为空");
                RuleFor(() => this.CurrencyAccount1)
                    .When(() => string.IsNullOrWhiteSpace(this.CurrencyAccount1))
                    .WithMessge("人民币账号不能为空");

                RuleFor(() => this.CurrencyAccount2)
                    .When(() => string.IsNullOrWhiteSpace(this.CurrencyAccount2))
                    .WithMessge("外币账号对不能为空");
                RuleFor(() => this.TransactionCode)
                    .When(() => string.IsNullOrWhiteSpace(this.TransactionCode))
                    .WithMessge("交易编码不能为空");
                RuleFor(() => this.StatisticalCode)
                    .When(() => string.IsNullOrWhiteSpace(this.StatisticalCode))
                    .WithMessge("统计代码不能为空");
                RuleFor(() => this.CorporateName)
                    .When(() => string.IsNullOrWhiteSpace(this.CorporateName))
                    .WithMessge("统计代码子体不能为空");

                RuleFor(() => this.DetailedUse)
                   .When(() => purposeList.Contains(Purpose) && string.IsNullOrWhiteSpace(this.DetailedUse))
                   .WithMessge("结汇详细用途不能为空");
                RuleFor(() => this.Purpose)
                    .When(() => this.FnMkTnDrcCd == "01" && string.IsNullOrWhiteSpace(this.Purpose))
                    .WithMessge("结汇用途不能为空");
            });
            // Checks for market orders. TransactionMode is tested against null only, so an empty
            // string passes this rule.
            RuleSet(marketTypeRule, () =>
            {
                RuleFor(() => this.TransactionMode)
                    .When(() => this.TransactionMode == null)
                    .WithMessge("交易方式不能为空");

                // In option-dated mode "2", both term codes and both delivery dates must be
                // present.
                RuleFor(() => this.ProximalTermCd)
                    .When(() => this.TransactionMode == "2" && string.IsNullOrEmpty(this.ProximalTermCd))
                    .WithMessge("交易方式为择期时，近端期限不能为空");

                RuleFor(() => this.RemoteTermCd)
                    .When(() => this.TransactionMode == "2" && string.IsNullOrEmpty(this.RemoteTermCd))
                    .WithMessge("交易方式为择期时，远端期限不能为空");

                RuleFor(() => this.ProximalSetlDt)
                    .When(() => this.TransactionMode == "2" && !this.ProximalSetlDt.HasValue)
                    .WithMessge("交易方式为择期时，近端交割日期不能为空");
                RuleFor(() => this.RemoteSetlDt)
                    .When(() => this.TransactionMode == "2" && !this.RemoteSetlDt.HasValue)
                    .WithMessge("交易方式为择期时，远端交割日期不能为空");
                RuleFor(() => this.RiskExposure)
                    .When(() => string.IsNullOrWhiteSpace(this.RiskExposure))
                    .WithMessge("敞口金额不能为空");
                RuleFor(() => this.RMBFrozenAmount)
                    .When(() => string.IsNullOrWhiteSpace(this.RMBFrozenAmount))
                    .WithMessge("合计折人民币金额不能为空");
                // Amounts are converted with Object2Decimal with a zero fallback, so text that
                // cannot be converted counts as 0. With RiskExposure "100" and RMBFrozenAmount
                // "90", the rule fails because 90 < 100.
                RuleFor(() => this.RMBFrozenAmount)
                    .When(() => DataConvert.Object2Decimal(this.RMBFrozenAmount, decimal.Zero) < DataConvert.Object2Decimal(this.RiskExposure, decimal.Zero))
                    .WithMessge("合计折人民币金额不能小于敞口金额");
                // Together these keep Frozen between 0 and the smaller of CapitalLimit and
                // FstFrozen. With CapitalLimit 500 and FstFrozen 300, a Frozen of 400 fails the
                // FstFrozen rule.
                RuleFor(() => this.Frozen)
                    .When(() => DataConvert.Object2Decimal(this.Frozen, decimal.Zero) < decimal.Zero)
                    .WithMessge("冻结资金不能小于0");
                RuleFor(() => this.Frozen)
                    .When(() => DataConvert.Object2Decimal(this.Frozen, decimal.Zero) > DataConvert.Object2Decimal(this.CapitalLimit, decimal.Zero))
                    .WithMessge("冻结资金不能大于资金交易额度");
                RuleFor(() => this.Frozen)
                    .When(() => DataConvert.Object2Decimal(this.Frozen, decimal.Zero) > DataConvert.Object2Decimal(this.FstFrozen, decimal.Zero))
                    .WithMessge("冻结资金不能大于减免后的敞口金额");
            });
            // Checks for pending orders. UnitType "10" gates order type, cutoff time and
            // settlement date. Order type "06" drops the take-profit requirement, and "05" drops
            // the stop-loss and tolerance requirements.
            RuleSet(orderTypeRule, () =>
            {
                RuleFor(() => this.PdOrdTpCd)
                    .When(() => this.UnitType == "10" && string.IsNullOrWhiteSpace(this.PdOrdTpCd))
                    .WithMessge("订单类型不能为空");
                RuleFor(() => this.StopEarningsPice)
                    .When(() => this.PdOrdTpCd != "06" && !this.StopEarningsPice.HasValue)
                    .WithMessge("止盈不能为空");
                RuleFor(() => this.StopLossPice)
                    .When(() => this.PdOrdTpCd != "05" && !this.StopLossPice.HasValue)
                    .WithMessge("止损不能为空");
                RuleFor(() => this.CutoffTime)
                    .When(() => this.UnitType == "10" && !this.CutoffTime.HasValue)
                    .WithMessge("截止时间不能为空且不得小于当前时间");
                RuleFor(() => this.SetlDt)
                    .When(() => this.UnitType == "10" && !this.SetlDt.HasValue)
                    .WithMessge("交割日期不能为空");
                // Applies only when CheckStopEarningPrice returns false. The message is built in
                // steps and a later check overwrites an earlier one. For direction "01",
                // take-profit above frCltFxTnCstDstlPrc2 fails. For "02", take-profit below it
                // fails. With "01", reference 6.50 and take-profit 6.60, the "must be better"
                // message is returned. If no branch matches, null is returned.
                RuleFor(() => this.StopEarningsPice)
                    .When(() => this.UnitType == "10" && this.PdOrdTpCd != "06" && !CheckStopEarningPrice())
                    .WithMessageAction(() =>
                    {
                        string message = null;
                        if (this.StopEarningsPice <= 0)
                        {
                            message = "止盈价格需大于零";
                        }
                        if (newFnMkTnDrcCd == "01")
                        {
                            if (this.StopEarningsPice > this.frCltFxTnCstDstlPrc2)
                            {
                                message = "输入的止盈价格需优于实时优惠价";
                            }
                        }
                        else if (newFnMkTnDrcCd == "02")
                        {
                            if (this.StopEarningsPice < this.frCltFxTnCstDstlPrc2)
                            {
                                message = "输入的止盈价格需优于实时优惠价";
                            }
                        }
                        return message;
                    });
                // Mirror of the take-profit check. For direction "01", stop-loss below the
                // reference price fails, and for "02", stop-loss above it fails. A non-positive
                // value keeps the "greater than zero" message only if the direction check does not
                // overwrite it.
                RuleFor(() => this.StopLossPice)
                    .When(() => this.UnitType == "10" && this.PdOrdTpCd != "05" && !CheckStopLostPrice())
                    .WithMessageAction(() =>
                    {
                        string message = null;
                        if (this.StopLossPice <= 0)
                        {
                            message = "止损价格需大于零";
                        }
                        if (newFnMkTnDrcCd == "01")
                        {
                            if (this.StopLossPice < this.frCltFxTnCstDstlPrc2)
                            {
                                message = "输入的止损价格需劣于实时优惠价";
                            }
                        }
                        else if (newFnMkTnDrcCd == "02")
                        {
                            if (this.StopLossPice > this.frCltFxTnCstDstlPrc2)
                            {
                                message = "输入的止损价格需劣于实时优惠价";
                            }
                        }
                        return message;

                    });
                // The margin account is required only while the deposit-account option is checked.
                RuleFor(() => this.MarginAccount)
                    .When(() => this.DepositAccountIsChecked && string.IsNullOrWhiteSpace(this.MarginAccount))
                    .WithMessge("保证金账号不能为空");
                RuleFor(() => this.FrCltFxTnCstTlrnNVal)
                    .When(() => this.PdOrdTpCd != "05" && string.IsNullOrEmpty(FrCltFxTnCstTlrnNVal))
                    .WithMessge("容忍点差不能为空");
            });

            // Checks for quick orders, the same as the market set. In addition, IntentionalPrice
            // is required when UnitType is "06".
            RuleSet(quickTypeRule, () =>
            {
                RuleFor(() => this.TransactionMode)
                .When(() => this.TransactionMode == null)
                .WithMessge("交易方式不能为空");

                RuleFor(() => this.ProximalTermCd)
                    .When(() => this.TransactionMode == "2" && string.IsNullOrEmpty(this.ProximalTermCd))
                    .WithMessge("交易方式为择期时，近端期限不能为空");

                RuleFor(() => this.RemoteTermCd)
                    .When(() => this.TransactionMode == "2" && string.IsNullOrEmpty(this.RemoteTermCd))
                    .WithMessge("交易方式为择期时，远端期限不能为空");

                RuleFor(() => this.ProximalSetlDt)
                    .When(() => this.TransactionMode == "2" && !this.ProximalSetlDt.HasValue)
                    .WithMessge("交易方式为择期时，近端交割日期不能为空");
                RuleFor(() => this.RemoteSetlDt)
                    .When(() => this.TransactionMode == "2" && !this.RemoteSetlDt.HasValue)
                    .WithMessge("交易方式为择期时，远端交割日期不能为空");
                RuleFor(() => this.RiskExposure)
                    .When(() => string.IsNullOrWhiteSpace(this.RiskExposure))
                    .WithMessge("敞口金额不能为空");
                RuleFor(() => this.RMBFrozenAmount)
                    .When(() => string.IsNullOrWhiteSpace(this.RMBFrozenAmount))
                    .WithMessge("合计折人民币金额不能为空");
                RuleFor(() => this.RMBFrozenAmount)
                    .When(() => DataConvert.Object2Decimal(this.RMBFrozenAmount, decimal.Zero) < DataConvert.Object2Decimal(this.RiskExposure, decimal.Zero))
                    .WithMessge("合计折人民币金额不能小于敞口金额");

                RuleFor(() => this.Frozen)
                    .When(() => DataConvert.Object2Decimal(this.Frozen, decimal.Zero) > DataConvert.Object2Decimal(this.FstFrozen, decimal.Zero))
                    .WithMessge("冻结资金不能大于减免后的敞口金额");
                RuleFor(() => this.Frozen)
                    .When(() => DataConvert.Object2Decimal(this.Frozen, decimal.Zero) < decimal.Zero)
                    .WithMessge("冻结资金不能小于0");
                RuleFor(() => this.Frozen)
                    .When(() => DataConvert.Object2Decimal(this.Frozen, decimal.Zero) > DataConvert.Object2Decimal(this.CapitalLimit, decimal.Zero))
                    .WithMessge("冻结资金不能大于资金交易额度");
                RuleFor(() => this.IntentionalPrice)
              .When(() => this.UnitType == "06" && !this.IntentionalPrice.HasValue)
              .WithMessge("意向价格不能为空");
            });
            // Reduced set for saving a template. Direction, accounts and purpose are not checked.
            RuleSet(templateSaveRule, () =>
            {
                RuleFor(() => this.UnitType)
                      .When(() => string.IsNullOrWhiteSpace(this.UnitType))
                      .WithMessge("制单类型不能为空");
                RuleFor(() => this.ItemCategory)
                    .When(() => string.IsNullOrWhiteSpace(this.ItemCategory))
                    .WithMessge("项目类别不能为空");
                RuleFor(() => this.CurrencyPair)
                    .When(() => string.IsNullOrWhiteSpace(this.CurrencyPair))
                    .WithMessge("货币对不能为空");
                RuleFor(() => this.TransactionCode)
                    .When(() => string.IsNullOrWhiteSpace(this.TransactionCode))
                    .WithMessge("交易编码不能为空");
                RuleFor(() => this.StatisticalCode)
                    .When(() => string.IsNullOrWhiteSpace(this.StatisticalCode))
                    .WithMessge("统计代码不能为空");
                RuleFor(() => this.CorporateName)
                    .When(() => string.IsNullOrWhiteSpace(this.CorporateName))
                    .WithMessge("统计代码子体不能为空");
            });
        }

        /// <summary>
        /// InitTime runs at construction, before the view has loaded.
        /// </summary>
        public ForwardSettlementExChangeCtrlViewModel()
        {
            this.InitTime();
        }
        /// <summary>
        /// The isload flag makes control setup, statistical code loading, purpose setup and the
        /// abstract run only on the first load. Later loads only call the base method.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (!isload)
            {
                this.IntializeCtrl();
                this.GetStatisticalCode();
                this.InitPurPoseInfo();
                SetAbstract();
                isload = true;
            }

        }
        #region 远期汇率询价
        /// <summary>
        /// Service used for the forward rate enquiry.
        /// </summary>
        ISwapTradingBllService swapTradingBllService =
           new SwapTradingBllService();
        /// <summary>
        /// Both prices show "--" until a quote is available.
        /// </summary>
        private string quotationPrice = "--";
        private string prefMtdPrice = "--";
        #endregion

    }
}
