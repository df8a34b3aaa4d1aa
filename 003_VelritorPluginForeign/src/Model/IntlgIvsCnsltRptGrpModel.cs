/*
 * Bindable row for a selectable list. IsSelected, IntlgIvsCnsltRptID and InptDtFormat raise change
 * notifications through MvvmLight's Set, while the other members are plain auto-properties that
 * never notify.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Foreign.Model
{
    public class IntlgIvsCnsltRptGrpModel : ObservableObject
    {
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                this.Set(() => this.IsSelected, ref isSelected, value);
            }
        }

        public string CstID { get; set; }
        public string IPNm { get; set; }
        public string HdlInsID { get; set; }

        private string intlgIvsCnsltRptID;
        public string IntlgIvsCnsltRptID
        {
            get
            {
                return intlgIvsCnsltRptID;
            }
            set
            {
                this.Set(() => this.IntlgIvsCnsltRptID, ref this.intlgIvsCnsltRptID, value);
            }
        }
        /// <summary>
        /// InptDt and InptDtFormat are independent values. Nothing here derives one from the other,
        /// so callers must set both.
        /// </summary>
        private string inptDtFormat;
        public string InptDt { get; set; }
        public string InptDtFormat
        {
            get { return inptDtFormat; }
            set
            {
                this.Set(() => this.InptDtFormat, ref inptDtFormat, value);
            }
        }
        public string FrnCyCcyCd { get; set; }
    }
}
