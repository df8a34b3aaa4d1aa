using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 签约品种信息
    /// </summary>
    public class SignProductInfo : ObservableObject
    {
        /// <summary>
        /// 是否签约
        /// </summary>
        private bool issign;
        /// <summary>
        /// 是否签约
        /// </summary>
        public bool IsSign
        {
            // A boolean flag suitable for check-box binding. It defaults to false, meaning not
            // signed.
            get { return this.issign; }
            set { Set(() => IsSign, ref this.issign, value); }
        }

        /// <summary>
        /// 产品签约ID
        /// </summary>
        private string pDSignARID;
        /// <summary>
        /// 产品签约ID
        /// </summary>
        public string PDSignARID
        {
            // Set raises PropertyChanged for PDSignARID only when the value changes.
            get { return pDSignARID; }
            set { Set(() => PDSignARID, ref this.pDSignARID, value); }
        }

        /// <summary>
        /// 业务品种ID
        /// </summary>
        private string pDID;
        /// <summary>
        /// 业务品种ID
        /// </summary>
        public string PDID
        {
            get { return this.pDID; }
            set { Set(() => PDID, ref this.pDID, value); }
        }

        /// <summary>
        /// 业务品种名称
        /// </summary>
        private string pDname;
        /// <summary>
        /// 业务品种名称
        /// </summary>
        public string PDname
        {
            get { return this.pDname; }
            set { Set(() => PDname, ref this.pDname, value); }
        }

        /// <summary>
        /// 核准单笔成交量
        /// </summary>
        private string perTxnQot;
        /// <summary>
        /// 核准单笔成交量
        /// </summary>
        public string PerTxnQot
        {
            // The approved per-trade volume is kept as a string, so any numeric comparison has to
            // parse it first.
            get { return this.perTxnQot; }
            set { Set(() => PerTxnQot, ref this.perTxnQot, value); }
        }

        /// <summary>
        /// 经办代理金融机构内部ID
        /// </summary>
        private string hdlInsID;
        /// <summary>
        /// 经办代理金融机构内部ID
        /// </summary>
        public string HdlInsID
        {
            // The internal ID and the display name HdlIns are separate and are not synced.
            get { return this.hdlInsID; }
            set { Set(() => HdlInsID, ref this.hdlInsID, value); }
        }

        /// <summary>
        /// 经办代理金融机构
        /// </summary>
        private string hdlIns;
        /// <summary>
        /// 经办代理金融机构
        /// </summary>
        public string HdlIns
        {
            get { return this.hdlIns; }
            set { Set(() => HdlIns, ref this.hdlIns, value); }
        }
    }
}
