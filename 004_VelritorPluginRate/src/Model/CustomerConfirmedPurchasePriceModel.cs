/*
 * Carries the data for a customer price-confirmation screen as plain properties: mostly strings,
 * one integer and a list of CashFlowModel rows. Many codes have a separate *Display property for
 * their text, and the caller fills both halves independently. The class raises no change
 * notifications, so a bound view sees later edits only when it reads the object again.
 */
using Velritor.Plugin.Rate.Model;
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Model
{
    public class CustomerConfirmedPurchasePriceModel
    {

        /// <summary>
        /// A public field rather than a property, so WPF data binding cannot target it; it stays
        /// null until a caller assigns a list.
        /// </summary>
        public List<CashFlowModel> CashFlowLst;

        /// <summary>
        /// 客户确认价格是否超时
        /// </summary>
        public string CustomerConfirPriceOverTime
        {
            // Kept as a string rather than a bool; this class neither sets nor interprets its
            // value.
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0 when unset. No unit is recorded here, and nothing in this class ties it to
        /// CountDownRemainingTime.
        /// </summary>
        public int CustomerPrcCfmVldPcsgDrtn
        {
            get;
            set;
        }

        /// <summary>
        /// A plain auto-property with no change notification, so a running countdown written here
        /// does not update a bound view by itself.
        /// </summary>
        public string CountDownRemainingTime
        {
            get;
            set;
        }

        /// <summary>
        /// 客户Id
        /// </summary>
        public string CustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            get;
            set;
        }

        /// <summary>
        /// 在后端业务类型的判断
        /// </summary>
        public string SmBsnInd
        {
            // A copy held on the model. SignCache's group record carries a field of the same name,
            // but nothing here reads the cache.
            get;
            set;
        }

        /// <summary>
        /// LeftTitle and RightTitle are free text with no format enforced here.
        /// </summary>
        public string LeftTitle
        {
            get;
            set;
        }

        public string RightTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 委托编号
        /// </summary>
        public string EntrustmentNo
        {
            get;
            set;
        }

        /// <summary>
        /// 交易目的（0502）
        /// </summary>
        public string TransactionPurpose
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the text for TransactionPurpose; setting the code does not update this property.
        /// </summary>
        public string TransactionPurposeDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TransactionDate
        {
            get;
            set;
        }

        /// <summary>
        /// 业务类型(0115)
        /// </summary>
        public string BusinessCategory
        {
            get;
            set;
        }

        /// <summary>
        /// 产品类型(1047)
        /// </summary>
        public string ProductCategory
        {
            get;
            set;
        }
        
        /// <summary>
        /// Display text for ProductCategory, set separately from the code.
        /// </summary>
        public string ProductCategoryDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 起息日
        /// </summary>
        public string ValueDate
        {
            get;
            set;
        }

        /// <summary>
        /// 到期日
        /// </summary>
        public string EndtDate
        {
            get;
            set;
        }

        /// <summary>
        /// 币种(货币140)
        /// </summary>
        public string Currency
        {
            get;
            set;
        }

        public string CurrencyDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 本金
        /// </summary>
        public string InitialPrincipal
        {
            // Held as text; no parsing or formatting happens here, unlike the list model's amount
            // display.
            get;
            set;
        }

        /// <summary>
        /// 客户报价方式
        /// </summary>
        public string CustomerInquityMethod
        {
            get;
            set;
        }

        public string CustomerInquityMethodDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 客户固定支付利率
        /// </summary>
        public string RateType
        {
            get;
            set;
        }

        /// <summary>
        /// Rates and spreads are kept as strings, so any numeric check or conversion is left to the
        /// code that fills or reads them.
        /// </summary>
        public string FixedRate
        {
            get;
            set;
        }

        /// <summary>
        /// 客户浮动支付利率期限乘数
        /// </summary>
        public string FloatingRateMultiple
        {
            get;
            set;
        }

        /// <summary>
        /// 客户浮动支付利率
        /// </summary>
        public string FloatingRateType
        {
            get;
            set;
        }

        /// <summary>
        /// 客户浮动支付利率基点
        /// </summary>
        public string FloatingRateSpread
        {
            get;
            set;
        }

        /// <summary>
        /// 客户固定获取利率
        /// </summary>
        public string RateTypeReceiing
        {
            get;
            set;
        }

        /// <summary>
        /// 客户固定获取利率
        /// </summary>
        public string FixedRateReceiing
        {
            get;
            set;
        }

        /// <summary>
        /// 客户浮动获取利率期限乘数
        /// </summary>
        public string FloatingRateMultipleReceiing
        {
            get;
            set;
        }

        /// <summary>
        /// 客户浮动获取利率
        /// </summary>
        public string FloatingRateTypeReceiing
        {
            get;
            set;
        }

        /// <summary>
        /// Only the receiving floating rate has a display twin; FloatingRateType on the paying side
        /// has none.
        /// </summary>
        public string FloatingRateTypeReceiingDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 客户浮动获取利率基点
        /// </summary>
        public string FloatingRateSpreadReceiing
        {
            get;
            set;
        }

        /// <summary>
        /// 客户费用币种
        /// </summary>
        public string CostCurrency
        {
            get;
            set;
        }

        public string CostCurrencyDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 客户费用金额
        /// </summary>
        public string Expenses
        {
            get;
            set;
        }

        /// <summary>
        /// Display text for Expenses, filled separately, so the two can disagree if only one is
        /// updated.
        /// </summary>
        public string ExpensesDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 费用交割日
        /// </summary>
        public string DeliveryDate
        {
            get;
            set;
        }

        /// <summary>
        /// 客户费用方向(0195)
        /// </summary>
        public string CostDrcCd
        {
            get;
            set;
        }

        /// <summary>
        /// Display text for CostDrcCd, set apart from the code.
        /// </summary>
        public string CostDrcDisplay
        {
            get;
            set;
        }
    }
}
