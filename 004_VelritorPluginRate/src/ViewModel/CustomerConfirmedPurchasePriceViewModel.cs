/*
 * Drives a window in which a customer reviews a quoted interest-rate deal and then confirms it,
 * rejects it, bargains over it, or starts a fresh instruction once the quote has expired. The
 * constructor reads the cached group info to decide whether the user is on the peer path.
 * ViewLoaded then loads the quote through an A0551R408 request or an A0541K636 request, copies it
 * into bindable properties and starts a one-second countdown toward the confirmation deadline.
 * That countdown and a separate five-second reading timer switch which buttons are enabled. The
 * K636 response and the approval form ID kept from the load are reused when the peer user submits
 * a bargain as an A0541K635 request, or confirms or cancels the deal.
 */
namespace Velritor.Plugin.Rate.ViewModel
{
    using Velritor.Frame.CommonControl;
    using Velritor.Plugin.Rate.Bll.Business;
    using Velritor.Plugin.Rate.Bll.Service;
    using Velritor.Plugin.Rate.Model;
    using Velritor.Plugin.Rate.View;
    using Allemex.Common.UIFrame.TabPanel;
    using Allemex.Common.UIFrame.View;
    using System;
    using Allemex.Core.Extension;
    using Allemex.Core.Global;
    using Allemex.Common.UIFrame.Flow;
    using System.Linq;
    using Allemex.Common.Cache;
    using Allemex.Communication.VO.P8.A0541ET04;
    using Allemex.Core.Ex;
    using System.Timers;
    using GalaSoft.MvvmLight.Threading;
    using System.Windows.Input;
    using GalaSoft.MvvmLight.Command;
    using Allemex.Core.Logger;
    using Allemex.Common.Env;
    using System.Windows;
    using Allemex.Communication.VO.P1.P1030C005;
    using System.Collections.ObjectModel;
    using Allemex.Communication.VO.P8.A0541K635;
    using Allemex.Communication.VO.P8.A0541K636;
    using System.Text.RegularExpressions;
    using Allemex.Communication.VO.P8.A0541K643;
    using Allemex.Communication.VO.P8.A0551R408;
    using Allemex.Common.Utils;
    using Allemex.Common.StaticData;

    /// <summary>
    ///     客户确认成交价
    /// </summary>
    public class CustomerConfirmedPurchasePriceViewModel : BaseViewModel
    {
        /// <summary>
        /// 参数处理工具
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// Filled in ViewLoaded by whichever service call matches the peer flag. ShowRemainingTime
        /// and TimerReflash read its TransactionPurpose to decide whether re-delegation is offered.
        /// </summary>
        private Model.CustomerConfirmedPurchasePriceModel ccpModel;
        /// <summary>
        /// The concrete window passed to the constructor. ViewLoaded gives it the risk warning
        /// model and asks it to render the warning text.
        /// </summary>
        private CustomerConfirmedPurchasePriceWindow CustomerConfirmeWindow;
        /// <summary>
        /// Ticks once per second to drive the confirmation countdown. The constructor attaches its
        /// handler, but only ShowRemainingTime starts it, and only when the deadline is still
        /// ahead. TimerReflash stops it when the count reaches zero.
        /// </summary>
        private Timer timer = new Timer(1000);
        /// <summary>
        /// Used by SubmitAction to send the peer bargain request. The other server calls go through
        /// customerConfirmedPurchasePriceBiz or rateTradeBiz.
        /// </summary>
        private ICustomerConfirmedPurchasePriceBllService customerConfirmedPurchasePriceBllService = new CustomerConfirmedPurchasePriceBllService();
        private const string WFEXTRPID = "1001";
        private const int TOTALLENGTH = 210;
        /// <summary>
        /// Approval form ID taken from the first IntrtEntrstInf entry of the K636 response. Only
        /// the peer branch of ViewLoaded fills it, so on the other path it is still empty when
        /// passed to confirm, cancel and the K643 request.
        /// </summary>
        private string aprvFormID = string.Empty;
        /// <summary>
        /// Deadline text from the loaded model. ConvertDateTime parses it, and ShowRemainingTime
        /// subtracts the current business time from it.
        /// </summary>
        private string customerConfirPriceOverTime = string.Empty;
        /// <summary>
        /// Seconds left before the deadline. ShowRemainingTime computes it, and each TimerReflash
        /// call lowers it by one.
        /// </summary>
        private int RemainingSeconds;
        /// <summary>
        /// Drives the five-second countdown that keeps the risk warning checkbox disabled after the
        /// screen loads.
        /// </summary>
        private Timer TipTimer = new Timer(1000);
        private CustomerConfirmedPurchasePriceBiz customerConfirmedPurchasePriceBiz;
        /// <summary>
        /// Looked up from CostCurrency in ViewLoaded. Its reserved decimal places shape both the
        /// amount pattern in LFValidateAmt and the display format in PropertyChangedEx. When it is
        /// null, LFValidateAmt assumes two places and PropertyChangedEx skips reformatting.
        /// </summary>
        private CurrencyInfoModel curCurrencyInfo;
        private RateTradeBiz rateTradeBiz;
        /// <summary>
        /// K636 response kept from the peer load. SubmitAction maps it into the K635 request, so
        /// fields not edited on this screen are sent back as they arrived.
        /// </summary>
        private ResponseA0541K636 response;
        private string originalAmount = string.Empty;
        /// <summary>
        /// Name of the rule set SubmitAction checks before building a request.
        /// </summary>
        private readonly string submitRule = "submitRule";
        /// <summary>
        /// Name of the rule set PropertyChangedEx checks on every expense edit.
        /// </summary>
        private readonly string ValidationAmtRule = "ValidationAmtRule";
        /// <summary>
        /// The literal RsrvSnBit is a placeholder that LFValidateAmt replaces with the currency's
        /// reserved decimal count. With 2 it allows up to 13 integer digits and one or two
        /// decimals. The integer part may be empty, so ".5" also matches.
        /// </summary>
        private string AmtRegex = @"^\d{0,13}(\.\d{1,RsrvSnBit})?$";
        /// <summary>
        /// Integer-only pattern that LFValidateAmt uses when the currency allows no decimals. It
        /// accepts up to 13 digits, and it also matches an empty string.
        /// </summary>
        private string AmtBit0Regex = @"^\d{0,13}$";

        /// <summary>
        /// 去详细界面
        /// </summary>
        ICommand detailsCommand;

        /// <summary>
        /// 去详细界面
        /// </summary>
        public ICommand DetailsCommand
        {
            // Each command is created on first access and then cached, so the view always binds to
            // the same RelayCommand instance.
            get { return detailsCommand ?? (detailsCommand = new RelayCommand(ToDetailsAction)); }
        }

        /// <summary>
        /// 议价
        /// </summary>
        ICommand bargainCommond;

        /// <summary>
        /// 议价
        /// </summary>
        public ICommand BargainCommond
        {
            // Switches the peer user into bargaining mode through BargainAction.
            get { return bargainCommond ?? (bargainCommond = new RelayCommand(BargainAction)); }
        }

        /// <summary>
        /// 确认成交
        /// </summary>
        ICommand concludeTransactionCommond;

        /// <summary>
        /// 确认成交
        /// </summary>
        public ICommand ConcludeTransactionCommond
        {
            // Runs ConfirmTransaction, which is enabled only while the countdown allows it.
            get { return concludeTransactionCommond ?? (concludeTransactionCommond = new RelayCommand(ConfirmTransaction)); }
        }

        /// <summary>
        /// 确认不成交
        /// </summary>
        ICommand cancelTransactionCommond;

