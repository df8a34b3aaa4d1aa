/*
 * Bindable string record of a signing party's names, identity document, contact numbers and email.
 * Each setter uses MVVM Light's Set, which stores the value and raises PropertyChanged only when
 * it differs from the current one.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    public class SignAuthAdminModel : ObservableObject
    {
        /// <summary>
        /// 法人名称
        /// </summary>
        private string empeIdLandNm;
        /// <summary>
        /// 法人名称
        /// </summary>
        public string EmpeIdLandNm
        {
            get { return this.empeIdLandNm; }
            // The same property name appears on ProcessAuthOprModel, where it is a plain
            // auto-property; here it raises change notifications.
            set { Set(() => EmpeIdLandNm, ref this.empeIdLandNm, value); }
        }

        /// <summary>
        /// 经办人名称
        /// </summary>
        private string entpOprNm;
        /// <summary>
        /// 经办人名称
        /// </summary>
        public string EntpOprNm
        {
            get { return this.entpOprNm; }
            set { Set(() => EntpOprNm, ref this.entpOprNm, value); }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        private string crdtTpVal;
        /// <summary>
        /// 证件类型
        /// </summary>
        public string CrdtTpVal
        {
            get { return this.crdtTpVal; }
            // CrdtTpVal holds the document type as display text; this class has no separate code
            // field for it.
            set { Set(() => CrdtTpVal, ref this.crdtTpVal, value); }
        }

        /// <summary>
        /// 证件编号
        /// </summary>
        private string crdtNo;
        /// <summary>
        /// 证件编号
        /// </summary>
        public string CrdtNo
        {
            get { return this.crdtNo; }
            // Stored unformatted, with no length or pattern check on the document number.
            set { Set(() => CrdtNo, ref this.crdtNo, value); }
        }

        /// <summary>
        /// 办公电话
        /// </summary>
        private string wrkTelNo;
        /// <summary>
        /// 办公电话
        /// </summary>
        public string WrkTelNo
        {
            get { return this.wrkTelNo; }
            set { Set(() => WrkTelNo, ref this.wrkTelNo, value); }
        }

        /// <summary>
        /// 移动电话
        /// </summary>
        private string moveTelNo;
        /// <summary>
        /// 移动电话
        /// </summary>
        public string MoveTelNo
        {
            get { return this.moveTelNo; }
            // Phone numbers are strings, so leading zeros and separators survive as entered.
            set { Set(() => MoveTelNo, ref this.moveTelNo, value); }
        }

        /// <summary>
        /// Email
        /// </summary>
        private string emailAdr;
        /// <summary>
        /// Email
        /// </summary>
        public string EmailAdr
        {
            get { return this.emailAdr; }
            // Accepts any text; this class does not check the email format.
            set { Set(() => EmailAdr, ref this.emailAdr, value); }
        }
    }
}
