/*
 * Holds one editable row of term data: value date, expiry date, term days, swap points, customer
 * buy and sell prices, and flags for selection, border highlighting and manual addition. Most
 * setters go through ObservableObject.Set, which raises PropertyChanged only when the value
 * actually changes. ValDate and ExDatStr are plain auto-properties and raise nothing. An expiry
 * date reaches the row through ExDatChangeCommand, whose handler derives TrmDys from ValDate, so
 * ValDate must be filled before the command runs.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.Model
{
    public class FwdNStdInfoModel : ObservableObject
    {
        private bool _isDisplayBorderBrush;
        public bool IsDisplayBorderBrush
        {
            get { return _isDisplayBorderBrush; }
            set
            {
                Set(() => IsDisplayBorderBrush, ref _isDisplayBorderBrush, value);
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                Set(() => IsSelected, ref _isSelected, value);
            }
        }

        private string valDt;
        public string ValDt
        {
            get { return valDt; }
            set
            {
                Set(() => ValDt, ref valDt, value);
            }
        }

        /// <summary>
        /// OnExDatChangeAction reads this as the start of the term. If it is left at its default
        /// DateTime.MinValue, every date pick sets TrmDys to 0.
        /// </summary>
        public DateTime ValDate { get; set; }

        private DateTime? exDat;
        public DateTime? ExDat
        {
            get { return exDat; }
            set
            {
                Set(() => ExDat, ref exDat, value);
            }
        }

        /// <summary>
        /// Not linked to ExDat: nothing in this class fills it from the date or parses it back.
        /// </summary>
        public string ExDatStr { get; set; }

        private int? trmDys;
        public int? TrmDys
        {
            get { return trmDys; }
            set
            {
                Set(() => TrmDys, ref trmDys, value);
            }
        }

        /// <summary>
        /// The four swap-point and price strings start as "-" rather than null, so a new row
        /// carries a dash placeholder until real values are set.
        /// </summary>
        private string buySwpPtNum = "-";
        public string BuySwpPtNum
        {
            get { return buySwpPtNum; }
            set
            {
                Set(() => BuySwpPtNum, ref buySwpPtNum, value);
            }
        }

        private string sellSwpPtNum = "-";
        public string SellSwpPtNum
        {
            get { return sellSwpPtNum; }
            set
            {
                Set(() => SellSwpPtNum, ref sellSwpPtNum, value);
            }
        }

        private string cstbuyPrc = "-";
        public string CstBuyPrc
        {
            get { return cstbuyPrc; }
            set
            {
                Set(() => CstBuyPrc, ref cstbuyPrc, value);
            }
        }

        private string cstsellPrc = "-";
        public string CstSellPrc
        {
            get { return cstsellPrc; }
            set
            {
                Set(() => CstSellPrc, ref cstsellPrc, value);
            }
        }

        private bool _isAddManually;
        public bool IsAddManually
        {
            get { return _isAddManually; }
            set
            {
                Set(() => IsAddManually, ref _isAddManually, value);
            }
        }

        #region Commands  

        /// <summary>
        /// Built on first read and cached, so every binding shares the same RelayCommand instance.
        /// Its argument is a DateTime? and may be null.
        /// </summary>
        private ICommand exDatChangeCommand;
        public ICommand ExDatChangeCommand
        {
            get
            {
                return exDatChangeCommand ?? (exDatChangeCommand = new RelayCommand<DateTime?>(OnExDatChangeAction));
            }
        }

        /// <summary>
        /// Recomputes TrmDys as whole days from ValDate to the picked expiry date. For example, 2024-03-01 to
        /// 2024-06-01 gives 92. The result is 0 whenever either date is unset.
        /// </summary>
        private void OnExDatChangeAction(DateTime? exDate)
        {
            // The date is read from the command argument, so it does not depend on whether the
            // ExDat binding has been updated yet.
            if (exDate != null && exDate.Value != DateTime.MinValue && ValDate != DateTime.MinValue)
            {
                // TimeSpan.Days truncates toward zero and is negative when the picked date is
                // before ValDate.
                TrmDys = (exDate.Value - ValDate).Days;
            } 
            else 
            {
                // Reached for a null argument, or when either the picked date or ValDate is still
                // DateTime.MinValue.
                TrmDys = 0;
            }
            
            // Runs after either branch, so any date pick clears the highlight flag, even when
            // TrmDys falls back to 0.
            IsDisplayBorderBrush = false;
        }        

        #endregion
    }
}
