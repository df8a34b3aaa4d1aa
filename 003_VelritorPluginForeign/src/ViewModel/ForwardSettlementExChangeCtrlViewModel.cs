/*
 * Holds the bindable state of a foreign-exchange order screen: currency pair, two currency
 * accounts and their balances, near and far tenors and settlement dates, stop-earnings and
 * stop-loss prices, purpose and statistical codes, risk exposure, and margin or bond deposit data.
 * Most properties store their value through the base view model's Set helper, which takes a
 * property expression and a backing field by reference. A few setters do more. Balances are
 * reformatted by FormatBal according to the selected CurrencyPair, SingleQuota and Purpose refresh
 * a companion description, and the two stop prices are checked against the pair's allowed decimal
 * places. The price check and FormatBal read CurrencyPair, UnitType and CurrencyPairList, so those
 * should be set before balances or prices are assigned.
 */
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PF18;
using Allemex.Common.StaticData;
using Allemex.Core.Extension;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.UIFrame.View;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Timers;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        #region 字段

        private bool isload = false;

        private string FnMkTnDt;

        private string QuickLockPriceShrctTnArID;

        /// <summary>
        /// Protected, so derived view models can read and change it; it starts at zero.
        /// </summary>
        protected decimal selDiscount = 0m;

        private string inlQlfdFncPDExmptPctg;

        private string fnMktAvlLmtCcyCd;

        private string pDCLCd;

        // 即期冻结
        private decimal FstFrozen;

        private string cmdtyCcyCd;

        private string riskExposureCcycd;

        private int exRtPlsMnNuPcTpCd;

        private ObservableCollection<CCYPAIRVo> currencyPairList;
        /// <summary>
        /// Source for the pair lookup in the StopEarningsPice and StopLossPice setters, which
        /// filter it by CcyPairEngShtNm. It must be assigned before a price with decimals is
        /// entered while UnitType is "10" and a pair is selected.
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return currencyPairList; }
            set
            {
                Set(() => CurrencyPairList, ref currencyPairList, value);
            }
        }

        private string currencyPair;
        /// <summary>
        /// The selected pair's CcyPairEngShtNm text. FormatBal and the two price setters skip their
        /// pair-specific work while this is null or empty. AuthenticityBtnEnableChange treats an
        /// empty value as a reason to disable the button.
        /// </summary>
        public string CurrencyPair
        {
            get { return currencyPair; }
            set
            {
                Set(() => CurrencyPair, ref currencyPair, value);
            }
        }

        /// <summary>
        /// 汇率交易方向01：客户买入02：客户卖出
        /// </summary>
        public string UnitType
        {
            get { return unitType; }
            // The price setters compare this with "10". Only with that value do they enforce the
            // pair's decimal-place limit.
            set
            {
                Set(() => UnitType, ref unitType, value);
            }
        }
        private string fnMktSplLmt;
        private string aplyAmt;

        /// <summary>
        /// Works with ItemCategory in AuthenticityBtnEnableChange. The button is disabled when both
        /// are "01".
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set
            {
                Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value);
            }
        }
        public string ItemCategory
        {
            get { return itemCategory; }
            set
            {
                Set(() => ItemCategory, ref itemCategory, value);
            }
        }

        /// <summary>
        /// 1：即期2：掉期
        /// </summary>
        private ObservableCollection<Param> pdOrdTpCdList;
        public ObservableCollection<Param> PdOrdTpCdList
        {
            get { return pdOrdTpCdList; }
            set
            {
                Set(() => PdOrdTpCdList, ref pdOrdTpCdList, value);
            }
        }

        private string pdOrdTpCd;
        public string PdOrdTpCd
        {
            get { return pdOrdTpCd; }
            set
            {
                Set(() => PdOrdTpCd, ref pdOrdTpCd, value);
            }
        }

        /// <summary>
        /// Accounts offered for the first account selection. AccGroup1 and CurrencyAccount1 hold
        /// the chosen entry and its identifier separately.
        /// </summary>
        public ObservableCollection<AccGroup> CurrencyAccountFstList
        {
            get { return currencyAccountFstList; }
            set
            {
                Set(() => CurrencyAccountFstList, ref currencyAccountFstList, value);
            }
        }


        public AccGroup AccGroup1
        {
            get { return accGroup1; }
            set
            {
                Set(() => AccGroup1, ref accGroup1, value);
            }
        }

        private string currencyAccount1;
        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set
            {
                Set(() => CurrencyAccount1, ref currencyAccount1, value);
            }
        }


        private string currencyBalance1;
        public string CurrencyBalance1
        {
            get { return currencyBalance1; }
            set
            {
                Set(() => CurrencyBalance1, ref currencyBalance1, value);
            }
        }


        /// <summary>
        /// Accounts offered for the second account selection, paired with AccGroup2 and
        /// CurrencyAccount2 in the same way as the first list.
        /// </summary>
        public ObservableCollection<AccGroup> CurrencyAccountSndList
        {
            get
            {
                return currencyAccountSndList;
            }
            set
            {
                Set(() => CurrencyAccountSndList, ref currencyAccountSndList, value);
            }
        }

        public AccGroup AccGroup2
        {
            get { return accGroup2; }
            set
            {
                Set(() => AccGroup2, ref accGroup2, value);
            }
        }

        private string currencyAccount2;
        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set
            {
                Set(() => CurrencyAccount2, ref currencyAccount2, value);
            }
        }


        private string currencyBalance2;
        public string CurrencyBalance2
        {
            get { return currencyBalance2; }
            set
            {
                Set(() => CurrencyBalance2, ref currencyBalance2, value);
            }
        }

        private string accountBalance1;
        /// <summary>
        /// A non-empty value is passed through FormatBal, stored directly and always announced,
        /// even when the formatted text equals the old one. A null or empty value goes through Set
        /// unformatted.
        /// </summary>
        public string AccountBalance1
        {
            get { return accountBalance1; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    accountBalance1 = FormatBal(value);
                    RaisePropertyChanged(() => AccountBalance1);
                    return;
                }
                Set(() => AccountBalance1, ref accountBalance1, value);
             }
        }

        private string accountBalance2;
        /// <summary>
        /// Same rules as AccountBalance1: non-empty text is formatted and always announced, and
        /// empty text is stored through Set.
        /// </summary>
        public string AccountBalance2
        {
            get { return accountBalance2; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    accountBalance2 = FormatBal(value);
                    RaisePropertyChanged(() => AccountBalance2);
                    return;
                }
                Set(() => AccountBalance2, ref accountBalance2, value);
            }
        }
        /// <summary>
        /// Formats balance text only when a currency pair is selected; otherwise the input is
        /// returned unchanged, negative or not. The text is converted with a zero default. Any
        /// result other than decimal.MinValue is rewritten by GetDecimal2String with floatnum and 1
        /// as its other arguments. A negative result is then turned into an empty string, so with a
        /// pair selected "-5" is shown as blank.
        /// </summary>
        string FormatBal(string value)
        {
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                decimal _value = DataConvert.Object2Decimal(value, decimal.Zero);
                if (_value != decimal.MinValue)
                {
                    value = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(_value, floatnum, 1);
                }
                // This parses the text as it stands after the formatting step, so formatted output
                // must still read back as a number in the current culture.
                if (Convert.ToDouble(value) < 0 )
                {
                    value = string.Empty;
                }
            }
            return value;
        }
        /// <summary>
        ///  /// 1-客户买入（交易银行卖出）2-客户卖出（交易银行买入）
        /// </summary>
        public ObservableCollection<Param> TransactionModeList
        {
            get { return transactionModeList; }
            set
            {
                Set(() => TransactionModeList, ref transactionModeList, value);
            }
        }

        public string TransactionMode
        {
            get { return transactionMode; }
            set
            {
                Set(() => TransactionMode, ref transactionMode, value);
            }
        }

        private decimal? singleQuota;
        /// <summary>
        /// The setter also rebuilds SingleQuotaDesc from the stored value, even when Set found no
        /// change.
        /// </summary>
        public decimal? SingleQuota
        {
            get { return singleQuota; }
            set
            {
                Set(() => SingleQuota, ref singleQuota, value);
                // A null quota leaves just the currency label.
                if (SingleQuota == null) {  SingleQuotaDesc = "USD"; return; }
                // "{0:N}" uses the current culture's grouping and default decimals. Under an en-US
                // culture, 1234567 becomes "USD 1,234,567.00".
                SingleQuotaDesc = "USD " + string.Format("{0:N}", SingleQuota);
            }
        }

        private string singleQuotaDesc;
        public string SingleQuotaDesc
        {
            get { return singleQuotaDesc; }
            set
            {
                Set(() => SingleQuotaDesc, ref singleQuotaDesc, value);
            }
        }

        /// <summary>
        /// 近期期限
        /// </summary>
        public ObservableCollection<Param> TenorList
        {
            get { return tenorList; }
            set
            {
                Set(() => TenorList, ref tenorList, value);
            }
        }

        /// <summary>
        /// Near-leg tenor code, chosen from TenorList.
        /// </summary>
        public string ProximalTermCd
        {
            get { return proximalTermCd; }
            set
            {
                Set(() => ProximalTermCd, ref proximalTermCd, value);
            }
        }

        /// <summary>
        /// Far-leg tenor code, also offered from TenorList in this class.
        /// </summary>
        public string RemoteTermCd
        {
            get { return remoteTermCd; }
            set
            {
                Set(() => RemoteTermCd, ref remoteTermCd, value);
            }
        }

        /// <summary>
        /// 近期变动日
        /// </summary>
        private DateTime? proximalSetlDt;
        public DateTime? ProximalSetlDt
        {
            get { return proximalSetlDt; }
            set
            {
                Set(() => ProximalSetlDt, ref proximalSetlDt, value);
            }
        }

        private DateTime? remoteSetlDt;
        public DateTime? RemoteSetlDt
        {
            get { return remoteSetlDt; }
            set
            {
                Set(() => RemoteSetlDt, ref remoteSetlDt, value);
            }
        }

        /// <summary>
        /// 起息日
        /// </summary>
        private DateTime? setlDt;
        public DateTime? SetlDt
        {
            get { return setlDt; }
            set
            {
                Set(() => SetlDt, ref setlDt, value);
            }
        }

        /// <summary>
        /// Non-nullable upper bound for settlement date selection. It defaults to DateTime.MinValue
        /// until assigned.
        /// </summary>
        public DateTime MaxSetlDt
        {
            get { return maxSetlDt; }
            set
            {
                Set(() => MaxSetlDt, ref maxSetlDt, value);
            }
        }

        /// <summary>
        /// Non-nullable lower bound for settlement date selection, paired with MaxSetlDt.
        /// </summary>
        public DateTime MinSetlDt
        {
            get { return minSetlDt; }
            set
            {
                Set(() => MinSetlDt, ref minSetlDt, value);
            }
        }

        private decimal? stopEarningsPice;
        /// <summary>
        /// The setter returns at once when the value equals the current one, so re-entering the
        /// same price causes no check and no notification.
        /// </summary>
        public decimal? StopEarningsPice
        {
            get { return stopEarningsPice; }
            set
            {
                if (stopEarningsPice != value)
                {
                    // The check runs only when UnitType is "10", the price is not null, a pair is
                    // selected and the price's text has a '.' after its first character.
                    // decimal.ToString follows the current culture, so where the separator is not
                    // '.' the check does not run.
                    if (this.UnitType == "10" && value != null && !string.IsNullOrEmpty(CurrencyPair) && value.ToString().IndexOf('.') > 0)
                    {
                        // Counts the digits after the point, trailing zeros included because
                        // decimal keeps its scale. For 1.23456, the text has length 7 and the
                        // point is at index 1, so 7 - 1 - 1 = 5.
                        var length = value.ToString().Length - value.ToString().IndexOf('.') - 1;
                        var CCYPAIRVolist = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();
                        if (CCYPAIRVolist != null && CCYPAIRVolist.Count > 0)
                        {
                            var sanDigits = 0;
                            // SpotExrtSnbit gives the allowed number of decimals. If it does not
                            // parse, or is zero or less, there is no limit. If it is "4", the 5
                            // decimals of 1.23456 exceed it and the price is rejected.
                            if (int.TryParse(CCYPAIRVolist.First().SpotExrtSnbit, out sanDigits) && length > sanDigits && sanDigits > 0)
                            {
                                // On rejection the user sees a message and the property is cleared
                                // to null rather than kept at its previous value.
                                ConfirmMessageBox.Show("价格小数位不符，请重新输入"); value = null;
                            }
                        }
                    }
                    this.stopEarningsPice = value;
                    this.RaisePropertyChanged(() => StopEarningsPice);
                }
            }
        }

        private decimal? stopLossPice;
        /// <summary>
        /// Same change test and decimal-place check as StopEarningsPice, applied to the stop-loss
        /// price.
        /// </summary>
        public decimal? StopLossPice
        {
            get { return stopLossPice; }
            set
            {
                if (stopLossPice != value)
                {
                    if (this.UnitType == "10" && value != null && !string.IsNullOrEmpty(CurrencyPair) && value.ToString().IndexOf('.') > 0)
                    {
                        var length = value.ToString().Length - value.ToString().IndexOf('.') - 1;
                        var CCYPAIRVolist = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();
                        if (CCYPAIRVolist != null && CCYPAIRVolist.Count > 0)
                        {
                            var sanDigits = 0;
                            // Uses the same SpotExrtSnbit limit as the stop-earnings price. For
                            // example, 0.123 with a limit of "2" has 3 decimals and is cleared.
                            if (int.TryParse(CCYPAIRVolist.First().SpotExrtSnbit, out sanDigits) && length > sanDigits && sanDigits > 0)
                            {
                                ConfirmMessageBox.Show("价格小数位不符，请重新输入"); value = null;
                            }
                        }
                    }
                    this.stopLossPice = value;
                    this.RaisePropertyChanged(() => StopLossPice);
                }
            }
        }

        public ObservableCollection<string> FrCltFxTnCstTlrnNValList
        {
            get { return frCltFxTnCstTlrnNValList; }
            set
            {
                Set(() => FrCltFxTnCstTlrnNValList, ref frCltFxTnCstTlrnNValList, value);
            }
        }

        private string frCltFxTnCstTlrnNVal;
        public string FrCltFxTnCstTlrnNVal
        {
            get { return frCltFxTnCstTlrnNVal; }
            set
            {
                Set(() => FrCltFxTnCstTlrnNVal, ref frCltFxTnCstTlrnNVal, value);
            }
        }

        private decimal? frCltFxTnCstDstlPrc2;

        /// <summary>
        /// 交易截至日期
        /// </summary>
        public ObservableCollection<DateTime> SettlementDayList
        {
            get { return settlementDayList; }
            set
            {
                Set(() => SettlementDayList, ref settlementDayList, value);
            }
        }

        private DateTime? cutoffTime;
        public DateTime? CutoffTime
        {
            get { return cutoffTime; }
            set
            {
                Set(() => CutoffTime, ref cutoffTime, value);
            }
        }

        /// <summary>
        /// Read-only text built on each read. It is empty while CutoffTime is null. Otherwise it
        /// joins the culture's short date with Hour and Minute exactly as stored, so Hour "9" and
        /// Minute "5" give "… 9:5". The CutoffTime, Hour and Minute setters here raise
        /// notifications only for themselves.
        /// </summary>
        public string CutoffTimeDesc
        {
            get
            {
                string time = string.Empty;
                if (CutoffTime != null)
                {
                    time = $"{Convert.ToDateTime(CutoffTime).ToShortDateString()} {Hour}:{Minute}";
                }
                return time;
            }
        }

        private string hour;
        public string Hour
        {
            get { return hour; }
            set
            {
                Set(() => Hour, ref hour, value);
            }
        }

        private string minute;
        public string Minute
        {
            get { return minute; }
            set
            {
                Set(() => Minute, ref minute, value);
            }
        }
        private decimal? intentionalPrice;
        /// <summary>
        /// Always stores the value and raises a notification, even when it has not changed.
        /// </summary>
        public decimal? IntentionalPrice
        {
            get { return intentionalPrice; }
            set
            {
                intentionalPrice = value;
                RaisePropertyChanged(() => IntentionalPrice);
            }
        }

        /// <summary>
        /// 自选类型
        /// </summary>
        public bool Purposenabled
        {
            get { return purposenabled; }
            set
            {
                Set(() => Purposenabled, ref purposenabled, value);
            }
        }

        private string transactionCode;
        public string TransactionCode
        {
            get { return transactionCode; }
            set
            {
                Set(() => TransactionCode, ref transactionCode, value);
            }
        }

        private string instructionsNo;
        public string InstructionsNo
        {
            get { return instructionsNo; }
            set
            {
                Set(() => InstructionsNo, ref instructionsNo, value);
            }
        }

        public ObservableCollection<string> StatisticalCodeDataSource
        {
            get { return statisticalCodeDataSource; }
            set
            {
                Set(() => StatisticalCodeDataSource, ref statisticalCodeDataSource, value);
            }
        }

        private string statisticalCode;
        public string StatisticalCode
        {
            get { return statisticalCode; }
            set
            {
                Set(() => StatisticalCode, ref statisticalCode, value);
            }
        }

        public ObservableCollection<string> CorporateNameDataSource
        {
            get { return corporateNameDataSource; }
            set
            {
                Set(() => CorporateNameDataSource, ref corporateNameDataSource, value);
            }
        }


        private string corporateName;
        public string CorporateName
        {
            get { return corporateName; }
            set
            {
                Set(() => CorporateName, ref corporateName, value);
            }
        }


        private ObservableCollection<Param> purposeDataSource;
        public ObservableCollection<Param> PurposeDataSource
        {
            get { return purposeDataSource; }
            set
            {
                Set(() => PurposeDataSource, ref purposeDataSource, value);
            }
        }

        private string purpose;
        /// <summary>
        /// After storing, the setter looks up the display name for the new code under source id
        /// "123243" and writes it to PurposeDesc. It does this even when the value was unchanged.
        /// </summary>
        public string Purpose
        {
            get { return purpose; }
            set
            {
                Set(() => Purpose, ref purpose, value);
                PurposeDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", Purpose);
            }
        }

        private string purposedesc;
        /// <summary>
        /// Normally filled by the Purpose setter, but it can also be set directly.
        /// </summary>
        public string PurposeDesc
        {
            get
            {
                return purposedesc;
            }
            set
            {
                Set(() => PurposeDesc, ref purposedesc, value);
            }
        }

        private string detailedUse;
        public string DetailedUse
        {
            get { return detailedUse; }
            set
            {
                Set(() => DetailedUse, ref detailedUse, value);
            }
        }

        private string remarks;
        public string Remarks
        {
            get { return remarks; }
            set
            {
                Set(() => Remarks, ref remarks, value);
            }
        }
        public ObservableCollection<string> AbstractDataSource
        {
            get { return abstractDataSource; }
            set { Set(() => AbstractDataSource, ref abstractDataSource, value); }
        }

        private string abstractcode;
        /// <summary>
        /// Backed by the field abstractcode and chosen from AbstractDataSource.
        /// </summary>
        public string Abstract
        {
            get { return abstractcode; }
            set
            {
                Set(() => Abstract, ref abstractcode, value);
            }
        }

        private bool abstractenabled;
        public bool Abstractenabled
        {
            get { return abstractenabled; }
            set
            {
                Set(() => Abstractenabled, ref abstractenabled, value);
            }
        }

        private bool authenticityBtnEnable;
        /// <summary>
        /// Computed by AuthenticityBtnEnableChange rather than set by the user.
        /// </summary>
        public bool AuthenticityBtnEnable
        {
            get { return authenticityBtnEnable; }
            set
            {
                Set(() => AuthenticityBtnEnable, ref authenticityBtnEnable, value);
            }
        }

        /// <summary>
        /// Enables the button only when CurrencyPair, ItemCategory, FnMkTnDrcCd and
        /// CurrencyAccount1 are all non-empty, and then only when ItemCategory and FnMkTnDrcCd are
        /// not both "01". For example, "01" with "02" enables it, and "01" with "01" disables it.
        /// None of the four setters here call it, so it has to be run after any of them changes.
        /// </summary>
        private void AuthenticityBtnEnableChange()
        {
            if (!string.IsNullOrEmpty(this.CurrencyPair) && !string.IsNullOrEmpty(this.ItemCategory) && !string.IsNullOrEmpty(this.FnMkTnDrcCd) && !string.IsNullOrEmpty(this.CurrencyAccount1))
            {
                this.AuthenticityBtnEnable = this.ItemCategory != "01" || this.FnMkTnDrcCd != "01";
            }
            else
            {
                this.AuthenticityBtnEnable = false;
            }
        }

        /// <summary>
        /// 风险敞口
        /// </summary>
        public string RiskExposure
        {
            get { return this.riskExposure; }
            set
            {
                if (this.riskExposure != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        decimal amount;
                        // Text that is not a decimal in the current culture is stored as typed.
                        // Parsable text is rewritten by GetDecimal2String with 2 and 2 as its
                        // other arguments.
                        if (decimal.TryParse(value, out amount))
                        {
                            value = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(amount, 2, 2);
                        }
                    }
                    this.riskExposure = value;
                    // Raised by string name, so renaming the property needs this literal changed
                    // too.
                    RaisePropertyChanged("RiskExposure");
                }
            }
        }

        private string riskExposure;

        private string rMBFrozenAmount;
        public string RMBFrozenAmount
        {
            get { return rMBFrozenAmount; }
            set
            {
                Set(() => RMBFrozenAmount, ref rMBFrozenAmount, value);
            }
        }

        private string frozen;
        public string Frozen
        {
            get { return frozen; }
            set
            {
                Set(() => Frozen, ref frozen, value);
            }
        }

        private string capitalLimit;
        public string CapitalLimit
        {
            get { return capitalLimit; }
            set
            {
                Set(() => CapitalLimit, ref capitalLimit, value);
            }
        }

        private string marginAccount;
        /// <summary>
        /// The getter never returns null: a null field is replaced with an empty string and stored,
        /// without a change notification.
        /// </summary>
        public string MarginAccount
        {
            get
            {
                if (marginAccount == null) { marginAccount = string.Empty; }
                return marginAccount;
            }
            set
            {
                Set(() => MarginAccount, ref marginAccount, value);
            }
        }

        /// <summary>
        /// Term-deposit entries whose identifier is kept in DepSeqNo.
        /// </summary>
        public ObservableCollection<FMTDT701SUBARGUP1> TrmDepSeqNoList
        {
            get { return trmDepSeqNoList; }
            set
            {
                Set(() => TrmDepSeqNoList, ref trmDepSeqNoList, value);
            }
        }

        private string depSeqNo;
        public string DepSeqNo
        {
            get { return depSeqNo; }
            set
            {
                Set(() => DepSeqNo, ref depSeqNo, value);
            }
        }

        private string bondDepAcBal;
        /// <summary>
        /// Stored as raw text and formatted with "N2" by BalanceToFormat on every read. Set
        /// compares the raw values, not the displayed ones.
        /// </summary>
        public string BondDepAcBal
        {
            get
            {
                return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(bondDepAcBal, "N2");
            }
            set
            {
                Set(() => BondDepAcBal, ref bondDepAcBal, value);
            }

        }

        private string bondAvlBal;
        /// <summary>
        /// Same raw-store and formatted-read approach as BondDepAcBal.
        /// </summary>
        public string BondAvlBal
        {
            get
            {
                return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(bondAvlBal, "N2");
            }
            set
            {
                Set(() => BondAvlBal, ref bondAvlBal, value);
            }
        }
        /// <summary>
        /// Plain flags with no property wrappers in this class. They change only where code assigns
        /// these fields directly.
        /// </summary>
        private bool trmDepSeqNoIsEnable;
        private bool capitalLimitIsChecked;
        private bool depositAccountIsChecked;
        private bool depositAccountIsEnabled;
        private bool stopEarningsPriceIsEnabled;
        private bool stopLossPiceIsEnabled;
        private bool submissionIsEnabled;
        private bool isQuickSkip;
        private bool otherPageSkip;
        private bool quickSkipNrDstDtEnabled;
        /// <summary>
        /// Backing fields for the screen's commands. They stay null until code assigns them.
        /// </summary>
        private ICommand currencyPairChangeCommand;
        private ICommand fnMkTnDrcCdCommand;
        private ICommand itemCategoryCommand;
        private ICommand pdOrdTpCdChangeCommand;
        private ICommand currencyAccount1ChangeCommand;
        private ICommand currencyAccount2ChangeCommand;
        private ICommand accountBalanceCommand;
        private ICommand refreshAccountBalanceCommand;
        private ICommand transactionModeCommand;
        private ICommand proximalTermCdCommand;
        private ICommand remoteTermCdCommand;
        private ICommand proximalSetlDtCommand;
        private ICommand remoteSetlDtCommand;
        private ICommand setlDtCommand;
        private ICommand cutffimeChangeCommand;
        private ICommand authenticityQueryCommand;
        private ICommand trancodeCommand;
        private ICommand riskexposurecmd;
        private ICommand checkCapitalLimitCommand;
        private ICommand capitalLimitChangeCommand;
        private ICommand checkDepositAccountCommand;
        private ICommand bondOrderAccountCommand;
        private ICommand bondTrmDepSeqNoChangedCommand;
        private ICommand frozenChangedCommand;
        private ICommand refreshOrderBondBalanceCommand;
        private ICommand openTemplateCommand;
        private ICommand saveTemplateCommand;
        private ICommand submissionCommand;
        private RequestA0551PF18 requsetA0551PF18;
        /// <summary>
        /// 交易日子
        /// </summary>
        Timer timer;

        /// <summary>
        /// Accounts offered for margin, with the selected entry in MarginAccGroup and its text in
        /// MarginAccount.
        /// </summary>
        public ObservableCollection<AccGroup> MarginAccountList
        {
            get { return marginAccountList; }
            set
            {
                Set(() => MarginAccountList, ref marginAccountList, value);
            }
        }

        private AccGroup marginAccGroup;
        /// <summary>
        /// The selected margin account entry. Setting it does not update MarginAccount here.
        /// </summary>
        public AccGroup MarginAccGroup
        {
            get { return marginAccGroup; }
            set
            {
                Set(() => MarginAccGroup, ref marginAccGroup, value);
            }
        }

        #endregion
    }
}
