/*
 * Backs a dialog that either creates a new trader or edits an existing one, chosen by the
 * constructor's isAdd flag. When the view loads, ViewLoaded fills the country, appellation,
 * identification-type, affiliate-company and trader-role lists. Only after that, and only in edit
 * mode, does it copy the passed-in entity into the bound properties, because mapping the saved
 * companies needs the affiliate list already filled. The submit command runs the rule set
 * registered under addTraderRule, then builds either an add request or a modify request from the
 * same bound properties and sends it through the trader-management service. A successful call sets
 * the window's DialogResult to true; a failure goes to ExManager with a message window and the
 * dialog stays open.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Management.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET09;
using Allemex.Communication.VO.P8.A0541ET10;
using Allemex.Communication.VO.P8.A0541ET13;
using Allemex.Communication.VO.P8.A0541ET91;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Velritor.Plugin.Management.ViewModel
{
    public class AddTraderViewModel : BaseViewModel
    {
        /// <summary>
        /// Key that ties the rules registered in SetValidtionRule to the Validate call in
        /// OnAddTraderAction; both places must use the same string.
        /// </summary>
        private readonly string addTraderRule = "addTraderRule";
        /// <summary>
        /// Shared parameter lookup, used both to fill the drop-down lists and, in edit mode, to
        /// turn stored codes back into display names.
        /// </summary>
        ParamHandler handler = ParamHandler.Instance;
        ITraderManagementBllService iTraderManagementBllService = new TraderManagementBllService();
        /// <summary>
        /// Trader being edited. It is assigned only in edit mode and stays null when adding, which
        /// is why ConvertRelaCopo reads it with ?. and why CreateModifyRequest depends on edit
        /// mode.
        /// </summary>
        private TraderInfoEntity traderInfoEntity;

        #region 属性
        private string titleContent;

        public string TitleContent
        {
            get { return titleContent; }
            set { Set(() => TitleContent, ref titleContent, value); }
        }

        private string subTitleContent;

        public string SubTitleContent
        {
            get { return subTitleContent; }
            set { Set(() => SubTitleContent, ref subTitleContent, value); }
        }

        private bool isModify;

        /// <summary>
        /// True in edit mode; it decides whether ViewLoaded copies the entity into the form and
        /// whether submit sends an update request or an add request.
        /// </summary>
        public bool IsModify
        {
            get { return isModify; }
            set { Set(() => IsModify, ref isModify, value); }
        }

        /// <summary>
        /// 国家
        /// </summary>
        ObservableCollection<Param> countryList = new ObservableCollection<Param>();
        /// <summary>
        /// 国家列表
        /// </summary>
        public ObservableCollection<Param> CountryList
        {
            get { return countryList; }
            set { Set(() => CountryList, ref countryList, value); }
        }


        /// <summary>
        /// 称谓
        /// </summary>
        ObservableCollection<Param> appellationList = new ObservableCollection<Param>();
        /// <summary>
        /// 称谓列表
        /// </summary>
        public ObservableCollection<Param> AppellationList
        {
            get { return appellationList; }
            set { Set(() => AppellationList, ref appellationList, value); }
        }

        /// <summary>
        /// 交易员类型
        /// </summary>
        ObservableCollection<Param> traderTypeList = new ObservableCollection<Param>();
        /// <summary>
        /// 交易员类型列表
        /// </summary>
        public ObservableCollection<Param> TraderTypeList
        {
            get { return traderTypeList; }
            set { Set(() => TraderTypeList, ref traderTypeList, value); }
        }

        /// <summary>
        /// 关联公司
        /// </summary>
        ObservableCollection<CompanyInfo> affiliateList = new ObservableCollection<CompanyInfo>();
        /// <summary>
        /// 关联公司列表
        /// </summary>
        public ObservableCollection<CompanyInfo> AffiliateList
        {
            get { return affiliateList; }
            set { Set(() => AffiliateList, ref affiliateList, value); }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        ObservableCollection<Param> identificationTypeList = new ObservableCollection<Param>();
        /// <summary>
        /// 证件类型列表
        /// </summary>
        public ObservableCollection<Param> IdentificationTypeList
        {
            get { return identificationTypeList; }
            set { Set(() => IdentificationTypeList, ref identificationTypeList, value); }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { Set(() => Name, ref name, value); }
        }

        private string namePy;

        public string NamePy
        {
            get { return namePy; }
            set { Set(() => NamePy, ref namePy, value); }
        }

        private string appellation;

        /// <summary>
        /// Holds the code value sent as IdvNmSalutCd; AppellationVal holds its display name and is
        /// filled only in edit mode.
        /// </summary>
        public string Appellation
        {
            get { return appellation; }
            set { Set(() => Appellation, ref appellation, value); }
        }

        private string appellationVal;

        public string AppellationVal
        {
            get { return appellationVal; }
            set { Set(() => AppellationVal, ref appellationVal, value); }
        }

        private string post;

        public string Post
        {
            get { return post; }
            set { Set(() => Post, ref post, value); }
        }

        private string identificationNum;

        public string IdentificationNum
        {
            get { return identificationNum; }
            set { Set(() => IdentificationNum, ref identificationNum, value); }
        }

        private string identificationType;

        /// <summary>
        /// Holds the code sent as CrdtTpcd; the value "1010" also switches on the card-format rule
        /// in SetValidtionRule.
        /// </summary>
        public string IdentificationType
        {
            get { return identificationType; }
            set { Set(() => IdentificationType, ref identificationType, value); }
        }
        private string identificationTypeVal;

        public string IdentificationTypeVal
        {
            get { return identificationTypeVal; }
            set { Set(() => IdentificationTypeVal, ref identificationTypeVal, value); }
        }

        private string traderType;

        /// <summary>
        /// Holds the role ID picked from TraderTypeList, sent as TrdrIdntRlId in both the add
        /// request and the modify request.
        /// </summary>
        public string TraderType
        {
            get { return traderType; }
            set { Set(() => TraderType, ref traderType, value); }
        }

        private string country;

        public string Country
        {
            get { return country; }
            set { Set(() => Country, ref country, value); }
        }

        private string tel;

        public string Tel
        {
            get { return tel; }
            set { Set(() => Tel, ref tel, value); }
        }

        private string phone;

        public string Phone
        {
            get { return phone; }
            set { Set(() => Phone, ref phone, value); }
        }


        private ObservableCollection<object> selectedAffiliates;

        /// <summary>
        /// Holds the affiliates picked in the form. Every element must be a CompanyInfo, because
        /// ConvertRelaCopo iterates it with a typed foreach that casts each item and throws
        /// InvalidCastException for anything else.
        /// </summary>
        public ObservableCollection<object> SelectedAffiliates
        {
            get { return selectedAffiliates; }
            set { Set(() => SelectedAffiliates, ref selectedAffiliates, value); }
        }

        private string email;

        public string Email
        {
            get { return email; }
            set { Set(() => Email, ref email, value); }
        }


        #endregion


        #region 命令
        ICommand closeCommand;
        /// <summary>
        /// 关闭按钮命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // Each command is created on first read and then cached, so every binding gets the
                // same instance.
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        ICommand addTraderCommand;
        /// <summary>
        /// 添加交易员命令
        /// </summary>
        public ICommand AddTraderCommand
        {
            get
            {
                return addTraderCommand ?? (addTraderCommand = new RelayCommand(OnAddTraderAction));
            }
        }

        ICommand upLoadCardCommand;
        /// <summary>
        /// 上传身份证命令
        /// </summary>
        public ICommand UpLoadCardCommand
        {
            get
            {
                return upLoadCardCommand ?? (upLoadCardCommand = new RelayCommand(OnUpLoadCardAction));
            }
        }

        ICommand deleteCardCommand;
        /// <summary>
        /// 删除身份证命令
        /// </summary>
        public ICommand DeleteCardCommand
        {
            get
            {
                return deleteCardCommand ?? (deleteCardCommand = new RelayCommand(OnDeleteCardAction));
            }
        }

        ICommand addCertifiationCommand;
        /// <summary>
        /// 添加认证命令
        /// </summary>
        public ICommand AddCertifiationCommand
        {
            get
            {
                return addCertifiationCommand ?? (addCertifiationCommand = new RelayCommand(OnAddCertifiationAction));
            }
        }

        ICommand deleteCertifiationCommand;
        /// <summary>
        /// 删除认证命令
        /// </summary>
        public ICommand DeleteCertifiationCommand
        {
            get
            {
                return deleteCertifiationCommand ?? (deleteCertifiationCommand = new RelayCommand(OnDeleteCertifiationAction));
            }
        }
        #endregion

        public AddTraderViewModel(bool isAdd, TraderInfoEntity entity = null)
        {
            // Both modes share the same flow type; only SubFlowType and the title text tell them
            // apart.
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.UPAUTHORTRADER;
            SubTitleContent = "交易员管理";


            iTraderManagementBllService = new TraderManagementBllService();

            if (isAdd)
            {
                TitleContent = "新增";
                this.SubFlowType = "AddTrader";
            }
            else
            {
                TitleContent = "修改";
                this.SubFlowType = "UpdateTrader";
                IsModify = true;
                // The entity is stored only here, so add mode never has a trader to read from.
                traderInfoEntity = entity;
            }
        }

        public override void ViewLoaded()
        {
            // The lists are filled before InitTraderInfo runs, because ConverterCompany looks up
            // the saved companies in AffiliateList; with an empty list no affiliate would end up
            // selected.
            InitDataSouce();

            InitAffiliateDataSource();


            InitTraderRoleDataSource();
            if (IsModify)
            {
                InitTraderInfo(traderInfoEntity);
            }
        }
        /// <summary>
        /// 初始化数据源
        /// </summary>
        private void InitDataSouce()
        {
            // Each list is cleared before it is refilled, so a repeated ViewLoaded does not
            // duplicate entries. The three lists come from three parameter sources, looked up by
            // ID.
            List<Allemex.Communication.VO.P1.P1030C005.Param> parmList = handler.GetParamBySrcEntId("110252");
            CountryList.Clear();
            foreach (Allemex.Communication.VO.P1.P1030C005.Param param in parmList)
            {
                CountryList.Add(param);
            }


            List<Allemex.Communication.VO.P1.P1030C005.Param> paraTradList = handler.GetParamBySrcEntId("101597");
            AppellationList.Clear();
            foreach (Allemex.Communication.VO.P1.P1030C005.Param param in paraTradList)
            {
                AppellationList.Add(param);
            }

            List<Allemex.Communication.VO.P1.P1030C005.Param> paraIdenList = handler.GetParamBySrcEntId("115256");

            IdentificationTypeList.Clear();
            foreach (Param param in paraIdenList)
            {
                IdentificationTypeList.Add(param);
            }
        }

        /// <summary>
        /// 初始化可选关联公司数据源
        /// </summary>
        private void InitAffiliateDataSource()
        {
            // Adds the result of Clone() for each company from the environment's company list,
            // rather than the environment's own instances.
            List<CompanyInfo> infoList = Environments.Instance.CompanyList;

            AffiliateList.Clear();
            foreach (CompanyInfo info in infoList)
            {
                AffiliateList.Add(info.Clone());
            }
        }

        private void InitTraderRoleDataSource()
        {
            TraderTypeList.Clear();
            try
            {
                // Roles are fetched for the current user's EmpeIdLandNm. Each returned role ID
                // becomes a Param whose display name is looked up under parameter source 321818
                // with that ID.
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                List<PDInfoGrpVO> roleList = iTraderManagementBllService.GetRealTraderRoles(empeIdLandNm);
                if (roleList != null && roleList.Count > 0)
                {
                    foreach (PDInfoGrpVO temp in roleList)
                    {
                        string roleName = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("321818", temp.TrdrIdntRlID);
                        Param param = new Param() { ParVal = temp.TrdrIdntRlID, ParmNm = roleName };
                        TraderTypeList.Add(param);
                    }
                }
                // Role 91 is appended only when it is absent.
                if (TraderTypeList.All(p => p.ParVal != "91"))
                {
                    Param param = new Param() { ParVal = "91", ParmNm = "交易员" };
                    TraderTypeList.Add(param);
                }
            }
            catch (Exception ex)
            {
                // A failure in the service call or the name lookup jumps here before the 91
                // fallback is appended, so the list can end up empty or partly filled.
                ExManager.ProcessException(ex, "获取交易员角色失败", true);
            }
        }

        private void OnCloseAction()
        {

            // Closing this way leaves DialogResult unset, so a caller that used ShowDialog gets
            // false rather than true and can tell a cancel apart from a save.
            if (Window != null)
            {
                Window.Close();
            }
        }

        private void OnAddTraderAction()
        {
            // Nothing is sent unless the addTraderRule set passes; the same rules guard both add
            // and edit.
            if (Validate(addTraderRule))
            {
                if (IsModify)
                {
                    UpdateTrader();
                }
                else
                {
                    AddTrader();
                }
            }
        }

        private void AddTrader()
        {
            try
            {
                RequestA0541ET09 request = CreteaAddRequest();
                iTraderManagementBllService.AddTrader(request);
                ConfirmMessageBox.Show("新增成功");
                // This runs only after the service call returns without throwing. In WPF,
                // assigning DialogResult closes a window opened with ShowDialog and hands true
                // back to the caller. On an exception the dialog stays open with the entered data.
                Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "新增失败", new ExceptonMessageWindow());
            }
        }

        private void UpdateTrader()
        {
            try
            {
                RequestA0541ET10 request = CreateModifyRequest();
                iTraderManagementBllService.UpdateTrader(request);
                ConfirmMessageBox.Show("更新成功");
                Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "更新失败", new ExceptonMessageWindow());
            }
        }

        private RequestA0541ET09 CreteaAddRequest()
        {
            // Add requests carry Name, NamePy, the appellation and the identification fields as
            // well as the contact fields, the role and the affiliates.
            RequestA0541ET09 request = new RequestA0541ET09()
            {
                CrdtNo = IdentificationNum,
                CrdtTpcd = IdentificationType,
                EntpOprNm = Name,
                UsrNmCpaFullnm = NamePy,
                IdvNmSalutCd = Appellation,
                EmailAdr = Email,
                CtyrgonCd = Country,
                MoveTelno = Phone,
                ExtUsrPost = Post,
                WrkTelno = Tel,
                TrdrIdntRlId = TraderType,
                P9FileIndxNo = "",
                RelaCoGrp = ConvertRelaCopo()
            };

            List<CrtPsnInfo> crtPsnInfList = new List<CrtPsnInfo>()
            {
                new CrtPsnInfo()
                {
                    // The current user is recorded as the single CrtPsnInf entry and again as
                    // EMPEIDLANDNM, both read from Environments.Instance.CurUser.
                    EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,
                    TrdrIdntRlId = Environments.Instance.CurUser.TrdrIdntRlId
                }
            };

            request.CrtPsnInf = crtPsnInfList;
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;

            return request;
        }

        private RequestA0541ET10 CreateModifyRequest()
        {
            // Update requests identify the trader by TrdrId and send only the contact fields, the
            // role and the affiliates. Name, NamePy, the appellation and the identification values
            // are not sent, yet validation still requires them, so InitTraderInfo fills them from
            // the entity.
            RequestA0541ET10 request = new RequestA0541ET10()
            {
                TrdrId = traderInfoEntity.TraderId,
                EmailAdr = Email,
                CtyrgonCd = Country,
                MoveTelno = Phone,
                ExtUsrPost = Post,
                WrkTelno = Tel,
                TrdrIdntRlId = TraderType,
                P9FileIndxNo = "",
                RelaCoGrp = ConvertRelaCopo()
            };

            List<CrtPsnInfo> crtPsnInfList = new List<CrtPsnInfo>()
            {
                new CrtPsnInfo()
                {
                    EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,
                    TrdrIdntRlId = Environments.Instance.CurUser.TrdrIdntRlId
                }
            };

            request.CrtPsnInf = crtPsnInfList;
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;

            return request;
        }

        private void InitTraderInfo(TraderInfoEntity entity)
        {
            // This runs first so that the selected items are the same CompanyInfo instances held
            // in AffiliateList.
            SelectedAffiliates = ConverterCompany(entity.RelaCoGrp);
            Appellation = entity.Appellation;
            Email = entity.Email;
            Country = entity.Country;
            IdentificationNum = entity.IdentificationNum;
            IdentificationType = entity.IdentificationType;
            Name = entity.Name;
            NamePy = entity.NamePy;
            Phone = entity.Phone;
            Post = entity.Post;
            Tel = entity.Tel;
            TraderType = entity.TraderType;


            // Display names are looked up under the same source IDs that InitDataSouce used to
            // fill AppellationList and IdentificationTypeList.
            AppellationVal = AppellationVal = handler.GetParamNmBySrcEntIdAndVal("101597", Appellation);
            IdentificationTypeVal = handler.GetParamNmBySrcEntIdAndVal("115256", IdentificationType);
        }


        private List<RelaCoPo> ConvertRelaCopo()
        {
            // Returns null when there is neither a selection nor any stored ID. The affiliate rule
            // in SetValidtionRule requires a non-empty selection before submit.
            List<RelaCoPo> relaCoGrpList = null;
            if (SelectedAffiliates != null && SelectedAffiliates.Count > 0)
            {
                relaCoGrpList = new List<RelaCoPo>();
                foreach (CompanyInfo com in SelectedAffiliates)
                {
                    RelaCoPo temp = new RelaCoPo()
                    {
                        CstId = com.CompanyId,
                    };
                    relaCoGrpList.Add(temp);
                }
            }
            // IDs from the edited trader's ExcepCoPoIdList are appended after the selected
            // companies. In add mode traderInfoEntity is null, so this step is skipped. For
            // example, selected companies C1 and C2 plus stored ID X give the CstIds C1, C2, X.
            List<string> excepCoPoIdList = traderInfoEntity?.ExcepCoPoIdList;
            if (excepCoPoIdList != null && excepCoPoIdList.Count > 0)
            {
                foreach (string item in excepCoPoIdList)
                {
                    RelaCoPo temp = new RelaCoPo()
                    {
                        CstId = item
                    };
                    relaCoGrpList.Add(temp);
                }
            }
            return relaCoGrpList;
        }

        private ObservableCollection<object> ConverterCompany(List<RelaCoPo> relaList)
        {
            // Saved relations are matched to AffiliateList entries by CompanyId, and IDs with no
            // matching company are dropped. Null or empty input returns null, which leaves nothing
            // selected. For example, saved IDs C1 and Z, with only C1 in AffiliateList, select
            // just C1.
            ObservableCollection<object> selectedList = null;
            if (relaList != null && relaList.Count > 0)
            {
                selectedList = new ObservableCollection<object>();
                foreach (RelaCoPo item in relaList)
                {
                    CompanyInfo info = AffiliateList.FirstOrDefault(p => p.CompanyId == item.CstId);
                    if (info != null)
                    {
                        selectedList.Add(info);
                    }
                }
            }
            return selectedList;
        }


        private void OnUpLoadCardAction()
        {
        }

        private void OnDeleteCardAction()
        {
        }

        private void OnAddCertifiationAction()
        {
        }

        private void OnDeleteCertifiationAction()
        {
        }


        protected override void SetValidtionRule()
        {
            // In each RuleFor, the When lambda is true in the failing case, as the paired
            // emptiness checks show, and WithMessge gives the text for that failure.
            RuleSet(addTraderRule, () =>
            {
                RuleFor(() => this.Name).When(() => string.IsNullOrWhiteSpace(Name)).WithMessge("姓名不能为空");

                RuleFor(() => this.NamePy).When(() => string.IsNullOrWhiteSpace(NamePy)).WithMessge("姓名拼音不能为空");
                // The lowercase check is a separate rule from the emptiness check above, so NamePy
                // is evaluated by both.
                RuleFor(() => this.NamePy).When(() => !VerificationUtils.IsLowCase(NamePy)).WithMessge("姓名拼音必须小写字母");
                RuleFor(() => this.Post).When(() => string.IsNullOrWhiteSpace(Post)).WithMessge("职务不能为空");

                RuleFor(() => this.Phone).When(() => string.IsNullOrWhiteSpace(Phone)).WithMessge("移动电话不能为空");
                RuleFor(() => this.Phone).When(() => !VerificationUtils.IsHandset(Phone)).WithMessge("移动电话格式不正确");

                // Tel has only a format rule and no emptiness rule, unlike Phone.
                RuleFor(() => this.Tel).When(() => !VerificationUtils.IsTelephone(Tel)).WithMessge("固定电话格式不正确");

                RuleFor(() => this.Appellation).When(() => string.IsNullOrWhiteSpace(Appellation)).WithMessge("称谓不能为空");

                RuleFor(() => this.IdentificationType).When(() => string.IsNullOrWhiteSpace(IdentificationType)).WithMessge("证书类型不能为空");

                RuleFor(() => this.IdentificationNum).When(() => string.IsNullOrWhiteSpace(IdentificationNum)).WithMessge("证件号码不能为空");
                // The card-format check applies only when IdentificationType is "1010"; any other
                // type needs only a non-empty number.
                RuleFor(() => this.IdentificationNum).When(() => IdentificationType == "1010" && !VerificationUtils.CheckIDCard(IdentificationNum)).WithMessge("证件号码格式不正确");

                RuleFor(() => this.TraderType).When(() => string.IsNullOrWhiteSpace(TraderType)).WithMessge("交易员类别不能为空");

                // This rule is what ensures ConvertRelaCopo has at least one selected company
                // whenever submit goes ahead.
                RuleFor(() => this.SelectedAffiliates).When(() => SelectedAffiliates == null || SelectedAffiliates.Count == 0).WithMessge("关联公司不能为空");

                RuleFor(() => this.Country).When(() => string.IsNullOrWhiteSpace(Country)).WithMessge("国家地区不能为空");


                RuleFor(() => this.Email).When(() => string.IsNullOrWhiteSpace(Email)).WithMessge("邮箱地址不能为空");
                // As with Phone, the emptiness rule and the format rule are separate, so both are
                // checked against Email.
                RuleFor(() => this.Email).When(() => !VerificationUtils.IsEmail(Email)).WithMessge("邮箱格式不正确");

            });
        }
    }
}
