/*
 * Shows one trader's details read-only. The constructor copies the raw fields of a
 * TraderInfoEntity into bindable properties and fixes the title texts. When the view loads, four
 * coded fields (country, appellation, identification type, trader type) are turned into display
 * names through ParamHandler, each passed a fixed source entity id. The result goes into the
 * matching *Val properties. Until the view has loaded, those *Val properties stay null while the
 * code properties already hold values.
 */
using Velritor.Plugin.Management.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// Inherits ViewLoaded and the property-change Set helper from BaseViewModel.
    /// </summary>
    public class TraderDetailsViewModel : BaseViewModel
    {
        #region data

        #region variable

        /// <summary>
        /// The default instance is replaced by the constructor argument before anything reads it.
        /// </summary>
        private TraderInfoEntity entity = new TraderInfoEntity();
        /// <summary>
        /// Shared ParamHandler singleton used only for the code-to-name lookups in EnrichData.
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;
        private string titleContent;
        private string subTitleContent;
        /// <summary>
        /// Starts true; nothing in this class changes it.
        /// </summary>
        private bool isEnable = true;
        private string traderType;
        private string traderTypeVal;
        private string name;
        private string namePy;
        private string appellation;
        private string appellationVal;
        private string post;
        private string identificationNum;
        private string identificationType;
        private string identificationTypeVal;
        private string country;
        private string countryVal;
        private string tel;
        private string phone;
        private string affiliateShow;
        private string email;

        #endregion variable

        /// <summary>
        /// 标题文本
        /// </summary>
        public string TitleContent
        {
            get { return titleContent; }
            set { Set(() => TitleContent, ref titleContent, value); }
        }

        /// <summary>
        /// 标页文本
        /// </summary>
        public string SubTitleContent
        {
            get { return subTitleContent; }
            set { Set(() => SubTitleContent, ref subTitleContent, value); }
        }

        /// <summary>
        /// 控件是否可输入
        /// </summary>
        public bool IsEnable
        {
            get { return isEnable; }
            set { Set(() => IsEnable, ref isEnable, value); }
        }

        /// <summary>
        /// 交易员类型
        /// </summary>
        public string TraderType
        {
            get { return traderType; }
            set { Set(() => TraderType, ref traderType, value); }
        }

        /// <summary>
        /// 交易员类型翻译
        /// </summary>
        public string TraderTypeVal
        {
            get { return traderTypeVal; }
            set { Set(() => TraderTypeVal, ref traderTypeVal, value); }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { Set(() => Name, ref name, value); }
        }

        /// <summary>
        /// 姓名拼音
        /// </summary>
        public string NamePy
        {
            get { return namePy; }
            set { Set(() => NamePy, ref namePy, value); }
        }

        /// <summary>
        /// 称谓
        /// </summary>
        public string Appellation
        {
            get { return appellation; }
            set { Set(() => Appellation, ref appellation, value); }
        }

        /// <summary>
        /// 称谓翻译
        /// </summary>
        public string AppellationVal
        {
            get { return appellationVal; }
            set { Set(() => AppellationVal, ref appellationVal, value); }
        }

        /// <summary>
        /// 职务
        /// </summary>
        public string Post
        {
            get { return post; }
            set { Set(() => Post, ref post, value); }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdentificationNum
        {
            get { return identificationNum; }
            set { Set(() => IdentificationNum, ref identificationNum, value); }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string IdentificationType
        {
            get { return identificationType; }
            set { Set(() => IdentificationType, ref identificationType, value); }
        }

        /// <summary>
        /// 证件类型翻译
        /// </summary>
        public string IdentificationTypeVal
        {
            get { return identificationTypeVal; }
            set { Set(() => IdentificationTypeVal, ref identificationTypeVal, value); }
        }

        /// <summary>
        /// 国家/地区
        /// </summary>
        public string Country
        {
            get { return country; }
            set { Set(() => Country, ref country, value); }
        }

        /// <summary>
        /// 国家/地区翻译
        /// </summary>
        public string CountryVal
        {
            get { return countryVal; }
            set { Set(() => CountryVal, ref countryVal, value); }
        }

        /// <summary>
        /// 固定电话
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set { Set(() => Tel, ref tel, value); }
        }

        /// <summary>
        /// 移动电话
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { Set(() => Phone, ref phone, value); }
        }

        /// <summary>
        /// 所属机构
        /// </summary>
        public string AffiliateShow
        {
            get { return affiliateShow; }
            set { Set(() => AffiliateShow, ref affiliateShow, value); }
        }

        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string Email
        {
            get { return email; }
            set { Set(() => Email, ref email, value); }
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="info">交易员数据模型</param>
        public TraderDetailsViewModel(TraderInfoEntity info)
        {
            // A null info throws NullReferenceException on the next line. The values are copied
            // once, so later edits to the entity do not reach the view.
            entity = info;
            this.Name = entity.Name;
            this.NamePy = entity.NamePy;
            this.Post = entity.Post;
            this.Appellation = entity.Appellation;
            this.IdentificationNum = entity.IdentificationNum;
            this.IdentificationType = entity.IdentificationType;
            this.Country = entity.Country;
            this.Tel = entity.Tel;
            this.Phone = entity.Phone;
            this.Email = entity.Email;
            this.TraderType = entity.TraderType;
            // AffiliateShow is shown as copied; it has no translated counterpart, unlike country,
            // appellation, identification type and trader type.
            this.AffiliateShow = entity.AffiliateShow;
            // Fixed texts, set in every case regardless of the trader.
            this.TitleContent = "详情";
            this.SubTitleContent = "交易员管理";
        }

        /// <summary>
        /// Overrides the load hook so the translations run after the view exists, not in the
        /// constructor.
        /// </summary>
        public override void ViewLoaded()
        {
            // The base hook runs first, before any translated value is set.
            base.ViewLoaded();
            // Each *Val comes from GetParamNmBySrcEntIdAndVal with a fixed source id and the code
            // copied in the constructor. Example: the country code goes with "110252" and the
            // trader type with "321818".
            EnrichData();
        }

        /// <summary>
        /// 补全数据
        /// </summary>
        private void EnrichData()
        {
            //国家翻译
            CountryVal = handler.GetParamNmBySrcEntIdAndVal("110252", Country);
            //称谓
            AppellationVal = handler.GetParamNmBySrcEntIdAndVal("101597", Appellation);
            //证件类型
            IdentificationTypeVal = handler.GetParamNmBySrcEntIdAndVal("115256", IdentificationType);
            //交易员类型
            TraderTypeVal = handler.GetParamNmBySrcEntIdAndVal("321818", TraderType);
        }

        #endregion data
    }
}
