/*
 * Backs a WPF dialog that either adds a new trader authorization or edits a saved one, as chosen
 * by the constructor's isModificationFlag. On load it fills the amount-unit list. In edit mode it
 * then fetches the saved authorization by StmAhnI; in add mode it loads the trader list. Through
 * PropertyChangedEx, picking a trader reloads the related companies, and picking a company reloads
 * that company's products. Picking a product resets the three process-limit blocks (input,
 * recheck, approval), locks or unlocks them, and shows or hides the commodity picker. Submit
 * validates the newAuthRuleSet rules, turns the checked blocks and selected commodities into
 * request lists, and calls the add or modify service; service errors go to ExManager with a
 * message window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P8.A0541ET54;
using Allemex.Communication.VO.P8.A0541ET59;
using Allemex.Communication.VO.P8.A0541ET17;
using Allemex.Common.Cache.Model;
using Allemex.Common.Cache;
using System.Linq;
using System.Collections.Generic;
using Allemex.Common.Env;
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541ET16;
using Allemex.Communication.VO.P8.A0541ET14;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>授权管理人员</summary>
    public class TraderAuthManageModifyViewModel : BaseViewModel
    {
        /// <summary>
        /// These three ids tag ProcessLimitVO.OprRlId for the input, recheck and approval blocks.
        /// EnrichAuthDetail matches saved limits by them and BuildProcessLimit writes them, so
        /// reading and writing use the same values.
        /// </summary>
        private readonly string inputOprRlId = "1001";
        private readonly string recheckOprRlId = "1002";
        private readonly string authOprRlId = "1003";
        /// <summary>
        /// Created here rather than passed in like authorizationManageBllService. It is used for
        /// the trader list and the related-company lookup.
        /// </summary>
        private ITraderManagementBllService iTraderManagementBllService = new Bll.Services.TraderManagementBllService();

        /// <summary>
        /// Name of the validation rule set. SetValidtionRule registers the rules under it, and both
        /// AddAuth and ModifyAuth validate against it, so all three must use this same string.
        /// </summary>
        private readonly string newAuthRuleSet = "newAuthRuleSet";
        /// <summary>
        /// Product id that switches on the commodity section. It is compared in SetCmdtyARInfo for
        /// visibility, in SetProcessEnable to leave only the input block editable, and in
        /// BuildCmdtyARGrp so commodities are sent only for this product.
        /// </summary>
        private string cmdtyPdId = "20013001";
        /// <summary>
        /// Product ids for which ShowEnable pre-checks the input block and SetProcessEnable
        /// disables every checkbox and amount box, so the user cannot edit the limits for these
        /// products.
        /// </summary>
        private readonly List<string> smbsnList = new List<string>() { "20010001", "20010002", "20012002", "20014001", "20015001", "20015002" };

        #region 参数
        /// <summary>授权管理业务Bll服务</summary>
        private Bll.Interface.IAuthManageBllService authorizationManageBllService;
        /// <summary>叶子点品种</summary>
        private List<ChildNodeItem> leafContractChildNodeItems;


        /// <summary>是否修改标识</summary>
        private bool isModificationFlag;

        /// <summary>窗口标题</summary>
        private string title;

        /// <summary>交易员下拉列表绑定的数据源</summary>
        private ObservableCollection<TraderInfo> traderlist = new ObservableCollection<TraderInfo>();

        /// <summary>用户名</summary>
        private string empeIdLandNm;

        /// <summary>运营商名称</summary>
        private string entpOprNm;

        /// <summary>关联公司cd</summary>
        private string cstId;

        /// <summary>关联公司名称</summary>
        private string cstNm;
        
        /// <summary>可售产品id</summary>
        private string pdId;

        /// <summary>可售产品</summary>
        private string pdNm;

        #region 入金
        /// <summary>入金使能标识</summary>
        private bool isInputProcessEnable;

        /// <summary>入金业务流程状态</summary>
        private bool isInputProcessStatus;

        /// <summary>入金 金额</summary>
        private bool isInputAmoutEnable = true;

        /// <summary>入金业务流程参数值</summary>
        private string inputProcessArgNval;

        /// <summary>入金币种id</summary>
        private string inputProcessAprsUnitId;
        #endregion

        #region 复核
        /// <summary>复核使能标识</summary>
        private bool isRecheckProcessEnable;


        /// <summary>复核 金额</summary>
        private bool isRecheckAmountEnable;

        /// <summary>复核业务流程状态</summary>
        private bool isRecheckProcessStatus;


        /// <summary>复核业务流程参数值</summary>
        private string recheckProcessArgNval;

        /// <summary>复核币种id</summary>
        private string recheckProcessAprsUnitId;
        #endregion

        #region 审批
        /// <summary>审批使能标识</summary>
        private bool isAuthProcessEnable;

        /// <summary>审批 金额</summary>
        private bool isAuthAmoutEnable = true;

        /// <summary>审批业务流程状态</summary>
        private bool isAuthProcessStatus;


        /// <summary>审批业务流程参数值</summary>
        private string authProcessArgNval;

        /// <summary>审批币种id</summary>
        private string authProcessAprsUnitId;
        #endregion

        /// <summary>授权关联公司绑定的数据源</summary>
        private ObservableCollection<RelaCoInfo> companyInfoDataSouce = new ObservableCollection<RelaCoInfo>();

        /// <summary>授权可售产品绑定的数据源</summary>
        private ObservableCollection<ProductInfo> productLimitGrpDataSouce = new ObservableCollection<ProductInfo>();

        /// <summary>授权金额单位数据源</summary>
        private ObservableCollection<ProcessLimitAmountUnit> amountUnitsDataSouce = new ObservableCollection<ProcessLimitAmountUnit>();

        /// <summary>
        /// Key of the authorization being edited. The one-argument constructor leaves it empty for
        /// add mode; in edit mode it is passed to RetriveTraderAuthDetail and
        /// ModificationTraderAuth.
        /// </summary>
        private string stmAhnI;
        
        /// <summary>商品模块显隐</summary>
        private Visibility isCmdtyARVisible = Visibility.Collapsed;

        /// <summary>可售商品数据源</summary>
        private ObservableCollection<ChildNodeItem> cmdtyARDataSource = new ObservableCollection<ChildNodeItem>();

        /// <summary>已选商品数据源</summary> 
        private ObservableCollection<ChildNodeItem> selectcmdtyARDataSource = new ObservableCollection<ChildNodeItem>();
        #endregion

        #region 公共属性

        /// <summary>
        /// Plain accessor with no change notification. In the code here it is set once in the
        /// constructor and only read afterwards.
        /// </summary>
        protected string StmAhnI
        {
            get { return stmAhnI; }
            set { stmAhnI = value; }
        }

        /// <summary>
        /// Decides edit versus add for the window title, the load path and the submit path. The
        /// constructor sets it and nothing here changes it later.
        /// </summary>
        public bool IsModificationFlag
        {
            get { return isModificationFlag; }
            // Set assigns the field and raises change notification for the bound view; every
            // bindable property in this class follows the same pattern.
            set { this.Set(() => this.IsModificationFlag, ref this.isModificationFlag, value); }
        }

        public ObservableCollection<TraderInfo> Traderlist
        {
            get
            {
                return this.traderlist;
            }
            set
            {
                this.Set(() => this.Traderlist, ref this.traderlist, value);
            }
        }

        public string Title
        {
            get { return title; }
            set { this.Set(() => this.Title, ref this.title, value); }
        }

        /// <summary>用户名</summary>
        public string EmpeIdLandNm
        {
            get { return empeIdLandNm; }
            // A new user name is handled in PropertyChangedEx by EnrichCompany, which fills
            // EntpOprNm, reloads CompanyInfoDataSouce and empties the product list.
            set { this.Set(() => this.EmpeIdLandNm, ref this.empeIdLandNm, value); }
        }

        /// <summary>运营商名称</summary>
        public string EntpOprNm
        {
            get { return entpOprNm; }
            set { this.Set(() => this.EntpOprNm, ref this.entpOprNm, value); }
        }

        /// <summary>关联公司</summary>
        public string CstId
        {
            get { return cstId; }
            // A new company id reaches EnrichProduct through PropertyChangedEx, which empties and
            // refills ProductLimitGrpDataSouce for that company.
            set { this.Set(() => this.CstId, ref this.cstId, value); }
        }

        /// <summary>关联公司</summary>
        public string CstNm
        {
            get { return cstNm; }
            set { this.Set(() => this.CstNm, ref this.cstNm, value); }
        }
        
        /// <summary>可售产品</summary>
        public string PdId
        {
            get { return pdId; }
            // A new product id goes through PropertyChangedEx to ShowEnable and SetCmdtyARInfo.
            // These reset all three limit blocks for the new product and toggle the commodity
            // section.
            set { this.Set(() => this.PdId, ref this.pdId, value); }
        }

        /// <summary>可售产品</summary>
        public string PdNm
        {
            get { return pdNm; }
            set { this.Set(() => this.PdNm, ref this.pdNm, value); }
        }

        #region 入金
        /// <summary>入金使能标识</summary>
        public bool IsInputProcessEnable
        {
            get { return isInputProcessEnable; }
            // Enable flags only gate whether the checkbox can be used. The constructor turns them
            // on in add mode, and SetProcessEnable rewrites them for each product.
            set { this.Set(() => this.IsInputProcessEnable, ref this.isInputProcessEnable, value); }
        }

        /// <summary>入金业务流程状态</summary>
        public bool IsInputProcessStatus
        {
            get { return isInputProcessStatus; }
            // Status means the block is checked. Only checked blocks become ProcessLimitVO entries
            // in BuildProcessLimit, and the input value is validated only while this is true.
            set { this.Set(() => this.IsInputProcessStatus, ref this.isInputProcessStatus, value); }
        }
                    
        /// <summary>入金 金额使能标识</summary>
        public bool IsInputAmoutEnable
        {
            get { return isInputAmoutEnable; }
            set { this.Set(() => this.IsInputAmoutEnable, ref this.isInputAmoutEnable, value); }
        }

        /// <summary>入金业务流程参数值</summary>
        public string InputProcessArgNval
        {
            // Free text from the view. While the input block is checked, InputValidtion requires
            // it to pass a VerificationUtils number check, and to start with "0." if it starts
            // with 0.
            get { return inputProcessArgNval; }
            set { this.Set(() => this.InputProcessArgNval, ref this.inputProcessArgNval, value); }
        }

        /// <summary>入金单位</summary>
        public string InputProcessAprsUnitId
        {
            get { return inputProcessAprsUnitId; }
            // Holds one of the AprsUnitId values from AmountUnitsDataSouce. ClearInput resets it
            // to the id of the first unit built in InitAmountUnitsInfo.
            set { this.Set(() => this.InputProcessAprsUnitId, ref this.inputProcessAprsUnitId, value); }
        }
        #endregion

        #region 复核
        /// <summary>复核使能标识</summary>
        public bool IsRecheckProcessEnable
        {
            get { return isRecheckProcessEnable; }
            set { this.Set(() => this.IsRecheckProcessEnable, ref this.isRecheckProcessEnable, value); }
        }

        /// <summary>复核金额使能标识</summary>
        public bool IsRecheckAmountEnable
        {
            // Unlike the input and approval amount flags, this starts false, and the add-mode
            // constructor does not set it. The recheck amount therefore stays disabled until
            // SetProcessEnable runs for a product.
            get { return isRecheckAmountEnable; }
            set { this.Set(() => this.IsRecheckAmountEnable, ref this.isRecheckAmountEnable, value); }
        }

        /// <summary>复核业务流程状态</summary>
        public bool IsRecheckProcessStatus
        {
            get { return isRecheckProcessStatus; }
            set { this.Set(() => this.IsRecheckProcessStatus, ref this.isRecheckProcessStatus, value); }
        }

        /// <summary>复核业务流程参数值</summary>
        public string RecheckProcessArgNval
        {
            get { return recheckProcessArgNval; }
            set { this.Set(() => this.RecheckProcessArgNval, ref this.recheckProcessArgNval, value); }
        }

        /// <summary>复核单位</summary>
        public string RecheckProcessAprsUnitId
        {
            get { return recheckProcessAprsUnitId; }
            set { this.Set(() => this.RecheckProcessAprsUnitId, ref this.recheckProcessAprsUnitId, value); }
        }
        #endregion

        #region 审批
        /// <summary>审批使能标识</summary>
        public bool IsAuthProcessEnable
        {
            get { return isAuthProcessEnable; }
            set { this.Set(() => this.IsAuthProcessEnable, ref this.isAuthProcessEnable, value); }
        }

        /// <summary>审批金额使能标识</summary>
        public bool IsAuthAmoutEnable
        {
            get { return isAuthAmoutEnable; }
            set { this.Set(() => this.IsAuthAmoutEnable, ref this.isAuthAmoutEnable, value); }
        }

        /// <summary>审批业务流程状态</summary>
        public bool IsAuthProcessStatus
        {
            get { return isAuthProcessStatus; }
            set { this.Set(() => this.IsAuthProcessStatus, ref this.isAuthProcessStatus, value); }
        }

        /// <summary>审批业务流程参数值</summary>
        public string AuthProcessArgNval
        {
            get { return authProcessArgNval; }
            set { this.Set(() => this.AuthProcessArgNval, ref this.authProcessArgNval, value); }
        }

        /// <summary>审批单位</summary>
        public string AuthProcessAprsUnitId
        {
            get { return authProcessAprsUnitId; }
            set { this.Set(() => this.AuthProcessAprsUnitId, ref this.authProcessAprsUnitId, value); }
        }
        #endregion

        /// <summary>授权关联公司绑定的数据源</summary>
        public ObservableCollection<RelaCoInfo> CompanyInfoDataSouce
        {
            // Filled only by InitCompayInfo, with related companies of the current trader that
            // also appear in the environment's company list.
            get { return companyInfoDataSouce; }
            set { this.Set(() => this.CompanyInfoDataSouce, ref this.companyInfoDataSouce, value); }
        }

        /// <summary>授权可售产品绑定的数据源</summary>
        public ObservableCollection<ProductInfo> ProductLimitGrpDataSouce
        {
            // Refilled by EnrichProduct whenever CstId changes, and emptied by EnrichCompany when
            // the trader changes.
            get { return productLimitGrpDataSouce; }
            set { this.Set(() => this.ProductLimitGrpDataSouce, ref this.productLimitGrpDataSouce, value); }
        }

        /// <summary>授权金额单位数据源</summary>
        public ObservableCollection<ProcessLimitAmountUnit> AmountUnitsDataSouce
        {
            // Holds the two units added by InitAmountUnitsInfo. The unit ids kept on the three
            // limit blocks are chosen from these.
            get { return amountUnitsDataSouce; }
            set { this.Set(() => this.AmountUnitsDataSouce, ref this.amountUnitsDataSouce, value); }
        }

        /// <summary>商品模块显隐</summary>
        public Visibility IsCmdtyARVisible
        {
            // Visible only while the current product id equals cmdtyPdId; SetCmdtyARInfo sets it
            // on every product change.
            get { return isCmdtyARVisible; }
            set { this.Set(() => this.IsCmdtyARVisible, ref this.isCmdtyARVisible, value); }
        }

        /// <summary>可售商品数据源</summary>
        public ObservableCollection<ChildNodeItem> CmdtyARDataSource
        {
            // Replaced as a whole by SetCmdtyARInfo from NodeItemCache the first time the
            // commodity product is shown, and kept loaded after that.
            get { return cmdtyARDataSource; }
            set { this.Set(() => this.CmdtyARDataSource, ref this.cmdtyARDataSource, value); }
        }

        /// <summary>已选商品数据源</summary> 
        public ObservableCollection<ChildNodeItem> SelectcmdtyARDataSource
        {
            // Kept distinct by CodeId when filled through OnAddCmdtyARAction; BuildCmdtyARGrp
            // turns it into request items. EnrichAuthDetail fills it from saved data without that
            // duplicate check.
            get { return selectcmdtyARDataSource; }
            set { this.Set(() => this.SelectcmdtyARDataSource, ref this.selectcmdtyARDataSource, value); }
        }

        #endregion

        #region 命令
        /// <summary>
        /// Each command is built on the first read of its property and cached in its field, so the
        /// view gets the same instance on every later read.
        /// </summary>
        private ICommand closeCommand;
        /// <summary>关闭窗口Command</summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(this.OnCloseAction));
            }
        }

        private ICommand submitCommand;
        /// <summary>提交Command</summary>
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new RelayCommand(this.OnSubmitAction));
            }
        }

        private ICommand cancelCommand;
        /// <summary>取消Command</summary>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(this.OnCancelAction));
            }
        }

        private ICommand clearCmdtyARCommand;
        /// <summary>清空选中的商品按钮命令</summary>
        public ICommand ClearCmdtyARCommand
        {
            get
            {
                return clearCmdtyARCommand ?? (clearCmdtyARCommand = new RelayCommand(this.OnClearCmdtyARAction));
            }
        }

        private ICommand addCmdtyARCommand;
        /// <summary>添加商品命令</summary>
        public ICommand AddCmdtyARCommand
        {
            get
            {
                // The generic command hands the view's command parameter to OnAddCmdtyARAction as
                // the ChildNodeItem to add.
                return addCmdtyARCommand ?? (addCmdtyARCommand = new RelayCommand<ChildNodeItem>(this.OnAddCmdtyARAction));
            }
        }

        private ICommand removeCmdtyARCommand;
        /// <summary>移除商品命令</summary>
        public ICommand RemoveCmdtyARCommand
        {
            get
            {
                // The parameter should be an item held in SelectcmdtyARDataSource, because
                // OnRemoveCmdtyARAction checks Contains before removing.
                return removeCmdtyARCommand ?? (removeCmdtyARCommand = new RelayCommand<ChildNodeItem>(this.OnRemoveCmdtyARAction));
            }
        }

        private ICommand selectAllCmdtyARCommand;
        /// <summary>全选命令</summary>
        public ICommand SelectAllCmdtyARCommand
        {
            get
            {
                return selectAllCmdtyARCommand ?? (selectAllCmdtyARCommand = new RelayCommand(this.OnSelectAllCmdtyARAction));
            }
        }
        #endregion

        /// <summary>
        /// Add-mode constructor: it chains to the full constructor with an empty StmAhnI and
        /// isModificationFlag false.
        /// </summary>
        public TraderAuthManageModifyViewModel(Bll.Interface.IAuthManageBllService authorizationManageBllService)
            :this(authorizationManageBllService, string.Empty, false)
        {

        }

        /// <summary>带参数的构造方法</summary>
        public TraderAuthManageModifyViewModel(Bll.Interface.IAuthManageBllService authorizationManageBllService, string stmAhnI, bool isModificationFlag)
        {
            this.authorizationManageBllService = authorizationManageBllService;
            this.StmAhnI = stmAhnI;
            this.IsModificationFlag = isModificationFlag;

            // 设置流程类型
            this.FlowType = FlowType.TraderAuthOper;
            // Edit mode leaves the enable flags at their defaults until EnrichAuthDetail calls
            // SetProcessEnable. Add mode turns on the three checkboxes so they are usable before a
            // product is picked.
            if (isModificationFlag)
            {
                this.SubFlowType = "UpdateAuth";
            }
            else
            {
                // 添加授权
                this.SubFlowType = "AddAuth";
                IsAuthProcessEnable = true;
                IsRecheckProcessEnable = true;
                IsInputProcessEnable = true;
            }
        }

        /// <summary>
        /// Runs once the view has loaded: it sets the title, then performs the data loading inside
        /// SafeLoadOperation.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            this.Title = this.IsModificationFlag ? "修改授权" : "新增授权";

            this.SafeLoadOperation(() =>
            {
                // Units are added first in both modes, so the unit boxes can show the ids set
                // later by EnrichAuthDetail or the Clear methods.
                InitAmountUnitsInfo();
                if (IsModificationFlag)
                {
                    // Edit mode fetches the saved authorization and does not load the trader list.
                    this.EnrichAuthDetail(this.StmAhnI);
                }
                else
                {
                    // In add mode EmpeIdLandNm is still unset at this point, so InitCompayInfo
                    // only clears the company list. Companies load once a trader is picked.
                    InitTrader();
                    InitCompayInfo();
                }
            });
        }

        /// <summary>
        /// Dispatches on the given property name to keep the dependent lists in step, in the chain
        /// trader, then company, then product.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if (propertyName == "CstId")
            {
                this.EnrichProduct(this.CstId);
            }
            else if (propertyName == "EmpeIdLandNm")
            {
                this.EnrichCompany();
            }
            else if (propertyName == "PdId")
            {
                // A product change first resets and locks or unlocks the limit blocks for the new
                // product, then shows or hides the commodity section.
                ShowEnable();
                SetCmdtyARInfo(this.PdId);
            }
        }

        #region 方法
        /// <summary>初始化交易员</summary>
        private void InitTrader()
        {
            // Asks the trader service for the traders of the logged-in user and copies them into
            // Traderlist. The list is cleared first so a repeat call does not duplicate entries,
            // and a null result leaves it empty.
            try
            {
                // 获取当前用户
                string loginName = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
                // 查询
                List<TraderInfo> traders = iTraderManagementBllService.RetriveTraders(loginName, null);
                //绑定交易员数据源
                this.Traderlist.Clear();
                if (traders != null)
                {
                    foreach (TraderInfo traderInfo in traders)
                    {
                        this.Traderlist.Add(traderInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the service call throws, Traderlist keeps its previous contents, because
                // Clear runs only after the call returns.
                ExManager.ProcessException(ex, "获取交易员失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>初始化授权金额币种信息</summary>
        private void InitAmountUnitsInfo()
        {
            // Builds the two unit choices, each with an id and a description. The Clear methods
            // default every block to the first id.
            ProcessLimitAmountUnit pla = new ProcessLimitAmountUnit(){AprsUnitId = "110000000001", AprsUnitDescription = "万元人民币" };
            ProcessLimitAmountUnit pl = new ProcessLimitAmountUnit() { AprsUnitId = "110000000002", AprsUnitDescription = "万美元" };
            this.AmountUnitsDataSouce.Add(pla);
            this.AmountUnitsDataSouce.Add(pl);
        }

        /// <summary>签约公司信息初始化（下拉列表）</summary>
        private void InitCompayInfo()
        {
            // Clears the list first, then keeps only those related companies of the current trader
            // whose CstId also appears in the environment's CompanyList. Example: related
            // companies A and B, with only A in CompanyList, give a list holding A. A blank
            // trader, or either list null or empty, leaves it empty.
            try
            {
                CompanyInfoDataSouce.Clear();
                if (!string.IsNullOrWhiteSpace(EmpeIdLandNm))
                {
                    List<RelaCoInfo> relaCoInfo = iTraderManagementBllService.GetRelaCoInfoGrp(EmpeIdLandNm);
                    List<CompanyInfo> companies = Allemex.Common.Env.Environments.Instance.CompanyList;

                    if (relaCoInfo != null && relaCoInfo.Count > 0 && companies != null && companies.Count > 0)
                    {
                        foreach (RelaCoInfo item in relaCoInfo)
                        {
                            if (companies.Exists(p => p.CompanyId == item.CstId))
                            {
                                CompanyInfoDataSouce.Add(item);
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取关联公司失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>授权产品信息初始化（下拉列表）</summary>
        private void EnrichProduct(string companyId)
        {
            try
            {
                // Clearing before the blank check means that choosing no company also empties the
                // product list.
                ProductLimitGrpDataSouce.Clear();
                if (string.IsNullOrWhiteSpace(companyId))
                {
                    return;
                }
                // Products come from SignOwnerPdCache for the company, and each group becomes a
                // ProductInfo with its id and name.
                List<Allemex.Communication.VO.P8.A0541ET89.ProcessPdGrp> pdGrps = SignOwnerPdCache.Instance.GetSignOwnerPds(companyId);

                if (pdGrps != null && pdGrps.Count > 0)
                {
                    foreach (var item in pdGrps)
                    {
                        ProductInfo pd = new ProductInfo();
                        pd.PdId = item.PDID;
                        pd.PdNm = item.PDNm;
                        ProductLimitGrpDataSouce.Add(pd);
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取可售产品失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>根据用户名绑定运营商</summary>
        private void EnrichCompany()
        {
            // Finds the trader whose EmpeIdLandNm matches and copies its EntpOprNm. Companies are
            // reloaded and products emptied because the earlier choices belonged to another
            // trader. ViewLoaded does not call InitTrader in edit mode, so unless Traderlist is
            // filled elsewhere no match is found there.
            foreach (var item in Traderlist)
            {
                if (this.EmpeIdLandNm == item.EmpeIdLandNm)
                {
                    this.EntpOprNm = item.EntpOprNm;
                    this.InitCompayInfo();
                    this.ProductLimitGrpDataSouce.Clear();
                }
            }
        }
        /// <summary>获取交易员授权详细Table1（A0541ET16）</summary>
        private void EnrichAuthDetail(string stmAhnId)
        {
            // Loads the saved authorization into the bound properties. Setting CstId and PdId can
            // trigger PropertyChangedEx, and a product change resets the limit blocks, so the
            // saved limits are applied only after PdId is set.
            try
            {
                ResponseA0541ET16 result = this.authorizationManageBllService.RetriveTraderAuthDetail(stmAhnId);
                this.EmpeIdLandNm = result.EmpeIdLandNm;
                this.EntpOprNm = result.EntpOprNm;
                // CstId is assigned before PdId, so the company's product list can reload before
                // the product itself is set.
                this.CstId = result.CstId;
                this.CstNm = result.CstNm;
                this.PdId = result.PdId;
                // The product name is resolved from the parameter table by source entity id and
                // product id, not taken from the response.
                this.PdNm = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("606827", result.PdId);
                
                // With no saved limits, everything below is skipped, including the process
                // enables, the saved commodities and the commodity section.
                if (result.LimitGrp != null && result.LimitGrp.Count > 0)
                {
                    List<ProcessLimitVO> processLimitInfoList = result.LimitGrp;
                    // Each block is matched by its OprRlId. A block missing from LimitGrp keeps
                    // its current values instead of being marked as checked.
                    ProcessLimitVO inputProcess = processLimitInfoList.FirstOrDefault(p => p.OprRlId == inputOprRlId);
                    if (inputProcess != null)
                    {
                        this.IsInputProcessStatus = true;
                        this.InputProcessArgNval = inputProcess.ArgNval;
                        this.InputProcessAprsUnitId = inputProcess.AprsUnitId;
                    }

                    ProcessLimitVO rechcekProcess = processLimitInfoList.FirstOrDefault(p => p.OprRlId == recheckOprRlId);
                    if (rechcekProcess != null)
                    {
                        this.IsRecheckProcessStatus = true;
                        this.RecheckProcessArgNval = rechcekProcess.ArgNval;
                        this.RecheckProcessAprsUnitId = rechcekProcess.AprsUnitId;
                    }

                    ProcessLimitVO authProcess = processLimitInfoList.FirstOrDefault(p => p.OprRlId == authOprRlId);
                    if (authProcess != null)
                    {
                        this.IsAuthProcessStatus = true;
                        this.AuthProcessArgNval = authProcess.ArgNval;
                        this.AuthProcessAprsUnitId = authProcess.AprsUnitId;
                    }
                    // Enables are applied after the values so that the locks match the saved
                    // product.
                    SetProcessEnable(result.PdId);

                    List<CmdtyARGrpVO> cmdtyArGrpList = result.CmdtyArGrp;
                    if (cmdtyArGrpList != null)
                    {
                        foreach (var cmdtyArGrp in cmdtyArGrpList)
                        {
                            // Saved commodities carry only the variety id; the display name is
                            // looked up in CmdtyCache.
                            ChildNodeItem child = new ChildNodeItem() { CodeId = cmdtyArGrp.CmdtyArVrtyId };
                            child.CodeName = CmdtyCache.Instance.GetARrtyName(cmdtyArGrp.CmdtyArVrtyId);
                            SelectcmdtyARDataSource.Add(child);
                        }
                    }

                    // Shows the commodity section and loads its choices when the saved product is
                    // cmdtyPdId.
                    SetCmdtyARInfo(result.PdId);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取交易员授权详细失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>设置商品信息</summary>
        private void SetCmdtyARInfo(string pdId)
        {
            // Only the commodity product shows the section. The choices load once: while
            // CmdtyARDataSource is not empty, later calls skip the cache, and a failed load leaves
            // it empty so the next call tries again.
            if (pdId == cmdtyPdId)
            {
                IsCmdtyARVisible = Visibility.Visible;
                if (CmdtyARDataSource.Count == 0)
                {
                    try
                    {
                        // The out parameter fills leafContractChildNodeItems, which
                        // OnSelectAllCmdtyARAction uses as the full list of selectable leaves.
                        CmdtyARDataSource = NodeItemCache.Instance.GetNodeItems(out leafContractChildNodeItems);
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "获取可选品种列表失败");
                    }
                }
            }
            else
            {
                IsCmdtyARVisible = Visibility.Collapsed;
            }
        }


        /// <summary>依据场景设置界面展示</summary>
        private void ShowEnable()
        {
            // Resets all three blocks to unchecked, with an empty value and the default unit,
            // before applying the product's rules. Values entered for the previous product are
            // dropped.
            ClearInput();
            ClearCheck();
            ClearAuth();
            // For products in smbsnList, the input block is checked with the default unit, and
            // after SetProcessEnable every control is disabled. The submitted request then holds a
            // single input limit with an empty value, which InputValidtion lets through.
            if (smbsnList.Any(p => p == PdId))
            {
                this.IsInputProcessStatus = true;
                this.InputProcessAprsUnitId = "110000000001";
            }
            SetProcessEnable(PdId);
        }


        /// <summary>设置流程授权控件是否选中</summary>
        private void SetProcessEnable(string pdId)
        {
            // Three cases: smbsnList products disable every checkbox and amount box; cmdtyPdId
            // leaves only the input block editable; any other product, including null or empty,
            // enables all six.
            if (smbsnList.Any(p => p == pdId))
            {
                this.IsInputProcessEnable = false;
                this.IsInputAmoutEnable = false;
                this.IsRecheckProcessEnable = false;
                this.IsRecheckAmountEnable = false;
                this.IsAuthProcessEnable = false;
                this.IsAuthAmoutEnable = false;
            }
            else if (pdId == cmdtyPdId)
            {
                this.IsInputProcessEnable = true;
                this.IsInputAmoutEnable = true;
                this.IsRecheckProcessEnable = false;
                this.IsRecheckAmountEnable = false;
                this.IsAuthProcessEnable = false;
                this.IsAuthAmoutEnable = false;
            }
            else
            {
                this.IsInputProcessEnable = true;
                this.IsInputAmoutEnable = true;
                this.IsRecheckProcessEnable = true;
                this.IsRecheckAmountEnable = true;
                this.IsAuthProcessEnable = true;
                this.IsAuthAmoutEnable = true;
            }
        }

        /// <summary>清除流程授权控制信息</summary>
        private void ClearInput()
        {
            // The reset unit id matches the first unit built in InitAmountUnitsInfo; ClearCheck
            // and ClearAuth reset their blocks the same way.
            this.IsInputProcessStatus = false;
            this.InputProcessArgNval = "";
            this.InputProcessAprsUnitId = "110000000001";
        }

        /// <summary>清除流程授权控制信息</summary>
        private void ClearCheck()
        {
            this.IsRecheckProcessStatus = false;
            this.RecheckProcessArgNval = "";
            this.RecheckProcessAprsUnitId = "110000000001";
        }

        /// <summary>清除流程授权控制信息</summary>
        private void ClearAuth()
        {
            this.IsAuthProcessStatus = false;
            this.AuthProcessArgNval = "";
            this.AuthProcessAprsUnitId = "110000000001";
        }
        /// <summary>修改授权</summary>
        private void ModifyAuth()
        {


            // Nothing is sent while any rule in newAuthRuleSet fails.
            if (this.Validate(this.newAuthRuleSet))
            {
                try
                {
                    // Either list may be null: the limits when no block is checked, the
                    // commodities when the product is not cmdtyPdId or nothing is selected.
                    List<ProcessLimitVO> limitInfoList = BuildProcessLimit();
                    List<Allemex.Communication.VO.P8.A0541ET14.CmdtyARGrpVO> cmtyArGrpInfoList = BuildCmdtyARGrp();
                    // StmAhnI identifies the record to change. If the call throws, the message is
                    // shown and the dialog stays open.
                    this.authorizationManageBllService.ModificationTraderAuth(this.StmAhnI, this.CstId, this.EmpeIdLandNm, this.PdId, limitInfoList, cmtyArGrpInfoList);
                    // Setting DialogResult on a WPF window shown as a dialog closes it and returns
                    // true to the caller.
                    this.Window.DialogResult = true;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "修改交易员授权失败", new ExceptonMessageWindow());
                }

            }
        }

        /// <summary>新增授权</summary>
        private void AddAuth()
        {
            if (this.Validate(this.newAuthRuleSet))
            {
                try
                {
                    List<ProcessLimitVO> limitInfoList = BuildProcessLimit();
                    List<Allemex.Communication.VO.P8.A0541ET14.CmdtyARGrpVO> cmtyArGrpInfoList = BuildCmdtyARGrp();
                    // Sends the same request as ModifyAuth but without StmAhnI. A success message
                    // is shown before the dialog closes.
                    this.authorizationManageBllService.AddTraderAuth(this.CstId, this.EmpeIdLandNm, this.PdId, limitInfoList, cmtyArGrpInfoList);
                    ConfirmMessageBox.Show("新增授权成功");
                    this.Window.DialogResult = true;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "新增授权失败", new ExceptonMessageWindow());
                }
            }        
        }
        #endregion

        #region 事件
        /// <summary>点×关闭窗口事件</summary>
        private void OnCloseAction()
        {
            // Close and Cancel both close without setting DialogResult, so a caller of ShowDialog
            // receives false.
            this.Window.Close();
        }

        /// <summary>取消按钮事件</summary>
        private void OnCancelAction()
        {
            this.Window.Close();
        }

        /// <summary>提交按钮事件</summary>
        private void OnSubmitAction()
        {
            // The mode fixed in the constructor decides between modify and add.
            if (IsModificationFlag)
            {
                ModifyAuth();
            }
            else
            {
                AddAuth();                   
            }
        }
        /// <summary>创建流程授权</summary>
        private List<ProcessLimitVO> BuildProcessLimit()
        {
            // Returns null when no block is checked. Otherwise it returns one entry per checked
            // block, in input, recheck, approval order, each with its value and unit as entered.
            // Example: with only recheck checked and value 50, the list has one entry with
            // recheckOprRlId, ArgNval 50 and RecheckProcessAprsUnitId.
            if (this.IsInputProcessStatus || this.IsRecheckProcessStatus || this.IsAuthProcessStatus)
            {
                var processLimitInfoList = new List<ProcessLimitVO>();
                if (this.IsInputProcessStatus)
                {
                    ProcessLimitVO processLimitInfo = new ProcessLimitVO() { OprRlId = inputOprRlId, AprsUnitId = this.InputProcessAprsUnitId,ArgNval=this.InputProcessArgNval };

                    processLimitInfoList.Add(processLimitInfo);
                }
                if (this.IsRecheckProcessStatus)
                {
                    ProcessLimitVO processLimitInfo = new ProcessLimitVO() { OprRlId = recheckOprRlId, AprsUnitId = this.RecheckProcessAprsUnitId, ArgNval = this.RecheckProcessArgNval};

                    processLimitInfoList.Add(processLimitInfo);
                }
                if (this.IsAuthProcessStatus)
                {
                    ProcessLimitVO processLimitInfo = new ProcessLimitVO() { OprRlId = authOprRlId, AprsUnitId = this.AuthProcessAprsUnitId, ArgNval = this.AuthProcessArgNval };

                    processLimitInfoList.Add(processLimitInfo);
                }

                return processLimitInfoList;
            }
            return null;
        }

        private List<CmdtyARGrpVO> BuildCmdtyARGrp()
        {
            // Returns null unless the product is cmdtyPdId and something is selected. Entries with
            // a blank CodeId are skipped, so a selection of only blank ids yields an empty list
            // rather than null.
            List<CmdtyARGrpVO> cmdtyARGrps=null;          
            if (PdId == cmdtyPdId && SelectcmdtyARDataSource != null && SelectcmdtyARDataSource.Count > 0)
            {
                cmdtyARGrps = new List<CmdtyARGrpVO>();

                foreach (var item in SelectcmdtyARDataSource)
                {
                    if (!string.IsNullOrWhiteSpace(item.CodeId))
                    {
                        cmdtyARGrps.Add(new CmdtyARGrpVO() { CmdtyArVrtyId=item.CodeId});
                    }
                }
            }
            return cmdtyARGrps;
        }
        #region 商品事件
        /// <summary>添加商品事件</summary>
        private void OnAddCmdtyARAction(ChildNodeItem childNode)
        {
            // Adds a copy rather than the passed item. Null is ignored, and so is an item whose
            // CodeId is already selected, so picking the same commodity twice keeps one entry.
            if (childNode != null && !SelectcmdtyARDataSource.Any(p => p.CodeId == childNode.CodeId))
            {
                ChildNodeItem child = new ChildNodeItem() { CodeId = childNode.CodeId, CodeName = childNode.CodeName };
                SelectcmdtyARDataSource.Add(child);
            }
        }

        /// <summary>删除商品事件</summary>
        private void OnRemoveCmdtyARAction(ChildNodeItem childNode)
        {
            // Contains relies on ChildNodeItem's Equals, which is reference equality unless that
            // type overrides it. The parameter is therefore expected to be the instance held in
            // the selected list.
            if (childNode != null && SelectcmdtyARDataSource.Contains(childNode))
            {
                SelectcmdtyARDataSource.Remove(childNode);
            }
        }

        /// <summary>清除商品事件</summary>
        private void OnClearCmdtyARAction()
        {
            // Empties the selection only; the list of available commodities is untouched.
            SelectcmdtyARDataSource.Clear();
        }

        /// <summary>全选商品事件</summary>
        private void OnSelectAllCmdtyARAction()
        {
            // Replaces the selection with every leaf from the last cache load. If the cache has
            // not loaded yet, the selection ends empty; duplicate CodeIds among the leaves are
            // dropped by OnAddCmdtyARAction.
            SelectcmdtyARDataSource.Clear();
            if (leafContractChildNodeItems != null && leafContractChildNodeItems.Count > 0)
            {
                foreach (ChildNodeItem item in leafContractChildNodeItems)
                {
                    OnAddCmdtyARAction(item);
                }
            }
        }


        #endregion
        #region 设置验证
        /// <summary>
        /// Each rule's When lambda states the failing case and WithMessge the text shown. User
        /// name, company and product are required, and the input value must pass InputValidtion.
        /// </summary>
        protected override void SetValidtionRule()
        {
            this.RuleSet(this.newAuthRuleSet, () =>
            {
                this.RuleFor(() => this.EmpeIdLandNm).When(() => string.IsNullOrWhiteSpace(this.EmpeIdLandNm))
                    .WithMessge("用户名不能为空");
                this.RuleFor(() => this.CstId).When(() => string.IsNullOrWhiteSpace(this.CstId))
                    .WithMessge("关联公司不能为空");
                this.RuleFor(() => this.PdId).When(() => string.IsNullOrWhiteSpace(this.PdId))
                   .WithMessge("可售产品不能为空");
                // Only the input block's value is checked here; the recheck and approval values
                // are not covered by this rule set.
                this.RuleFor(() => this.InputProcessArgNval).When(() => !InputValidtion())
                   .WithMessge("值不能为非数值");            
            });
        }

        /// <summary>
        /// Passes when the input block is unchecked or its value is null or empty. Otherwise the
        /// text must satisfy one of the two VerificationUtils checks and, if it starts with 0, must
        /// start with "0.". Examples: "0.5" passes, "05" fails, "" passes, and "12" passes only if
        /// a VerificationUtils check accepts it.
        /// </summary>
        private bool InputValidtion()
        {
            if (this.IsInputProcessStatus && this.InputProcessArgNval != null && this.InputProcessArgNval.Length > 0)
            {
                if (VerificationUtils.IsNumber(this.InputProcessArgNval) || VerificationUtils.IsNumber2(this.InputProcessArgNval))
                {
                    if (this.InputProcessArgNval.StartsWith("0"))
                    {
                        if (this.InputProcessArgNval.StartsWith("0."))
                        {
                            return true;
                        }
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
