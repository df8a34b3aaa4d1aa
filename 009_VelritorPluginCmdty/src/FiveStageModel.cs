/*
 * Holds one row of quote data as strings: AllVolume, OrderVolume and Quotation, their
 * Sell-prefixed counterparts, and two cursor-status strings. Every property except Number goes
 * through MvvmLight's ObservableObject.Set. Set stores the value and raises PropertyChanged only
 * when the new value differs from the current one, so bound views refresh on real changes.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 五档行情数据
    /// </summary>
    public class FiveStageModel : ObservableObject
    {
        private string allVolume;
        private string orderVolume;
        private string quotation;
        private string sellAllVolume;
        private string sellOrderVolume;
        private string sellQuotation;
        private string leftCursorStatus;
        private string rightCursorStatus;

        /// <summary>
        /// Plain auto-property, so changing Number after binding raises no PropertyChanged and
        /// bound views keep showing the old value.
        /// </summary>
        public string Number { get; set; }

        public string AllVolume
        {
            get { return allVolume; }
            // Set reads the property name for the notification from the lambda, so a rename keeps
            // the two in step.
            set { Set(() => AllVolume, ref allVolume, value); }
        }

        public string OrderVolume
        {
            get { return orderVolume; }
            set { Set(() => OrderVolume, ref orderVolume, value); }
        }

        public string Quotation
        {
            get { return quotation; }
            set { Set(() => Quotation, ref quotation, value); }
        }

        public string SellAllVolume
        {
            get { return sellAllVolume; }
            set { Set(() => SellAllVolume, ref sellAllVolume, value); }
        }

        public string SellOrderVolume
        {
            get { return sellOrderVolume; }
            set { Set(() => SellOrderVolume, ref sellOrderVolume, value); }
        }

        public string SellQuotation
        {
            get { return sellQuotation; }
            set { Set(() => SellQuotation, ref sellQuotation, value); }
        }

        public string LeftCursorStatus
        {
            get { return leftCursorStatus; }
            set { Set(() => LeftCursorStatus, ref leftCursorStatus, value); }
        }

        public string RightCursorStatus
        {
            get { return rightCursorStatus; }
            set { Set(() => RightCursorStatus, ref rightCursorStatus, value); }
        }
    }
}
