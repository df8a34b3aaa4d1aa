using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 资金账户信息
    /// </summary>
    public class SettleAccountModel : ObservableObject
    {
        /// <summary>
        /// 账户名称
        /// </summary>
        private string accountName;
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName
        {
            // Every property on this model notifies bindings through Set, which raises the event
            // only on a real change.
            get { return this.accountName; }
            set { Set(() => AccountName, ref this.accountName, value); }
        }

        /// <summary>
        /// 账户Id
        /// </summary>
        private string accountId;
        /// <summary>
        /// 账户Id
        /// </summary>
        public string AccountId
        {
            get { return this.accountId; }
            set { Set(() => AccountId, ref this.accountId, value); }
        }

        /// <summary>
        /// 币种
        /// </summary>
        private string ccyCd;
        /// <summary>
        /// 币种
        /// </summary>
        public string CcyCd
        {
            // CcyCd is the code and CcyVal is its display text. They are separate fields and are
            // not kept in step here.
            get { return this.ccyCd; }
            set { Set(() => CcyCd, ref this.ccyCd, value); }
        }

        /// <summary>
        /// 币种Val
        /// </summary>
        private string ccyVal;
        /// <summary>
        /// 币种Val
        /// </summary>
        public string CcyVal
        {
            get { return this.ccyVal; }
            set { Set(() => CcyVal, ref this.ccyVal, value); }
        }

        /// <summary>
        /// 在华外汇局名称
        /// </summary>
        private string opInChnFlNm;
        /// <summary>
        /// 在华外汇局名称
        /// </summary>
        public string OpInChnFlNm
        {
            get { return this.opInChnFlNm; }
            set { Set(() => OpInChnFlNm, ref this.opInChnFlNm, value); }
        }

        /// <summary>
        /// 结算账户标识
        /// </summary>
        private string depAcCharCd;
        /// <summary>
        /// 结算账户标识
        /// </summary>
        public string DepAcCharCd
        {
            // This Cd/Val pairing repeats for the settlement, spot and account-type fields.
            // Setting one half leaves the other as it was.
            get { return this.depAcCharCd; }
            set { Set(() => DepAcCharCd, ref this.depAcCharCd, value); }
        }

        /// <summary>
        /// 结算账户标识Val
        /// </summary>
        private string depAcChar;
        /// <summary>
        /// 结算账户标识Val
        /// </summary>
        public string DepAcChar
        {
            get { return this.depAcChar; }
            set { Set(() => DepAcChar, ref this.depAcChar, value); }
        }

        /// <summary>
        /// 现汇账户标识
        /// </summary>
        private string cshExCd;
        /// <summary>
        /// 现汇账户标识
        /// </summary>
        public string CshExCd
        {
            // The spot-exchange code and its display value CshEx are set separately.
            get { return this.cshExCd; }
            set { Set(() => CshExCd, ref this.cshExCd, value); }
        }

        /// <summary>
        /// 现汇账户标识Val
        /// </summary>
        private string cshEx;
        /// <summary>
        /// 现汇账户标识Val
        /// </summary>
        public string CshEx
        {
            get { return this.cshEx; }
            set { Set(() => CshEx, ref this.cshEx, value); }
        }

        /// <summary>
        /// 结算账户类型
        /// </summary>
        private string setlAccTpCd;
        /// <summary>
        /// 结算账户类型
        /// </summary>
        public string SetlAccTpCd
        {
            // The type code and its display text SetlAccTp are independent setters.
            get { return this.setlAccTpCd; }
            set { Set(() => SetlAccTpCd, ref this.setlAccTpCd, value); }
        }

        /// <summary>
        /// 结算账户类型Val
        /// </summary>
        private string setlAccTp;
        /// <summary>
        /// 结算账户类型Val
        /// </summary>
        public string SetlAccTp
        {
            get { return this.setlAccTp; }
            set { Set(() => SetlAccTp, ref this.setlAccTp, value); }
        }
    }
}
