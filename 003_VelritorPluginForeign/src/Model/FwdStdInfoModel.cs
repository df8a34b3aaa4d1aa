/*
 * Holds one row of standard-term data: term code and value, value date, expiry date and its text
 * form, term days, swap points and customer buy and sell prices. Every setter except TrmCd goes
 * through ObservableObject.Set, which raises PropertyChanged only on a real change. No field has a
 * default, so everything starts null. Nothing is derived between properties, and callers must fill
 * each one themselves.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Foreign.Model
{
    public class FwdStdInfoModel : ObservableObject
    {
        #region property
        /// <summary>
        /// Unlike every other property here, the setter writes the field directly and raises no
        /// PropertyChanged, so a view bound to TrmCd does not see later assignments.
        /// </summary>
        public string TrmCd
        {
            get
            {
                return trmCd;
            }
            set
            {
                trmCd = value;
            }
        }

        private string trmCd;
        public string TrmValue
        {
            get
            {
                return trmValue;
            }
            set
            {
                Set(() => TrmValue, ref trmValue, value);
            }
        }

        private string trmValue;
        public string ValDt
        {
            get
            {
                return valDt;
            }
            set
            {
                Set(() => ValDt, ref valDt, value);
            }
        }

        private string valDt;
        /// <summary>
        /// ExDat and ExDatStr are stored independently: setting one does not update the other.
        /// </summary>
        public DateTime? ExDat
        {
            get
            {
                return exDat;
            }
            set
            {
                Set(() => ExDat, ref exDat, value);
            }
        }

        private DateTime? exDat;
        public string ExDatStr
        {
            get
            {
                return exDatStr;
            }
            set
            {
                Set(() => ExDatStr, ref exDatStr, value);
            }
        }

        private string exDatStr;
        /// <summary>
        /// Stored exactly as given; no code in this class computes it from ExDat or ValDt.
        /// </summary>
        public int? TrmDys
        {
            get
            {
                return trmDys;
            }
            set
            {
                Set(() => TrmDys, ref trmDys, value);
            }
        }

        private int? trmDys;
        /// <summary>
        /// Swap points and prices start null here, not "-" as in FwdNStdInfoModel.
        /// </summary>
        public string BuySwpPtNum
        {
            get
            {
                return buySwpPtNum;
            }
            set
            {
                Set(() => BuySwpPtNum, ref buySwpPtNum, value);
            }
        }

        private string buySwpPtNum;
        public string SellSwpPtNum
        {
            get
            {
                return sellSwpPtNum;
            }
            set
            {
                Set(() => SellSwpPtNum, ref sellSwpPtNum, value);
            }
        }

        private string sellSwpPtNum;
        public string CstBuyPrc
        {
            get
            {
                return cstbuyPrc;
            }
            set
            {
                Set(() => CstBuyPrc, ref cstbuyPrc, value);
            }
        }

        private string cstbuyPrc;
        public string CstSellPrc
        {
            get
            {
                return cstsellPrc;
            }
            set
            {
                Set(() => CstSellPrc, ref cstsellPrc, value);
            }
        }

        private string cstsellPrc;

        #endregion

    }
}
