/*
 * A form view model that collects a foreign-exchange purchase application, lets the user attach
 * files and save or load a template, and submits the result. ViewLoaded fills the currency,
 * ex-st-use and statistical-code lists, and after that PropertyChangedEx cascades resets whenever
 * SelPType, SelBType or SelectCcyEngCd changes. A change of currency reloads the account list from
 * the service. OpenCodeTree fills TransactionCode and the CorporateName options from a dialog.
 * OnSubmit validates the rule set, builds RequestA0551E564 from the bound fields, closes this
 * window and opens AmqApplicationWindow. Attachments are kept in fileList and UpLoadedCtrlList,
 * which must stay aligned index for index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P1.P1030C005;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Communication.VO.P8.A0551E564;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551E667;
using Allemex.Core.Skin;
using Microsoft.Win32;
using System.IO;
using Allemex.Communication.VO.P8.A0551E666;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.StaticData;
using Allemex.Core.Ex;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 购汇申请类
    /// </summary>
    public class PurchaseForeignExApplicationViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Created in the constructor and used for the account lookup in LoadAccount and the
        /// currency list in LoadCcyDataSource.
        /// </summary>
        private IForeignExChangeBllService foreignExChangeBllService;

        private string selectCcyEngCd;
        private string docAmount;
        private string selectAccount;
        private string contractNo;
        private string transNo;
        private string selectStatCdPar;
        private string selectStatCdChd;
        /// <summary>
        /// Backs ExStUseCdDataSource and is replaced as a whole by LoadExstUsed rather than edited
        /// in place.
        /// </summary>
        private ObservableCollection<Param> exStUseDataSource;
        private string selectExStUseCd;
        private string exStUseDetl;
        private string businessNumber;
        private string remark;
        private Boolean isConfirm;
        private Boolean isUsed;
        private string transactionCode;
        private string statisticalCode;
        private string corporateName;

        /// <summary>
        /// PropertyChangedEx reacts to this name by clearing the currency, account, transaction
        /// code and CorporateName, and by forcing SelBType to "02" when this becomes "01".
        /// </summary>
        public String SelPType { get => selPType; set => Set(() => SelPType, ref selPType, value); }
        /// <summary>
        /// A change here runs SetBType through PropertyChangedEx, which switches the ex-st-use
        /// marker and colours and clears the code fields.
        /// </summary>
        public String SelBType { get => selBType; set => Set(() => SelBType, ref selBType, value); }
        public List<CCYVo> CcyDataSource { get => ccyDataSource; set => Set(() => CcyDataSource, ref ccyDataSource, value); }
        /// <summary>
        /// Holds the CcyCd of the chosen CCYVo, not its CcyEngCd; OnSubmit and GetTempJson look up
        /// the CcyEngCd from CcyDataSource using this value.
        /// </summary>
        public string SelectCcyEngCd { get => selectCcyEngCd; set => Set(() => SelectCcyEngCd, ref selectCcyEngCd, value); }
        /// <summary>
        /// Holds the formatted text while the field is unfocused and the plain number while it is
        /// focused; GetAccountBalance converts it back before submit.
        /// </summary>
        public string DocAmount { get => docAmount; set => Set(() => DocAmount, ref docAmount, value); }
        public ObservableCollection<AccGroup> AccountDataSource { get => accountDataSource; set => Set(() => AccountDataSource, ref accountDataSource, value); }
        public string SelectAccount { get => selectAccount; set => Set(() => SelectAccount, ref selectAccount, value); }
        public string ContractNo { get => contractNo; set => Set(() => ContractNo, ref contractNo, value); }
        public string TransNo { get => transNo; set => Set(() => TransNo, ref transNo, value); }
        public string SelectStatCdPar { get => selectStatCdPar; set => Set(() => SelectStatCdPar, ref selectStatCdPar, value); }
        public string SelectStatCdChd { get => selectStatCdChd; set => Set(() => SelectStatCdChd, ref selectStatCdChd, value); }
        public ObservableCollection<Param> ExStUseCdDataSource { get => exStUseDataSource; set => Set(() => ExStUseCdDataSource, ref exStUseDataSource, value); }
        public string SelectExStUseCd { get => selectExStUseCd; set => Set(() => SelectExStUseCd, ref selectExStUseCd, value); }
        public string ExStUseDetl { get => exStUseDetl; set => Set(() => ExStUseDetl, ref exStUseDetl, value); }
        public string BusinessNumber { get => businessNumber; set => Set(() => BusinessNumber, ref businessNumber, value); }
        public string Remark { get => remark; set => Set(() => Remark, ref remark, value); }
        public Boolean IsConfirm { get => isConfirm; set => Set(() => IsConfirm, ref isConfirm, value); }
        /// <summary>
        /// Theme colour as text; SetBType picks one of two theme brushes depending on SelBType.
        /// </summary>
        public String ForeColor
        {
            get { return foreColor; }
            set
            {
                Set(() => ForeColor, ref foreColor, value);
            }
        }

        /// <summary>
        /// Required-field marker text, "*" or a single space, chosen by SetBType from SelBType.
        /// </summary>
        public String Flag
        {
            get { return flag; }
            set
            {
                Set(() => Flag, ref flag, value);
            }
        }

        private Boolean IsUsed { get => isUsed; set => Set(() => IsUsed, ref isUsed, value); }

        public String GroundColor
        {
            get { return groundColor; }
            set
            {
                Set(() => GroundColor, ref groundColor, value);
            }
        }

        //交易编码
        public string TransactionCode { get => transactionCode; set => Set(() => TransactionCode, ref transactionCode, value); }
        //统计代码主体
        public string StatisticalCode { get => statisticalCode; set => Set(() => StatisticalCode, ref statisticalCode, value); }
        //统计代码子体
        public ObservableCollection<Param> CorporateNameDataSource { get => corporateNameDataSource; set => Set(() => CorporateNameDataSource, ref corporateNameDataSource, value); }
        /// <summary>
        /// Holds the ParVal of the chosen CorporateNameDataSource entry; GetTempJson looks up that
        /// entry's ParmNm by this value.
        /// </summary>
        public String CorporateName { get => corporateName; set => Set(() => CorporateName, ref corporateName, value); }

        private ICodeBllService codeService;

        /// <summary>
        /// Creates CodeBllService on first access and reuses that instance afterwards.
        /// </summary>
        public ICodeBllService CodeService
        {
            get
            {
                if (codeService == null)
                {
                    codeService = new CodeBllService();
                }
                return codeService;
            }
        }

        //统计代码主体
        public ObservableCollection<String> StatisticalCodeDataSource
        {
            get { return statisticalCodeDataSource; }
            set { Set(() => StatisticalCodeDataSource, ref statisticalCodeDataSource, value); }
        }

        //导出保存临时模板数据
        private AuthenTempEntity authenTempEntity = new AuthenTempEntity();

        //付款类型
        private string selPType = "01";
        //业务类型
        private string selBType = "02";
        //币种
        private List<CCYVo> ccyDataSource = new List<CCYVo>();
        //帐户
        private ObservableCollection<AccGroup> accountDataSource = new ObservableCollection<AccGroup>();
        /// <summary>
        /// These starting values equal the ones SetBType assigns for a SelBType other than "02".
        /// SetBType runs only from PropertyChangedEx, so field initialisation does not call it.
        /// </summary>
        private string foreColor = ThemeManager.Instance.GetThemeColorByKey("Brush858F99_5F6368").ToString();
        private string flag = "*";
        private string groundColor = ThemeManager.Instance.GetThemeColorByKey("Brush092B48_FFFFFF").ToString();
        //统计代码子体
        private ObservableCollection<Param> corporateNameDataSource = new ObservableCollection<Param>();

        /// <summary>
        /// One slot per upload control, at the same index as UpLoadedCtrlList. A failed upload
        /// keeps a null slot so the indexes stay aligned, and nulls are filtered out when the
        /// request is built.
        /// </summary>
        private List<FileName> fileList = new List<FileName>();

        /// <summary>
        /// 提交
        /// </summary>
        private ICommand submitCommand;

        /// <summary>
        /// 上传
        /// </summary>
        private ICommand upLoadCommand;

        /// <summary>
        /// 导出
        /// </summary>
        private ICommand saveTempCommnad;

        /// <summary>
        /// 导入
        /// </summary>
        private ICommand chooseTempCommand;

        /// <summary>
        /// 打开统计代码数据源
        /// </summary>
        private ICommand openCodeCommand;

        /// <summary>
        /// 失去焦点事件
        /// </summary>
        private ICommand lostFocusCommand;
        /// <summary>
        /// 获取焦点事件
        /// </summary>
        private ICommand gotFocusCommand;
        /// <summary>
        /// 统计代码主体
        /// </summary>
        private ObservableCollection<String> statisticalCodeDataSource;

        /// <summary>
        /// Each command property creates its relay command on first read and returns the cached one
        /// afterwards.
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new RelayCommand(OnSubmit));
            }
        }

        public ICommand UpLoadCommand
        {
            get
            {
                return upLoadCommand ?? (upLoadCommand = new RelayCommand(OnUpLoad));
            }
        }

        public ICommand SaveTempCommnd
        {
            get
            {
                return saveTempCommnad ?? (saveTempCommnad = new RelayCommand(OnSaveTemp));
            }
        }

        public ICommand ChooseTempCommand
        {
            get
            {
                return chooseTempCommand ?? (chooseTempCommand = new RelayCommand(OnChooseTemp));
            }
        }

        public ICommand OpenCodeCommand
        {
            get
            {
                return openCodeCommand ?? (openCodeCommand = new RelayCommand(OpenCodeTree));
            }
        }
        public ICommand LostFocusCommand
        {
            get
            {
                return lostFocusCommand ?? (lostFocusCommand = new RelayCommand(OnLostFocusAction));
            }
        }

        public ICommand GotFocusCommand
        {
            get
            {
                return gotFocusCommand ?? (gotFocusCommand = new RelayCommand(OnGotFocusAction));
            }
        }

        /// <summary>
        /// Sets the base flow type and sub flow type at construction, before the view is loaded.
        /// </summary>
        public PurchaseForeignExApplicationViewModel()
        {
            foreignExChangeBllService = new ForeignExChangeBllService();
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.ForeignAuthorizationPay;
            SubFlowType = "Applay";
        }

        /// <summary>
        /// The branches cascade. Setting SelectCcyEngCd and SelectAccount to "" here re-enters this
        /// method under their own names. In the SelPType branch, forcing SelBType to "02" re-enters
        /// the SelBType branch, so SetBType also runs.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("SelBType".Equals(propertyName))
            {
                // Accounts depend on the business type, so the currency and account are cleared
                // before the ex-st-use state is reapplied.
                SelectCcyEngCd = "";
                SelectAccount = "";
                SetBType();
                if (!string.IsNullOrEmpty(SelectCcyEngCd))
                {
                    LoadAccount();
                }
            }
            else if ("SelectCcyEngCd".Equals(propertyName))
            {
                // An empty currency skips the service call, so clearing the currency does not
                // query accounts.
                if (!string.IsNullOrEmpty(SelectCcyEngCd))
                {
                    LoadAccount();
                }
            }
            else if ("SelPType".Equals(propertyName))
            {
                SelectCcyEngCd = "";
                SelectAccount = "";
                // A new collection is assigned rather than cleared, so bindings see a new list and
                // the old accounts cannot be selected.
                AccountDataSource = new ObservableCollection<AccGroup>();
                TransactionCode = "";
                CorporateName = "";
                CorporateNameDataSource.Clear();
                // Example: SelPType goes from "02" to "01" while SelBType is "01". SelBType
                // becomes "02", and its branch blanks SelectExStUseCd and ExStUseDetl.
                if ("01".Equals(SelPType))
                {
                    SelBType = "02";
                }
            }
        }
        /// <summary>
        /// 设置业务类型
        /// </summary>
        private void SetBType()
        {
            // All four brushes are read on every call, and only two of them are used depending on
            // the branch.
            var foreBrush = ThemeManager.Instance.GetThemeColorByKey("Brush49535B_858F99");
            var notEnabledForet = ThemeManager.Instance.GetThemeColorByKey("Brush858F99_5F6368");
            var notEnabledGround = ThemeManager.Instance.GetThemeColorByKey("Brush1E1F20_D3D3D3");
            var enableGround = ThemeManager.Instance.GetThemeColorByKey("Brush092B48_FFFFFF");
            // For "02" the ex-st-use fields are cleared and the required marker is blanked;
            // ValidSelectExStUseCd and ValidExStUseDetl also only demand these fields when
            // SelBType is "01".
            if ("02".Equals(SelBType))
            {
                ForeColor = foreBrush.ToString();
                GroundColor = notEnabledGround.ToString();
                Flag = " ";
                SelectExStUseCd = "";
                ExStUseDetl = "";
            }
            else
            {
                ForeColor = notEnabledForet.ToString();
                GroundColor = enableGround.ToString();
                Flag = "*";
                IsUsed = true;
            }
            // OpenCodeTree fetches codes for the current SelBType and SelPType, so earlier codes
            // are cleared on every type change.
            TransactionCode = "";
            CorporateName = "";
            if (CorporateNameDataSource !=null && CorporateNameDataSource.Count > 0) {
                CorporateNameDataSource.Clear();
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Loads run in the order currencies, ex-st-use parameters, then the statistical code,
            // all inside SafeLoadOperation.
            SafeLoadOperation(delegate ()
            {
                LoadCcyDataSource();
                LoadExstUsed();
                InitStatisticalCode();
            });
        }

        /// <summary>
        /// 初始化统计代码
        /// </summary>
        private void InitStatisticalCode()
        {
            try
            {
                // The company's own statistical code subject decides whether the list holds one
                // fixed entry or the full parameter list.
                ResponseA0551E667 body = CodeService.LoadA0551E667(Environments.Instance.CurCompany.CompanyId);
                StatisticalCode = body.StatCdNmSbjCharCd;
                StatisticalCodeDataSource = new ObservableCollection<String>();
                // Entries are shaped "code-name". CreateRequestA0551E564 and GetTempJson cut at
                // the first "-" to recover the code, so "A1-Name" is sent as "A1".
                if (StatisticalCode!=null && StatisticalCode!="")
                {
                    StatisticalCode = StatisticalCode + "-" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyStatisticalCode, StatisticalCode);
                    StatisticalCodeDataSource.Add(StatisticalCode);
                }
                else
                {
                    List<Param> paramList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyStatisticalCode);
                    foreach (Param param in paramList)
                    {
                        // The parameter with ParVal "01" is left out of the fallback list.
                        if (param.ParVal != "01")
                        {
                            StatisticalCodeDataSource.Add(param.ParVal + "-" + param.ParmNm);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 加载临时实体信息
        /// </summary>
        private void LoadTempEntityInfo()
        {
            // The order matters. Setting SelPType and SelBType clears dependent fields through
            // PropertyChangedEx, so the saved values for those fields are written only after these
            // lines.
            SelPType = authenTempEntity.FrCltFxTnFndsCharCd;
            SelPType = authenTempEntity.FrCltFxTnFndsCharCd;
            SelBType = authenTempEntity.FnMktBsnTpCd;
            // Setting the currency runs LoadAccount through PropertyChangedEx, so
            // AccountDataSource is filled before the loop below matches the saved account.
            SelectCcyEngCd = authenTempEntity.FrCltFxTnDocCcyCd;
            foreach (AccGroup accgroup in AccountDataSource)
            {
                // The saved account is selected only if the freshly loaded account list contains
                // it; otherwise SelectAccount stays empty.
                if (accgroup.ACCID == authenTempEntity.FrCltFxTnCcy1AccNo)
                {
                    SelectAccount = authenTempEntity.FrCltFxTnCcy1AccNo;

                }
            }
            // Restored after the currency, because LoadAccount blanks DocAmount when the service
            // returns accounts.
            DocAmount = authenTempEntity.DocAmount;
            ContractNo = authenTempEntity.ContractNo;
            TransactionCode = authenTempEntity.SAFETxnID;
            // Rebuilds the "code-name" display form from the stored bare code so the later split
            // at "-" works again.
            StatisticalCode = authenTempEntity.StatCdNmSbjCharCd + "-" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyStatisticalCode, authenTempEntity.StatCdNmSbjCharCd);
            // Replaced with a single entry built from the saved code and description, so the saved
            // CorporateName has a matching option without opening the code dialog.
            CorporateNameDataSource = new ObservableCollection<Param>();
            //统计代码子体
            CorporateName = authenTempEntity.StatCdNmSBdyCharCd;
            CorporateNameDataSource.Add(new Param { ParmNm = authenTempEntity.StatCdNmSBdyCharCdDesc, ParVal = authenTempEntity.StatCdNmSBdyCharCd });
            BusinessNumber = authenTempEntity.EBnkgSetlBsnID;
            SelectExStUseCd = authenTempEntity.SAFEExStUseCd;
            ExStUseDetl = authenTempEntity.ExStDtlUseDsc;
            Remark = authenTempEntity.Rmrk;
        }

        /// <summary>
        /// 加载结汇用途
        /// </summary>
        private void LoadExstUsed()
        {
            // Parameters are fetched by the fixed source entity id "123243".
            List<Param> paramList = ParamHandler.Instance.GetParamBySrcEntId("123243");
            ExStUseCdDataSource = new ObservableCollection<Param>(paramList);
        }

        /// <summary>
        /// 加载帐户
        /// </summary>
        private void LoadAccount()
        {
            // The request is built from the current SelBType, SelectCcyEngCd and SelPType, so it
            // must run after those are set.
            RequestA0551EA14 requestA0551EA14 = CreateRequestA0551EA14();
            // Clearing first means a failed call leaves an empty account list rather than accounts
            // for the previous currency.
            AccountDataSource.Clear();
            try
            {
                ResponseA0551EA14 response = foreignExChangeBllService.LoadA0551EA14(requestA0551EA14);
                // Only a non-null group replaces the list and blanks DocAmount; a null group
                // leaves the list empty and the amount unchanged.
                if (response.AccGroup != null)
                {
                    DocAmount = "";
                    AccountDataSource = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                }

            }
            catch (Exception ex)
            {
                // Failures are reported through ExManager with an error window and are not
                // rethrown.
                ExManager.ProcessException(ex, "外币帐户获取失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 加载币种数据源
        /// </summary>
        private void LoadCcyDataSource()
        {
            try
            {
                // On failure CcyDataSource keeps its earlier value, which starts as an empty list.
                CcyDataSource = foreignExChangeBllService.GetCurrencyPairInfo("1").CCYGUP;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取币种数据源失败", new ExceptonMessageWindow());
            }
        }

        //打开代码树
        public void OpenCodeTree()
        {
            TranCodeWindow window = new TranCodeWindow();
            // The dialog receives the current business and payment types, so the codes it returns
            // depend on them.
            TranCodeViewModel viewModel = new TranCodeViewModel(SelBType, SelPType);
            window.DataContext = viewModel;
            bool? result = window.ShowDialog();
            // Only a true dialog result changes anything; cancelling or closing keeps the current
            // options and codes.
            if (result.HasValue && result.Value)
            {
                if (viewModel.StatCdNmList != null)
                {
                    CorporateNameDataSource = new ObservableCollection<Param>();
                    foreach (STATCDNMSBDYCHARCD statCdNm in viewModel.StatCdNmList)
                    {
                        Param param = new Param();
                        // The display text is "code-description" and the value is the bare code,
                        // which becomes CorporateName.
                        param.ParmNm = statCdNm.StatCdNmSBdyCharCd + "-" + statCdNm.StatCdNmDsc;
                        param.ParVal = statCdNm.StatCdNmSBdyCharCd;
                        CorporateNameDataSource.Add(param);
                        // A default is auto-selected only when the dialog returns at most two
                        // entries and the entry's DfaltInd is "1" or "2". If both of two entries
                        // qualify, the later one wins.
                        if ((viewModel.StatCdNmList.Count <= 2) && (statCdNm.DfaltInd == "1" || (statCdNm.DfaltInd == "2")))
                        {
                            CorporateName = param.ParVal;
                        }
                    }
                }

                // TransactionCode is replaced whenever the dialog's code does not equal the empty
                // string.
                if (viewModel.TranctionCode != "")
                {
                    TransactionCode = viewModel.TranctionCode;
                }
            }
        }

        /// <summary>
        /// 创建请求A0551EA14
        /// </summary>
        /// <returns></returns>
        private RequestA0551EA14 CreateRequestA0551EA14()
        {
            RequestA0551EA14 requestA0551EA14 = new RequestA0551EA14();
            String companyId = Environments.Instance.CurCompany.CompanyId;
            requestA0551EA14.CstID = companyId;
            // EnqrInd, FnMkTnTpCd and FXPrcDetrModCd are fixed for every account query; the other
            // fields come from the form and the current company.
            requestA0551EA14.EnqrInd = "0";
            requestA0551EA14.FnMkTnTpCd = "00000998";
            requestA0551EA14.FnMktBsnTpCd = SelBType;
            requestA0551EA14.CcyCd = SelectCcyEngCd;
            requestA0551EA14.FrCltFxTnFndsCharCd = SelPType;
            requestA0551EA14.FXPrcDetrModCd = "01";
            return requestA0551EA14;
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubmit()
        {
            // Runs the rules registered under ValidationRule in SetValidtionRule; nothing is built
            // or opened when any rule fails.
            if (base.Validate(ValidationRule))
            {
                RequestA0551E564 requestA0551E564 = CreateRequestA0551E564();
                IEnumerable<CCYVo> enumerable = CcyDataSource.Where(n => n.CcyCd.Equals(SelectCcyEngCd));
                // Maps the stored CcyCd to its CcyEngCd, for the next view model; the result is
                // null when no currency matches.
                string ccyCd = ((enumerable.Count() > 0 && enumerable != null) ? enumerable.FirstOrDefault().CcyEngCd : null);
                AmqApplicationWindow submitWindow = new AmqApplicationWindow();
                AmqApplicationViewModel amqViewModel = new AmqApplicationViewModel(requestA0551E564, ccyCd);
                submitWindow.DataContext = amqViewModel;
                // This window is closed before the follow-up dialog opens modally, so the
                // application continues only in AmqApplicationWindow.
                base.Window.Close();
                submitWindow.ShowDialog();
            }
        }

        /// <summary>
        /// 创建请求A0551E564
        /// </summary>
        /// <returns></returns>
        private RequestA0551E564 CreateRequestA0551E564()
        {
            RequestA0551E564 requestA0551E564 = new RequestA0551E564();
            requestA0551E564.CstID = Environments.Instance.CurCompany.CompanyId;//登陆账号所属公司cstId
            // The application date is the local current date as eight digits: year, month, day.
            requestA0551E564.AplyDt = DateTime.Now.ToString("yyyyMMdd");//申请日期YYYYMMDD yyyymmdd
            requestA0551E564.FrCltFxTnFndsCharCd = SelPType;//付购汇类型
            requestA0551E564.FnMktBsnTpCd = SelBType;//业务类型
            requestA0551E564.FrCltFxTnDocCcyCd = SelectCcyEngCd;//单据币种
            // Sends the amount as a plain number string with the display formatting removed, or an
            // empty string when nothing was entered.
            requestA0551E564.FrCltFxTnDocAmt = GetAccountBalance();//单据金额
            requestA0551E564.FrCltFxTnCcy1AccNo = SelectAccount;//帐户
            requestA0551E564.ChnlRsrvtnCtrNo = ContractNo;//合同号
            requestA0551E564.SAFETxnID = TransactionCode;//交易编码
            // Strips the "-name" suffix added by InitStatisticalCode or LoadTempEntityInfo, so
            // only the code before the first "-" is sent.
            requestA0551E564.StatCdNmSbjCharCd = StatisticalCode?.Substring(0, StatisticalCode.IndexOf("-"));//统计代码主体
            requestA0551E564.StatCdNmSBdyCharCd = CorporateName;//统计代码子体
            requestA0551E564.SAFEExStUseCd = SelectExStUseCd;//结汇用途
            requestA0551E564.ExStDtlUseDsc = ExStUseDetl;//结汇详细的用途
            requestA0551E564.EBnkgSetlBsnID = businessNumber;//电子银行结算业务编号
            requestA0551E564.Rmrk = Remark;//备注
            // Null slots kept for failed uploads are dropped here, so only successfully uploaded
            // files are sent.
            requestA0551E564.FileNmList = fileList.Where(n => n != null).ToList();
            //获取当前选中的账户对应的钞汇鉴别码
            AccGroup group = AccountDataSource.Where(n => n.ACCID.Equals(SelectAccount)).FirstOrDefault();
            // The cash/exchange code comes from the account entry whose ACCID equals
            // SelectAccount; with no match the field is left unset.
            if (group != null)
            {
                requestA0551E564.Ccy1CshExStCd = group.CshExCd;
            }
            return requestA0551E564;
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            // Returns true as soon as the first required field is blank, checking them in the
            // order of the chain; false means every checked field is filled.
            if (string.IsNullOrWhiteSpace(SelPType))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(SelBType))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(SelectCcyEngCd))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(DocAmount))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(SelectAccount))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(ContractNo))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(TransactionCode))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(StatisticalCode))
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(CorporateName))
            {
                return true;
            }
            else if ("01".Equals(SelBType))
            {
                if (string.IsNullOrWhiteSpace(SelectExStUseCd))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 保存临时模板
        /// </summary>
        private void OnSaveTemp()
        {
            // The JSON reflects the form at the moment of the click. The save dialog gets the
            // text, and its result is not read back.
            string infoJson = GetTempJson();
            TemplateSaveWindow window = new TemplateSaveWindow();
            TemplateSaveViewModle viewModel = new TemplateSaveViewModle(infoJson);
            window.DataContext = viewModel;
            window.ShowDialog();
        }

        /// <summary>
        /// 转换成json字符串
        /// </summary>
        private string GetTempJson()
        {
            AuthenTempEntity temp = new AuthenTempEntity();
            temp.FrCltFxTnFndsCharCd = SelPType;
            temp.FrCltFxTnDocCcyCd = SelectCcyEngCd;
            IEnumerable<CCYVo> enumerable = CcyDataSource.Where(n=>n.CcyCd.Equals(temp.FrCltFxTnDocCcyCd));
            // Stores the English currency code next to the CcyCd; it is null when the CcyCd is not
            // in CcyDataSource.
            temp.FrCltFxTnDocCcyCdVal = ( enumerable !=null &&enumerable.Count()>0?enumerable.FirstOrDefault().CcyEngCd:null);
            temp.FnMktBsnTpCd = SelBType;
            temp.FrCltFxTnCcy1AccNo = SelectAccount;
            temp.SAFETxnID = TransactionCode;
            temp.StatCdNmSbjCharCd = StatisticalCode?.Substring(0, StatisticalCode.IndexOf("-"));
            temp.StatCdNmSBdyCharCd = CorporateName;
            IEnumerable<Param> enumerableParam = CorporateNameDataSource.Where(n => n.ParVal.Equals(CorporateName));
            // The description is saved so LoadTempEntityInfo can rebuild the single CorporateName
            // option without the code dialog.
            temp.StatCdNmSBdyCharCdDesc = (enumerableParam != null && enumerableParam.Count() > 0 ? enumerableParam.FirstOrDefault().ParmNm : null);
            temp.SAFEExStUseCd = SelectExStUseCd;
            temp.ExStDtlUseDsc = ExStUseDetl;
            temp.EBnkgSetlBsnID = businessNumber;
            temp.Rmrk = Remark;
            // Saves DocAmount as displayed, unlike CreateRequestA0551E564, which converts it
            // through GetAccountBalance.
            temp.DocAmount = DocAmount;
            temp.ContractNo = ContractNo;
            // Serialised with Json.NET; LoadTempEntityInfo reads the same AuthenTempEntity fields
            // back.
            return Newtonsoft.Json.JsonConvert.SerializeObject(temp);
        }

        /// <summary>
        /// 导入临时模板
        /// </summary>
        private void OnChooseTemp()
        {
            BusinessTemplateWindow window = new BusinessTemplateWindow();
            BusinessTemplateViewModel viewModel = new BusinessTemplateViewModel();
            window.DataContext = viewModel;
            window.ShowDialog();
            // Overwrites the stored entity even when the dialog returns null, but the form is
            // refilled only for a non-null entity.
            authenTempEntity = viewModel.TempEntity;
            if (authenTempEntity != null)
            {
                LoadTempEntityInfo();
            }

        }

        /// <summary>
        /// 设置验证信息
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Each When returns true when the field is in error, and then the message is shown.
            // The last two rules apply only under the SelBType conditions in their helper methods.
            RuleSet(ValidationRule, delegate ()
            {
                RuleFor(() => SelectCcyEngCd).When(() => { return string.IsNullOrWhiteSpace(SelectCcyEngCd); }).WithMessge("单据币种不能为空");
                RuleFor(() => DocAmount).When(() => { return string.IsNullOrWhiteSpace(DocAmount); }).WithMessge("单据金额不能为空");
                RuleFor(() => SelectAccount).When(() => { return string.IsNullOrWhiteSpace(SelectAccount); }).WithMessge("外币帐号不能为空");
                RuleFor(() => ContractNo).When(() => { return string.IsNullOrWhiteSpace(ContractNo); }).WithMessge("合同号/发票号不能为空");
                RuleFor(() => TransactionCode).When(() => { return string.IsNullOrWhiteSpace(TransactionCode); }).WithMessge("交易编码不能为空");
                RuleFor(() => StatisticalCode).When(() => { return string.IsNullOrWhiteSpace(StatisticalCode); }).WithMessge("统计代码主体不能为空");
                RuleFor(() => CorporateName).When(() => { return string.IsNullOrWhiteSpace(CorporateName); }).WithMessge("统计代码子体不能为空");
                RuleFor(() => SelectExStUseCd).When(() => { return ValidSelectExStUseCd(); }).WithMessge("结汇用途不能为空");
                RuleFor(() => ExStUseDetl).When(() => { return ValidExStUseDetl(); }).WithMessge("结汇详细用途不能为空");
            });
        }

        /// <summary>
        /// 验证结汇用途
        /// </summary>
        /// <returns></returns>
        public bool ValidSelectExStUseCd()
        {
            // Example: SelBType "01" with no code selected gives true, an error; any other
            // SelBType gives false.
            if ("01".Equals(SelBType) && string.IsNullOrWhiteSpace(SelectExStUseCd))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 验证详细结汇用途
        /// </summary>
        /// <returns></returns>
        public bool ValidExStUseDetl()
        {
            // Example: SelBType "01", SelectExStUseCd "005" and a blank detail give true; a code
            // such as "001", or no code at all, gives false.
            if ("01".Equals(SelBType))
            {
                if (string.IsNullOrEmpty(SelectExStUseCd))
                {
                    return false;
                }
                else if (SelectExStUseCd.Equals("005") || SelectExStUseCd.Equals("006") || SelectExStUseCd.Equals("099"))
                {
                    if (string.IsNullOrWhiteSpace(ExStUseDetl))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取账户余额
        /// </summary>
        /// <returns></returns>
        public string GetAccountBalance()
        {
            string docAmount = string.Empty;
            if (!string.IsNullOrEmpty(DocAmount))
            {
                docAmount = Convert.ToDouble(DocAmount).ToString();
            }
            return docAmount;
        }

        /// <summary>
        /// 失去焦点事件
        /// </summary>
        private void OnLostFocusAction()
        {
            // Leaving the field formats the amount; OnGotFocusAction turns it back into a plain
            // number for editing.
            DocAmount = GetBalanceFormart(DocAmount);
        }

        /// <summary>
        /// 余额格式化
        /// </summary>
        /// <param name="balance"></param>
        /// <returns></returns>
        private string GetBalanceFormart(string balance)
        {
            string formatBalance = string.Empty;
            // With no currency selected, the result is an empty string, so leaving the amount
            // field before choosing a currency blanks it.
            if (!string.IsNullOrEmpty(balance) && !string.IsNullOrEmpty(SelectCcyEngCd))
            {
                int digit = 2;
                // The default of 2 is always overwritten by the selected currency's FloatNum from
                // PairCache.
                digit = PairCache.Instance.GetCcycdInfo(SelectCcyEngCd).FloatNum;
                double doubleValue = ForeignHelper.ForeignHelper.Instance.GetDoubleValue(balance);
                // double.MinValue from GetDoubleValue is treated as unusable, so text that yields
                // it becomes an empty amount.
                if (doubleValue != double.MinValue)
                {
                    formatBalance = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(doubleValue, digit, 1);
                }
            }
            return formatBalance;
        }


        /// <summary>
        /// 获取焦点事件
        /// </summary>
        private void OnGotFocusAction()
        {
            DocAmount = GetAccountBalance();
        }

        public ObservableCollection<UpLoadFileControl> UpLoadedCtrlList
        {
            // Holds one control per attachment, at the same index as the matching fileList slot.
            get { return upLoadedCtrlList; }
            set { Set(() => UpLoadedCtrlList, ref upLoadedCtrlList, value); }
        }

        public string UpLoadCtrlShow
        {
            // "1" while the list has no controls and "0" once one is added; FileCtrlDeleteReUpLoad
            // sets it back to "1" when the last control is removed.
            get { return upLoadCtrlShow; }
            set { Set(() => UpLoadCtrlShow, ref upLoadCtrlShow, value); }
        }

        /// <summary>
        /// Key shared by RuleSet in SetValidtionRule and Validate in OnSubmit; the two must match.
        /// </summary>
        private readonly string ValidationRule = "ValidationRule";
        /// <summary>
        /// A single dialog instance is reused by every BrowseFile call.
        /// </summary>
        private OpenFileDialog dialog = new OpenFileDialog();

        private ObservableCollection<UpLoadFileControl> upLoadedCtrlList = new ObservableCollection<UpLoadFileControl>();

        private string upLoadCtrlShow = "1";

        private void OnUpLoad()
        {
            // The count includes null slots for failed uploads. Ten entries, even if some failed,
            // block further uploads until one is deleted.
            if (fileList.Count < 10)
            {
                BrowseFile();
            }
            else
            {
                ConfirmMessageBox.Show("提示", "附件文件个数不能超过10个！");
            }
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        private void BrowseFile()
        {
            // Opens in the Downloads folder under the user profile; the filter limits the choice
            // to pdf, jpg, jpeg, doc and docx.
            string download = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "Downloads");
            dialog.InitialDirectory = download;
            dialog.Filter = "(*.pdf)|*.pdf|(*.jpg)|*.jpg|(*.jpeg)|*.jpeg|(*.doc)|*.doc|(*.docx)|*.docx";
            dialog.Multiselect = true;
            bool? result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                // Although several files may be picked, only the last name in FileNames is used.
                string filePath = dialog.FileNames[dialog.FileNames.Length - 1];
                if (!File.Exists(filePath))
                {
                    ConfirmMessageBox.Show("选择导入的文件不存在！");
                    return;
                }
                UpLoadFileControl fileCtrl = new UpLoadFileControl();
                // The file's index is the current fileList count, which is the slot it will
                // occupy, so the control's index and the list slot agree.
                UpLoadFileViewModel fileViewmodel = new UpLoadFileViewModel(filePath, fileList.Count(), "0");
                fileCtrl.DataContext = fileViewmodel;
                // Delete and re-upload events from the control come back to FileCtrlDeleteReUpLoad
                // with the control's index.
                fileViewmodel.FileDeleteReUpLoad += FileCtrlDeleteReUpLoad;
                UpLoadedCtrlList.Add(fileCtrl);
                UpLoadCtrlShow = "0";
                // A null is added on failure so the next file still gets the index that matches
                // its control.
                if (fileViewmodel.UpLoadFlag == "0")
                {
                    fileList.Add(fileViewmodel.FileDetailInfo);
                }
                else
                {
                    fileList.Add(null);
                }
            }
        }

        /// <summary>
        /// 相应删除，重新上传事件
        /// </summary>
        /// <param name="FileDetailInfo"></param>
        /// <param name="operateType"></param>
        private void FileCtrlDeleteReUpLoad(FileName FileDetailInfo, int index, String operateType)
        {
            // "0" replaces the slot, so a successful re-upload turns a null slot into file
            // details.
            if (operateType == "0")
            {
                fileList[index] = FileDetailInfo;
            }
            else if (operateType == "1")
            {
                try
                {
                    // Example: controls at 0, 1 and 2, delete 1. Control 2 becomes 1, and control
                    // 1 stops listening to the event before both lists drop index 1.
                    foreach (UpLoadFileControl upLoadFileControl in UpLoadedCtrlList)
                    {
                        UpLoadFileViewModel upLoadFileViewModel = upLoadFileControl.DataContext as UpLoadFileViewModel;
                        if (upLoadFileViewModel != null)
                        {
                            if (upLoadFileViewModel.LocationIndex > index && upLoadFileViewModel.LocationIndex < UpLoadedCtrlList.Count())
                            {
                                upLoadFileViewModel.LocationIndex = upLoadFileViewModel.LocationIndex - 1;
                            }
                            else if (upLoadFileViewModel.LocationIndex == index)
                            {
                                upLoadFileViewModel.FileDeleteReUpLoad -= FileCtrlDeleteReUpLoad;
                            }
                        }
                    }
                    // Both collections are trimmed at the same index so that they stay aligned
                    // after the shift above.
                    if (index >= 0 && index < fileList.Count())
                    {
                        fileList.RemoveAt(index);
                        UpLoadedCtrlList.RemoveAt(index);
                    }
                    if (UpLoadedCtrlList.Count() == 0)
                    {
                        UpLoadCtrlShow = "1";
                    }

                }
                catch (Exception)
                {

                }
            }
        }
    }
}
