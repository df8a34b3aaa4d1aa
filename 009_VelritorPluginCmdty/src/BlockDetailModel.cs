/*
 * Holds the detail values shown for one quote block as bindable properties on an MvvmLight
 * ObservableObject. Every value, including price, hands and volume, is kept as a string, so any
 * parsing or formatting is done by the code that fills the model. Each setter goes through Set,
 * which raises PropertyChanged only when the value actually changes. The remark is the one
 * property with a side effect: setting it also switches RmkVisibility, so a view can hide the
 * remark area when there is no text.
 */
using GalaSoft.MvvmLight;
using System.Windows;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 报价块对应的实体详细信息
    /// </summary>
    public class BlockDetailModel : ObservableObject
    {
        #region Properties
        private string tradeStyle;
        /// <summary>
        ///交易方式 
        /// </summary>
        public string TradeStyle
        {
            get { return tradeStyle; }
            // Set takes the property through an expression rather than a string literal, so
            // renaming the property keeps the notification name in step. It returns without
            // notifying when the new value equals the stored one.
            set { Set(() => TradeStyle, ref tradeStyle, value); }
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

        private string arNm;
        /// <summary>
        ///合约 
        /// </summary>
        public string ArNm
        {
            get { return arNm; }
            set { Set(() => ArNm, ref arNm, value); }
        }

        private string directionValue;
        /// <summary>
        ///方向 
        /// </summary>
        public string DirectionValue
        {
            get { return directionValue; }
            set { Set(() => DirectionValue, ref directionValue, value); }
        }

        private string offsetFlagValue;
        /// <summary>
        /// 开平
        /// </summary>
        public string OffsetFlagValue
        {
            get { return offsetFlagValue; }
            set { Set(() => OffsetFlagValue, ref offsetFlagValue, value); }
        }

        private string rvsClPstTpValue;
        /// <summary>
        /// 对冲平仓指示类型
        /// </summary>
        public string RvsClPstTpValue
        {
            get { return rvsClPstTpValue; }
            set { Set(() => RvsClPstTpValue, ref rvsClPstTpValue, value); }
        }

        private string rvsClPstModTpValue;
        /// <summary>
        /// 对冲平仓模式类型
        /// </summary>
        public string RvsClPstModTpValue
        {
            get { return rvsClPstModTpValue; }
            set { Set(() => RvsClPstModTpValue, ref rvsClPstModTpValue, value); }
        }

        private string price;
        /// <summary>
        ///价格 
        /// </summary>
        public string Price
        {
            get { return price; }
            // Price is stored as text with no number or range check here, so a value such as "abc"
            // is kept and shown as given.
            set { Set(() => Price, ref price, value); }
        }

        private string tradeHands;
        /// <summary>
        ///手数 
        /// </summary>
        public string TradeHands
        {
            get { return tradeHands; }
            // TradeHands and TradeVolume are separate strings, and nothing in this model keeps
            // them consistent with each other.
            set { Set(() => TradeHands, ref tradeHands, value); }
        }

        private string tradeVolume;
        /// <summary>
        ///数量 
        /// </summary>
        public string TradeVolume
        {
            get { return tradeVolume; }
            set { Set(() => TradeVolume, ref tradeVolume, value); }
        }

        private string pricingDate;
        /// <summary>
        /// 点价期限
        /// </summary>
        public string PricingDate
        {
            get { return pricingDate; }
            set { Set(() => PricingDate, ref pricingDate, value); }
        }

        private string quotationSettlementUnit;
        /// <summary>
        /// 报价结算单位
        /// </summary>
        public string QuotationSettlementUnit
        {
            get { return quotationSettlementUnit; }
            set { Set(() => QuotationSettlementUnit, ref quotationSettlementUnit, value); }
        }

        private string validityTermDate;
        /// <summary>
        /// 有效期限
        /// </summary>
        public string ValidityTermDate
        {
            get { return validityTermDate; }
            set { Set(() => ValidityTermDate, ref validityTermDate, value); }
        }

        private string pdOrdTpValue;
        /// <summary>
        /// 订单类型
        /// </summary>
        public string PdOrdTpValue
        {
            get { return pdOrdTpValue; }
            set { Set(() => PdOrdTpValue, ref pdOrdTpValue, value); }
        }

        private string dealProgress;
        /// <summary>
        ///成交进度 
        /// </summary>
        public string DealProgress
        {
            get { return dealProgress; }
            set { Set(() => DealProgress, ref dealProgress, value); }
        }

        private string pntDifVal;
        /// <summary>
        ///点差 
        /// </summary>
        public string PntDifVal
        {
            get { return pntDifVal; }
            set { Set(() => PntDifVal, ref pntDifVal, value); }
        }

        private string flrOTCIndValue;
        /// <summary>
        /// 私港场外标志
        /// </summary>
        public string FlrOTCIndValue
        {
            get { return flrOTCIndValue; }
            set { Set(() => FlrOTCIndValue, ref flrOTCIndValue, value); }
        }

        private string rmk;
        /// <summary>
        /// 挂单备注
        /// </summary>
        public string Rmk
        {
            get { return rmk; }
            set
            {
                // The text is stored before visibility is derived, so when RmkVisibility changes,
                // Rmk already holds the new value for any handler that reads both.
                Set(() => Rmk, ref rmk, value);
                // Null and empty both collapse the remark, while any other text, even a single
                // space, makes it visible. For example, " " yields Visible and "" yields
                // Collapsed.
                if (!string.IsNullOrEmpty(value))
                    RmkVisibility = Visibility.Visible;
                else
                    RmkVisibility= Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Starts Collapsed to agree with rmk starting as null, because the Rmk setter has not run
        /// when the object is created.
        /// </summary>
        private Visibility rmkVisibility = Visibility.Collapsed;
        /// <summary>
        /// 挂单备注的可见性
        /// </summary>
        public Visibility RmkVisibility
        {
            get { return rmkVisibility; }
            set { Set(()=>RmkVisibility, ref rmkVisibility, value); }
        }

        #endregion
    }    
}
