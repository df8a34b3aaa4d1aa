using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Common.UIFrame.Flow;
using System;
using System.Collections.Generic;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.Bll.Service;
using GalaSoft.MvvmLight.Command;
using Allemex.Communication.VO.P8.E0181S421;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.Env;
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P8.A0541ET61;
using System.Linq;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Extension;
using Allemex.Common.Cache;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551R419;
using System.Windows;
using Allemex.Communication.VO.P8.A0551E656;
using Velritor.Plugin.Foreign.View;
using Allemex.Communication.VO.P8.A0551EA14;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0551PW03;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Base view model for the exchange entry controls. Its virtual change handlers
    /// (CurrencyPairChange, DstlTxnDdlnCdChange, FnMkTnDrcCdChange, QualifiedPledgeChange,
    /// InsufficientBalanceChange, ItemCategoryChange and UnitTypeChange) are the points where a
    /// derived page can replace or extend the base reaction to a change.
    /// </summary>
    public class BaseExChangeCtrViewModel : BaseViewModel
    {
        #region 业务处理接口
        /// <summary>
        /// Stays null until ViewLoaded creates a ForeignExChangeBllService, unless a derived class
        /// assigns one first. Balance, risk exposure, quota, account list and authorizer queries
        /// all go through it, so any of them called before ViewLoaded would find no service.
        /// </summary>
        protected IForeignExChangeBllService service = null;
        protected ILargeQuotaSelectBllService largerSerive = new LargeQuotaSelectBllService();
        /// <summary>
        /// Created in ViewLoaded in the same way as service. It serves the settlement-day and
        /// trading-deadline queries made by CreateMaxSetlDt, DstlTxnDdlnCdChange and
        /// SetlDtChangeToA0551PW03.
        /// </summary>
        protected IQuickLockPriceBllService quicklockservice = null;
        /// <summary>
        /// A fixed zh-CN culture passed to each DateTime.TryParseExact in this class. Parsing the
        /// back end's "yyyyMMdd" and "yyyyMMddHHmmss" strings therefore does not depend on the
        /// culture of the machine running the form.
        /// </summary>
        protected System.IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);
        #endregion

        #region 属性

        #region 规则集合声明
        /// <summary>
        /// 新风险集合
        /// </summary>
        protected readonly string newRiskRuleSet = "newRiskRuleSet";
        #endregion

        #region 新的授权
        /// <summary>
        /// Raised by CurrencyAccount1 and CurrencyAccount2 only after the chosen account number is
        /// found in its list. The arguments are the matched AccGroup and "1" or "2" for the side
        /// that changed.
        /// </summary>
        public event AccountChangeDelegate AccountChangeEvent;
        public delegate void AccountChangeDelegate(AccGroup accGroup, string whichAccount);
        /// <summary>
        /// A single event carries changes from several fields. The second argument names the
        /// source: "0" CurrencyPair, "1" DstlTxnDdlnCd, "2" AccountBalance1, "3" FnMkTnDrcCd and
        /// "4" AccountBalance2. The first argument is that field's new value, which can be null or
        /// empty for the deadline code and the amounts.
        /// </summary>
        public event CurrencyPairChangeDelegate CurrencyPairChangeEvent;
        public delegate void CurrencyPairChangeDelegate(string str, string operate);
        private bool submissionedit;
        private bool setldtchange = true;
        public bool SubmissionEdit
        {
            get { return submissionedit; }
            set { Set(() => SubmissionEdit, ref submissionedit, value); }
        }
        /// <summary>
        ///  录单柜台金融市场交易ARID
        /// </summary>
        public string FrCltFnMkTnARID { get; set; }
        /// <summary>
        /// Hour and Minute hold the cutoff clock time as text. CheckCutoffTime fills either one
        /// with "00" when it is empty and then parses both with Convert.ToInt32, so they must hold
        /// whole numbers. CutoffTimeChange resets both whenever a new cutoff date is chosen.
        /// </summary>
        private string hour;
        public string Hour
        {
            get { return hour; }
            set { Set(() => Hour, ref hour, value); }
        }
        private string minute;
        public string Minute
        {
            get { return minute; }
            set { Set(() => Minute, ref minute, value); }
        }

        private string capitaltradingquota;
        public string CapitalTradingQuota
        {
            get { return capitaltradingquota; }
            // Also raises a change for CapitalTradingQuotaDesc, which is computed from this value
            // and has no setter of its own to notify the view.
            set { Set(() => CapitalTradingQuota, ref capitaltradingquota, value); RaisePropertyChanged("CapitalTradingQuotaDesc"); }
        }
        public string CapitalTradingQuotaDesc
        {
            get
            {
                // Example: a quota of "50000" gives "CNY50000", with no space. Null or empty gives
                // an empty string, so the label disappears when the quota is cleared.
                string str = string.Empty;
                if (!string.IsNullOrEmpty(CapitalTradingQuota))
                {
                    str = "CNY" + CapitalTradingQuota;
                }
                return str;
            }
        }
        /// <summary>
        /// Filled by AddAuthorzerData only when the back end returns role "1003" together with an
        /// operator list. Each call first resets it to null.
        /// </summary>
        private ObservableCollection<OprItem> authorizaDataSource;

        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { Set(() => AuthorizaDataSource, ref authorizaDataSource, value); }
        }
        private OprItem authorizer;

        public OprItem Authorizer
        {
            get { return authorizer; }
            set { Set(() => Authorizer, ref authorizer, value); }
        }

        /// <summary>
        /// The SubAuthorizer rule requires an Authorizer only while this flag is true.
        /// AddAuthorzerData clears it first and sets it only together with AuthorizaDataSource.
        /// </summary>
        private bool authorizaEnabled;

        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set { Set(() => AuthorizaEnabled, ref authorizaEnabled, value); }
        }

        public EntpOpr authoriza;
        public EntpOpr Authoriza
        {
            get { return authoriza; }
            set { Set(() => Authoriza, ref authoriza, value); }
        }

        #endregion
        /// <summary>
        /// Rate quoting mode code, default "01". Many branches compare it with "10", "01" or "06"
        /// to choose deadline lists, date checks, price checks and messages.
        /// </summary>
        private string unitType = "01";

        public bool SetldtChange
        {
            get { return setldtchange; }
            set { Set(() => SetldtChange, ref setldtchange, value); }
        }
        private string aplyamt;
        public string AplyAmt
        {
            get
            {
                // Formats the amount from the large-quota query and prefixes it with a currency
                // taken from CurrencyPair. Example: "USD/CNY" gives "USD ...". "CNY/USD" gives
                // "CNY ..." on PageType 1 but "USD ..." on PageType 2, where a leading CNY is
                // replaced by the other side. A pair that does not split into exactly two parts
                // leaves the amount without a prefix.
                var result = ForeignHelper.ForeignHelper.Instance.BalanceToFormat(aplyamt, "N2");
                // An empty formatted value skips the prefix, so the field stays blank instead of
                // showing a bare currency.
                if (result != "")
                {
                    string[] currencypairArr = CurrencyPair.Split(new char[] { '/' });
                    string aplyamtccycd = CurrencyPair;
                    if (currencypairArr.Length == 2)
                    {
                        aplyamtccycd = currencypairArr[0];
                        if (PageType == 2)
                        {
                            aplyamtccycd = currencypairArr[0] == "CNY" ? currencypairArr[1] : currencypairArr[0];
                        }
                        result = aplyamtccycd + " " + result;
                    }
                }
                return result;
            }
            set { Set(() => AplyAmt, ref aplyamt, value); }
        }

        private string fnmktspllmt;
        public string FnMktSplLmt
        {
            get
            {
                // Applies the same currency prefix rule as AplyAmt to FnMktSplLmt. Both values are
                // filled by the same RequestA0551E656 reply.
                var result = ForeignHelper.ForeignHelper.Instance.BalanceToFormat(fnmktspllmt, "N2");
                if (result != "")
                {
                    string[] currencypairArr = CurrencyPair.Split(new char[] { '/' });
                    string fnmktsplmtccycd = CurrencyPair;
                    if (currencypairArr.Length == 2)
                    {
                        fnmktsplmtccycd = currencypairArr[0];
                        if (PageType == 2)
                        {
                            fnmktsplmtccycd = currencypairArr[0] == "CNY" ? currencypairArr[1] : currencypairArr[0];
                        }
                        result = fnmktsplmtccycd + " " + result;
                    }
                }
                return result;
            }
            set { Set(() => FnMktSplLmt, ref fnmktspllmt, value); }
        }
        /// <summary>
        /// Backing field for the settlement date. DstlTxnDdlnCdChange writes it directly and raises
        /// the notification itself, so the setter's back-end check does not run.
        /// </summary>
        private DateTime? setlDt;
        /// <summary>
        /// 交割日期
        /// </summary>
        public DateTime? SetlDt
        {
            get { return setlDt; }
            set
            {
                // The back-end check and the possible reset run only when the date actually
                // changes. The change notification at the end is raised on every assignment, equal
                // or not.
                if (setlDt != value)
                {
                    setlDt = value;
                    // Null and DateTime.MinValue are stored without any back-end check.
                    if (value != null && value != DateTime.MinValue)
                    {
                        // SetlDtChangeToA0551PW03 asks the back end whether the date is a
                        // settlement date and, when it is, also updates DstlTxnDdlnCd. A false
                        // result clears the stored date. It returns false for UnitType "10", for
                        // an empty CurrencyPair, for a null reply, for a failed call and for a
                        // reply flagged "N", so in each of those cases a date written here ends up
                        // null.
                        if (!SetlDtChangeToA0551PW03(Convert.ToDateTime(value)))
                        {
                            setlDt = null;//要么提示后清空，要么有风险提示后再改变值，否则会直接弹出几个消息框
                        }
                    }
                }
                RaisePropertyChanged("SetlDt");
            }
        }

        /// <summary>
        /// 可选择的日期最大值
        /// </summary>
        private DateTime _maxsetldt;
        /// <summary>
        /// Upper bound for the selectable settlement date. CreateMaxSetlDt sets it from the
        /// settlement day the back end returns for deadline code "00", and ClearPage resets it to
        /// DateTime.MinValue. The notification is raised on every assignment.
        /// </summary>
        public DateTime MaxSetlDt
        {
            get { return _maxsetldt; }
            set { _maxsetldt = value; RaisePropertyChanged(() => MaxSetlDt); }
        }

        private DateTime _minsetldt;
        /// <summary>
        /// 可选择的日期最小值
        /// </summary>
        public DateTime MinSetlDt
        {
            // Set once in IntializeCtrl from the business date and not changed again in this
            // class.
            get { return _minsetldt; }
            set { _minsetldt = value; RaisePropertyChanged(() => MinSetlDt); }
        }

        /// <summary>
        /// Guards ViewLoaded so that InitParamData and IntializeCtrl run only the first time the
        /// view loads. ClearPage does not reset it.
        /// </summary>
        public bool isload;
        /// <summary>
        /// 汇率报价方式Code
        /// </summary>
        public string UnitType
        {
            get
            {
                return unitType;
            }
            set
            {
                Set(() => UnitType, ref unitType, value);
            }
        }
        public string UnitTypeDesc
        {
            get
            {
                // Looks up the display name of UnitType in the FX price mode parameter table and
                // falls back to the raw code when no name is found. An empty UnitType gives an
                // empty string. The UnitType setter does not notify this property; UnitTypeChange
                // raises it.
                string str = string.Empty;
                if (!string.IsNullOrEmpty(UnitType))
                {
                    str = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, UnitType);//这个参数ID只有外汇用。。。
                    if (string.IsNullOrEmpty(str))
                    {
                        str = UnitType;
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// QualifiedPledgeChange turns this on when QualifiedPledge is "0" and off for any other
        /// non-empty value. The refresh command with argument "3" queries the margin balance only
        /// while it is true.
        /// </summary>
        private bool bondenabled;
        /// <summary>
        /// 敞口类输入 保证金账号 冻结金额  质押券类型控制
        /// </summary>
        public bool Bondenabled
        {
            get
            {
                return bondenabled;
            }
            set
            {
                Set(() => Bondenabled, ref bondenabled, value);
            }
        }

        /// <summary>
        /// SetRishIsView sets this to false when DstlTxnDdlnCd is "39" and to true for any other
        /// code. Turning it off makes DeadlineenabledChange clear the margin, exposure, quota and
        /// pledge fields.
        /// </summary>
        private bool deadlineenabled;
        /// <summary>
        /// 风险检查 截止时间 保证金账号 冻结金额  质押券类型
        /// </summary>
        public bool Deadlineenabled
        {
            get
            {

                return deadlineenabled;
            }
            set
            {
                Set(() => Deadlineenabled, ref deadlineenabled, value);
            }
        }

        /// <summary>
        /// PdOrdTpCdChange switches this together with the red star visibility for order types
        /// "05", "06" and "02". ClearPage turns both off.
        /// </summary>
        private bool _entrstprcisenabled;
        /// <summary>
        /// 币种输入役 委托价格的使能
        /// </summary>
        public bool EntrstPrcIsEnabled
        {
            get { return _entrstprcisenabled; }
            set { Set(() => EntrstPrcIsEnabled, ref _entrstprcisenabled, value); }
        }

        private bool _stplsentrstprcisenabled;
        /// <summary>
        /// 币种输入役 止损价格的使能
        /// </summary>
        public bool StplsEntrstPrcIsEnabled
        {
            get { return _stplsentrstprcisenabled; }
            set { Set(() => StplsEntrstPrcIsEnabled, ref _stplsentrstprcisenabled, value); }
        }

        /// <summary>
        /// Starts hidden. Only PdOrdTpCdChange shows it, and ClearPage hides it again.
        /// </summary>
        private Visibility _entrstprcredstarvisibility = Visibility.Hidden;
        /// <summary>
        /// 币种输入役
        /// </summary>
        public Visibility EntrstPrcRedStarVisibility
        {
            get { return _entrstprcredstarvisibility; }
            set { Set(() => EntrstPrcRedStarVisibility, ref _entrstprcredstarvisibility, value); }
        }

        private Visibility _stplsentrstprcredstarvisibility = Visibility.Hidden;
        /// <summary>
        /// 币种输入役 止损可见性
        /// </summary>
        public Visibility StplsEntrstPrcRedStarVisibility
        {
            get { return _stplsentrstprcredstarvisibility; }
            set { Set(() => StplsEntrstPrcRedStarVisibility, ref _stplsentrstprcredstarvisibility, value); }
        }

        /// <summary>
        /// Business date as text, loaded in IntializeCtrl from BusinessDateCache. It is sent as the
        /// transaction date in the risk-exposure, settlement-day and deadline requests, and it sets
        /// MinSetlDt.
        /// </summary>
        private string fnmktndt;
        /// <summary>
        /// 金融市场业务日期
        /// </summary>
        public string FnMkTnDt
        {
            get { return fnmktndt; }
            set { Set(() => FnMkTnDt, ref fnmktndt, value); }
        }
        /// <summary>
        /// 柜员ID
        /// </summary>
        public string UserName { get { return Environments.Instance.CurUser.EntpOprNm; } }

        private string movetelno;
        /// <summary>
        /// 移动电话1
        /// </summary>
        public string MoveTelNo { get { return movetelno; } set { Set(() => MoveTelNo, ref movetelno, value); } }
        /// <summary>
        /// 外汇交易品种编码
        /// </summary>
        private string _frcltfxtnpdtpcd = "01";
        /// <summary>
        /// Default "01". It is sent as FrCltFxTnPDTpCd in RequestA0551E656.
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get { return _frcltfxtnpdtpcd; }
            set { _frcltfxtnpdtpcd = value; }
        }
        /// <summary>
        /// 金融市场业务类型代码
        /// </summary>
        public string FnMktBsnTpCd { get; set; }
        private string _multitenancyid = "CN000";
        /// <summary>
        /// 多租户ID
        /// </summary>
        public string MULTITENANCYID
        {
            get { return _multitenancyid; }
            set { _multitenancyid = value; }
        }
        /// <summary>
        /// 签字信息ID
        /// </summary>
        public string FxSignInfID { get; set; }
        /// <summary>
        /// InitParamData sets this to "0" for PageType 2 and to "1" for PageType 1. It is sent as
        /// EnqrInd when the account lists are loaded.
        /// </summary>
        private string _enqrind;
        /// <summary>
        /// 询价标志
        /// </summary>
        public string EnqrInd
        {
            get { return _enqrind; }
            set { _enqrind = value; }
        }
        /// <summary>
        /// 金融市场交易类型代码
        /// </summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// 金融市场买入卖出方向代码
        /// </summary>
        public string FnMktBySlDrcCd { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID
        {
            // Company id of the current environment, read on every access rather than stored.
            get
            {
                return Environments.Instance.CurCompany.CompanyId;
            }
        }
        /// <summary>
        /// 柜台外汇交易资金来源方式代码
        /// </summary>
        public string FrCltFxTnFndsCharCd { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public string ACCID { get; set; }
        /// <summary>
        /// 现钞汇标志
        /// </summary>
        public string CshExCd { get; set; }

        /// <summary>
        /// Must be set before ViewLoaded. InitParamData chooses the trading codes from it, and many
        /// branches compare it with 1 and 2. Any other value leaves EnqrInd, FnMkTnTpCd and the
        /// other type codes null.
        /// </summary>
        private int _pagetype = 1;
        /// <summary>
        /// 页面标志
        /// 1:线上外汇交易,2:新页面外汇交易
        /// </summary>
        public int PageType
        {
            get { return _pagetype; }
            set { _pagetype = value; }
        }

        /// <summary>
        /// Public backing field defaulting to "01". Writing it directly skips the setter's
        /// notification and its event.
        /// </summary>
        public string _fnmktndrcd = "01";
        /// <summary>
        /// 买卖方向 购汇，结汇，买入，卖出
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return _fnmktndrcd;
            }
            set
            {
                // Null and empty values are ignored. A real change raises the notification and
                // then CurrencyPairChangeEvent with "3".
                if (!string.IsNullOrEmpty(value) && _fnmktndrcd != value)
                {
                    _fnmktndrcd = value;
                    RaisePropertyChanged("FnMkTnDrcCd");
                    CurrencyPairChangeEvent?.Invoke(FnMkTnDrcCd,"3");
                }
            }
        }

        /// <summary>
        /// Loaded once in IntializeCtrl. Amounts, accounts, decimal checks and authorization look
        /// up the chosen pair here by CcyPairEngShtNm.
        /// </summary>
        private ObservableCollection<CCYPAIRVo> _currencypairlist;
        /// <summary>
        /// 币种对信息
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return _currencypairlist; }
            set { Set(() => CurrencyPairList, ref _currencypairlist, value); }
        }

        /// <summary>
        /// While false, AccountBalance1 does not raise CurrencyPairChangeEvent. OnQuickSkiPara
        /// clears it around its amount assignments and sets it back to true afterwards.
        /// </summary>
        public bool NotSkipBlance = true;
        private string _currencypair;
        /// <summary>
        /// 币种对
        /// </summary>
        public string CurrencyPair
        {
            get { return _currencypair; }
            set
            {
                // Null and empty values are ignored. A real change raises the notification and
                // then the event with "0".
                if (!string.IsNullOrEmpty(value) && _currencypair != value)
                {
                    _currencypair = value;
                    RaisePropertyChanged(() => CurrencyPair);
                    CurrencyPairChangeEvent?.Invoke(CurrencyPair, "0");
                }
            }
        }

        /// <summary>
        /// Loaded in IntializeCtrl from the order type parameter table.
        /// </summary>
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> _pdordtpcdlist;
        /// <summary>
        /// 金融市场交易种类代码 下单种类
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> PdOrdTpCdList
        {
            get { return _pdordtpcdlist; }
            set { Set(() => PdOrdTpCdList, ref _pdordtpcdlist, value); }
        }

        private string _pdordtpcd;
        /// <summary>
        /// 金融市场交易种类代码 下单种类
        /// </summary>
        public string PdOrdTpCd
        {
            get { return _pdordtpcd; }
            set
            {
                // Unlike most setters here, this one stores the value and notifies on every
                // assignment, equal or not. The description is refreshed only for a non-empty
                // code, so clearing the code keeps the previous PdOrdTpCdDesc.
                _pdordtpcd = value;
                RaisePropertyChanged(() => PdOrdTpCd);
                if (!string.IsNullOrEmpty(PdOrdTpCd))
                {
                    var comval = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, PdOrdTpCd);
                    if (string.IsNullOrEmpty(comval))
                    {
                        comval = PdOrdTpCd;
                    }
                    PdOrdTpCdDesc = comval;
                }
            }
        }

        private string pdordtpcddesc;
        /// <summary>
        /// 金融市场交易种类描述码 下单种类
        /// </summary>
        public string PdOrdTpCdDesc
        {
            get { return pdordtpcddesc; }
            set { Set(() => PdOrdTpCdDesc, ref pdordtpcddesc, value); }
        }
        //判断一下“小数点再小数点后的位数是否大于”，从而出现警告消息提示
        private double? stopEarningsPice;
        /// <summary>
        /// 止盈价格
        /// </summary>
        public double? StopEarningsPice
        {
            get { return stopEarningsPice; }
            set
            {
                if (stopEarningsPice != value)
                {
                    // The decimal-place check runs only for UnitType "10", with a pair chosen, and
                    // for a value whose text has a '.' after its first character.
                    if (UnitType == "10" && value != null && !string.IsNullOrEmpty(CurrencyPair) && value.ToString().IndexOf('.') > 0)
                    {
                        // Counts the digits after the point in the value's text. Example: 6.12345
                        // prints as "6.12345", with the point at index 1 and a length of 7, so 7 -
                        // 1 - 1 = 5 digits. With SpotExrtSnbit "4" that exceeds the limit, so a
                        // message is shown and the value becomes null.
                        int compareCount = value.ToString().Length - value.ToString().IndexOf('.') - 1;
                        var ccyparis = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();
                        if (ccyparis != null && ccyparis.Count > 0)
                        {
                            int standardCount = 0;
                            // A limit that does not parse, or that is 0 or less, turns the check
                            // off.
                            if (int.TryParse(ccyparis.First().SpotExrtSnbit, out standardCount) && compareCount > standardCount && standardCount > 0)
                            {
                                ConfirmMessageBox.Show("价格小数位不符，请重新输入");
                                value = null;
                            }
                        }
                    }
                    // Stores either the accepted value or null after a rejected one, and notifies
                    // in both cases so the bound control shows the result.
                    stopEarningsPice = value;
                    RaisePropertyChanged(() => StopEarningsPice);
                }
            }
        }
        private double? stopLossPice;
        /// <summary>
        /// 止损价格
        /// </summary>
        public double? StopLossPice
        {
            get { return stopLossPice; }
            set
            {
                if (stopLossPice != value)
                {
                    // Applies the same decimal-place check as StopEarningsPice, against the same
                    // SpotExrtSnbit of the chosen pair.
                    if (UnitType == "10" && value != null && !string.IsNullOrEmpty(CurrencyPair) && value.ToString().IndexOf('.') > 0)
                    {
                        int compareCount = value.ToString().Length - value.ToString().IndexOf('.') - 1;
                        var ccyparis = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();
                        if (ccyparis != null && ccyparis.Count > 0)
                        {
                            int standardCount = 0;
                            if (int.TryParse(ccyparis.First().SpotExrtSnbit, out standardCount) && compareCount > standardCount && standardCount > 0)
                            {
                                ConfirmMessageBox.Show("价格小数位不符，请重新输入");
                                value = null;
                            }
                        }
                    }
                    stopLossPice = value;
                    RaisePropertyChanged(() => StopLossPice);
                }
            }
        }

        /// <summary>
        /// SellPrice and BuyPrice have plain setters with no notification. MgMsgData fills them
        /// from market data, and the stop-price checks compare against them.
        /// </summary>
        private double? sellprice;
        /// <summary>
        /// 银行卖出外汇即期牌价
        /// </summary>
        public double? SellPrice
        {
            get { return sellprice; }
            set { sellprice = value; }
        }

        private double? buyprice;
        /// <summary>
        /// 银行买入外汇即期牌价
        /// </summary>
        public double? BuyPrice
        {
            get { return buyprice; }
            set { buyprice = value; }
        }
        private ObservableCollection<AccGroup> _currencyaccountfstlist;
        /// <summary>
        /// 金额所在账户
        /// </summary>
        public ObservableCollection<AccGroup> CurrencyAccountFstList
        {
            get
            {
                // Created on first read, so callers can clear or query the list before any account
                // list has been loaded.
                if (_currencyaccountfstlist == null)
                {
                    _currencyaccountfstlist = new ObservableCollection<AccGroup>();
                }
                return _currencyaccountfstlist;
            }
            set { Set(() => CurrencyAccountFstList, ref _currencyaccountfstlist, value); }
        }

        private AccGroup _accgroup1;
        public AccGroup AccGroup1
        {
            get
            {
                // Never returns null: an empty AccGroup is created on first read. Code that reads
                // CcyCd or CshExCd before an account is chosen therefore gets the empty group
                // instead of a null reference.
                if (_accgroup1 == null)
                {
                    _accgroup1 = new AccGroup();
                }
                return _accgroup1;
            }
            set { Set(() => AccGroup1, ref _accgroup1, value); }
        }


        private string currencyAccount1;
        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set
            {
                // Only a real change is processed. A null value, or an account not present in
                // CurrencyAccountFstList, is stored without touching AccGroup1, so the previous
                // group and balance remain.
                if (currencyAccount1 != value)
                {
                    currencyAccount1 = value;
                    if (value != null && CurrencyAccountFstList.Where(a => a.ACCID == currencyAccount1).Count() > 0)
                    {
                        // The matched group's AvlBal is shown as the balance, and the group is
                        // then passed with "1" to AccountChangeEvent.
                        AccGroup1 = CurrencyAccountFstList.Where(a => a.ACCID == currencyAccount1).First();
                        CurrencyBalance1 = AccGroup1.AvlBal;
                        AccountChangeEvent?.Invoke(AccGroup1, "1");
                    }
                    RaisePropertyChanged(() => CurrencyAccount1);
                }
            }
        }
        private string currencyBalance1;
        public string CurrencyBalance1
        {
            // Formatted with "N2" by BalanceToFormat on every read. The stored value is the raw
            // text from the account group or from the refresh query.
            get { return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(currencyBalance1, "N2"); }
            set { Set(() => CurrencyBalance1, ref currencyBalance1, value); }
        }
        /// <summary>
        /// 成交金额所在账户
        /// </summary>
        private ObservableCollection<AccGroup> _currencyaccountsndlist;
        public ObservableCollection<AccGroup> CurrencyAccountSndList
        {
            get
            {
                if (_currencyaccountsndlist == null)
                {
                    _currencyaccountsndlist = new ObservableCollection<AccGroup>();
                }
                return _currencyaccountsndlist;
            }
            set { Set(() => CurrencyAccountSndList, ref _currencyaccountsndlist, value); }
        }
        private AccGroup _accgroup2;
        public AccGroup AccGroup2
        {
            get
            {
                if (_accgroup2 == null)
                {
                    _accgroup2 = new AccGroup();
                }
                return _accgroup2;
            }
            // Unlike AccGroup1, assigning this raises no change notification.
            set { _accgroup2 = value; }
        }
        private string currencyAccount2;
        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set
            {
                if (currencyAccount2 != value)
                {
                    currencyAccount2 = value;
                    // Same lookup as CurrencyAccount1, against CurrencyAccountSndList and
                    // reporting "2".
                    if (value != null && CurrencyAccountSndList.Where(a => a.ACCID == currencyAccount2).Count() > 0)
                    {
                        AccGroup2 = CurrencyAccountSndList.Where(a => a.ACCID == currencyAccount2).First();
                        CurrencyBalance2 = AccGroup2.AvlBal;
                        AccountChangeEvent?.Invoke(AccGroup2, "2");
                    }
                    RaisePropertyChanged(() => CurrencyAccount2);
                }
            }
        }
        private string currencyBalance2;
        public string CurrencyBalance2
        {
            get { return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(currencyBalance2, "N2"); }
            set { Set(() => CurrencyBalance2, ref currencyBalance2, value); }
        }
        /// <summary>
        /// 本金存入账户
        /// </summary>
        private string accountBalance1;
        public string AccountBalance1
        {
            get { return accountBalance1; }
            set
            {
                if (accountBalance1 != value)
                {
                    try
                    {
                        // Null and empty values skip formatting and are stored as given.
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Decimal places default to 2. When a pair is chosen they come from
                            // PairCache for the pair's commodity currency, and on PageType 2 a
                            // commodity currency of "156" is replaced by the pair's value
                            // currency. First() throws when CurrencyPair is not in
                            // CurrencyPairList, which sends control to the catch below.
                            int decimalCount = 2;
                            string valCcyCd = string.Empty;
                            string floatType = string.Empty;
                            if (!string.IsNullOrEmpty(CurrencyPair))
                            {
                                valCcyCd = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).First().CmdtyCcyCd;
                                if (PageType == 2 && valCcyCd == "156")
                                {
                                    valCcyCd = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).First().ValCcyCd;
                                }
                                decimalCount = PairCache.Instance.GetCcycdInfo(valCcyCd).FloatNum;
                            }
                            // The code treats double.MinValue from GetDoubleValue as "no number".
                            // Only other results are rewritten with the chosen number of decimals.
                            double a = ForeignHelper.ForeignHelper.Instance.GetDoubleValue(value);
                            if (a != double.MinValue)
                            {
                                value = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(a, decimalCount);
                            }
                            if (Convert.ToDouble(value) < 0)
                            {
                                value = string.Empty;
                            }
                           
                        }
                        if (NotSkipBlance)//防止数据从后台跳转时，因为先设值后设币种对，造成金额不同而主动清空的现象
                        {
                            CurrencyPairChangeEvent?.Invoke(value, "2");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("AccountBalance1赋值处理失败", ex);
                    }
                    // Stored after the try/catch, so a failure in formatting or in an event
                    // handler still keeps the value and raises the notification.
                    accountBalance1 = value;
                    RaisePropertyChanged(() => AccountBalance1);
                }
            }
        }
        /// <summary>
        /// 本金取出账户
        /// </summary>
        private string accountBalance2;
        public string AccountBalance2
        {
            get { return accountBalance2; }
            set
            {
                if (accountBalance2 != value)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Decimal places come from the pair's value currency, or from code
                            // "156" on PageType 2. Otherwise the same formatting,
                            // negative-to-empty and catch rules as AccountBalance1 apply.
                            int decimalCount = 2;
                            string valCcyCd = string.Empty;
                            string floatType = string.Empty;
                            if (!string.IsNullOrEmpty(CurrencyPair))
                            {
                                valCcyCd = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).First().ValCcyCd;
                                if (PageType == 2)
                                {
                                    valCcyCd = "156";
                                }
                                floatType = PairCache.Instance.GetCcycdInfo(valCcyCd).FloatType;
                                decimalCount = PairCache.Instance.GetCcycdInfo(valCcyCd).FloatNum;
                            }
                            double a = ForeignHelper.ForeignHelper.Instance.GetDoubleValue(value);
                            if (a != double.MinValue)
                            {
                                value = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(a, decimalCount);
                            }
                            if (Convert.ToDouble(value) < 0)
                            {
                                value = string.Empty;
                            }
                        }
                        // Unlike AccountBalance1, the event (with "4") is not held back by
                        // NotSkipBlance.
                        CurrencyPairChangeEvent?.Invoke(value, "4");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("AccountBalance1赋值处理失败", ex);
                    }
                    accountBalance2 = value;
                    RaisePropertyChanged(() => AccountBalance2);
                }
            }
        }
        /// <summary>
        /// 成交截止时间
        /// </summary>
        private string _dstltxnddlncd;
        public string DstlTxnDdlnCd
        {
            get { return _dstltxnddlncd; }
            set
            {
                // A real change notifies and then, for a non-empty code, refreshes the description
                // from the deadline parameter table, falling back to the code itself.
                // CurrencyPairChangeEvent with "1" is raised even when the code is cleared, and an
                // empty code keeps the old description.
                if (_dstltxnddlncd != value)
                {
                    _dstltxnddlncd = value;
                    RaisePropertyChanged(() => DstlTxnDdlnCd);
                    if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
                    {
                        var comval = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, DstlTxnDdlnCd);
                        if (string.IsNullOrEmpty(comval))
                        {
                            comval = DstlTxnDdlnCd;
                        }
                        DstlTxnDdlnCdDesc = comval;
                    }
                    CurrencyPairChangeEvent?.Invoke(DstlTxnDdlnCd,"1");
                }
            }
        }
        private string _dstltxnddlncddesc = "";
        /// <summary>
        /// 成交截止时间描述
        /// </summary>
        public string DstlTxnDdlnCdDesc
        {
            get { return _dstltxnddlncddesc; }
            set { Set(() => DstlTxnDdlnCdDesc, ref _dstltxnddlncddesc, value); }
        }
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> _dstltxnddlncdlist;
        /// <summary>
        /// 成交截止时间列表
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> DstlTxnDdlnCdList
        {
            // For UnitType "10", every read builds a new collection holding only entries whose
            // ParVal is "39" or "00". In other modes the stored collection is returned as it is,
            // and an empty new collection is returned when nothing is stored.
            get
            {
                var dstltxnddlncdlist = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
                if (_dstltxnddlncdlist != null && _dstltxnddlncdlist.Count > 0)
                {
                    if (UnitType == "10")
                    {
                        dstltxnddlncdlist = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(_dstltxnddlncdlist.Where(a => a.ParVal == "39" || a.ParVal == "00").ToList());
                    }
                    else
                    {
                        dstltxnddlncdlist = _dstltxnddlncdlist;
                    }
                }
                return dstltxnddlncdlist;
            }
            set { Set(() => DstlTxnDdlnCdList, ref _dstltxnddlncdlist, value); }
        }
        private string singleQuota;
        /// <summary>
        /// 同一业务单日限额
        /// </summary>
        public string SingleQuota
        {
            get { return singleQuota; }
            set { Set(() => SingleQuota, ref singleQuota, value); }
        }

        private string singlequotadesc;
        /// <summary>
        /// 同一业务单日限额描述
        /// </summary>
        public string SingleQuotaDesc
        {
            get { return singlequotadesc; }
            set { Set(() => SingleQuotaDesc, ref singlequotadesc, value); }
        }

        /// <summary>
        /// Filled in IntializeCtrl from GetTxnDtList, and only for UnitType "10".
        /// </summary>
        ObservableCollection<DateTime> settlementdaylist = new ObservableCollection<DateTime>();
        /// <summary>
        /// 交割日期列表
        /// </summary>
        public ObservableCollection<DateTime> SettlementDayList
        {
            get { return settlementdaylist; }
            set { Set(() => SettlementDayList, ref settlementdaylist, value); }
        }
        private DateTime? cutoffTime;
        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime? CutoffTime
        {
            get { return cutoffTime; }
            set
            {
                // Also notifies CutoffTimeDesc. The Hour and Minute setters do not, so the
                // description refreshes only when the date changes.
                if (cutoffTime != value)
                {
                    cutoffTime = value;
                    RaisePropertyChanged(() => CutoffTime);
                    RaisePropertyChanged(() => CutoffTimeDesc);
                }
            }
        }
        /// <summary>
        /// 客户操作页面上输入截止时间时用这个，app端查看页面不行
        /// </summary>
        public string CutoffTimeDesc
        {
            get
            {
                string str = string.Empty;
                if (CutoffTime != null)
                {
                    // Example: a date with Hour "09" and Minute "30" gives the short date text
                    // followed by " 09:30". The short date format follows the current culture.
                    str = Convert.ToDateTime(CutoffTime).ToShortDateString() + " " + Hour + ":" + Minute;
                }
                return str;
            }
        }

        private string insufficientBalance;
        /// <summary>
        /// 风险提示
        /// </summary>
        public string InsufficientBalance
        {
            get { return insufficientBalance; }
            set
            {
                // Stores the value and notifies on every assignment, then looks up the description
                // under parameter id "149696". The description is whatever that lookup returns,
                // with no fallback to the code.
                insufficientBalance = value;
                RaisePropertyChanged("InsufficientBalance");
                InsufficientBalanceDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("149696", InsufficientBalance);
            }
        }

        private string _insufficientbalancedesc;
        /// <summary>
        /// 风险提示
        /// </summary>
        public string InsufficientBalanceDesc
        {
            get { return _insufficientbalancedesc; }
            set { Set(() => InsufficientBalanceDesc, ref _insufficientbalancedesc, value); }
        }
        private string riskExposure;
        /// <summary>
        /// 风险敞口
        /// </summary>
        public string RiskExposure
        {
            get
            {
                return riskExposure;
            }
            set
            {
                if (riskExposure != value)
                {
                    // Numeric text is reformatted through GetDoubletoString(a, 2, 2). Text that
                    // does not parse, and null or empty values, are stored unchanged.
                    if (!string.IsNullOrEmpty(value))
                    {
                        double a = 0;
                        if (double.TryParse(value, out a))
                        {
                            value = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(a, 2, 2);
                        }
                    }
                    riskExposure = value;
                    RaisePropertyChanged("RiskExposure");
                }
            }
        }
        private string riskexposureccycd;
        /// <summary>
        /// 敞口币种
        /// </summary>
        public string RiskExposureCcycd
        {
            get { return riskexposureccycd; }
            set { Set(() => RiskExposureCcycd, ref riskexposureccycd, value); }
        }

        private string qualifiedPledge;
        /// <summary>
        /// 合格质押品
        /// </summary>
        public string QualifiedPledge
        {
            get { return qualifiedPledge; }
            set { Set(() => QualifiedPledge, ref qualifiedPledge, value); }
        }
        /// <summary>
        /// Rebuilt by SetMarginAccountList from the selected currency account groups whenever
        /// either currency account changes.
        /// </summary>
        private ObservableCollection<AccGroup> _marginaccountlist;
        /// <summary>
        /// 保证金账号
        /// </summary>
        public ObservableCollection<AccGroup> MarginAccountList
        {
            get
            {
                if (_marginaccountlist == null)
                {
                    _marginaccountlist = new ObservableCollection<AccGroup>();
                }
                return _marginaccountlist;
            }
            set { Set(() => MarginAccountList, ref _marginaccountlist, value); }
        }
        private AccGroup _accgroupmargin;
        public AccGroup AccGroupMargin
        {
            get
            {
                if (_accgroupmargin == null)
                {
                    _accgroupmargin = new AccGroup();
                }
                return _accgroupmargin;
            }
            set { _accgroupmargin = value; }
        }
        private string marginAccount;
        /// <summary>
        /// 保证金账号
        /// </summary>
        public string MarginAccount
        {
            get
            {
                // Never returns null: a null backing value is replaced with an empty string on
                // read, so the string.Empty comparisons below and in the validation rules see an
                // empty value.
                if (marginAccount == null)
                {
                    marginAccount = string.Empty;
                }
                return marginAccount;
            }
            set
            {
                if (value != marginAccount)
                {
                    marginAccount = value;
                    // Only a non-empty account found in MarginAccountList updates AccGroupMargin
                    // and MarginBalance; otherwise both keep their previous values.
                    if (marginAccount != string.Empty && MarginAccountList.Where(a => a.ACCID == marginAccount).Count() > 0)
                    {
                        AccGroupMargin = MarginAccountList.Where(a => a.ACCID == marginAccount).First();
                        MarginBalance = AccGroupMargin.AvlBal;
                    }
                    RaisePropertyChanged(() => MarginAccount);
                }
            }
        }


        private double? frozen;
        /// <summary>
        /// 冻结金额
        /// </summary>
        public double? Frozen
        {
            get { return frozen; }
            set
            {
                if (frozen != value)
                {
                    frozen = value;
                    RaisePropertyChanged(() => Frozen);
                }
            }
        }

        private string marginBalance;
        /// <summary>
        /// 保证金余额
        /// </summary>
        public string MarginBalance
        {
            get
            {
                // Returned formatted with "N2". GetMarginBalance converts the raw backing text
                // instead.
                return ForeignHelper.ForeignHelper.Instance.BalanceToFormat(marginBalance, "N2");
            }
            set
            {
                Set(() => MarginBalance, ref marginBalance, value);
            }
        }

        /// <summary>
        /// Set by OnQuickSkiPara from the quick-trade reply, and cleared by ClearPage.
        /// </summary>
        private double? intentionalPrice;
        /// <summary>
        /// 起意成交价格
        /// </summary>
        public double? IntentionalPrice
        {
            get { return intentionalPrice; }
            set { intentionalPrice = value; RaisePropertyChanged(() => IntentionalPrice); }
        }

        /// <summary>
        /// Shows "--" until a value is assigned.
        /// </summary>
        private string prefMtdPrice = "--";
        /// <summary>
        /// 首选成交方式
        /// </summary>
        public string PrefMtdPrice
        {
            get { return prefMtdPrice; }
            set { Set(() => PrefMtdPrice, ref prefMtdPrice, value); }
        }

        #endregion

        #region 命令
        private ICommand riskexposurecmd;
        /// <summary>
        /// 计算风险敞口
        /// </summary>
        public ICommand RiskExposureCmd
        {
            // Creates the relay command on first access and returns the same instance afterwards.
            get { return riskexposurecmd ?? (riskexposurecmd = new RelayCommand(OnRiskExposureCmd)); }
        }

        private void OnRiskExposureCmd()
        {
            // Builds a one-product risk-exposure request from the entered amount and the
            // settlement date, calls service.RiskExposure, and then either fills the margin side
            // (when QualifiedPledge is "0") or reloads the trading quota.
            RequestA09462003 request = new RequestA09462003();
            request.DfltInd = "0";
            request.TrlDt = FnMkTnDt;
            request.PDID = FnMkTnTpCd;
            PD pd = new PD();
            pd.SNID = "01";
            pd.FnMkTnDt = FnMkTnDt;
            pd.ValtAmt = "0";
            string returnaccid = string.Empty;
            // AccountBalance1 takes priority; the second amount is used only when the first is
            // empty. The second amount is passed to GetDollarAmt along with AccGroup2's and
            // AccGroup1's currencies, so the request carries AccGroup1's currency in both cases.
            // returnaccid remembers which account supplied the amount.
            if (!string.IsNullOrEmpty(AccountBalance1))
            {
                pd.DrvtPDSrplsNmlPnAmt = GetAccountBalance1();
                pd.NmlPnpCcyCd = AccGroup1.CcyCd;
                returnaccid = CurrencyAccount1;
            }
            else if (!string.IsNullOrEmpty(AccountBalance2))
            {
                pd.DrvtPDSrplsNmlPnAmt = ForeignHelper.ForeignHelper.Instance.GetDollarAmt(AccGroup2.CcyCd, GetAccountBalance2(), AccGroup1.CcyCd).ToString();
                pd.NmlPnpCcyCd = AccGroup1.CcyCd;
                returnaccid = CurrencyAccount2;
            }
            else {
                // When neither amount is entered, a message is shown and nothing is sent.
                ConfirmMessageBox.Show("至少有一组账号和金额录入完整");
                return;
            }
            pd.OfrCcyCcyCd = AccGroup1.CcyCd;
            pd.OfrdCcyCcyCd = AccGroup2.CcyCd;
            pd.ValDt = FnMkTnDt;
            string setldt = string.Empty;
            // UnitType "10" does not require a date: a null SetlDt goes through
            // Convert.ToDateTime(null), which gives DateTime.MinValue, and is formatted from that.
            // Other modes stop with a message when no date is chosen.
            if (UnitType == "10")
            {
                setldt = Convert.ToDateTime(SetlDt).ToString("yyyyMMdd");
            }
            else
            {
                if (SetlDt != null)
                {
                    setldt = Convert.ToDateTime(SetlDt).ToString("yyyyMMdd");
                }
                else
                {
                    ConfirmMessageBox.Show("请输入交割日期");
                    return;
                }
            }
            pd.ExDat = setldt;
            List<PD> pds = new List<PD>();
            pds.Add(pd);
            request.PdInf = pds;
            // The remaining request fields are fixed values.
            request.FnMktCstCLCd = "01";
            request.AvlLmt = "0";
            request.AvlLmtCcyCd = "156";
            request.ActPyQlfdFncPlgAmt = "0";
            request.InlQlfdFncPDExmptPctg = "0";
            ResponseA09462003 respons;
            try
            {
                respons = service.RiskExposure(request);
            }
            catch (Exception ex)
            {
                // A failed call is shown through ExManager and ends the command, leaving the
                // current exposure untouched.
                ExManager.ProcessException(ex, "A09462003", new ExceptonMessageWindow());
                return;
            }
            if (respons != null)
            {
                RiskExposure = respons.DrvtPDInlRskEsrAmt;
                RiskExposureCcycd = respons.InlQlfdFncPlgCcyCd;
                // With QualifiedPledge "0", the margin account defaults to the account that
                // supplied the amount when none is chosen yet, and the frozen amount is then
                // computed from the new exposure. Any other value goes to LoadCapitalTradingQuota,
                // which acts only for "1".
                if (QualifiedPledge == "0")
                {
                    if (string.IsNullOrEmpty(MarginAccount))
                    {
                        SafeLoadOperation(() =>
                        {
                            MarginAccount = returnaccid;
                        });
                    }
                    ComputerFrozen();
                }
                else {
                    LoadCapitalTradingQuota();
                }
            }
        }
        /// <summary>
        /// 计算冻结金额
        /// </summary>
        private void ComputerFrozen()
        {
            // Acts only for QualifiedPledge "0" and needs an exposure first. It calls GetDollarAmt
            // with code "156", the exposure and the margin account's currency, then passes the
            // result through GetDouble(val, 2, 3) to produce Frozen.
            if (QualifiedPledge == "0")
            {
                if (string.IsNullOrEmpty(GetRiskExposure(false)))
                {
                    ConfirmMessageBox.ShowAttach("提示","请先计算风险敞口");
                    return;
                }
                double val = ForeignHelper.ForeignHelper.Instance.GetDollarAmt("156", GetRiskExposure(false), AccGroupMargin.CcyCd);
                Frozen = ForeignHelper.ForeignHelper.Instance.GetDouble(val, 2, 3);
            }
        }
        private ICommand refreshcurrencybalancecmd;
        /// <summary>
        /// 币种账户刷新余额
        /// </summary>
        public ICommand RefreshCurrencyBalanceCmd
        {
            // The command parameter is a string choosing the target. "1" and "2" refresh the
            // currency accounts, "3" refreshes the margin account (only while Bondenabled), and
            // "4" reloads the trading quota; other values do nothing.
            get { return refreshcurrencybalancecmd ?? (refreshcurrencybalancecmd = new RelayCommand<string>(OnRefreshCurrencyBalanceCmd)); }
        }

        private void OnRefreshCurrencyBalanceCmd(string account)
        {
            if (account == "1")
            {
                // A selected account needs both a group with an ACCID and a non-empty account
                // string. Otherwise a message is shown and no query is made.
                if (AccGroup1 == null || string.IsNullOrEmpty(AccGroup1.ACCID) || string.IsNullOrEmpty(CurrencyAccount1))
                {
                    ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                    return;
                }
                // On a failed query, RefreshCurrencyBalanceByAccGroup returns an empty string,
                // which clears the shown balance.
                CurrencyBalance1 = RefreshCurrencyBalanceByAccGroup(AccGroup1);
            }
            else if (account == "2")
            {
                if (AccGroup2 == null || string.IsNullOrEmpty(AccGroup2.ACCID) || string.IsNullOrEmpty(CurrencyAccount2))
                {
                    ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                    return;
                }
                CurrencyBalance2 = RefreshCurrencyBalanceByAccGroup(AccGroup2);
            }
            else if (account == "3")
            {
                if (Bondenabled)
                {
                    if (AccGroupMargin == null || string.IsNullOrEmpty(AccGroupMargin.ACCID) || string.IsNullOrEmpty(MarginAccount))
                    {
                        ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                        return;
                    }
                    MarginBalance = RefreshCurrencyBalanceByAccGroup(AccGroupMargin);
                }
            }
            else if (account == "4")
            {
                LoadCapitalTradingQuota();
            }
        }
        private void LoadCapitalTradingQuota()
        {
            // Queries the customer's available limit only when QualifiedPledge is "1". A null
            // AvlLmt leaves CapitalTradingQuota null and its description empty, and a failure is
            // shown while the previous quota is kept.
            if (QualifiedPledge == "1")
            {
                try
                {
                    var request = new Allemex.Communication.VO.P8.A0551E779.RequestA0551E779() { CstID = Environments.Instance.CurCompany.CompanyId, FnMktCstCLCd = "01", PDCLCd = "A", ASPDECD = FnMkTnTpCd };
                    var response = service.LoadA0551E779(request);
                    if (response != null)
                    {
                        CapitalTradingQuota = response.AvlLmt?.ToString();
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "资金交易额度获取失败", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// 刷新账户余额
        /// </summary>
        /// <param name="accgroup"></param>
        /// <returns></returns>
        public string RefreshCurrencyBalanceByAccGroup(AccGroup accgroup)
        {
            // Queries the available balance of one account by account number, currency and
            // cash/exchange code. It returns AvlBal, or an empty string when the call throws or
            // returns null.
            var result = string.Empty;
            RequestE0181S421 request = new RequestE0181S421();
            request.CstAccNo = accgroup.ACCID;
            request.CcyCd = accgroup.CcyCd;
            request.CshExCd = accgroup.CshExCd;
            ResponseE0181S421 response = new ResponseE0181S421();
            try
            {
                response = service.RefreshCurrencyBalance(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "E0181S421", new ExceptonMessageWindow());
                return string.Empty;
            }
            if (response != null)
            {
                result = response.AvlBal;
            }
            return result;
        }
        #endregion
        #region 方法
        public void SetTabDefinition(FlowType flowType, string subFlowType)
        {
            FlowType = flowType;
            SubFlowType = subFlowType;
        }
        public override void ViewLoaded()
        {
            // The services are created only if they are still null, so one assigned earlier by a
            // derived class is kept.
            base.ViewLoaded();
            if (service == null)
            {
                service = new ForeignExChangeBllService();
            }
            if (quicklockservice == null)
            {
                quicklockservice = new QuickLockPriceBllService();
            }
            SafeLoadOperation(() =>
            {
                // InitParamData must run before IntializeCtrl, because IntializeCtrl loads the
                // currency pairs for FnMkTnTpCd, which InitParamData sets from PageType. Setting
                // isload inside the block keeps both from running again on later loads.
                if (!isload)
                {
                    InitParamData();
                    IntializeCtrl();
                    isload = true;
                }
            });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // Routes a changed property name to its handler. Most handlers run only for non-empty
            // values, so clearing a field through its property does not trigger reloads.
            if (propertyName == "PdOrdTpCd")
            {
                if (!string.IsNullOrEmpty(PdOrdTpCd))
                {
                    PdOrdTpCdChange();
                }
            }
            else if (propertyName == "CurrencyPair")
            {
                if (!string.IsNullOrEmpty(CurrencyPair))
                {
                    CurrencyPairChange();

                }
            }
            else if (propertyName == "Deadlineenabled")
            {
                DeadlineenabledChange();
            }
            else if (propertyName == "CurrencyAccount1")
            {
                // A change to either account rebuilds the margin account choices from the
                // currently selected groups.
                SetMarginAccountList();
            }
            else if (propertyName == "CurrencyAccount2")
            {
                SetMarginAccountList();
            }
            else if (propertyName == "AccountBalance1")
            {
                if (!string.IsNullOrEmpty(AccountBalance1))
                {
                    // Entering one amount clears the other one, and also the frozen amount,
                    // exposure and quota, which OnRiskExposureCmd and ComputerFrozen computed from
                    // the previous amount.
                    MoneyToChange1();
                    Frozen = null;
                    RiskExposure = string.Empty;
                    CapitalTradingQuota = string.Empty;
                }
            }
            else if (propertyName == "AccountBalance2")
            {
                if (!string.IsNullOrEmpty(AccountBalance2))
                {
                    MoneyToChange2();
                    Frozen = null;
                    RiskExposure = string.Empty;
                    CapitalTradingQuota = string.Empty;
                }
            }
            else if (propertyName == "DstlTxnDdlnCd")
            {
                if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
                {
                    DstlTxnDdlnCdChange();
                }

            }
            else if (propertyName == "FnMkTnDrcCd")
            {
                if (!string.IsNullOrEmpty(FnMkTnDrcCd))
                {
                    FnMkTnDrcCdChange();
                }
            }
            else if (propertyName == "QualifiedPledge")
            {
                if (!string.IsNullOrEmpty(QualifiedPledge))
                {
                    QualifiedPledgeChange();
                }
            }
            else if (propertyName == "InsufficientBalance")
            {
                if (!string.IsNullOrEmpty(InsufficientBalance))
                {
                    InsufficientBalanceChange();
                }
            }
            else if (propertyName == "SetlDt")
            {
                // Only a non-null date updates the deadline-dependent enables.
                if (SetlDt != null)
                {
                    SetRishIsView();
                }
            }
            else if (propertyName == "ItemCategory")
            {
                ItemCategoryChange();
            }
            else if (propertyName == "SingleQuota")
            {
                SingleQuotaChange();
            }
            else if (propertyName == "MarginAccount")
            {
                // A new margin account recomputes Frozen in that account's currency.
                ComputerFrozen();
            }
            else if (propertyName == "CutoffTime")
            {
                CutoffTimeChange();
            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitParamData()
        {
            // Page type 2 uses trading type "00000998" with enquiry flag "0". Page type 1 uses
            // "00000999", business type "03" and enquiry flag "1". These codes later decide the
            // currency pairs, account queries, authorization query and stop-price direction logic.
            FxSignInfID = "";
            ACCID = "";
            CshExCd = "";
            if (PageType == 2)
            {
                EnqrInd = "0";
                FnMktBsnTpCd = "";
                FnMkTnTpCd = "00000998";
                FnMktBySlDrcCd = "01";
                FrCltFxTnFndsCharCd = "01";
            }
            else if (PageType == 1)
            {
                EnqrInd = "1";
                FnMktBsnTpCd = "03";
                FnMkTnTpCd = "00000999";
                FnMktBySlDrcCd = "";
                FrCltFxTnFndsCharCd = "";
            }
            // The mobile number comes from the logged-in user.
            MoveTelNo = Environments.Instance.CurUser.MoveTelNo;
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void IntializeCtrl()
        {
            // The currency pairs depend on both FnMkTnTpCd and UnitType. Changing either after
            // load does not reload this list, because IntializeCtrl runs only once.
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, UnitType));
            PdOrdTpCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyPdOrdTpCd));
            DstlTxnDdlnCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
            FnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
            // The business date text is parsed with ParseDateTime and becomes the earliest
            // selectable settlement date.
            MinSetlDt = Convert.ToDateTime(FnMkTnDt.ParseDateTime());
            if (UnitType == "10")
            {
                try
                {
                    // A failure is shown, and the settlement day list stays as it was.
                    SettlementDayList = new ObservableCollection<DateTime>(ForeignHelper.ForeignHelper.Instance.GetTxnDtList());
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "查询一周剩余对公营业日", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// 检查币种账户是否录入
        /// </summary>
        /// <returns></returns>
        public bool CheckCurrencyAccount()
        {
            // At least one side needs both an account and an amount, and at least one amount must
            // parse to a value above zero. Example: account 1 with "0" and side 2 empty passes the
            // first check but fails the second, because the unparsed empty text also counts as 0.
            bool result = true;
            bool check1 = false;
            bool check2 = false;
            if (!string.IsNullOrEmpty(CurrencyAccount1) && !string.IsNullOrEmpty(AccountBalance1))
            {
                check1 = true;
            }
            if (!string.IsNullOrEmpty(CurrencyAccount2) && !string.IsNullOrEmpty(AccountBalance2))
            {
                check2 = true;
            }
            if (!check1 && !check2)
            {
                ConfirmMessageBox.Show("币种账户至少选择一个,并且输入交易金额");
                return false;
            }
            double i = 0, y = 0;
            double.TryParse(AccountBalance1, out i);
            double.TryParse(AccountBalance2, out y);
            if (i <= 0 && y <= 0)
            {
                ConfirmMessageBox.Show("交易金额必须大于0");
                return false;
            }
            // On PageType 1, when both accounts are found in their lists, their trimmed settlement
            // account types must match. A missing type on either side passes.
            if (PageType == 1)
            {
                var accgroups1 = CurrencyAccountFstList.Where(a => a.ACCID == CurrencyAccount1).ToList();
                var accgroups2 = CurrencyAccountSndList.Where(a => a.ACCID == CurrencyAccount2).ToList();
                if (accgroups1.Count() > 0 && accgroups2.Count() > 0)
                {
                    if (string.IsNullOrEmpty(accgroups1.FirstOrDefault().SetlAccTpCd) || string.IsNullOrEmpty(accgroups2.FirstOrDefault().SetlAccTpCd))
                    {
                        return true;
                    }
                    if (!accgroups1.FirstOrDefault().SetlAccTpCd.Trim().Equals(accgroups2.First().SetlAccTpCd.Trim()))
                    {
                        ConfirmMessageBox.Show("交易账户类型不一致，请重新选择");
                        return false;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 采用对公时间接口查询交易截止时间最大值
        /// </summary>
        public void CreateMaxSetlDt()
        {
            // Runs only in modes other than "10". It asks for the pair's settlement day under
            // deadline code "00" on the business date and uses the result as MaxSetlDt. An empty
            // or unparseable reply keeps the previous maximum, and a failure is passed to
            // ExManager.
            if (UnitType != "10")
            {
                RequestA0551PW02 request = new RequestA0551PW02();
                request.CcyPairEngShtNm = CurrencyPair;
                request.FxSwapStdDdlnCd = "00";
                request.TxnDt = FnMkTnDt;
                try
                {
                    var response = quicklockservice.QuerySettlementDay(request);
                    if (response != null && !string.IsNullOrEmpty(response.SDDt))
                    {
                        DateTime dt = DateTime.MinValue;
                        if (DateTime.TryParseExact(response.SDDt, "yyyyMMdd", ifp, System.Globalization.DateTimeStyles.None, out dt))
                        {
                            MaxSetlDt = dt;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "A0551PW02", true);
                }
            }
        }
        /// <summary>
        /// 控制风险敞口是否显示
        /// </summary>
        private void SetRishIsView()
        {
            // Example: DstlTxnDdlnCd "39" turns off the deadline-dependent inputs, and any other
            // code turns them on. The combination "00" with UnitType "10" additionally clears
            // InsufficientBalance.
            if (DstlTxnDdlnCd == "39")
            {
                Deadlineenabled = false;
            }
            else
            {
                Deadlineenabled = true;
            }
            if (DstlTxnDdlnCd == "00" && UnitType == "10")//实际上是订单交易
            {
                InsufficientBalance = "";
            }
        }
        /// <summary>
        /// 重置币种账户信息
        /// </summary>
        private void ReBulidCurrencyAccountList()
        {
            // Clears every account list, amount, balance and quota before loading the new pair's
            // accounts, so nothing from the previous pair stays selected.
            SafeLoadOperation(() =>
            {
                MarginAccountList.Clear();
                CurrencyAccountFstList.Clear();
                CurrencyAccountSndList.Clear();
                CurrencyAccount1 = string.Empty;
                AccountBalance1 = string.Empty;
                CurrencyBalance1 = string.Empty;
                CurrencyAccount2 = string.Empty;
                AccountBalance2 = string.Empty;
                CurrencyBalance2 = string.Empty;
                MarginAccount = string.Empty;
                MarginBalance = string.Empty;
                SingleQuota = string.Empty;
            });
            CutoffTime = null;
            if (CurrencyPairList != null && CurrencyPairList.Count > 0)
            {
                var currencypair = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).FirstOrDefault();
                if (currencypair != null)
                {
                    // One request object is reused for both currencies of the pair; only CcyCd
                    // changes between the two calls. FnMktBsnTpCd is filled from FnMkTnDrcCd.
                    RequestA0551EA14 request = new RequestA0551EA14();
                    request.FXPrcDetrModCd = UnitType;
                    request.EnqrInd = EnqrInd;
                    request.CstID = CstID;
                    request.FnMkTnTpCd = FnMkTnTpCd;
                    request.FnMktBsnTpCd = FnMkTnDrcCd;
                    request.FrCltFxTnFndsCharCd = FrCltFxTnFndsCharCd;
                    try
                    {
                        var fstvalCcyCd = currencypair.CmdtyCcyCd;
                        request.CcyCd = fstvalCcyCd;
                        var response = service.LoadA0551EA14(request);
                        if (response.AccGroup != null && response.AccGroup.Count > 0)
                        {
                            // On PageType 2, when the commodity currency is "156", its accounts go
                            // to the second list, and the value currency's accounts go to the
                            // first list.
                            if (PageType == 2 && fstvalCcyCd == "156")
                            {
                                CurrencyAccountSndList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                            }
                            else
                            {
                                CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                            }
                        }
                        if (response.PdGroup != null && response.PdGroup.Count > 0)
                        {
                            // The single-day limit comes from the first product entry that matches
                            // FnMkTnTpCd and whose ExRtDetrModDsc is not "06". If there is no
                            // match, SingleQuota stays empty.
                            var pd = response.PdGroup.FirstOrDefault(a => a.FnMkTnTpCd == FnMkTnTpCd && a.ExRtDetrModDsc != "06");
                            if (pd != null)
                            {
                                SingleQuota = pd.PerTxnQot;
                            }
                        }
                        // A second query with the same request, now for the value currency, fills
                        // the other account list: the first one in the page type 2 CNY case above,
                        // otherwise the second.
                        var sndvalCcyCd = currencypair.ValCcyCd;
                        request.CcyCd = sndvalCcyCd;
                        var response1 = service.LoadA0551EA14(request);
                        if (response1.AccGroup != null && response1.AccGroup.Count > 0)
                        {
                            if (PageType == 2 && fstvalCcyCd == "156")
                            {
                                CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response1.AccGroup));
                            }
                            else
                            {
                                CurrencyAccountSndList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response1.AccGroup));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in either query is shown, and any list already filled by the
                        // first query stays.
                        ExManager.ProcessException(ex, "查询签约货币账号信息", new ExceptonMessageWindow());
                    }
                }
            }
        }
        /// <summary>
        /// 保证金余额与冻结金额
        /// </summary>
        /// <returns></returns>
        protected bool CheckFronze()
        {
            // Applies only when both Frozen and a margin balance are present and UnitType is not
            // "10". It compares the numbers behind the texts, not the formatted strings. Example:
            // Frozen 1200 against a margin of 1000 fails with a message.
            bool result = true;
            if (Frozen != null && !string.IsNullOrEmpty(MarginBalance))
            {
                if (UnitType != "10" && Convert.ToDouble(GetFrozen(false)) > Convert.ToDouble(GetMarginBalance()))
                {
                    result = false;
                    ConfirmMessageBox.Show("冻结金额不能大于保证金余额。");
                }
            }
            return result;
        }

        /// <summary>
        /// 资金交易额度不足
        /// </summary>
        /// <returns></returns>
        protected bool CheckCapitalTradingQuota()
        {
            // Acts only for QualifiedPledge "1". Both the quota and the exposure must parse, with
            // double.MinValue from GetDoubleValue counting as missing, and the exposure must not
            // exceed the quota. Example: quota "1000" with exposure "1200.5" fails, while equal
            // values pass.
            double captical = ForeignHelper.ForeignHelper.Instance.GetDoubleValue(CapitalTradingQuota);
            bool result = true;
            if (QualifiedPledge == "1")
            {
                if (captical == double.MinValue)
                {
                    ConfirmMessageBox.Show("交易资金额度不能为空。");
                    return false;
                }
                double riskexposureresult = ForeignHelper.ForeignHelper.Instance.GetDoubleValue(GetRiskExposure(false));
                if (riskexposureresult == double.MinValue)
                {
                    ConfirmMessageBox.Show("风险敞口不能为空。");
                    return false;
                }
                if (riskexposureresult > captical)
                {
                    ConfirmMessageBox.Show("风险敞口超过了交易资金额度。");
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// 交割日期当前的截止时间
        /// </summary>
        /// <returns></returns>
        protected bool CheckCutoffTime()
        {
            bool result = true;
            // Acts only for UnitType "10". The cutoff is CutoffTime's date plus Hour and Minute,
            // and a null CutoffTime becomes DateTime.MinValue through Convert.ToDateTime.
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
                DateTime cutofftime;
                DateTime cutDatetime = Convert.ToDateTime(CutoffTime);
                cutDatetime = cutDatetime.AddHours(Convert.ToInt32(Hour));
                cutofftime = cutDatetime.AddMinutes(Convert.ToInt32(Minute));
                DateTime curdate = DateTime.MinValue;

                // If the business date-time does not parse, curdate stays DateTime.MinValue.
                DateTime.TryParseExact(BusinessDateCache.Instance.GetBusnDateTime(), "yyyyMMddHHmmss", ifp, System.Globalization.DateTimeStyles.None, out curdate);

                // The cutoff must be more than 30 minutes after the business time. Example: a
                // business time of 10:00 with a cutoff of 10:30 on the same day fails, because
                // 10:30 >= 10:30; a cutoff of 10:31 passes.
                if (curdate.AddMinutes(30) >= cutofftime)
                {
                    ConfirmMessageBox.Show("订单交易的截止时间需大于当前营业时间30分钟。");
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// 设置保证金账户账户
        /// </summary>
        private void SetMarginAccountList()
        {
            // Builds a new collection holding AccGroup1 and/or AccGroup2, one for each side whose
            // account string is non-empty. The MarginAccount text is not changed here, even if its
            // group is no longer listed.
            MarginAccountList = new ObservableCollection<AccGroup>();
            if (!string.IsNullOrEmpty(CurrencyAccount1))
            {
                MarginAccountList.Add(AccGroup1);
            }
            if (!string.IsNullOrEmpty(CurrencyAccount2))
            {
                MarginAccountList.Add(AccGroup2);
            }
        }

        #region  新的授权查询
        /// <summary>
        /// 请求新的授权查询
        /// </summary>
        /// <param name="fnMktBsnTpCd">金融市场业务类型代码</param>
        /// <param name="itemCategory">外汇交易资金种类</param>
        protected void RequestA0551E656(string fnMktBsnTpCd = "03", string itemCategory = "")
        {
            // Fills AplyAmt and FnMktSplLmt from the back end for the current pair, direction,
            // deadline and accounts.
            RequestA0551E656 request = new RequestA0551E656();
            request.CstID = CstID;
            request.FrCltFxTnPDTpCd = FrCltFxTnPDTpCd;
            request.FnMkTnTpCd = FnMkTnTpCd;
            request.FnMktBsnTpCd = fnMktBsnTpCd;
            request.FnMkTnDrcCd = FnMkTnDrcCd;
            request.DstlTxnDdlnCd = DstlTxnDdlnCd;
            request.CcyPairEngShtNm = CurrencyPair;
            if (FnMkTnTpCd == "00000998")//外汇实盘
            {
                request.FrCltFxTnFndsCharCd = itemCategory;//外汇交易资金种类
                request.FnMkTnDrcCd = "";//外汇实盘不需要传买卖方向
            }
            // The transaction currency follows the amount: AccGroup1's currency when
            // AccountBalance1 has a value, and AccGroup2's otherwise.
            string hasfund1 = GetAccountBalance1();
            string ccycd = AccGroup1.CcyCd;
            if (hasfund1 == string.Empty)
            {
                ccycd = AccGroup2.CcyCd;
            }
            request.TxnCcyCd = ccycd;
            // The account order follows the pair. Example: for "CNY/USD", CurrencyAccount2 and
            // AccGroup2's cash code are sent as currency 1; for "USD/CNY", account 1 stays
            // currency 1.
            if (CurrencyPair.ToUpper().StartsWith("CNY"))
            {
                request.FrCltFxTnDslCcy1AccNo = CurrencyAccount2;
                request.FrCltFxTnDslCcy2AccNo = CurrencyAccount1;
                request.Ccy1CshExStCd = AccGroup2.CshExCd;
                request.Ccy2CshExStCd = AccGroup1.CshExCd;
            }
            else
            {
                request.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
                request.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;
                request.Ccy1CshExStCd = AccGroup1.CshExCd;
                request.Ccy2CshExStCd = AccGroup2.CshExCd;
            }
            ResponseA0551E656 response = null;
            try
            {
                response = service.LoadA0551E656(request);
            }
            catch (Exception ex)
            {
                // A failure is shown through ExManager, and the amounts keep their previous values
                // because response stays null.
                ExManager.ProcessException(ex, "查询大额额度查询失败", true);
            }
            if (response != null)
            {
                AplyAmt = response.AplyAmt;
                FnMktSplLmt = response.FnMktSplLmt;
            }
        }


        #endregion
        #region 处理照顾用户输入习惯而做的处理

        /// <summary>
        /// 根据交割日期反推确定交易小节日期，
        /// </summary>
        /// <param name="setlDt"></param>
        /// <returns></returns>
        private bool SetlDtChangeToA0551PW03(DateTime setlDt)
        {
            bool result = false;
            // Returns true only when the back end accepts the date. Mode "10" and an empty pair
            // return false without making a query.
            if (UnitType != "10")
            {
                if (string.IsNullOrEmpty(CurrencyPair))
                {
                    return result;
                }
                RequestA0551PW03 request = new RequestA0551PW03();
                request.CcyPairEngShtNm = CurrencyPair;
                if (setlDt != DateTime.MinValue)
                {
                    request.SDDt = setlDt.ToString("yyyyMMdd");
                    request.TxnDt = FnMkTnDt;
                    request.TELTEVANInsID = SignCache.Instance.GetHdlInsID();
                    try
                    {
                        var reponse = quicklockservice.QueryTradingDeadline(request);
                        if (reponse != null)
                        {
                            if (reponse.RefOfrInd == "N")//非交割日期
                            {
                                ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");
                                result = false;
                            }
                            else//改变交易截止时间也顺便改变交易风险
                            {
                                // On acceptance, the deadline code from the reply is applied
                                // through its property, so its description and
                                // CurrencyPairChangeEvent update as well. The extra
                                // RaisePropertyChanged repeats the notification even when the code
                                // did not change.
                                SafeLoadOperation(() =>
                                {
                                    result = true;
                                    DstlTxnDdlnCd = reponse.FxSwapStdDdlnCd;
                                    RaisePropertyChanged("DstlTxnDdlnCd");
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed query is shown and returns false, which makes the SetlDt setter
                        // clear the date.
                        ExManager.ProcessException(ex, "A0551PW03", true);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 截止时间改变
        /// </summary>
        private void CutoffTimeChange()
        {
            Minute = "00";
            Hour = "00";
        }
        /// <summary>
        /// 同一业务单日限额改变
        /// </summary>
        private void SingleQuotaChange()
        {
            // Example: "5000" becomes "USD 5000". "0", a negative value or non-numeric text gives
            // an empty description.
            double i = 0;
            string result = string.Empty;
            if (double.TryParse(SingleQuota, out i))//只有数值需要描述
            {
                if (i > 0)
                {
                    result = "USD " + SingleQuota;
                }
            }
            SingleQuotaDesc = result;
        }
        /// <summary>
        /// 夷易历史记录专用
        /// </summary>
        protected virtual void ItemCategoryChange()
        {
        }
        /// <summary>
        /// 风险检查
        /// </summary>
        private void DeadlineenabledChange()
        {
            if (!Deadlineenabled)
            {
                // When the deadline-dependent inputs are turned off, their values are cleared in
                // one block, so no stale exposure, margin, quota or pledge survives a switch to
                // deadline "39".
                SafeLoadOperation(() =>
                {
                    MarginAccount = string.Empty;
                    MarginBalance = string.Empty;
                    Frozen = null;
                    RiskExposure = string.Empty;
                    CapitalTradingQuota = string.Empty;
                    QualifiedPledge = null;
                });
            }
        }
        /// <summary>
        /// 币种对改变
        /// </summary>
        protected virtual void CurrencyPairChange()
        {
            // Reloads the account lists and then the maximum settlement date for the new pair; an
            // empty pair does nothing.
            if (CurrencyPair != string.Empty)
            {
                ReBulidCurrencyAccountList();
                CreateMaxSetlDt();
            }
        }
        /// <summary>
        /// 汇率分水岭
        /// </summary>
        protected virtual void UnitTypeChange()
        {
            // Refreshes the mode description, sets the deadline code to "39" and reloads the
            // deadline list with no order type.
            RaisePropertyChanged("UnitTypeDesc");
            DstlTxnDdlnCd = "39";
            ReloadDstlTxnDdlnCdListByPdOrdTpCd(string.Empty);
        }
        /// <summary>
        /// 下单类型改变
        /// </summary>
        private void PdOrdTpCdChange()
        {
            // "05" enables only the entrust price and clears the stop-loss price. "06" enables
            // only the stop-loss price and clears the stop-earnings price. "02" enables both, and
            // other codes leave the enables as they are.
            if (PdOrdTpCd == "05")
            {
                StopLossPice = null;
                EntrstPrcIsEnabled = true;
                EntrstPrcRedStarVisibility = Visibility.Visible;
                StplsEntrstPrcIsEnabled = false;
                StplsEntrstPrcRedStarVisibility = Visibility.Hidden;
                DstlTxnDdlnCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
            }
            else if (PdOrdTpCd == "06")
            {
                StopEarningsPice = null;
                EntrstPrcIsEnabled = false;
                EntrstPrcRedStarVisibility = Visibility.Hidden;
                StplsEntrstPrcIsEnabled = true;
                StplsEntrstPrcRedStarVisibility = Visibility.Visible;
            }
            else if (PdOrdTpCd == "02")
            {
                EntrstPrcIsEnabled = true;
                EntrstPrcRedStarVisibility = Visibility.Visible;
                StplsEntrstPrcIsEnabled = true;
                StplsEntrstPrcRedStarVisibility = Visibility.Visible;
            }
            // Runs last, so the full list set above for "05" is replaced by whatever
            // ReloadDstlTxnDdlnCdListByPdOrdTpCd chooses for the current UnitType.
            ReloadDstlTxnDdlnCdListByPdOrdTpCd(PdOrdTpCd);
        }
        private void MoneyToChange1()
        {
            // Keeps only one amount: once both are filled, the other side is cleared, matching
            // OnRiskExposureCmd and AddAuthorzerData, which use a single amount.
            if (!string.IsNullOrEmpty(AccountBalance1) && !string.IsNullOrEmpty(AccountBalance2))
            {
                SafeLoadOperation(() =>
                {
                    AccountBalance2 = string.Empty;
                });
            }
        }
        private void MoneyToChange2()
        {
            if (!string.IsNullOrEmpty(AccountBalance1) && !string.IsNullOrEmpty(AccountBalance2))
            {
                SafeLoadOperation(() =>
                {
                    AccountBalance1 = string.Empty;
                });
            }
        }
        /// <summary>
        /// 改变截止时间
        /// </summary>
        protected virtual void DstlTxnDdlnCdChange()
        {
            SetRishIsView();
            // Every code except "99" looks up the pair's settlement day for that deadline. It
            // writes the backing field directly, so the SetlDt setter's back-end check, and the
            // reset that check can trigger, do not run.
            if (DstlTxnDdlnCd != "99" && CurrencyPair != null)//不是不限的情况下 根据交割时间改变交割日期
            {
                try
                {
                    RequestA0551PW02 request = new RequestA0551PW02();
                    request.CcyPairEngShtNm = CurrencyPair;
                    request.FxSwapStdDdlnCd = DstlTxnDdlnCd;
                    request.TxnDt = FnMkTnDt;
                    var response = quicklockservice.QuerySettlementDay(request);
                    if (response != null && !string.IsNullOrEmpty(response.SDDt))
                    {
                        DateTime dt = DateTime.MinValue;
                        if (DateTime.TryParseExact(response.SDDt, "yyyyMMdd", ifp, System.Globalization.DateTimeStyles.None, out dt))
                        {
                            SafeLoadOperation(() =>
                            {
                                setlDt = dt;
                                RaisePropertyChanged("SetlDt");
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is passed to ExManager, and the date is left unchanged.
                    ExManager.ProcessException(ex, "A0551PW02", false);
                }
            }
            // Deadline "99" clears the settlement date.
            if (DstlTxnDdlnCd == "99")
            {
                setlDt = null;
                RaisePropertyChanged(() => SetlDt);
            }
        }
        /// <summary>
        /// 改变买卖方向
        /// </summary>
        protected virtual void FnMkTnDrcCdChange()
        {
        }
        /// <summary>
        /// 合格质押品改变
        /// </summary>
        protected virtual void QualifiedPledgeChange()
        {
            if (QualifiedPledge == "0")//选择否的时候 质押券类型[保证金]可用
            {
                CapitalTradingQuota = string.Empty;
                Bondenabled = true;
            }
            else
            {
                // Any other non-empty value loads the quota (only "1" actually queries) and clears
                // the margin inputs, which are then disabled.
                LoadCapitalTradingQuota();
                Bondenabled = false;
                MarginAccount = string.Empty;
                MarginBalance = string.Empty;
                Frozen = null;
            }
        }
        /// <summary>
        /// 风险提示改变
        /// </summary>
        protected virtual void InsufficientBalanceChange()
        {
        }
        /// <summary>
        /// 当时间小单位为日时，成交截止时间不限，则为“成交日”
        /// </summary>
        /// <param name="pdOrdTpCd"></param>
        private void ReloadDstlTxnDdlnCdListByPdOrdTpCd(string pdOrdTpCd)
        {
            // Example: UnitType "01" or "06" always gets the full list. Other modes get entries
            // "39" and "00" for order type "05", only "39" for any other non-empty order type, and
            // keep the current list when the order type is empty.
            if (UnitType == "01" || UnitType == "06")
            {
                DstlTxnDdlnCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
            }
            else
            {
                if (pdOrdTpCd != string.Empty)//指定下单类型下的截止时间
                {
                    if (pdOrdTpCd == "05")
                    {
                        DstlTxnDdlnCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd).Where(a => a.ParVal == "39" || a.ParVal == "00").ToList());
                    }
                    else
                    {
                        DstlTxnDdlnCdList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd).Where(a => a.ParVal == "39").ToList());
                    }
                }
            }
        }
        #endregion
        public void ClearPage()
        {
            // Resets the form one field at a time through the properties, so each assignment runs
            // its own setter rules and notifications. Lists are cleared in place, and fresh empty
            // AccGroup objects replace the selected groups.
            MaxSetlDt = DateTime.MinValue;
            Bondenabled = false;
            Deadlineenabled = false;
            EntrstPrcIsEnabled = false;
            StplsEntrstPrcIsEnabled = false;
            EntrstPrcRedStarVisibility = Visibility.Hidden;
            StplsEntrstPrcRedStarVisibility = Visibility.Hidden;
            FnMkTnDrcCd = "01";
            CurrencyPair = null;
            PdOrdTpCd = null;
            StopEarningsPice = null;
            StopLossPice = null;
            CurrencyAccountFstList.Clear();
            AccGroup1 = new AccGroup();
            CurrencyAccount1 = null;
            CurrencyBalance1 = null;
            CurrencyBalance2 = null;
            CurrencyAccountSndList.Clear();
            AccGroup2 = new AccGroup();
            CurrencyAccount2 = null;
            AccountBalance1 = null;
            AccountBalance2 = null;
            SingleQuota = null;
            CutoffTime = null;
            SetlDt = null;
            DstlTxnDdlnCd = null;
            InsufficientBalance = null;
            RiskExposure = null;
            RiskExposureCcycd = null;
            QualifiedPledge = null;
            MarginAccountList.Clear();
            AccGroupMargin = new AccGroup();
            MarginAccount = null;
            Frozen = null;
            MarginBalance = null;
            IntentionalPrice = null;
        }


        /// <summary>
        /// 获取本金存入账户的值
        /// </summary>
        /// <returns></returns>
        public string GetAccountBalance1()
        {
            // Reads the backing field and round-trips it through double. Example: "1234.50" gives
            // "1234.5", and empty gives empty.
            string result = string.Empty;
            if (!string.IsNullOrEmpty(accountBalance1))
            {
                result = Convert.ToDouble(accountBalance1).ToString();
            }
            return result;
        }
        /// <summary>
        /// 获取本金取出账户的值
        /// </summary>
        /// <returns></returns>
        public string GetAccountBalance2()
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(accountBalance2))
            {
                result = Convert.ToDouble(accountBalance2).ToString();
            }
            return result;
        }
        /// <summary>
        /// 获取冻结金额
        /// </summary>
        /// <param name="IsCeiling"></param>
        /// <returns></returns>
        public string GetFrozen(bool IsCeiling = false)
        {
            // Example: Frozen 12.3 gives "12.3", or "13" with IsCeiling.
            string result = string.Empty;
            if (Frozen != null)
            {
                double value = Convert.ToDouble(frozen);
                if (IsCeiling)
                {
                    value = Math.Ceiling(value);
                }
                result = value.ToString();
            }
            return result;
        }
        /// <summary>
        /// 获取风险敞口
        /// </summary>
        /// <returns></returns>
        public string GetRiskExposure(bool IsCeiling = false)
        {
            string result = string.Empty;
            // Reads the backing field. Example: "12.30" gives "12.3", or "13" with IsCeiling.
            if (!string.IsNullOrEmpty(riskExposure))
            {
                double value = Convert.ToDouble(riskExposure);
                if (IsCeiling)
                {
                    value = Math.Ceiling(value);
                }
                result = value.ToString();
            }
            return result;
        }
        /// <summary>
        /// 获取保证金余额
        /// </summary>
        /// <returns></returns>
        public string GetMarginBalance()
        {
            string result = string.Empty;
            // Checks the formatted property for emptiness but converts the raw backing text.
            if (!string.IsNullOrEmpty(MarginBalance))
            {
                result = Convert.ToDouble(marginBalance).ToString();
            }
            return result;
        }
        #endregion
        #region 授权


        /// <summary>
        /// 获取默认授权人信息
        /// </summary>
        /// <returns></returns>
        protected string AddAuthorzerData()
        {
            // Returns "1001" when the back end does not set SndMsgRpInd to "1" or when the call
            // fails, and an empty string when the pair cannot be found. Example: a reply with "1"
            // and role "1003" plus an operator list turns on authorizer selection and returns
            // "1003".
            string result = "1001";
            AuthorizaDataSource = null;
            AuthorizaEnabled = false;
            RequestA0551R419 request = new RequestA0551R419();
            request.CstID = CstID;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            string ccycd = "";
            string trnsamt = "";
            if (CurrencyPairList == null || CurrencyPairList.Count == 0)
            {
                return "";
            }
            var model = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).ToList();
            if (model == null || model.Count == 0)
            {
                return "";
            }
            var item = model.First();
            // The amount and its currency follow the side that has an amount: the pair's commodity
            // currency for amount 1, and its value currency for amount 2.
            if (!string.IsNullOrEmpty(AccountBalance1))
            {
                ccycd = item.CmdtyCcyCd;
                trnsamt = GetAccountBalance1();
            }
            else if (AccountBalance2 != null)
            {
                ccycd = item.ValCcyCd;
                trnsamt = GetAccountBalance2();
            }
            request.VldInd = "0";
            request.NmlPnpCcyCd = ccycd;
            request.BOPNmlPnAmt = trnsamt;
            request.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            request.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            string busnCode = string.Empty;
            // The business code depends on PageType; any other page type sends an empty code.
            if (PageType == 1)
            {
                busnCode = "20011002";
            }
            else if (PageType == 2)
            {
                busnCode = "20011001";
            }
            request.FnMkTnTpCd = busnCode;
            request.WFEXTRPID = "1001";
            try
            {
                var response = service.LoadA0551R419(request);

                if (response.SndMsgRpInd == "1")
                {
                    if (response.OprList != null && response.OprRlID == "1003")
                    {
                        AuthorizaDataSource = new ObservableCollection<OprItem>(response.OprList);
                        AuthorizaEnabled = true;
                    }
                    result = response.OprRlID;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551R419", new ExceptonMessageWindow());
            }
            return result;
        }
        /// <summary>
        /// 根据授权标志获取提示内容
        /// </summary>
        /// <param name="SubmissionInfo"></param>
        /// <returns></returns>
        protected string GetContent(string SubmissionInfo, string RltvARID, string UnitType, string FxTnARID)
        {
            // Turns the role code from AddAuthorzerData into the user message. For "1001" the text
            // depends on the UnitType argument, and mode "01" with a contract id opens
            // PriceConfirmWindow modally, returning a message only when the dialog does not end
            // with true. Unknown codes return an empty string.
            var message = "";
            switch (SubmissionInfo)
            {
                case "1001":
                    switch (UnitType)
                    {
                        case "01":
                            if (RltvARID != string.Empty)
                            {
                                PriceConfirmWindow priceconfirwindow = new PriceConfirmWindow();
                                PriceConfirmViewModel priceConfirmViewModel = new PriceConfirmViewModel(RltvARID,FxTnARID);
                                priceconfirwindow.DataContext = priceConfirmViewModel;
                                if (priceconfirwindow.ShowDialog() != true)
                                {
                                    message = "询价取消！请在询价列表进行询价操作";
                                }
                            }
                            else {
                                ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                                message = "";
                            }
                            break;
                        case "06":
                            message = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                            break;
                        case "10":
                            message = "尊敬的客户，您的订单单据已提交银行处理！";
                            break;
                        default:
                            break;
                    }
                    break;
                case "1002":
                    message = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成复核，请尽快通知复核员进行复核";
                    break;
                case "1003":
                    message = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                    break;
                default:
                    break;
            }
            return message;
        }
        /// <summary>
        /// 处理市场价格MsgHandler报文数据
        /// </summary>
        public void MgMsgData(string priceSell, string priceBuy)
        {
            // Acts only in UnitType "10". A price that does not parse leaves the previous value in
            // place.
            if (UnitType == "10")
            {
                double p1 = double.MinValue;
                if (double.TryParse(priceBuy, out p1))
                {
                    BuyPrice = p1;
                }
                p1 = double.MinValue;
                if (double.TryParse(priceSell, out p1))
                {
                    SellPrice = p1;
                }
            }
        }
        /// <summary>
        ///  获取货币买卖方向
        /// </summary>
        /// <returns></returns>
        private string GetCurrencyFx()
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(CurrencyPair))//CdmtyCurrCd商品货币代码,ValtCurrCd估值货币代码
            {
                // Examples: "USD/CNY" has CNY at index 4, so direction "01" becomes "02" and "02"
                // becomes "01". "CNY/USD" keeps FnMkTnDrcCd. A pair without CNY, or any other
                // direction code with CNY second, gives an empty string.
                int frontpare = CurrencyPair.Trim().IndexOf("CNY");
                if (frontpare > 0)//货币在后面的话
                {
                    if (FnMkTnDrcCd == "01")//强行互换
                    {
                        result = "02";
                    }
                    else if (FnMkTnDrcCd == "02")
                    {
                        result = "01";
                    }
                }
                else if (frontpare == 0)
                {
                    result = FnMkTnDrcCd;
                }
            }
            return result;
        }
        /// <summary>
        /// 止盈价格检查
        /// </summary>
        /// <returns></returns>
        private bool CheckStopEarningPrice()
        {
            bool result = true;
            // Null and non-positive prices pass. Trading type "00000999" uses FnMkTnDrcCd
            // directly, and other types use GetCurrencyFx. Example: when buying ("01") with
            // BuyPrice 7.10, a stop-earnings price of 7.20 fails; when selling with SellPrice
            // 7.10, 7.00 fails. A missing market price passes.
            if (StopEarningsPice > 0 && StopEarningsPice != null)
            {
                string fx = string.Empty;
                if (FnMkTnTpCd == "00000999")
                {
                    fx = FnMkTnDrcCd;
                }
                else
                {
                    fx = GetCurrencyFx();
                }
                if (fx == "01")//客户买 止盈价 > 当前买
                {
                    if (StopEarningsPice > BuyPrice && StopEarningsPice != null && BuyPrice != null)
                    {
                        result = false;
                        return result;
                    }
                }
                if (fx == "02")//客户卖  止盈价 < 当前卖
                {
                    if (StopEarningsPice < SellPrice && StopEarningsPice != null && SellPrice != null)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 止损价格检查
        /// </summary>
        /// <returns></returns>
        private bool CheckStopLostPrice()
        {
            bool result = true;
            // Mirrors the stop-earnings check in the opposite direction. Example: when buying with
            // BuyPrice 7.10, a stop loss of 7.00 fails; when selling with SellPrice 7.10, 7.20
            // fails.
            if (StopLossPice > 0 && StopLossPice != null)
            {
                string fx = string.Empty;
                if (FnMkTnTpCd == "00000999")
                {
                    fx = FnMkTnDrcCd;
                }
                else
                {
                    fx = GetCurrencyFx();
                }
                if (fx == "01")//客户买 止损价 <  当前买
                {
                    if (StopLossPice < BuyPrice && StopLossPice != null && BuyPrice != null)
                    {
                        result = false;
                        return result;
                    }
                }
                if (fx == "02")//客户卖  止损价 > 当前卖
                {
                    if (StopLossPice > SellPrice && StopLossPice != null && SellPrice != null)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        #endregion

        #region  即期询价参数
        /// <summary>
        /// Raised only through BaseQuickTradeSubmissonEvnet.
        /// </summary>
        public event QuickTradeSubmissonDelegate QuickTradeSubmissonEvnet;
        public delegate void QuickTradeSubmissonDelegate();
        /// <summary>
        /// Keeps the reference id from the quick-trade reply that OnQuickSkiPara last applied.
        /// </summary>
        public string QuickLockPriceShrctTnArID = string.Empty;

        /// <summary>
        /// Cleared by OnQuickSkiPara, which marks that the form was filled from a quick-trade
        /// reply.
        /// </summary>
        private bool notQuickSkip = true;
        public bool NotQuickSkip { get => notQuickSkip; set => Set(() => NotQuickSkip, ref notQuickSkip, value); }

        /// <summary>
        /// 从即期询价过来的跳转参数
        /// </summary>
        /// <param name="response497"></param>
        public void OnQuickSkiPara(ResponseA0551E497 response497)
        {
            // Fills the form from a quick-trade reply. The pair is set first, so the amount
            // setters can find its decimal places in CurrencyPairList.
            NotQuickSkip = false;
            QuickLockPriceShrctTnArID = response497.ShrctTnArID;
            CurrencyPair = response497.CcyPairEngShtNm;
            FnMkTnDrcCd = response497.FnMktBsnTpCd;//和记录上记录的也不一样
            if (PageType == 1)
            {
                FnMkTnDrcCd = response497.FnMkTnDrcCd;//和记录上记录的也不一样
            }
            DstlTxnDdlnCd = response497.DstlTxnDdlnCd;
            SetlDt = DataConvert.ToNullableDateTime(response497.DstlDlvDt, "yyyyMMdd");
            string valueccycd = response497.TnCcyCd;
            if (!string.IsNullOrEmpty(response497.TnCcyCd))
            {
                valueccycd = PairCache.Instance.GetCcycdInfoCcyEnDesc(response497.TnCcyCd,false);
            }
            // Splits the pair to see which side the transaction currency is on. valueccycd holds
            // PairCache's English code when TnCcyCd is set.
            string[] ccps = CurrencyPair.Split(new char[] { '/' });
            // While this is false, AccountBalance1 does not raise CurrencyPairChangeEvent during
            // the assignment below. AccountBalance2 has no such gate.
            NotSkipBlance = false;
            if (PageType == 1)
            {
                if (valueccycd.Equals(ccps[0]))
                {
                    AccountBalance1 = response497.FrCltFxTnCcy2DstlAmt;
                }
                else
                {
                    AccountBalance2 = response497.FrCltFxTnCcy2DstlAmt;
                }
            }
            else if (PageType == 2)
            {
                // Example on PageType 2 with "USD/CNY": a currency of "USD" puts the
                // first-currency amount into AccountBalance1, and "CNY" puts the second-currency
                // amount into AccountBalance2. On PageType 1 the second-currency amount always
                // goes to the side that matches the currency.
                if (valueccycd.Equals(ccps[0]))
                {
                    if (valueccycd == "CNY")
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
                    if (valueccycd == "CNY")
                    {
                        AccountBalance2 = response497.FrCltFxTnCcy2DstlAmt;
                    }
                    else
                    {
                        AccountBalance1 = response497.FrCltFxTnCcy2DstlAmt;
                    }
                }
            }
            NotSkipBlance = true;
            IntentionalPrice = DataConvert.Object2Double(response497.FrCltFxTnCstDstlPrc);
        }
        public void BaseQuickTradeSubmissonEvnet()
        {
            QuickTradeSubmissonEvnet?.Invoke();
        }
        #endregion

        #region 校验规则
        /// <summary>
        /// 授权集合
        /// </summary>
        private readonly string SubAuthorizer = "SubAuthorizer";
        /// <summary>
        /// 价格校验集合
        /// </summary>
        public readonly string PriceValidationRule = "PriceValidationRule";
        /// <summary>
        /// 设置校验规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Four rule sets are defined. newRiskRuleSet requires exposure and pledge unless the
            // deadline code is "39", plus a margin account and frozen amount when QualifiedPledge
            // is "0". SubAuthorizer requires an authorizer while selection is enabled.
            // PriceValidationRule and the default set carry the same stop-price rules, which apply
            // only for UnitType "10".
            base.SetValidtionRule();
            RuleSet(newRiskRuleSet, () =>
            {
                RuleFor(() => RiskExposure).When(() => DstlTxnDdlnCd != "39" && string.IsNullOrWhiteSpace(RiskExposure)).WithMessge("敞口金额不能为空");
                RuleFor(() => QualifiedPledge).When(() => DstlTxnDdlnCd != "39" && string.IsNullOrWhiteSpace(QualifiedPledge)).WithMessge("合格质押品不能为空");
                RuleFor(() => MarginAccount).When(() => DstlTxnDdlnCd != "39" && QualifiedPledge == "0" && string.IsNullOrWhiteSpace(MarginAccount)).WithMessge("保证金账号不能为空");
                RuleFor(() => Frozen).When(() => DstlTxnDdlnCd != "39" && QualifiedPledge == "0" && Frozen == null).WithMessge("冻结资金不能为空");
            });
            RuleSet(SubAuthorizer, () =>
            {
                RuleFor(() => Authorizer).When(() => AuthorizaEnabled && Authorizer == null).WithMessge("下一授权人不能为空");
            });
            RuleSet(PriceValidationRule, () =>
            {
                RuleFor(() => StopEarningsPice).When(() => UnitType == "10" && !CheckStopEarningPrice()).WithMessge("止盈价格不符合实时牌价");
                RuleFor(() => StopLossPice).When(() => UnitType == "10" && !CheckStopLostPrice()).WithMessge("止损价格不符合实时牌价");
            });
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => StopEarningsPice).When(() => UnitType == "10" && !CheckStopEarningPrice()).WithMessge("止盈价格不符合实时牌价");
                RuleFor(() => StopLossPice).When(() => UnitType == "10" && !CheckStopLostPrice()).WithMessge("止损价格不符合实时牌价");
            });
        }

        #endregion
    }
}
