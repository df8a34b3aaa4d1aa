/*
 * Holds one record of position data as bindable properties for a view built on MVVM Light. Every
 * property except one sends its setter through the base class Set helper. That helper stores the
 * new value in the backing field and raises PropertyChanged when it differs from the old one. No
 * property reads another, so callers may assign them in any order.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    public class CurrentHoldPosition : ObservableObject
    {
        /// <summary>
        /// Backing fields start at the language defaults, with strings at null and decimals at
        /// zero, so an unfilled record shows empty text and 0 until its setters run.
        /// </summary>
        private string vrtyNmArNm;
        private string cmdtyARID;
        private string aSPDTpCd;
        private string fnMkTnDrcCdVal;
        private decimal actPosNm;
        private decimal posLot;
        private decimal posNm;
        private decimal posAvPrc;
        private decimal posPftLoss;
        private string posPftLossDes;
        private string posPftLossKey;
        private string cmdtyARVrtyID;
        private string vrtyNm;
        private string arNm;
        private decimal canRvsClPstTxnNum;
        private decimal cstAcmMrgnFndsCst;
        private string cstAcmMrgnFndsCstDes;
        private string pdOrdTpCd;
        private string prcUnCd;
        private string flrOTCIndCd;
        private string flrOTCIndCdValue;
        private string bIOInd;

        public string VrtyNmArNm
        {
            get { return vrtyNmArNm; }
            // MVVM Light takes the announced property name from this lambda, so in each setter the
            // lambda and the ref field must refer to the same property, or listeners are told
            // about the wrong one. Assigning an equal value returns without raising
            // PropertyChanged.
            set { Set(() => VrtyNmArNm, ref vrtyNmArNm, value); }
        }

        public string CmdtyARID
        {
            get { return cmdtyARID; }
            set { Set(() => CmdtyARID, ref cmdtyARID, value); }
        }

        public string ASPDTpCd
        {
            get { return aSPDTpCd; }
            set { Set(() => ASPDTpCd, ref aSPDTpCd, value); }
        }

        /// <summary>
        /// This auto-property has no Set call, so assigning it raises no PropertyChanged and a
        /// bound view keeps whatever it read earlier. FnMkTnDrcCdVal below notifies as usual.
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        public string FnMkTnDrcCdVal
        {
            get { return fnMkTnDrcCdVal; }
            set { Set(() => FnMkTnDrcCdVal, ref fnMkTnDrcCdVal, value); }
        }

        /// <summary>
        /// Set compares decimals by numeric value, so assigning 1.0 over a stored 1 raises no
        /// notification even though the scale differs.
        /// </summary>
        public decimal ActPosNm
        {
            get { return actPosNm; }
            set { Set(() => ActPosNm, ref actPosNm, value); }
        }

        public decimal PosLot
        {
            get { return posLot; }
            set { Set(() => PosLot, ref posLot, value); }
        }

        public decimal PosNm
        {
            get { return posNm; }
            set { Set(() => PosNm, ref posNm, value); }
        }

        public decimal PosAvPrc
        {
            get { return posAvPrc; }
            set { Set(() => PosAvPrc, ref posAvPrc, value); }
        }

        public decimal PosPftLoss
        {
            get { return posPftLoss; }
            set { Set(() => PosPftLoss, ref posPftLoss, value); }
        }

        public string PosPftLossDes
        {
            get { return posPftLossDes; }
            set { Set(() => PosPftLossDes, ref posPftLossDes, value); }
        }

        public string PosPftLossKey
        {
            get { return posPftLossKey; }
            set { Set(() => PosPftLossKey, ref posPftLossKey, value); }
        }

        public string CmdtyARVrtyID
        {
            get { return cmdtyARVrtyID; }
            set { Set(() => CmdtyARVrtyID, ref cmdtyARVrtyID, value); }
        }


        public string VrtyNm
        {
            get { return vrtyNm; }
            set { Set(() => VrtyNm, ref vrtyNm, value); }
        }

        public string ArNm
        {
            get { return arNm; }
            set { Set(() => ArNm, ref arNm, value); }
        }

        public decimal CanRvsClPstTxnNum
        {
            get { return canRvsClPstTxnNum; }
            set { Set(() => CanRvsClPstTxnNum, ref canRvsClPstTxnNum, value); }
        }

        public decimal CstAcmMrgnFndsCst
        {
            get { return cstAcmMrgnFndsCst; }
            set { Set(() => CstAcmMrgnFndsCst, ref cstAcmMrgnFndsCst, value); }
        }

        public string CstAcmMrgnFndsCstDes
        {
            get { return cstAcmMrgnFndsCstDes; }
            set { Set(() => CstAcmMrgnFndsCstDes, ref cstAcmMrgnFndsCstDes, value); }
        }

        public string PdOrdTpCd
        {
            get { return pdOrdTpCd; }
            set { Set(() => PdOrdTpCd, ref pdOrdTpCd, value); }
        }

        public string PrcUnCd
        {
            get { return prcUnCd; }
            set { Set(() => PrcUnCd, ref prcUnCd, value); }
        }

        public string FlrOTCIndCd
        {
            get { return flrOTCIndCd; }
            set { Set(() => FlrOTCIndCd, ref flrOTCIndCd, value); }
        }

        public string FlrOTCIndCdValue
        {
            get { return flrOTCIndCdValue; }
            set { Set(() => FlrOTCIndCdValue, ref flrOTCIndCdValue, value); }
        }

        public string BIOInd
        {
            get { return bIOInd; }
            set { Set(() => BIOInd, ref bIOInd, value); }
        }

        /// <summary>
        /// This field starts true, unlike every other field, so a new record carries the flag
        /// before any caller assigns it. Setting it to false raises PropertyChanged like the other
        /// notifying properties.
        /// </summary>
        private bool delFlag = true;
        public bool DelFlag
        {
            get { return delFlag; }
            set { Set(() => DelFlag, ref delFlag, value); }
        }
    }
}
