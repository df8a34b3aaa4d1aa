/*
 * View model for one row of the rate quotation grid. It holds the bid and ask quotes, their
 * reference volumes, the price point differences and the value day as strings, and it derives
 * display text for the tenor and the volumes. Each stored property is written through the base Set
 * helper.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Common.StaticData;

namespace Velritor.Plugin.Rate.ViewModel
{
    public class RateQuotationBlockDGItemViewModel : BaseViewModel
    {
        #region 属性
        private string tenor;
        /// <summary>
        /// Changing the tenor also changes the derived TenorDesc, so its setter raises a change
        /// notice for TenorDesc by name as well.
        /// </summary>
        public string Tenor
        {
            get { return this.tenor; }
            set
            {
                this.Set(() => Tenor, ref tenor, value);
                RaisePropertyChanged("TenorDesc");
            }
        }
        #endregion

        /// <summary>
        /// Display text for the tenor. When Tenor is null or empty it returns an empty string.
        /// Otherwise it asks ParamHandler to map the tenor to a name under the parameter id
        /// "106483". If the lookup gives nothing, the raw tenor is shown instead.
        /// </summary>
        public string TenorDesc
        {
            get
            {
                string ret = string.Empty;
                if (!string.IsNullOrEmpty(Tenor))
                {
                    ret = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106483", Tenor);
                    if (string.IsNullOrEmpty(ret))
                    {
                        ret = Tenor;
                    }
                }
                return ret;
            }
        }

        private string bidRefVolume;
        public string BidRefVolume
        {
            get { return this.bidRefVolume; }
            set { this.Set(() => BidRefVolume, ref bidRefVolume, value); }
        }
        /// <summary>
        /// Appends the "MM" suffix to the stored volume string. A null volume yields just "MM",
        /// because concatenating null adds nothing.
        /// </summary>
        public string BidRefVolumeDes
        {
            get
            {
                return BidRefVolume + "MM";
            }
        }

        private string bid;
        public string Bid
        {
            get { return this.bid; }
            set { this.Set(() => Bid, ref bid, value); }
        }

        private string bidChanged;
        public string BidChanged
        {
            get { return this.bidChanged; }
            set { this.Set(() => BidChanged, ref bidChanged, value); }
        }

        private string ask;
        public string Ask
        {
            get { return this.ask; }
            set { this.Set(() => Ask, ref ask, value); }
        }

        private string askChanged;
        public string AskChanged
        {
            get { return this.askChanged; }
            set { this.Set(() => AskChanged, ref askChanged, value); }
        }

        private string askRefVolume;
        public string AskRefVolume
        {
            get { return this.askRefVolume; }
            set { this.Set(() => AskRefVolume, ref askRefVolume, value); }
        }
        /// <summary>
        /// Built the same way as BidRefVolumeDes, but from the ask-side reference volume.
        /// </summary>
        public string AskRefVolumeDes
        {
            get
            {
                return AskRefVolume + "MM";
            }
        }

        

        private string buyPrcPntDif;
        public string BuyPrcPntDif
        {
            get { return this.buyPrcPntDif; }
            set { this.Set(() => BuyPrcPntDif, ref buyPrcPntDif, value); }
        }

        private string sellPrcPntDif;
        public string SellPrcPntDif
        {
            get { return this.sellPrcPntDif; }
            set { this.Set(() => SellPrcPntDif, ref sellPrcPntDif, value); }
        }

        private string valueDay;
        public string ValueDay
        {
            get { return this.valueDay; }
            set { this.Set(() => ValueDay, ref valueDay, value); }
        }
    }
}
