/*
 * Carries the keys used to look up one real-time quote: branch, deadline code, currency pair and
 * group id. It also holds a direction code that starts at "01". Each property stores its value
 * through MvvmLight's Set, which raises PropertyChanged only when the value changes. No value is
 * checked or derived here.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 牌价数据实体
    /// </summary>
    public class RealTimeQuotationEntity : ObservableObject
    {

        /// <summary>
        /// 机构
        /// </summary>
        private string branchName;
        /// <summary>
        /// 用于查询数据的报价时间
        /// </summary>
        private string dstlTxnDdlnCd;
        /// <summary>
        /// 币种
        /// </summary>
        private string currencyPair;
        /// <summary>
        /// 用于查询数据的组ID
        /// </summary>
        private string uniqueId;
        /// <summary>
        /// 机构
        /// </summary>
        public string BranchName
        {
            get
            {
                return this.branchName;
            }

            set
            {
                Set(() => this.BranchName, ref this.branchName, value);
            }
        }

        /// <summary>
        /// 用于查询数据的报价时间
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get
            {
                return this.dstlTxnDdlnCd;
            }

            set
            {
                Set(() => this.DstlTxnDdlnCd, ref this.dstlTxnDdlnCd, value);
            }
        }
        /// <summary>
        /// 币种
        /// </summary>
        public string CurrencyPair
        {
            get
            {
                return this.currencyPair;
            }

            set
            {
                Set(() => this.CurrencyPair, ref this.currencyPair, value);
            }
        }
        /// <summary>
        /// 用于查询数据的组ID
        /// </summary>
        public string UniqueId
        {
            get
            {
                return this.uniqueId;
            }

            set
            {
                Set(() => this.UniqueId, ref this.uniqueId, value);
            }
        }

        /// <summary>
        /// 默认牌价方向
        /// 01-一次货币本方向;02-二次货币反方向
        /// </summary>
        private string ccyDirection = "01";

        /// <summary>
        /// No check limits the value to the two codes documented on the field. Any string,
        /// including null, is stored and announced. A new instance reports "01" until something
        /// sets it.
        /// </summary>
        public string CcyDirection
        {
            get
            {
                return this.ccyDirection;
            }

            set 
            {
                Set(() => this.CcyDirection, ref this.ccyDirection, value);
            }
        }
    }
}
