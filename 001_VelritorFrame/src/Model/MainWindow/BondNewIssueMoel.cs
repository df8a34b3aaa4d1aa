/*
 * Holds the input for one bond issue request as a bindable object: variety name and code, term,
 * size, bid date and bid times. Each property raises PropertyChanged only when its value really
 * changes. Most use the base Set helper, while BidInvDt, BidStTm and BidEdTm use an explicit
 * inequality check. No setter touches another property, so the caller must assign related values
 * such as BidInvDt and BidInvDtDisplay separately.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Frame.Model.MainWindow
{
    /// <summary>
    /// 输入请求时Model
    /// </summary>
    public class BondNewIssueMoel : ObservableObject
    {

        private string _bondShrtNm;
        /// <summary>
        /// 品种
        /// </summary>
        public string BondShrtNm
        {
            get { return _bondShrtNm; }
            // Set compares the old and new values, stores the new one and raises PropertyChanged
            // for BondShrtNm only if they differ; the lambda supplies the property name.
            set { Set(() => BondShrtNm, ref _bondShrtNm, value); }
        }
        private string _trmYr;
        /// <summary>
        /// 期限
        /// </summary>
        public string TrmYr
        {
            get { return _trmYr; }
            set { Set(() => TrmYr, ref _trmYr, value); }
        }
        /// <summary>
        /// Nullable, so an unset size stays null and is distinct from a size of zero.
        /// </summary>
        private decimal? _issuNum;
        /// <summary>
        /// 规模
        /// </summary>
        public decimal? IssuNum
        {
            get { return _issuNum; }
            set { Set(() => IssuNum, ref _issuNum, value); }
        }

        private string _bidInvDt;
        /// <summary>
        /// 招标日
        /// </summary>
        public string BidInvDt
        {
            get { return _bidInvDt; }
            set  {
                    // String != compares by value, so assigning an equal string raises nothing,
                    // which matches how Set behaves.
                    if (_bidInvDt != value)
                    {
                        _bidInvDt = value;
                        RaisePropertyChanged(() => BidInvDt);
                    }
                }
        }

        private string _bidInvDtDisplay;
        /// <summary>
        /// 招标日
        /// </summary>
        public string BidInvDtDisplay
        {
            get { return _bidInvDtDisplay; }
            set { Set(() => BidInvDtDisplay, ref _bidInvDtDisplay, value); }
        }

        private string _bidStTm;

        public string BidStTm
        {
            get { return _bidStTm; }
            set
            {
                if (_bidStTm != value)
                {
                    _bidStTm = value;
                    RaisePropertyChanged(() => BidStTm);
                }
            }
        }

        private string _bidEdTm;

        public string BidEdTm
        {
            get { return _bidEdTm; }
            set 
            {
                if (_bidEdTm != value)
                {
                    _bidEdTm = value;
                    RaisePropertyChanged(() => BidEdTm);
                }
            }
        }

        private string _bidTime;

        public string BidTime
        {
            get { return _bidTime; }
            set { Set(() => BidTime, ref _bidTime, value); }
        }


        private string _bondTpCd;
        /// <summary>
        /// 品种代码
        /// </summary>
        public string BondTpCd
        {
            get { return _bondTpCd; }
            set { Set(() => BondTpCd, ref _bondTpCd, value); }
        }

        private string _bondTpVal;

        public string BondTpVal
        {
            get { return _bondTpVal; }
            set { Set(() => BondTpVal, ref _bondTpVal, value); }
        }
    }
}
