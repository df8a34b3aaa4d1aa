/*
 * Bindable record for confirming a bid result. Setters go through the MVVM Light Set helper, so
 * bound views get change notifications. The amount-unit code drives a derived unit description.
 * The two multiple fields store their raw strings but present them reformatted to four decimals,
 * or as empty text when they do not parse.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    public class BidResultConfirmInfo:ObservableObject
    {
        private string txnNumUnCd;

        public string TxnNumUnCd
        {
            get { return txnNumUnCd; }
            set
            {
                // Only a real change of the code raises a notification, and it is raised for the
                // derived description TxnNumUnCdDesc, not for TxnNumUnCd itself.
                if (txnNumUnCd != value)
                {
                    txnNumUnCd = value;
                    RaisePropertyChanged(() => TxnNumUnCdDesc);//描述需要一起
                }
            }
        }

        public string TxnNumUnCdDesc
        {
            get { 
                // Code 0808 maps to 亿元 (hundred million yuan). Any other value, including null,
                // maps to 万元 (ten thousand yuan).
                if(TxnNumUnCd == "0808"){
                    return "亿元";//数额单位描述
                }else{
                    return "万元";//数额单位描述
                }
            }
        }
        /// <summary>
        /// Set raises PropertyChanged only when the new value differs from the stored one. The same
        /// holds for every Set-backed property in this class.
        /// </summary>
        private string bondBidInvIssuInfID;
        /// <summary>
        /// 配额投标ID
        /// </summary>
        public string BondBidInvIssuInfID
        {
            get
            {
                return bondBidInvIssuInfID;
            }
            set
            {
                Set(() => BondBidInvIssuInfID, ref bondBidInvIssuInfID, value);
            }
        }
        /// <summary>
        /// 机构委托订单记录ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
        private string bondCd;
        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCd
        {
            get
            {
                return bondCd;
            }
            set
            {
                Set(() => BondCd, ref bondCd, value);
            }
        }
        private string bondFullNm;
        /// <summary>
        /// 债券全称
        /// </summary>
        public string BondFullNm
        {
            get
            {
                return bondFullNm;
            }
            set
            {
                Set(() => BondFullNm, ref bondFullNm, value);
            }
        }
        private string bondShrtNm;
        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShrtNm
        {
            get
            {
                return bondShrtNm;
            }
            set
            {
                Set(() => BondShrtNm, ref bondShrtNm, value);
            }
        }
        /// <summary>
        /// Starts as empty text so that the first read returns no null.
        /// </summary>
        private string winbidbdval = string.Empty;
        /// <summary>
        /// 中标债券价格（招投标方式）
        /// </summary>
        public string WinBidBdVal
        {
            get
            {
                // A null passed through the setter is turned back into empty text on read, so this
                // getter never returns null.
                if (winbidbdval == null)
                    winbidbdval = string.Empty;
                return winbidbdval;
            }
            set
            {
                Set(() => WinBidBdVal, ref winbidbdval, value);
            }
        }
        private string hghstaccpbdmlt = string.Empty;
        /// <summary>
        /// 最高接受债券倍数（1.2234）数量倍数
        /// </summary>
        public string HghstAccpBdMlt
        {
            get
            {
                double tmp = 0;
                string res = string.Empty;
                // The raw string is kept unchanged and reformatted on every read with N4, using
                // the current culture's separators. For example "1.2234" shows as 1.2234 and
                // "12345.6" shows as 12,345.6000. Null or unparsable text yields an empty string.
                if (double.TryParse(hghstaccpbdmlt, out tmp))
                {
                    res = tmp.ToString("N4");
                }
                return res;
            }
            set
            {
                // Set compares the raw stored string, not the formatted getter output. So a
                // notification fires whenever the raw text changes, even if both texts format the
                // same way.
                Set(() => HghstAccpBdMlt, ref hghstaccpbdmlt, value);
            }
        }
        private string adlfldbidmlt = string.Empty;
        /// <summary>
        /// 全场加权平均接受债券
        /// </summary>
        public string AdlFldBidMlt
        {
            get
            {
                double tmp = 0;
                string res = string.Empty;
                // Same rule as HghstAccpBdMlt: a parsed number is shown with four decimals, and
                // anything unparsable is shown as empty.
                if (double.TryParse(adlfldbidmlt, out tmp))
                {
                    res = tmp.ToString("N4");
                }
                return res;
            }
            set
            {
                Set(() => AdlFldBidMlt, ref adlfldbidmlt, value);
            }
        }
    }
}