        /// <summary>
        /// 确认不成交
        /// </summary>
        public ICommand CancelTransactionCommond
        {
            // Runs CancelTransAction, which has the same enabling rules as confirm.
            get { return cancelTransactionCommond ?? (cancelTransactionCommond = new RelayCommand(CancelTransAction)); }
        }

        /// <summary>
        /// 提交
        /// </summary>
        ICommand submitCommond;

        /// <summary>
        /// 提交
        /// </summary>
        public ICommand SubmitCommond
        {
            // Runs SubmitAction, which sends the edited bargain for the peer path.
            get { return submitCommond ?? (submitCommond = new RelayCommand(SubmitAction)); }
        }
        /// <summary>
        /// 取消
        /// </summary>
        ICommand cancelCommond;

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommond
        {
            // Closes the window without sending anything.
            get { return cancelCommond ?? (cancelCommond = new RelayCommand(CancalAction)); }
        }

        /// <summary>
        /// 重新发起委托
        /// </summary>
        ICommand reDelegationCommond;

        /// <summary>
        /// 重新发起委托
        /// </summary>
        public ICommand ReDelegationCommond
        {
            // Runs ReDelegationAction, which is meant for the expired state where IsEnableAgain is
            // raised.
            get { return reDelegationCommond ?? (reDelegationCommond = new RelayCommand(ReDelegationAction)); }
        }

        /// <summary>
        /// 企业客户确认有效期自定义
        /// </summary>
        private int customerPrcCfmVldPcsgDrtn;

