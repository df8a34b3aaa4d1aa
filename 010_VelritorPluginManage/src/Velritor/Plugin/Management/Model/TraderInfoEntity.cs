/*
 * Holds one trader row for the management screens as a bindable object: most properties store into
 * a backing field through the MvvmLight Set helper, so bound WPF controls are told of each change.
 * The management view model fills instances from two service responses, a paged list and a
 * single-trader detail. It derives the display texts and the exception list from its lookup tables
 * and the environment's company list. Clone copies every property into a new instance and gives
 * both lists their own list objects.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.StaticData;

using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using Allemex.Common.Env;
using System.Xml.Serialization;
using Allemex.Communication.VO.P8.A0541ET13;

namespace Velritor.Plugin.Management.Model
{
    /// <summary>
    /// Implements ICloneable so callers can get a copy through Clone; the base ObservableObject
    /// supplies the Set helper and PropertyChanged.
    /// </summary>
    public class TraderInfoEntity : ObservableObject,ICloneable
    {
        private string user;
        /// <summary>
        /// 操作员登陆名
        /// </summary>
        public string User
        {
            get { return user; }
            // Set compares the new value with the field and, only when they differ, assigns it and
            // raises PropertyChanged for User; the other notifying properties below follow the
            // same pattern.
            set { Set(() => User, ref user, value); }
        }

        /// <summary>
        /// Starts as false, the only field here with an explicit initial value; Clone carries it
        /// over.
        /// </summary>
        private bool checkedStatus = false;
        /// <summary>
        /// 复选框的选中状态
        /// </summary>
        public bool CheckedStatus
        {
            get { return checkedStatus; }
            set { Set(() => CheckedStatus, ref checkedStatus, value); }
        }

        

        private string traderId;
        /// <summary>
        /// 交易员ID
        /// </summary>
        public string TraderId
        {
            get { return traderId; }
            set { Set(() => TraderId, ref traderId, value); }
        }

        private string name;
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { Set(() => Name, ref name, value); }
        }

        private string namePy;
        /// <summary>
        /// 交易员拼音
        /// </summary>
        public string NamePy
        {
            get { return namePy; }
            set { Set(() => NamePy, ref namePy, value); }
        }

        private string appellation;
        /// <summary>
        /// 称谓
        /// </summary>
        public string Appellation
        {
            get { return appellation; }
            set { Set(() => Appellation, ref appellation, value); }
        }

        private string post;
        /// <summary>
        /// 职务
        /// </summary>
        public string Post
        {
            get { return post; }
            set { Set(() => Post, ref post, value); }
        }

        private string identificationNum;
        /// <summary>
        /// 证件号
        /// </summary>
        public string IdentificationNum
        {
            get { return identificationNum; }
            set { Set(() => IdentificationNum, ref identificationNum, value); }
        }

        private string identificationType;
        /// <summary>
        /// 证件类型
        /// </summary>
        public string IdentificationType
        {
            get { return identificationType; }
            set { Set(() => IdentificationType, ref identificationType, value); }
        }

        private string traderType;
        /// <summary>
        /// 交易员类型
        /// </summary>
        public string TraderType
        {
            get { return traderType; }
            set { Set(() => TraderType, ref traderType, value); }
        }

        /// <summary>
        /// The view model fills this with the name found for TraderType in its trader type table,
        /// or the raw code when no entry matches; it is not recomputed when TraderType changes
        /// later.
        /// </summary>
        private string traderTypeShow;
        /// <summary>
        /// 交易员类型(显示值)
        /// </summary>
        public string TraderTypeShow
        {
            get { return traderTypeShow; }
            set { Set(() => TraderTypeShow, ref traderTypeShow, value); }
        }

        private string country;
        /// <summary>
        /// 国籍
        /// </summary>
        public string Country
        {
            get { return country; }
            set { Set(() => Country, ref country, value); }
        }

        private string tel;
        /// <summary>
        /// 固定电话号
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set { Set(() => Tel, ref tel, value); }
        }

        private string phone;
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { Set(() => Phone, ref phone, value); }
        }

        /// <summary>
        /// Filled by the view model from RelaCoGrp: names of the related companies that appear in
        /// the local company list, joined with semicolons; ids of those not found go to
        /// ExcepCoPoIdList instead.
        /// </summary>
        private string affiliateShow;
        /// <summary>
        /// 所属关联公司
        /// </summary>
        public string AffiliateShow
        {
            get { return affiliateShow; }
            set { Set(() => AffiliateShow, ref affiliateShow, value); }
        }


        /// <summary>
        /// 异常的关联公司ID列表,用于处理查询回来的关联公司列表中，在本机使用的交易员管理系统
        /// 所维护的关联公司之外的关联公司。
        /// 
        /// 这些异常的关联公司在后台维护数据时（如修改）会按规则丢掉
        /// </summary>
        public List<string> ExcepCoPoIdList { get; set; }

        private string email;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get { return email; }
            set { Set(() => Email, ref email, value); }
        }

        private string card;
        /// <summary>
        /// IC卡号
        /// </summary>
        public string Card
        {
            get { return card; }
            set { Set(() => Card, ref card, value); }
        }

        private string founder;
        /// <summary>
        /// 开户员
        /// </summary>
        public string Founder
        {
            get { return founder; }
            set { Set(() => Founder, ref founder, value); }
        }


        private string status;      //00：新增；01：正常；02：待修改；03：停用；04：待审核；05：待删除；06：审核未通过
        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return status; }
            set { Set(() => Status, ref status, value); }
        }

        /// <summary>
        /// Resolved from the view model's status table in the same way as TraderTypeShow, falling
        /// back to the raw code; it does not follow later changes to Status.
        /// </summary>
        private string statusShow;
        /// <summary>
        /// 状态(显示)
        /// </summary>
        public string StatusShow
        {
            get { return statusShow; }
            set { Set(() => StatusShow, ref statusShow, value); }
        }

        /// <summary>
        /// Plain auto-property, so changes raise no PropertyChanged, unlike the fields above; the
        /// list view model copies the same value into User.
        /// </summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>
        /// 关联公司信息
        /// </summary>
        private List<RelaCoPo> relaCoGrp;
        /// <summary>
        /// The setter assigns directly without Set, so replacing the list does not notify bindings.
        /// </summary>
        public List<RelaCoPo> RelaCoGrp
        {
            get { return relaCoGrp; }
            set { relaCoGrp = value; }
        }

        /// <summary>
        /// Returns the copy typed as object, so callers cast it back to TraderInfoEntity.
        /// </summary>
        public object Clone()
        {
            // Scalar values are copied through their setters; strings are immutable, so sharing
            // the references does not link the two objects.
            TraderInfoEntity retval = new TraderInfoEntity()
            {
                User = User,
                CheckedStatus = CheckedStatus,
                TraderId = TraderId,
                Name = Name,
                NamePy = NamePy,
                Appellation = Appellation,
                Post = Post,
                IdentificationNum = IdentificationNum,
                IdentificationType = IdentificationType,
                TraderType = TraderType,
                TraderTypeShow = TraderTypeShow,
                Country = Country,
                Tel = Tel,
                Phone = Phone,
                AffiliateShow = AffiliateShow,
                Email = Email,
                Card = Card,
                Founder = Founder,
                Status = Status,
                StatusShow = StatusShow,
                EmpeIdLandNm = EmpeIdLandNm
            };
            // Gives the copy its own list, so adding or removing ids on one object does not change
            // the other; a null list stays null.
            retval.ExcepCoPoIdList = ExcepCoPoIdList != null ? new List<string>(ExcepCoPoIdList) : null;
            // A new list holding the same elements; the RelaCoPo items themselves are not cloned
            // here, and a null list stays null.
            retval.RelaCoGrp = RelaCoGrp != null ? new List<RelaCoPo>(RelaCoGrp) : null;
            return retval;
        }
    }
}
