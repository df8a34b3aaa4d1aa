/*
 * Holds one price entry for display: its title, its price, its change as a percent and as points,
 * and a flag for the direction of that change. The values are kept as ready-formatted strings, so
 * no number formatting happens here.
 */
namespace Velritor.Frame.Model
{
    /// <summary>
    /// 金价
    /// </summary>
    public class PricingBrowserModel : GalaSoft.MvvmLight.ObservableObject
    {
        /// <summary>
        /// Backing fields for the properties below. Each setter goes through Set, which raises
        /// PropertyChanged only when the value actually changes.
        /// </summary>
        private bool isInCreasement;
        private string title;
        private string price;
        private string rangePriceDownPercent;
        private string rangePriceDownPoint;

        /// <summary>
        /// 是否增长
        /// </summary>
        public bool IsInCreasement
        {
            get { return isInCreasement; }
            // Flag for the direction of the change; views can bind to it to pick rising or falling
            // styling.
            set { this.Set(() => IsInCreasement, ref isInCreasement, value); }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { this.Set(() => Title, ref title, value); }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public string Price
        {
            get { return price; }
            set { this.Set(() => Price, ref price, value); }
        }

        /// <summary>
        /// 涨跌百分比
        /// </summary>
        public string RangePriceDownPercent
        {
            get { return rangePriceDownPercent; }
            set { this.Set(() => RangePriceDownPercent, ref rangePriceDownPercent, value); }
        }

        /// <summary>
        /// 涨跌点
        /// </summary>
        public string RangePriceDownPoint
        {
            get { return rangePriceDownPoint; }
            set { this.Set(() => RangePriceDownPoint, ref rangePriceDownPoint, value); }
        }


    }
}