        /// <summary>
        /// 企业客户确认有效期自定义
        /// </summary>
        public int CustomerPrcCfmVldPcsgDrtn
        {
            // Seeded from the loaded model's validity duration. ViewLoaded writes the backing
            // field directly, bypassing Set. Timer_Elapsed stops counting down while this value is
            // zero or less.
            get { return customerPrcCfmVldPcsgDrtn; }
            set
            {
                Set(() => CustomerPrcCfmVldPcsgDrtn, ref customerPrcCfmVldPcsgDrtn, value);
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        private string countDownRemainingTime;

        /// <summary>
        /// 倒计时
        /// </summary>
        public string CountDownRemainingTime
        {
            // Shows the remaining time as text built by DateTimeFormating. It reads "00:00:00"
            // once the deadline has passed or the business time is unavailable.
            get { return countDownRemainingTime; }
            set
            {
                Set(() => CountDownRemainingTime, ref countDownRemainingTime, value);
            }
        }

        /// <summary>
        /// 总秒数
        /// </summary>
        private int totalSeconds;
        /// <summary>
        /// 总秒数
        /// </summary>
        public int TotalSeconds
        {
            // Holds the same duration as the validity field. PassedSeconds is measured against it
            // and equals it when the countdown ends.
            get { return totalSeconds; }
            set
            {
                Set(() => TotalSeconds, ref totalSeconds, value);
            }
        }

        /// <summary>
        /// 已过去时间
        /// </summary>
        private int passedSeconds;
        /// <summary>
        /// 已过去时间
        /// </summary>
        public int PassedSeconds
        {
            // TimerReflash sets it to TotalSeconds minus RemainingSeconds, so 60 total with 29
            // remaining gives 31. It equals TotalSeconds once time runs out.
            get { return passedSeconds; }
            set
            {
                Set(() => PassedSeconds, ref passedSeconds, value);
            }
        }

        /// <summary>
        /// 费用承担方向
        /// </summary>
        private string costDrcDisplay;
        /// <summary>
        /// 费用承担方向
        /// </summary>
        public string CostDrcDisplay
        {
            get { return costDrcDisplay; }
            set
            {
                Set(() => CostDrcDisplay, ref costDrcDisplay, value);
            }
        }

        /// <summary>
        /// 是否显示风险警示函
        /// </summary>
        private bool isShowRiskWarning;

        /// <summary>
        /// 是否显示风险警示函
        /// </summary>
        public bool IsShowRiskWarning
        {
            // True only on the non-peer path, and only when the window received a risk warning
            // model.
            get { return isShowRiskWarning; }
            set
            {
                Set(() => IsShowRiskWarning, ref isShowRiskWarning, value);
            }
        }

        /// <summary>
        /// 是否允许阅读风险警示函
        /// </summary>
        private bool isEnableCheckRiskWarning;

        /// <summary>
        ///  是否允许阅读风险警示函
        /// </summary>
        public bool IsEnableCheckRiskWarning
        {
            // Stays false on the peer path. On the other path ShowRemainingTime sets it true while
            // time remains, ViewLoaded turns it off again at once, and TipTimer_Elapsed re-enables
            // it after five ticks.
            get { return isEnableCheckRiskWarning; }
            set
            {
                Set(() => IsEnableCheckRiskWarning, ref isEnableCheckRiskWarning, value);
            }
        }

        /// <summary>
        /// 确认按钮显示
        /// </summary>
        private bool isTradeConfirm;
        /// <summary>
        /// 确认按钮显示
        /// </summary>
        public bool IsTradeConfirm
        {
            // Starts true in the constructor. BargainAction sets it false on the peer path so the
            // bargaining controls replace the confirm buttons.
            get { return isTradeConfirm; }
            set
            {
                Set(() => IsTradeConfirm, ref isTradeConfirm, value);
            }
        }

        /// <summary>
        /// 固定利率
        /// </summary>
        private bool isEditFixedRate;
        /// <summary>
        /// 固定利率
        /// </summary>
        public bool IsEditFixedRate
        {
            // BargainAction clears this flag and the two below it, then raises at most one of them
            // according to CustomerInquityMethod.
            get { return isEditFixedRate; }
            set
            {
                Set(() => IsEditFixedRate, ref isEditFixedRate, value);
            }
        }

        /// <summary>
        /// 资产管理费
        /// </summary>
        private bool isEditAcMns;
        /// <summary>
        ///  资产管理费
        /// </summary>
        public bool IsEditAcMns
        {
            get { return isEditAcMns; }
            set
            {
                Set(() => IsEditAcMns, ref isEditAcMns, value);
            }
        }

        /// <summary>
        /// 无界浮动利差
        /// </summary>
        private bool isEditEpns;
        /// <summary>
        /// 无界浮动利差
        /// </summary>
        public bool IsEditEpns
        {
            get { return isEditEpns; }
            set
            {
                Set(() => IsEditEpns, ref isEditEpns, value);
            }
        }

        /// <summary>
        /// 日期延迟天数
        /// </summary>
        private bool isEditDlayDys;
        /// <summary>
        /// 日期延迟天数
        /// </summary>
        public bool IsEditDlayDys
        {
            get { return isEditDlayDys; }
            set
            {
                Set(() => IsEditDlayDys, ref isEditDlayDys, value);
            }
        }

        /// <summary>
        /// 交割日期
        /// </summary>
        private bool isShowDeliveryDate;
        /// <summary>
        /// 交割日期
        /// </summary>
        public bool IsShowDeliveryDate
        {
            get { return isShowDeliveryDate; }
            set
            {
                Set(() => IsShowDeliveryDate, ref isShowDeliveryDate, value);
            }
        }

        /// <summary>
        /// 重新发起询价
        /// </summary>
        private bool isEnableAgain;
        /// <summary>
        /// 重新发起询价
        /// </summary>
        public bool IsEnableAgain
        {
            // Raised only after the deadline has passed, and only when the model's
            // TransactionPurpose is "29".
            get { return isEnableAgain; }
            set
            {
                Set(() => IsEnableAgain, ref isEnableAgain, value);
            }
        }

        /// <summary>
        /// 确认成交，确认不成交
        /// </summary>
        private bool isEnableTransaction;

        /// <summary>
        /// 确认成交
        /// </summary>
        public bool IsEnableTransaction
        {
            // During the countdown it is enabled only on the peer path. On the other path
            // ShowRemainingTime keeps it false.
            get { return isEnableTransaction; }
            set
            {
                Set(() => IsEnableTransaction, ref isEnableTransaction, value);
            }
        }

        /// <summary>
        /// 进度条宽度
        /// </summary>
        private string progressBarWidth;

        /// <summary>
        /// 进度条宽度
        /// </summary>
        public string ProgressBarWidth
        {
            get { return progressBarWidth; }
            set
            {
                Set(() => ProgressBarWidth, ref progressBarWidth, value);
            }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        private string customerId;

        /// <summary>
        /// 用户ID
        /// </summary>
        public string CustomerId
        {
            get { return customerId; }
            set
            {
                Set(() => CustomerId, ref customerId, value);
            }
        }

        /// <summary>
        /// 是否同业交易
        /// </summary>
        private bool isSmBsn;

        /// <summary>
        /// 是否同业交易
        /// </summary>
        public bool IsSmBsn
        {
            // Decided once in the constructor from the first cached group entry. It selects the
            // load request in ViewLoaded, the button rules in the countdown, and the re-delegation
            // builder.
            get { return isSmBsn; }
            set
            {
                Set(() => IsSmBsn, ref isSmBsn, value);
            }
        }

        /// <summary>
        /// 询价方内容标题
        /// </summary>
        private string leftTitle;

        /// <summary>
        /// 询价方内容标题
        /// </summary>
        public string LeftTitle
        {
            get { return leftTitle; }
            set
            {
                Set(() => LeftTitle, ref leftTitle, value);
            }
        }

        /// <summary>
        /// 报价方内容标题
        /// </summary>
        private string rightTitle;

        /// <summary>
        /// 报价方内容标题
        /// </summary>
        public string RightTitle
        {
            get { return rightTitle; }
            set
            {
                Set(() => RightTitle, ref rightTitle, value);
            }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        private string customerName;

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            get { return customerName; }
            set
            {
                Set(() => CustomerName, ref customerName, value);
            }
        }

        /// <summary>
        /// 委托编号
        /// </summary>
        private string entrustmentNo;

        /// <summary>
        /// 委托编号
        /// </summary>
        public string EntrustmentNo
        {
            get { return entrustmentNo; }
            set
            {
                Set(() => EntrustmentNo, ref entrustmentNo, value);
            }
        }

        /// <summary>
        /// 委托详情
        /// </summary>
        private string entrustmentDetails;

        /// <summary>
        /// 委托详情
        /// </summary>
        public string EntrustmentDetails
        {
            get { return entrustmentDetails; }
            set
            {
                Set(() => EntrustmentDetails, ref entrustmentDetails, value);
            }
        }

        /// <summary>
        /// 交易目的
        /// </summary>
        private string transactionPurpose;

        /// <summary>
        /// 交易目的
        /// </summary>
        public string TransactionPurpose
        {
            get { return transactionPurpose; }
            set
            {
                Set(() => TransactionPurpose, ref transactionPurpose, value);
            }
        }

        /// <summary>
        /// 交易目的
        /// </summary>
        private string transactionPurposeDisplay;

        /// <summary>
        /// 交易目的
        /// </summary>
        public string TransactionPurposeDisplay
        {
            get { return transactionPurposeDisplay; }
            set
            {
                Set(() => TransactionPurposeDisplay, ref transactionPurposeDisplay, value);
            }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        private string transactionDate;

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TransactionDate
        {
            get { return transactionDate; }
            set
            {
                Set(() => TransactionDate, ref transactionDate, value);
            }
        }

        /// <summary>
        /// 业务大类
        /// </summary>
        private string businessCategory;

        /// <summary>
        /// 业务大类
        /// </summary>
        public string BusinessCategory
        {
            get { return businessCategory; }
            set
            {
                Set(() => BusinessCategory, ref businessCategory, value);
            }
        }

        /// <summary>
        /// 产品大类
        /// </summary>
        private string productCategory;

        /// <summary>
        /// 产品大类
        /// </summary>
        public string ProductCategory
        {
            get { return productCategory; }
            set
            {
                Set(() => ProductCategory, ref productCategory, value);
            }
        }

        /// <summary>
        /// 产品大类
        /// </summary>
        private string productCategoryDisplay;

        /// <summary>
        /// 产品大类
        /// </summary>
        public string ProductCategoryDisplay
        {
            get { return productCategoryDisplay; }
            set
            {
                Set(() => ProductCategoryDisplay, ref productCategoryDisplay, value);
            }
        }

        /// <summary>
        /// 起息日
        /// </summary>
        private string valueDate;

        /// <summary>
        /// 起息日
        /// </summary>
        public string ValueDate
        {
            get { return valueDate; }
            set
            {
                Set(() => ValueDate, ref valueDate, value);
            }
        }

        /// <summary>
        /// 到期日
        /// </summary>
        private string endtDate;

        /// <summary>
        /// 到期日
        /// </summary>
        public string EndtDate
        {
            get { return endtDate; }
            set
            {
                Set(() => EndtDate, ref endtDate, value);
            }
        }

        /// <summary>
        /// 交易货币
        /// </summary>
        private string currency;

        /// <summary>
        /// 交易货币
        /// </summary>
        public string Currency
        {
            get { return currency; }
            set
            {
                Set(() => Currency, ref currency, value);
            }
        }

        /// <summary>
        /// 交易货币
        /// </summary>
        private string currencyDisplay;

        /// <summary>
        /// 交易货币
        /// </summary>
        public string CurrencyDisplay
        {
            get { return currencyDisplay; }
            set
            {
                Set(() => CurrencyDisplay, ref currencyDisplay, value);
            }
        }

        /// <summary>
        /// 本金
        /// </summary>
        private string initialPrincipal;

        /// <summary>
        /// 本金
        /// </summary>
        public string InitialPrincipal
        {
            get { return initialPrincipal; }
            set
            {
                Set(() => InitialPrincipal, ref initialPrincipal, value);
            }
        }

        /// <summary>
        /// 客户询价方式
        /// </summary>
        private string customerInquityMethod;

        /// <summary>
        /// 客户询价方式
        /// </summary>
        public string CustomerInquityMethod
        {
            get { return customerInquityMethod; }
            set
            {
                Set(() => CustomerInquityMethod, ref customerInquityMethod, value);
            }
        }

        /// <summary>
        /// 客户询价方式
        /// </summary>
        private string customerInquityMethodDisplay;

        /// <summary>
        /// 客户询价方式
        /// </summary>
        public string CustomerInquityMethodDisplay
        {
            get { return customerInquityMethodDisplay; }
            set
            {
                Set(() => CustomerInquityMethodDisplay, ref customerInquityMethodDisplay, value);
            }
        }

        /// <summary>
        /// 利率类型
        /// </summary>
        private string rateType;

        /// <summary>
        /// 利率类型
        /// </summary>
        public string RateType
        {
            get { return rateType; }
            set
            {
                Set(() => RateType, ref rateType, value);
            }
        }

        /// <summary>
        /// 固定利率
        /// </summary>
        private string fixedRate;

        /// <summary>
        /// 固定利率
        /// </summary>
        public string FixedRate
        {
            get { return fixedRate; }
            set
            {
                Set(() => FixedRate, ref fixedRate, value);
            }
        }

        /// <summary>
        /// 浮动利率倍数
        /// </summary>
        private string floatingRateMultiple;

        /// <summary>
        /// 浮动利率倍数
        /// </summary>
        public string FloatingRateMultiple
        {
            get { return floatingRateMultiple; }
            set
            {
                // Assigned directly rather than through Set, as are FloatingRateType and
                // FloatingRateSpread below, so setting them raises no change notification through
                // Set.
                floatingRateMultiple = value;
            }
        }

        /// <summary>
        /// 浮动利率类型
        /// </summary>
        private string floatingRateType;

        /// <summary>
        /// 浮动利率类型
        /// </summary>
        public string FloatingRateType
        {
            get { return floatingRateType; }
            set
            {
                floatingRateType = value;
            }
        }

        /// <summary>
        /// 浮动利差
        /// </summary>
        private string floatingRateSpread;

        /// <summary>
        /// 浮动利差
        /// </summary>
        public string FloatingRateSpread
        {
            get { return floatingRateSpread; }
            set
            {
                floatingRateSpread = value;
            }
        }

        /// <summary>
        /// 右边利率类型
        /// </summary>
        private string rateTypeReceiing;

        /// <summary>
        /// 右边利率类型
        /// </summary>
        public string RateTypeReceiing
        {
            get { return rateTypeReceiing; }
            set
            {
                // The receiving-side rate fields are filled from the loaded model in ViewLoaded.
                Set(() => RateTypeReceiing, ref rateTypeReceiing, value);
            }
        }

        /// <summary>
        /// 右边固定利率
        /// </summary>
        private string fixedRateReceiing;

        /// <summary>
        /// 右边固定利率
        /// </summary>
        public string FixedRateReceiing
        {
            get { return fixedRateReceiing; }
            set
            {
                Set(() => FixedRateReceiing, ref fixedRateReceiing, value);
            }
        }

        /// <summary>
        /// 右边浮动利率倍数
        /// </summary>
        private string floatingRateMultipleReceiing;

        /// <summary>
        /// 右边浮动利率倍数
        /// </summary>
        public string FloatingRateMultipleReceiing
        {
            get { return floatingRateMultipleReceiing; }
            set
            {
                Set(() => FloatingRateMultipleReceiing, ref floatingRateMultipleReceiing, value);
            }
        }

        /// <summary>
        /// 右边浮动利率类型
        /// </summary>
        private string floatingRateTypeReceiing;

        /// <summary>
        /// 右边浮动利率类型
        /// </summary>
        public string FloatingRateTypeReceiing
        {
            get { return floatingRateTypeReceiing; }
            set
            {
                Set(() => FloatingRateTypeReceiing, ref floatingRateTypeReceiing, value);
            }
        }

        /// <summary>
        /// 右边浮动利率类型显示
        /// </summary>
        private string floatingRateTypeReceiingDisplay;

        /// <summary>
        /// 右边浮动利率类型显示 
        /// </summary>
        public string FloatingRateTypeReceiingDisplay
        {
            get { return floatingRateTypeReceiingDisplay; }
            set
            {
                Set(() => FloatingRateTypeReceiingDisplay, ref floatingRateTypeReceiingDisplay, value);
            }
        }

        /// <summary>
        /// 右边浮动利差
        /// </summary>
        private string floatingRateSpreadReceiing;

        /// <summary>
        /// 右边浮动利差
        /// </summary>
        public string FloatingRateSpreadReceiing
        {
            get { return floatingRateSpreadReceiing; }
            set
            {
                // SubmitAction divides this value by 10000 before sending it as the asset
                // management figure.
                Set(() => FloatingRateSpreadReceiing, ref floatingRateSpreadReceiing, value);
            }
        }

        /// <summary>
        /// 费用承担方向列表
        /// </summary>
        private ObservableCollection<Param> costDrcCdLst;

        /// <summary>
        ///  费用承担方向列表
        /// </summary>
        public ObservableCollection<Param> CostDrcCdLst
        {
            get { return costDrcCdLst; }
            set
            {
                // Filled by InitData from parameter source 114296.
                Set(() => CostDrcCdLst, ref costDrcCdLst, value);
            }
        }

        /// <summary>
        /// 费用承担方向
        /// </summary>
        private Param costDrcCd;

        /// <summary>
        /// 费用承担方向
        /// </summary>
        public Param CostDrcCd
        {
            get { return costDrcCd; }
            set
            {
                // Starts as the entry whose ParVal is "05". ViewLoaded replaces it with the entry
                // for the loaded cost direction code, and SubmitAction sends its ParVal.
                Set(() => CostDrcCd, ref costDrcCd, value);
            }
        }

        /// <summary>
        /// 费用承担方向
        /// </summary>
        private string costCd;

        /// <summary>
        /// 费用承担方向
        /// </summary>
        public string CostCd
        {
            get { return costCd; }
            set
            {
                // Raw cost direction code from the model, kept beside the Param object held in
                // CostDrcCd.
                Set(() => CostCd, ref costCd, value);
            }
        }

        /// <summary>
        /// 费用货币
        /// </summary>
        private string costCurrency;

        /// <summary>
        /// 费用货币
        /// </summary>
        public string CostCurrency
        {
            get { return costCurrency; }
            set
            {
                // A non-null value here is what lets ViewLoaded look up curCurrencyInfo.
                Set(() => CostCurrency, ref costCurrency, value);
            }
        }

        /// <summary>
        /// 费用货币显示
        /// </summary>
        private string costCurrencyDisplay;

        /// <summary>
        /// 费用货币显示
        /// </summary>
        public string CostCurrencyDisplay
        {
            get { return costCurrencyDisplay; }
            set
            {
                Set(() => CostCurrencyDisplay, ref costCurrencyDisplay, value);
            }
        }

        /// <summary>
        /// 前端费
        /// </summary>
        private string expenses;

        /// <summary>
        /// 前端费
        /// </summary>
        public string Expenses
        {
            get { return expenses; }
            set
            {
                // Every change is validated and reformatted in PropertyChangedEx. SubmitAction
                // strips the group separators before sending it.
                Set(() => Expenses, ref expenses, value);
            }
        }

        /// <summary>
        /// 交割日期
        /// </summary>
        private string deliveryDate;

        /// <summary>
        /// 交割日期
        /// </summary>
        public string DeliveryDate
        {
            get { return deliveryDate; }
            set
            {
                // Sent as the delay days in the confirm, cancel and K643 requests. Under the
                // submit rules it must be present and numeric.
                Set(() => DeliveryDate, ref deliveryDate, value);
            }
        }

        #region
        /// <summary>
        /// 风险警示
        /// </summary>
        private string watningTitle;

        /// <summary>
        /// 风险警示  
        /// </summary>
        public string WatningTitle
        {
            get { return watningTitle; }
            set
            {
                Set(() => WatningTitle, ref watningTitle, value);
            }
        }

        /// <summary>
        /// 提醒阅读倒计时
        /// </summary>
        private int tipSecond;

        /// <summary>
        /// 提醒阅读倒计时 
        /// </summary> 
        public int TipSecond
        {
            get { return tipSecond; }
            set
            {
                // Counts down from 5 in TipTimer_Elapsed.
                Set(() => TipSecond, ref tipSecond, value);
            }
        }

        /// <summary>
        /// 提醒阅读倒计时界面展示
        /// </summary>
        private string tipSecondDisplay;

        /// <summary>
        /// 提醒阅读倒计时界面展示 
        /// </summary>
        public string TipSecondDisplay
        {
            get { return tipSecondDisplay; }
            set
            {
                // Shows the tip count as "(5S)" down to "(1S)", and is cleared when the count
                // reaches zero.
                Set(() => TipSecondDisplay, ref tipSecondDisplay, value);
            }
        }
        # endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="customerInquiryId">客户询价ID</param>
        /// <param name="customerConfirmeWindow">客户确认界面</param>
        public CustomerConfirmedPurchasePriceViewModel(string customerInquiryId, object customerConfirmeWindow)
        {
            // A direct cast, so a window object of any other type makes the constructor throw
            // InvalidCastException. A null passes through unchanged.
            this.CustomerConfirmeWindow = (CustomerConfirmedPurchasePriceWindow)customerConfirmeWindow;
            rateTradeBiz = new RateTradeBiz();
            this.IsEditEpns = false;
            this.IsEditAcMns = false;
            this.IsEditFixedRate = false;
            this.IsTradeConfirm = true;
            this.IsEnableCheckRiskWarning = false;
            // Without a current company, CustomerId and IsSmBsn keep their defaults, which sends
            // ViewLoaded down the non-peer path.
            if (Environments.Instance != null && Environments.Instance.CurCompany != null)
            {
                CustomerId = Environments.Instance.CurCompany.CompanyId;
                this.IsSmBsn = false;
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    // Only the first group entry counts. A SmBsnInd of "1" selects the peer path.
                    this.IsSmBsn = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd == "1";
                }
            }

            // The handler is attached here, but the timer only starts when ShowRemainingTime finds
            // time left.
            this.timer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);
            // Written to the field, not the property. ViewLoaded uses it as the request key before
            // the loaded model replaces it through EntrustmentNo.
            entrustmentNo = customerInquiryId;
            InitData();
            // The tip timer is only started later by ViewLoaded, and only on the non-peer path
            // while time remains.
            TipTimer.Elapsed += TipTimer_Elapsed;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Loads the cost direction choices and preselects the "05" entry. If no entry has that
            // value, FirstOrDefault leaves CostDrcCd null.
            CostDrcCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("114296"));
            CostDrcCd = CostDrcCdLst.FirstOrDefault(n => n.ParVal == "05");
        }

        /// <summary>
        /// 内容加载
        /// </summary>
        public override void ViewLoaded()
        {
            // 该菜单控制状态
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.CustomerConfirmPurchasePrice;
            // The flow identifiers are assigned before base.ViewLoaded is called.
            this.SubFlowType = "CustomerConfirmPurchasePrice";
            IsEnableAgain = false;
            // A new business object is created on every load.
            customerConfirmedPurchasePriceBiz = new CustomerConfirmedPurchasePriceBiz();
            base.ViewLoaded();

            try
            {
                // Cleared first so that a failed load cannot leave a model from an earlier load in
                // place.
                ccpModel = null;
                if (!IsSmBsn)
                {
                    // Non-peer path. The quote is fetched by instruction ID, and the trade details
                    // are fetched separately so the risk warning can be built from both.
                    RequestA0551R408 request = new RequestA0551R408();
                    request.FnMktInsnID = entrustmentNo;
                    ccpModel = this.customerConfirmedPurchasePriceBiz.GetEnterpriseCustomerPriInfo(request);
                    RateTradeInfoModel modelInfo = rateTradeBiz.GetRateDetailInfo(EntrustmentNo, "A0551R015", "");
                    // For any purpose other than "06", the warning model is built and handed to
                    // the window. This happens before IsShowRiskWarning is evaluated below, which
                    // reads it.
                    if (ccpModel.TransactionPurpose != "06") // 原询价风险提示
                    {
                        RiskWarningModel riskWarningModel = null;
                        rateTradeBiz.GetTradeRiskWarningStr(ccpModel, modelInfo, ref riskWarningModel);
                        CustomerConfirmeWindow.RiskWarningMdl = riskWarningModel;
                        CustomerConfirmeWindow.ShowWarningRichText();
                    }
                }
                else if (IsSmBsn)
                {
                    // Peer path. K636 is queried with the instruction number as the approval form
                    // ID and the fixed codes "02" and "0". The response is kept for SubmitAction.
                    RequestA0541K636 k636Request = new RequestA0541K636();
                    k636Request.BrEntrstAprvFormID = entrustmentNo;
                    k636Request.EntrstIttPartyCLCd = "02";
                    k636Request.HBBnkTxnInd = "0";
                    ResponseA0541K636 k636Response = null;
                    ccpModel = this.customerConfirmedPurchasePriceBiz.GetSameTradeCustomerPriInfo(k636Request, ref k636Response);
                    response = k636Response;

                    if (response != null && response.IntrtEntrstInf != null && response.IntrtEntrstInf.Count > 0)
                    {
                        // Only the first entry's approval form ID is kept.
                        aprvFormID = response.IntrtEntrstInf[0].AprvFormID;
                    }
                }

                // Without a model the display fields keep their earlier values, and
                // ShowRemainingTime still runs below.
                if (ccpModel != null)
                {
                    //同业隐藏风险警示函
                    IsShowRiskWarning = !IsSmBsn && CustomerConfirmeWindow.RiskWarningMdl != null;
                    // The total and the tick guard field both take the validity duration, so a
                    // duration of 0 halts the countdown in Timer_Elapsed.
                    this.TotalSeconds = ccpModel.CustomerPrcCfmVldPcsgDrtn;
                    customerConfirPriceOverTime = ccpModel.CustomerConfirPriceOverTime;
                    customerPrcCfmVldPcsgDrtn = ccpModel.CustomerPrcCfmVldPcsgDrtn;
                    this.EntrustmentNo = ccpModel.EntrustmentNo;
                    this.TransactionPurpose = ccpModel.TransactionPurpose;
                    this.TransactionPurposeDisplay = ccpModel.TransactionPurposeDisplay;
                    this.TransactionDate = ccpModel.TransactionDate;
                    this.BusinessCategory = ccpModel.BusinessCategory;
                    this.ProductCategory = ccpModel.ProductCategory;
                    this.ProductCategoryDisplay = ccpModel.ProductCategoryDisplay;
                    this.ValueDate = ccpModel.ValueDate;
                    this.EndtDate = ccpModel.EndtDate;
                    this.Currency = ccpModel.Currency;
                    this.CurrencyDisplay = ccpModel.CurrencyDisplay;
                    this.InitialPrincipal = ccpModel.InitialPrincipal;
                    this.CustomerInquityMethod = ccpModel.CustomerInquityMethod;
                    this.CustomerInquityMethodDisplay = ccpModel.CustomerInquityMethodDisplay;
                    this.LeftTitle = ccpModel.LeftTitle;
                    this.RateType = ccpModel.RateType;
                    this.FixedRate = ccpModel.FixedRate;
                    this.RightTitle = ccpModel.RightTitle;
                    this.RateTypeReceiing = ccpModel.RateTypeReceiing;
                    this.FloatingRateMultipleReceiing = ccpModel.FloatingRateMultipleReceiing;
                    this.FloatingRateTypeReceiingDisplay = ccpModel.FloatingRateTypeReceiingDisplay;
                    this.FloatingRateSpreadReceiing = ccpModel.FloatingRateSpreadReceiing;
                    this.CostCurrency = ccpModel.CostCurrency;
                    if (CostCurrency != null)
                    {
                        // Without a cost currency, curCurrencyInfo keeps its previous value, which
                        // is null on a first load.
                        curCurrencyInfo = rateTradeBiz.GetSelectedCurrencyInfo(CostCurrency);
                    }
                    this.CostCurrencyDisplay = ccpModel.CostCurrencyDisplay;
                    // Replaces the default "05" selection with the entry matching the loaded code.
                    CostDrcCd = ParamHandler.Instance.GetParamBySrcEntIdAndVal("114296", ccpModel.CostDrcCd);
                    CostCd = ccpModel.CostDrcCd;
                    this.Expenses = ccpModel.Expenses;
                    this.DeliveryDate = ccpModel.DeliveryDate;
                    this.CostDrcDisplay = ccpModel.CostDrcDisplay;
                }

                // Runs after the deadline text is stored. It decides which buttons are enabled and
                // may start the countdown timer.
                ShowRemainingTime();

                // True here only when ShowRemainingTime found time left on the non-peer path. The
                // flag is then cleared, and the tip timer re-enables it after five ticks, so the
                // checkbox stays disabled for about five seconds.
                if (IsEnableCheckRiskWarning)
                {
                    TipSecond = 5;
                    TipSecondDisplay = "(" + TipSecond + "S)";
                    TipTimer.Start();
                    IsEnableCheckRiskWarning = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading, including while building the warning, is reported
                // under this message and leaves the window open.
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 属性改变通知
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Only expense edits are handled here. Other property names fall through with no
            // action.
            if ("Expenses" == propertyName)
            {
                // Text that fails the format rule is left as typed so the user can correct it.
                if (!Validate(ValidationAmtRule))
                {
                    return;
                }
                decimal amt;
                // curCurrencyInfo is set only when the loaded model has a non-null CostCurrency;
                // without it the amount is left as typed.
                if (this.curCurrencyInfo != null && !string.IsNullOrEmpty(this.Expenses)
                 && decimal.TryParse(this.Expenses, out amt))
                {
                    // The amount is first adjusted by the business helper, then formatted with
                    // group separators and AgrmRsrvSnBit decimals. With 2 places, 1234.5 shows as
                    // "1,234.50" in a culture that groups with commas. LFValidateAmt strips those
                    // commas again.
                    decimal amtNumber = this.rateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(this.curCurrencyInfo, this.Expenses.Object2Decimal(0));
                    string amtForShow = string.Format("{0:N" + curCurrencyInfo.AgrmRsrvSnBit + "}", amtNumber);
                    // Assigning only when the text differs means a value already in display form
                    // is not written again.
                    if (amtForShow != this.Expenses)
                    {
                        this.Expenses = amtForShow;
                    }
                }
            }
        }

        /// <summary>
        /// 剩余时间
        /// </summary>
        private void ShowRemainingTime()
        {
            try
            {
                // Starts at zero so that every branch below begins from a known count.
                RemainingSeconds = 0;
                // "Now" comes from the business clock in rateTradeBiz, not from the local clock.
                DateTime? date = rateTradeBiz.GetCurBusinessTime();
                DateTime? countDown = ConvertDateTime(customerConfirPriceOverTime);
                // ConvertDateTime returns a non-nullable DateTime, so countDown always has a value
                // here. Only a missing business time reaches the else branch.
                if (countDown != null && date != null)
                {
                    // The deadline has been reached or passed. Everything is shown as finished and
                    // the timer is stopped.
                    if (date >= countDown)
                    {
                        RemainingSeconds = 0;
                        CountDownRemainingTime = "00:00:00";
                        PassedSeconds = TotalSeconds;
                        IsEnableAgain = (ccpModel.TransactionPurpose == "29");
                        IsEnableTransaction = false;
                        IsEnableCheckRiskWarning = false;
                        if (timer.Enabled)
                        {
                            timer.Stop();
                        }
                    }
                    else
                    {
                        // A deadline of 10:00:30 against a business time of 10:00:00 gives 30
                        // seconds. Convert.ToInt32 rounds fractional seconds to the nearest
                        // integer.
                        TimeSpan te = (TimeSpan)(countDown - date);
                        RemainingSeconds = Convert.ToInt32(te.TotalSeconds);
                        IsEnableAgain = false;
                        // The peer path enables confirm and cancel at once. The other path keeps
                        // them disabled and arms the risk warning sequence that ViewLoaded starts.
                        if (IsSmBsn)
                        {
                            // 确认成交 确认不成交 不受风险警示影响
                            IsEnableTransaction = true;
                        }
                        else
                        {
                            IsEnableCheckRiskWarning = true;
                            IsEnableTransaction = false;
                        }
                        // Called once right away so the display updates without waiting a second.
                        // This also uses up one second, so 30 becomes 29.
                        TimerReflash();
                        if (!timer.Enabled)
                        {
                            timer.Start();
                        }
                    }
                }
                else
                {
                    // Missing business time produces the same finished state as an expired
                    // deadline.
                    CountDownRemainingTime = "00:00:00";
                    RemainingSeconds = 0;
                    IsEnableAgain = (ccpModel.TransactionPurpose == "29");
                    IsEnableTransaction = false;
                    IsEnableCheckRiskWarning = false;
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "倒计时时间计算失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 转换时间
        /// </summary>
        /// <param name="orgTime"></param>
        /// <returns></returns>
        private DateTime ConvertDateTime(string orgTime)
        {
            // A null text yields the local current time.
            if (orgTime != null)
            {
                DateTime nowTime;
                // Tries a culture-aware parse first. Text it rejects is read in the compact
                // yyyyMMddHHmmss form.
                if (DateTime.TryParse(orgTime.ToString(), out nowTime))
                {
                    return nowTime;
                }
                else
                {
                    // ShowRemainingTime calls this inside its try block, so it reports any
                    // exception raised here.
                    return DateTimeExtension.ParseDateNullValue(orgTime, "yyyyMMddHHmmss").Value;
                }
            }
            else
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 时间格式化
        /// </summary>
        /// <param name="totalSeconds"></param>
        /// <returns></returns>
        private string DateTimeFormating(int totalSeconds)
        {
            string s = string.Empty;
            string ss = string.Empty;
            string sss = string.Empty;
            // For 3725 seconds, hour is 1, the remainder 125 gives minute 2 and second 5, so the
            // result is "01:02:05". Hours are not capped at 24, so 90000 seconds shows as
            // "25:00:00".
            int hour = totalSeconds / 3600;
            if (hour == 0)
            {
                s = "00";
            }
            else
            {
                s = hour.ToString("00");
            }
            // Works on the remainder after whole hours, so the minutes stay between 0 and 59.
            int minute = (totalSeconds % (3600)) / 60;
            if (minute == 0)
            {
                sss = "00";
            }
            else
            {
                sss = minute.ToString("00");
            }
            int second = (totalSeconds % (3600)) % 60;
            if (second == 0)
            {
                ss = "00";
            }
            else
            {
                ss = second.ToString("00");
            }
            return s + ":" + sss + ":" + ss;
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the update is
            // marshalled to the UI thread before bound properties change.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // A non-positive validity duration stops the decrement, but the timer keeps
                // running, so this error is logged on every tick.
                if (customerPrcCfmVldPcsgDrtn <= 0)
                {
                    LogHelper.Error("有效时长小于等于0");
                    return;
                }

                TimerReflash();
            });
        }

        /// <summary>
        /// 时间相关内容刷新
        /// </summary>
        private void TimerReflash()
        {
            // The count drops before it is displayed, so the first call right after
            // ShowRemainingTime already shows one second less.
            RemainingSeconds--;
            CountDownRemainingTime = DateTimeFormating(RemainingSeconds);
            if (RemainingSeconds > 0)
            {
                PassedSeconds = TotalSeconds - RemainingSeconds;
            }
            else
            {
                // Once time runs out, both paths disable confirm and cancel. The peer branch
                // differs only by leaving IsEnableCheckRiskWarning untouched.
                PassedSeconds = TotalSeconds;
                IsEnableAgain = (ccpModel.TransactionPurpose == "29");
                if (IsSmBsn)
                {
                    // 确认成交 确认不成交 不受风险警示影响
                    IsEnableTransaction = false;
                }
                else
                {
                    IsEnableCheckRiskWarning = false;
                    IsEnableTransaction = false;
                }
                // Stopping the timer here ends the ticks, and ShowRemainingTime starts it again
                // only on a later load with time left.
                timer.Stop();
            }
        }

        /// <summary>
        /// 重新发起非同业交易
        /// </summary>
        private void SetRateTradeInfoModel()
        {
            // Reloads the full trade details by instruction number, passing empty interface codes.
            RateTradeInfoModel rateTradeInfoModel = rateTradeBiz.GetRateDetailInfo(EntrustmentNo, "", "");
            if (rateTradeInfoModel != null)
            {
                // The instruction ID is cleared so the new-trade panel receives the details
                // without the old ID.
                rateTradeInfoModel.FnMktInsnID = "";
                PanelMsgDefinition pmdParam = new PanelMsgDefinition()
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateNewTrade,
                    ChnNm = "重新发起委托",
                    EngNm = "RateNewTrade",
                    OriginalData = rateTradeInfoModel
                };
                // The new-trade panel is opened through the messenger with the panel token. If no
                // details came back, nothing is sent.
                MessengerInstance.Send(pmdParam, ApplicationContext.Instance.PanelMsgToken);
            }
        }

        /// <summary>
        /// 重新发起同业交易
        /// </summary>
        private void SetSameBuRateTradeInfoModel()
        {
            // Builds the same message as SetRateTradeInfoModel. ReDelegationAction chooses between
            // the two by IsSmBsn.
            RateTradeInfoModel rateTradeInfoModel = rateTradeBiz.GetRateDetailInfo(EntrustmentNo, "", "");
            if (rateTradeInfoModel != null)
            {
                rateTradeInfoModel.FnMktInsnID = "";
                PanelMsgDefinition pmdParam = new PanelMsgDefinition()
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateNewTrade,
                    ChnNm = "重新发起委托",
                    EngNm = "RateNewTrade",
                    OriginalData = rateTradeInfoModel
                };
                MessengerInstance.Send(pmdParam, ApplicationContext.Instance.PanelMsgToken);
            }
        }

        /// <summary>
        /// Each tick lowers TipSecond and refreshes its text, so a start of 5 shows "(4S)" after
        /// the first tick.
        /// </summary>
        void TipTimer_Elapsed(object sender, EventArgs e)
        {
            TipSecond--;
            TipSecondDisplay = "(" + TipSecond + "S)";
            // ViewLoaded always starts the count at 5, so it reaches exactly 0 on the fifth tick.
            // The timer then stops, the text clears and the checkbox becomes usable.
            if (TipSecond == 0)
            {
                TipTimer.Stop();
                TipSecondDisplay = string.Empty;
                IsEnableCheckRiskWarning = true;
            }
        }

        /// <summary>
        /// Sends the instruction number, the approval form ID from the peer load and the delivery
        /// date. A true result reports success and closes the window. A false result leaves the
        /// window open with no message from here.
        /// </summary>
        private void ConfirmTransaction()
        {
            try
            {
                // Any exception from the call is caught below and shown under the confirm failure
                // message.
                if (customerConfirmedPurchasePriceBiz.ConfirmTransaction(EntrustmentNo, aprvFormID, DeliveryDate))
                {
                    ConfirmMessageBox.Show("确认成交", "确认成交成功");
                    Window.Close();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "确认成交失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Follows the same flow as ConfirmTransaction, but with the cancel call and its own
        /// messages.
        /// </summary>
        private void CancelTransAction()
        {
            try
            {
                if (customerConfirmedPurchasePriceBiz.CancelTransAction(EntrustmentNo, aprvFormID, DeliveryDate))
                {
                    ConfirmMessageBox.Show("确认不成交", "确认不成交成功");
                    Window.Close();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "确认不成交失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Builds a K643 request from the same three identifiers used by confirm and cancel, with a
        /// fixed HBBnkTxnInd of "0" and the caller's management type code.
        /// </summary>
        private RequestA0541K643 SetConditionsK643(string fnMktMgTpCd)
        {
            return new RequestA0541K643()
            {
                BrEntrstAprvFormID = EntrustmentNo,
                AprvFormID = aprvFormID,
                PyDayDlayDys = DeliveryDate,
                HBBnkTxnInd = "0",
                FnMktMgTpCd = fnMktMgTpCd
            };
        }

        /// <summary>
        /// Opens the instruction detail panel, passing the instruction number as the query model's
        /// FnMktInsnID.
        /// </summary>
        private void ToDetailsAction()
        {
            try
            {
                CustomerEntrustedQueryModel customerEntrustedQueryModel = new CustomerEntrustedQueryModel();
                // A blank instruction number stops here with a message, and no panel opens.
                if (string.IsNullOrWhiteSpace(EntrustmentNo))
                {
                    ConfirmMessageBox.Show("委托单号为空！");
                    return;
                }
                customerEntrustedQueryModel.FnMktInsnID = EntrustmentNo;
                PanelMsgDefinition pdfParam = new PanelMsgDefinition()
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateEntrustDetial,
                    ChnNm = "客户确认详情",
                    EngNm = "RateEntrustDetial",
                    OriginalData = customerEntrustedQueryModel
                };

                //打开窗口
                MessengerInstance.Send(pdfParam, ApplicationContext.Instance.PanelMsgToken);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "提交失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 议价动作
        /// </summary>
        private void BargainAction()
        {
            try
            {
                // All three edit flags are cleared first, so repeated bargaining never leaves two
                // of them raised.
                IsEditFixedRate = false;
                IsEditAcMns = false;
                IsEditEpns = false;
                // On the non-peer path nothing happens beyond clearing the flags, and
                // IsTradeConfirm keeps its value.
                if (IsSmBsn)
                {
                    //是否显示单利或年化利率
                    if (CustomerInquityMethod == "01")
                        IsEditFixedRate = true;
                    //是否显示该无界浮动利差
                    else if (CustomerInquityMethod == "03")
                        IsEditEpns = true;
                    //是否显示资产管理费
                    if (CustomerInquityMethod == "02")
                        IsEditAcMns = true;

                    // 交易确认按钮显示
                    IsTradeConfirm = false;
                }
            }
            catch
            {
                // The exception is discarded, and only a generic failure box is shown.
                ConfirmMessageBox.Show("议价失败", "议价失败!", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// 提交动作
        /// </summary>
        private void SubmitAction()
        {
            try
            {
                // Runs the whole submit rule set. Any failing rule stops the method before a
                // request is built.
                if (!Validate(submitRule))
                {
                    return;
                }
                //加载A0541K636接口报文
                RequestA0541K635 requestModel = new RequestA0541K635();
                // Without a stored K636 response, the request starts empty. The interest and cost
                // edits below then apply only if those collections are present and non-empty.
                if (response != null)
                {
                    // Mapper copies the top-level fields. Each collection is mapped separately,
                    // and only when it has entries.
                    requestModel = Mapper.Map<ResponseA0541K636, RequestA0541K635>(response);
                    // 拷贝集合
                    if (response.IntrtEntrstInf != null && response.IntrtEntrstInf.Count > 0) requestModel.IntrtEntrstInf = Mapper.Map<Allemex.Communication.VO.P8.A0541K636.IntrtEntrstInf, Allemex.Communication.VO.P8.A0541K635.IntrtEntrstInf>(response.IntrtEntrstInf);
                    // 拷贝集合
                    if (response.EntrstCost != null && response.EntrstCost.Count > 0) requestModel.EntrstCost = Mapper.Map<Allemex.Communication.VO.P8.A0541K636.EntrstCost, Allemex.Communication.VO.P8.A0541K635.EntrstCost>(response.EntrstCost);
                    // 拷贝集合
                    if (response.EntrstWkcld != null && response.EntrstWkcld.Count > 0) requestModel.EntrstWkcld = Mapper.Map<Allemex.Communication.VO.P8.A0541K636.EntrstWkcld, Allemex.Communication.VO.P8.A0541K635.EntrstWkcld>(response.EntrstWkcld);
                    // 拷贝集合
                    if (response.EntrstTprtFile != null && response.EntrstTprtFile.Count > 0) requestModel.EntrstTprtFile = Mapper.Map<Allemex.Communication.VO.P8.A0541K636.EntrstTprtFile, Allemex.Communication.VO.P8.A0541K635.EntrstTprtFile>(response.EntrstTprtFile);
                }
                // 确认接口相关字段
                if (requestModel.IntrtEntrstInf != null && requestModel.IntrtEntrstInf.Count > 0)
                {
                    // Only the first interest entry is edited. The customer ID and name come from
                    // the current company.
                    requestModel.IntrtEntrstInf[0].BrEntrstAprvFormID = EntrustmentNo;
                    requestModel.IntrtEntrstInf[0].FnMkTnEnqyMtdCd = CustomerInquityMethod;
                    requestModel.IntrtEntrstInf[0].CstID = Environments.Instance.CurCompany.CompanyId;
                    requestModel.IntrtEntrstInf[0].CstNm = Environments.Instance.CurCompany.CompanyNm;
                    // 利率类型为浮动利差 否则为资产管理费
                    if (requestModel.IntrtEntrstInf[0].PySdIntRtTpCd == "01")
                    {
                        // When the paying side's type is "01", FixedRate is divided by 100 and the
                        // received spread by 10000, so 3.5 becomes 0.035 and 25 becomes 0.0025.
                        // The else-if does the same for the drawing side. If neither side is "01",
                        // both rates go out as mapped. Convert.ToDecimal reads a null string as 0.
                        requestModel.IntrtEntrstInf[0].PySdFixIR = (Convert.ToDecimal(FixedRate) / 100).ToString();
                        requestModel.IntrtEntrstInf[0].DrwSdAcMns = (Convert.ToDecimal(FloatingRateSpreadReceiing) / 10000).ToString();
                    }
                    else if (requestModel.IntrtEntrstInf[0].DrwSdIntRtTpCd == "01")
                    {
                        requestModel.IntrtEntrstInf[0].DrwSdFixIR = (Convert.ToDecimal(FixedRate) / 100).ToString();
                        requestModel.IntrtEntrstInf[0].PySdAcMns = (Convert.ToDecimal(FloatingRateSpreadReceiing) / 10000).ToString();
                    }
                }
                if (requestModel.EntrstCost != null && requestModel.EntrstCost.Count > 0)
                {
                    requestModel.EntrstCost[0].CostCcyCd = CostCurrency;
                    // Removes the group separators added by PropertyChangedEx, and the cost type
                    // is fixed to "24".
                    requestModel.EntrstCost[0].EpnsAmt = Expenses.Replace(",", "");
                    requestModel.EntrstCost[0].PyDayDlayDys = DeliveryDate;
                    requestModel.EntrstCost[0].CostTpCd = "24";
                    // A null CostDrcCd throws here, and the catch below reports the submit
                    // failure.
                    requestModel.EntrstCost[0].CostDrcCd = CostDrcCd.ParVal;
                }
                // Management type "10" is set on every submit.
                requestModel.FnMktMgTpCd = "10";
                //提交
                ResponseA0541K635 kresponseModel = customerConfirmedPurchasePriceBllService.InitiateTransactionOnOriginalPeerCustomer(requestModel);
                // Success is judged only by a non-blank BrEntrstAprvFormID in the response.
                if (kresponseModel != null && !string.IsNullOrWhiteSpace(kresponseModel.BrEntrstAprvFormID))
                {
                        ConfirmMessageBox.Show("议价", "提交成功.");
                        Window.Close();
                        return;
                }
                else
                {
                        ConfirmMessageBox.Show("确认失败", "提交失败!", MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "提交失败", new ExceptonMessageWindow());
            }
        }

        private void CancalAction()
        {
            // Closes without sending or saving anything.
            Window.Close();
        }

        private void ReDelegationAction()
        {
            try
            {
                // Chooses the builder by the peer flag. Both builders open the new-trade panel
                // with the reloaded details.
                if (!IsSmBsn)
                {
                    SetRateTradeInfoModel();
                }
                else if (IsSmBsn)
                {
                    SetSameBuRateTradeInfoModel();
                }
                // The window closes whether or not a panel message was sent.
                Window.Close();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "重新发起委托失败!", new ExceptonMessageWindow());
            }
        }

        #region 规则集
        /// <summary>
        /// 规则集
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Each When predicate is true in the failing case, matching LFValidateAmt and
            // ValidateExpenses, which return true for bad input. The submit set adds emptiness,
            // sign and change checks on top of the format check shared by all three sets.
            this.RuleSet(this.submitRule, () =>
            {
                this.RuleFor(() => this.Expenses).When(() => LFValidateAmt(Expenses)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                this.RuleFor(() => this.Expenses).When(() => ValidateExpenses(Expenses)).WithMessge("前端费金额不能为空且必须大于等于0");
                // Rejects the submit when the expense text equals originalAmount.
                this.RuleFor(() => this.Expenses).When(() => Expenses == originalAmount).WithMessge("价格未修改，提交失败！");
                this.RuleFor(() => this.FixedRate).When(() => string.IsNullOrWhiteSpace(FixedRate)).WithMessge("利率不能为空");
                // FixedRate must pass VerificationUtils.IsMoney before SubmitAction runs
                // Convert.ToDecimal on it.
                this.RuleFor(() => this.FixedRate).When(() => !VerificationUtils.IsMoney(FixedRate)).WithMessge("利率格式错误");
                this.RuleFor(() => this.DeliveryDate).When(() => string.IsNullOrWhiteSpace(DeliveryDate)).WithMessge("交割日期不能为空");
                // DeliveryDate must pass VerificationUtils.IsNumber, because it is sent as a count
                // of delay days.
                this.RuleFor(() => this.DeliveryDate).When(() => !VerificationUtils.IsNumber(DeliveryDate)).WithMessge("交割日期格式错误");
            });

            // The set PropertyChangedEx checks on each expense edit. It holds only the format
            // rule, so an empty value is allowed while typing.
            this.RuleSet(this.ValidationAmtRule, () =>
            {
                this.RuleFor(() => this.Expenses).When(() => LFValidateAmt(Expenses)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
            });
            // The default set also holds only the format check.
            this.RuleSet(this.defaultRuleSetName, () =>
            {
                this.RuleFor(() => this.Expenses).When(() => LFValidateAmt(Expenses)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
            });
        }
        #region  验证是否符合小数点位数规范
        /// <summary>
        /// 验证是否符合小数点位数规范
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool LFValidateAmt(string amt)
        {
            // Null or empty text returns false and passes. In the submit set, ValidateExpenses
            // catches emptiness instead.
            if (!string.IsNullOrEmpty(amt))
            {
                // Commas are removed so that formatted display text still validates, e.g.
                // "1,234.50" becomes "1234.50".
                var _amt = amt.Replace(",", "");
                string _AmtRegex;
                // A currency with zero reserved decimal places gets the integer-only pattern, so
                // "1000.5" fails for it while "1000" passes; a positive count such as 2 turns the
                // placeholder into "\.\d{1,2}". With no currency info, 2 places are assumed.
                if (this.curCurrencyInfo == null || this.curCurrencyInfo.RsrvSnBit.Object2Int(0) > 0)
                {
                    _AmtRegex = (AmtRegex.Replace("RsrvSnBit", this.curCurrencyInfo?.RsrvSnBit ?? "2"));
                }
                else
                {
                    _AmtRegex = AmtBit0Regex;
                }
                // Returns true when the text fails the pattern. With 2 places, "1234.567" returns
                // true and "1234.5" returns false.
                return !System.Text.RegularExpressions.Regex.IsMatch(_amt, _AmtRegex);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 验证特定规则
        /// </summary>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool ValidateExpenses(string amt)
        {
            // Returns true for empty text or for a value Object2Decimal reads as negative, e.g.
            // "-1,000" becomes -1000 once commas are removed.
            if (string.IsNullOrEmpty(amt) || amt.Replace(",", "").Object2Decimal(0) < 0)
            {
                return true;
            }
            return false;
        }

        #endregion

    }
}
