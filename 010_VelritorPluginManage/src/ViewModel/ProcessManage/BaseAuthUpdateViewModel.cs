/*
 * Backs the dialogs that edit one product's authorisation settings: which of the three workflow
 * steps (input, recheck, authorise) carry an amount limit and in which currency, plus the tradable
 * commodity varieties when the product is the commodity product. A derived view model calls
 * SetProcessEnable, SetProcessLimit and SetCmdtyARInfo with a product id to load the screen state.
 * The bound properties then change as the user edits. On submit, the derived class calls
 * BuildProcessLimit and BuildCmdtyARGrp to turn that state back into value objects. The step ids,
 * the blocked-product list and the currency list are shared by the load side and the build side.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541ET14;
using Allemex.Communication.VO.P8.A0541ET17;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel.ProcessManage
{
    /// <summary>
    /// Abstract base for the add and edit views. OnSubmitAction is left to subclasses, and all load
    /// and build helpers are protected.
    /// </summary>
    public abstract class BaseAuthUpdateViewModel : BaseViewModel
    {
        #region data

        #region variable

        /// <summary>
        /// Always assigned a new AuthManageBllService in the constructor; nothing in this class
        /// calls it, so subclasses use it for their service calls.
        /// </summary>
        protected IAuthManageBllService authManageBllService;

        /// <summary>
        /// 商品品种可选树，平铺数据
        /// </summary>
        private List<ChildNodeItem> leafContractChildNodeItems;

        protected string StmAhnI { get; set; }

        protected string EmpeIdLandNm { get; set; }

        protected string EntpOprNm { get; set; }

        protected string CstId { get; set; }

        #endregion variable

        /// <summary>
        /// The currency list is filled here, so AmountUnitsDataSouce holds its two entries before
        /// any binding or SetProcessLimit call.
        /// </summary>
        public BaseAuthUpdateViewModel()
        {
            authManageBllService = new AuthManageBllService();
            // Must run before SetProcessLimit; the Clear helpers reset the unit id to the id of
            // the first entry added here.
            InitAmountUnitsInfo();
        }

        #region 属性

        /// <summary>
        /// BuildCmdtyARGrp compares this property with cmdtyPdId. SetProcessEnable and
        /// SetCmdtyARInfo take the product id as a parameter instead, so callers must pass the same
        /// value they store here.
        /// </summary>
        private string pdId;

        /// <summary>
        /// 需方品种编号
        /// </summary>
        public string PdId
        {
            get { return pdId; }
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the
            // stored one.
            set { Set(() => PdId, ref pdId, value); }
        }

        private string traderAlias;

        /// <summary>
        /// 交易员别名
        /// </summary>
        public string TraderAlias
        {
            get { return traderAlias; }
            set { Set(() => TraderAlias, ref traderAlias, value); }
        }

        /// <summary>
        /// Starts true, so every step is editable until SetProcessEnable narrows it for the
        /// product.
        /// </summary>
        private bool isInputProcessEnable = true;

        /// <summary>
        /// 录入业务可操作
        /// </summary>
        public bool IsInputProcessEnable
        {
            get { return isInputProcessEnable; }
            set
            {
                Set(() => IsInputProcessEnable, ref isInputProcessEnable, value);
            }
        }

        private bool isInputAmoutEnable = true;

        /// <summary>
        /// 录入金额可操作
        /// </summary>
        public bool IsInputAmoutEnable
        {
            get { return isInputAmoutEnable; }
            set
            {
                Set(() => IsInputAmoutEnable, ref isInputAmoutEnable, value);
            }
        }

        /// <summary>
        /// The tick for the input step. SetProcessLimit sets it true when the loaded group has an
        /// entry for step "1001", and BuildProcessLimit emits an input entry only while it is true.
        /// </summary>
        private bool isInputProcessStatus;

        /// <summary>
        /// 操作流程中录入权限状态
        /// </summary>
        public bool IsInputProcessStatus
        {
            get { return isInputProcessStatus; }
            set
            {
                Set(() => IsInputProcessStatus, ref isInputProcessStatus, value);
            }
        }

        /// <summary>
        /// Kept as the raw string from ProcessLimitVO.ArgNval and written back unparsed; nothing
        /// here checks it is numeric.
        /// </summary>
        private string inputProcessArgNval;

        /// <summary>
        /// 操作流程中录入控制金额
        /// </summary>
        public string InputProcessArgNval
        {
            get { return inputProcessArgNval; }
            set
            {
                Set(() => InputProcessArgNval, ref inputProcessArgNval, value);
            }
        }

        /// <summary>
        /// Holds an AprsUnitId from AmountUnitsDataSouce; ClearInput resets it to "110000000001",
        /// the first unit added in InitAmountUnitsInfo.
        /// </summary>
        private string inputProcessAprsUnitId;

        /// <summary>
        /// 操作流程中录入控制金额_币种
        /// </summary>
        public string InputProcessAprsUnitId
        {
            get { return inputProcessAprsUnitId; }
            set
            {
                Set(() => InputProcessAprsUnitId, ref inputProcessAprsUnitId, value);
            }
        }

        /// <summary>
        /// Recheck has an enable flag but no separate amount-enable flag, unlike input and
        /// authorise.
        /// </summary>
        private bool isRecheckProcessEnable = true;

        /// <summary>
        /// 复核业务可操作
        /// </summary>
        public bool IsRecheckProcessEnable
        {
            get { return isRecheckProcessEnable; }
            set
            {
                Set(() => IsRecheckProcessEnable, ref isRecheckProcessEnable, value);
            }
        }

        /// <summary>
        /// Same role as IsInputProcessStatus, for step "1002".
        /// </summary>
        private bool isRecheckProcessStatus;

        /// <summary>
        /// 操作流程中复核权限状态
        /// </summary>
        public bool IsRecheckProcessStatus
        {
            get { return isRecheckProcessStatus; }
            set
            {
                Set(() => IsRecheckProcessStatus, ref isRecheckProcessStatus, value);
            }
        }

        private string recheckProcessArgNval;

        /// <summary>
        /// 操作流程中复核控制金额
        /// </summary>
        public string RecheckProcessArgNval
        {
            get { return recheckProcessArgNval; }
            set
            {
                Set(() => RecheckProcessArgNval, ref recheckProcessArgNval, value);
            }
        }

        private string recheckProcessAprsUnitId;

        /// <summary>
        /// 操作流程中复核控制金额_币种
        /// </summary>
        public string RecheckProcessAprsUnitId
        {
            get { return recheckProcessAprsUnitId; }
            set
            {
                Set(() => RecheckProcessAprsUnitId, ref recheckProcessAprsUnitId, value);
            }
        }

        private bool isAuthProcessEnable = true;

        /// <summary>
        /// 授权业务可操作
        /// </summary>
        public bool IsAuthProcessEnable
        {
            get { return isAuthProcessEnable; }
            set
            {
                Set(() => IsAuthProcessEnable, ref isAuthProcessEnable, value);
            }
        }

        /// <summary>
        /// Turned off together with IsAuthProcessEnable for blocked products and for the commodity
        /// product.
        /// </summary>
        private bool isAuthAmoutEnable = true;

        /// <summary>
        /// 授权金额可操作
        /// </summary>
        public bool IsAuthAmoutEnable
        {
            get { return isAuthAmoutEnable; }
            set
            {
                Set(() => IsAuthAmoutEnable, ref isAuthAmoutEnable, value);
            }
        }

        /// <summary>
        /// Same role as IsInputProcessStatus, for step "1003".
        /// </summary>
        private bool isAuthProcessStatus;

        /// <summary>
        /// 操作流程中授权权限状态
        /// </summary>
        public bool IsAuthProcessStatus
        {
            get { return isAuthProcessStatus; }
            set
            {
                Set(() => IsAuthProcessStatus, ref isAuthProcessStatus, value);
            }
        }

        private string authProcessArgNval;

        /// <summary>
        /// 操作流程中授权控制金额
        /// </summary>
        public string AuthProcessArgNval
        {
            get { return authProcessArgNval; }
            set
            {
                Set(() => AuthProcessArgNval, ref authProcessArgNval, value);
            }
        }

        private string authProcessAprsUnitId;

        /// <summary>
        /// 操作流程中授权控制金额_币种
        /// </summary>
        public string AuthProcessAprsUnitId
        {
            get { return authProcessAprsUnitId; }
            set
            {
                Set(() => AuthProcessAprsUnitId, ref authProcessAprsUnitId, value);
            }
        }

        /// <summary>
        /// 可选币种数据源
        /// </summary>
        private ObservableCollection<ProcessLimitAmountUnit> amountUnitsDataSouce = new ObservableCollection<ProcessLimitAmountUnit>();

        /// <summary>
        /// Assigning a new collection through this setter drops the two units added by
        /// InitAmountUnitsInfo.
        /// </summary>
        public ObservableCollection<ProcessLimitAmountUnit> AmountUnitsDataSouce
        {
            get { return amountUnitsDataSouce; }
            set { Set(() => AmountUnitsDataSouce, ref amountUnitsDataSouce, value); }
        }

        private bool isSubmitEnable;

        public bool IsSubmitEnable
        {
            get { return isSubmitEnable; }
            set { Set(() => IsSubmitEnable, ref isSubmitEnable, value); }
        }

        /// <summary>
        /// 商品品种选择是否可见
        /// </summary>
        private Visibility isCmdtyARVisible = Visibility.Collapsed;

        /// <summary>
        /// Starts collapsed; only SetCmdtyARInfo toggles it, showing it only for cmdtyPdId.
        /// </summary>
        public Visibility IsCmdtyARVisible
        {
            get { return isCmdtyARVisible; }
            set { Set(() => IsCmdtyARVisible, ref isCmdtyARVisible, value); }
        }

        /// <summary>
        /// 选择商品品种 数据源
        /// </summary>
        private ObservableCollection<ChildNodeItem> cmdtyARDataSource = new ObservableCollection<ChildNodeItem>();

        /// <summary>
        /// Filled once from NodeItemCache by SetCmdtyARInfo; it is reloaded only while it is still
        /// empty.
        /// </summary>
        public ObservableCollection<ChildNodeItem> CmdtyARDataSource
        {
            get { return cmdtyARDataSource; }
            set { Set(() => CmdtyARDataSource, ref cmdtyARDataSource, value); }
        }

        /// <summary>
        /// 已选择的商品品种 数据源
        /// </summary>
        private ObservableCollection<ChildNodeItem> selectcmdtyARDataSource = new ObservableCollection<ChildNodeItem>();

        /// <summary>
        /// Holds copies made by OnAddCmdtyARAction, at most one per CodeId; BuildCmdtyARGrp reads
        /// it.
        /// </summary>
        public ObservableCollection<ChildNodeItem> SelectcmdtyARDataSource
        {
            get { return selectcmdtyARDataSource; }
            set { Set(() => SelectcmdtyARDataSource, ref selectcmdtyARDataSource, value); }
        }

        #endregion 属性

        #region 命令

        /// <summary>
        /// 提交命令
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                // Created lazily, so every binding gets the same command instance.
                if (submitCommand == null)
                {
                    submitCommand = new RelayCommand(OnSubmitAction);
                }
                return submitCommand;
            }
        }

        private ICommand submitCommand;
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(OnCancelAction);
                }
                return cancelCommand;
            }
        }

        private ICommand cancelCommand;

        /// <summary>
        /// 商品品种卡片清空 命令
        /// </summary>
        public ICommand ClearCmdtyARCommand
        {
            get
            {
                if (clearCmdtyARCommand == null)
                {
                    clearCmdtyARCommand = new RelayCommand(OnClearCmdtyARAction);
                }
                return clearCmdtyARCommand;
            }
        }

        private ICommand clearCmdtyARCommand;

        /// <summary>
        /// 商品品种卡片添加 命令
        /// </summary>
        public ICommand AddCmdtyARCommand
        {
            get
            {
                if (addCmdtyARCommand == null)
                {
                    // Generic RelayCommand, so the view's command parameter must be a
                    // ChildNodeItem.
                    addCmdtyARCommand = new RelayCommand<ChildNodeItem>(OnAddCmdtyARAction);
                }
                return addCmdtyARCommand;
            }
        }

        private ICommand addCmdtyARCommand;

        /// <summary>
        /// 商品品种卡片删除 命令
        /// </summary>
        public ICommand RemoveCmdtyARCommand
        {
            get
            {
                if (removeCmdtyARCommand == null)
                {
                    removeCmdtyARCommand = new RelayCommand<ChildNodeItem>(OnRemoveCmdtyARAction);
                }
                return removeCmdtyARCommand;
            }
        }

        private ICommand removeCmdtyARCommand;

        /// <summary>
        /// 商品品种卡片全选 命令
        /// </summary>
        public ICommand SelectAllCmdtyARCommand
        {
            get
            {
                if (selectAllCmdtyARCommand == null)
                {
                    selectAllCmdtyARCommand = new RelayCommand(OnSelectAllCmdtyARAction);
                }
                return selectAllCmdtyARCommand;
            }
        }

        private ICommand selectAllCmdtyARCommand;

        #endregion 命令

        #endregion data

        #region init

        /// <summary>
        /// 录入业务 RolMechRecoFuncId
        /// </summary>
        private readonly string inputOprRlId = "1001";

        /// <summary>
        /// 复核业务 RolMechRecoFuncId
        /// </summary>
        private readonly string recheckOprRlId = "1002";

        /// <summary>
        /// 授权业务 RolMechRecoFuncId
        /// </summary>
        private readonly string authOprRlId = "1003";

        /// <summary>
        /// 商品产品品种
        /// </summary>
        protected string cmdtyPdId = "20013001";

        /// <summary>
        /// 不开放的产品Id
        /// </summary>
        private readonly List<string> smbsnList = new List<string>
        {
            "20010001",
            "20010002",
            "20012002",
            "20014001",
            "20015001",
            "20015002"
        };

        /// <summary>
        ///授权金额币种
        /// </summary>
        protected void InitAmountUnitsInfo()
        {
            // Appends without clearing, so a second call would list each currency twice.
            ProcessLimitAmountUnit unit1 = new ProcessLimitAmountUnit()
            {
                AprsUnitId = "110000000001",
                AprsUnitDescription = "万元人民币"
            };
            ProcessLimitAmountUnit unit2 = new ProcessLimitAmountUnit()
            {
                AprsUnitId = "110000000002",
                AprsUnitDescription = "万美元"
            };
            this.AmountUnitsDataSouce.Add(unit1);
            this.AmountUnitsDataSouce.Add(unit2);
        }

        /// <summary>
        /// 设置业务功能可操作性
        /// </summary>
        protected void SetProcessEnable(string pdId)
        {
            //不开放的产品
            if (this.smbsnList.Any(p => p == pdId))
            {
                // A product in smbsnList disables every step and amount. The tick and amount
                // properties are left as they are.
                IsInputProcessEnable = false;
                IsRecheckProcessEnable = false;
                IsAuthProcessEnable = false;
                IsInputAmoutEnable = false;
                IsAuthAmoutEnable = false;
            }
            else
            {
                // Example: pdId "20013001" leaves only input and its amount editable, and turns
                // recheck and authorise off.
                if (pdId == cmdtyPdId)
                {
                    //商品品种
                    this.IsInputProcessEnable = true;
                    this.IsInputAmoutEnable = true;
                    this.IsRecheckProcessEnable = false;
                    this.IsAuthProcessEnable = false;
                    this.IsAuthAmoutEnable = false;
                }
                else
                {
                    // Any product not blocked and not the commodity product gets all five flags
                    // true.
                    this.IsInputProcessEnable = true;
                    this.IsInputAmoutEnable = true;
                    this.IsRecheckProcessEnable = true;
                    this.IsAuthProcessEnable = true;
                    this.IsAuthAmoutEnable = true;
                }
            }
        }

        /// <summary>
        /// 设置操作流程权限
        /// </summary>
        protected void SetProcessLimit(List<ProcessLimitVO> limitGrp)
        {
            // Each step takes the first entry whose OprRlId matches its id, so later duplicates
            // are ignored. A null or empty list, or a missing step, goes to that step's Clear
            // helper.
            ProcessLimitVO inputProcess = null;
            ProcessLimitVO recheckProcess = null;
            ProcessLimitVO authProcess = null;
            if (limitGrp != null && limitGrp.Count > 0)
            {
                inputProcess = limitGrp.FirstOrDefault(p => p.OprRlId == this.inputOprRlId);
                recheckProcess = limitGrp.FirstOrDefault(p => p.OprRlId == this.recheckOprRlId);
                authProcess = limitGrp.FirstOrDefault(p => p.OprRlId == this.authOprRlId);
            }
            if (inputProcess != null)
            {
                // Ticks the step and copies the amount and unit as given, even if ArgNval is null.
                IsInputProcessStatus = true;
                InputProcessArgNval = inputProcess.ArgNval;
                InputProcessAprsUnitId = inputProcess.AprsUnitId;
            }
            else
            {
                ClearInput();
            }

            if (recheckProcess != null)
            {
                IsRecheckProcessStatus = true;
                RecheckProcessArgNval = recheckProcess.ArgNval;
                RecheckProcessAprsUnitId = recheckProcess.AprsUnitId;
            }
            else
            {
                ClearCheck();
            }

            if (authProcess != null)
            {
                IsAuthProcessStatus = true;
                AuthProcessArgNval = authProcess.ArgNval;
                AuthProcessAprsUnitId = authProcess.AprsUnitId;
            }
            else
            {
                ClearAuth();
            }
        }

        /// <summary>
        /// Unticks the step, blanks the amount and selects the first currency; ClearCheck and
        /// ClearAuth do the same for their steps.
        /// </summary>
        private void ClearInput()
        {
            IsInputProcessStatus = false;
            InputProcessArgNval = null;
            InputProcessAprsUnitId = "110000000001";
        }

        private void ClearCheck()
        {
            IsRecheckProcessStatus = false;
            RecheckProcessArgNval = null;
            RecheckProcessAprsUnitId = "110000000001";
        }

        private void ClearAuth()
        {
            IsAuthProcessStatus = false;
            AuthProcessArgNval = null;
            AuthProcessAprsUnitId = "110000000001";
        }

        /// <summary>
        /// 判断是否属于不开放的产品
        /// </summary>
        protected bool IsSmBsnInd(string pdId)
        {
            // Same membership test that SetProcessEnable uses to block a product.
            return this.smbsnList.Any(p => p == pdId);
        }

        /// <summary>
        /// 构造提交业务流程限额
        /// </summary>
        protected List<ProcessLimitVO> BuildProcessLimit()
        {
            // Returns null, not an empty list, when no step is ticked. Otherwise entries come out
            // in input, recheck, authorise order. Example: only recheck and authorise ticked gives
            // two entries with OprRlId "1002" and "1003".
            if (this.IsInputProcessStatus || this.IsRecheckProcessStatus || this.IsAuthProcessStatus)
            {
                List<ProcessLimitVO> processLimitVOs = new List<ProcessLimitVO>();
                if (this.IsInputProcessStatus)
                {
                    ProcessLimitVO inputProcess = new ProcessLimitVO()
                    {
                        OprRlId = this.inputOprRlId,
                        AprsUnitId = this.InputProcessAprsUnitId,
                        ArgNval = this.InputProcessArgNval
                    };
                    processLimitVOs.Add(inputProcess);
                }

                if (this.IsRecheckProcessStatus)
                {
                    ProcessLimitVO recheckProcess = new ProcessLimitVO()
                    {
                        OprRlId = this.recheckOprRlId,
                        AprsUnitId = this.RecheckProcessAprsUnitId,
                        ArgNval = this.RecheckProcessArgNval
                    };
                    processLimitVOs.Add(recheckProcess);
                }

                if (this.IsAuthProcessStatus)
                {
                    ProcessLimitVO authProcess = new ProcessLimitVO()
                    {
                        OprRlId = this.authOprRlId,
                        AprsUnitId = this.AuthProcessAprsUnitId,
                        ArgNval = this.AuthProcessArgNval
                    };
                    processLimitVOs.Add(authProcess);
                }
                return processLimitVOs;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 构造提交业务商品品种可交易范围
        /// </summary>
        protected List<CmdtyARGrpVO> BuildCmdtyARGrp()
        {
            // Stays null unless PdId equals cmdtyPdId and at least one variety is selected.
            List<CmdtyARGrpVO> cmdtyARGrpVOs = null;
            //商品品种业务
            if (this.PdId == cmdtyPdId)
            {
                if (SelectcmdtyARDataSource != null && SelectcmdtyARDataSource.Count > 0)
                {
                    cmdtyARGrpVOs = new List<CmdtyARGrpVO>();
                    foreach (var item in SelectcmdtyARDataSource)
                    {
                        // Selected items with a blank CodeId are skipped; if all are blank, the
                        // result is an empty list rather than null.
                        if (!string.IsNullOrWhiteSpace(item.CodeId))
                        {
                            cmdtyARGrpVOs.Add(new CmdtyARGrpVO { CmdtyArVrtyId = item.CodeId });
                        }
                    }
                }
            }
            return cmdtyARGrpVOs;
        }

        /// <summary>
        /// 设置商品品种显示
        /// </summary>
        protected void SetCmdtyARInfo(string pdId)
        {
            // Shows the variety panel only for cmdtyPdId and loads the tree only on the first call
            // while the list is empty.
            if (pdId == cmdtyPdId)
            {
                // Set before the load, so if the load fails the panel stays visible with an empty
                // tree.
                IsCmdtyARVisible = Visibility.Visible;
                if (this.CmdtyARDataSource.Count == 0)
                {
                    try
                    {
                        // The out argument also fills the flat leaf list that select-all relies
                        // on. If this load never runs, select-all adds nothing.
                        CmdtyARDataSource = NodeItemCache.Instance.GetNodeItems(out leafContractChildNodeItems);
                    }
                    catch (Exception ex)
                    {
                        // Returns with CmdtyARDataSource still empty, so a later call tries the
                        // load again.
                        ExManager.ProcessException(ex, "获取可选品种列表失败", true);
                        return;
                    }
                }
            }
            else
            {
                // Collapsing keeps any selected varieties; BuildCmdtyARGrp ignores them because
                // its PdId check fails.
                IsCmdtyARVisible = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 商品品种清空 相应
        /// </summary>
        private void OnClearCmdtyARAction()
        {
            this.SelectcmdtyARDataSource.Clear();
        }

        /// <summary>
        /// 商品品种添加 相应
        /// </summary>
        private void OnAddCmdtyARAction(ChildNodeItem childNode)
        {
            // Ignores null and any CodeId already selected, then adds a new item carrying only
            // CodeId and CodeName instead of the tree node itself.
            if (childNode != null)
            {
                if (!this.SelectcmdtyARDataSource.Any(p => p.CodeId == childNode.CodeId))
                {
                    ChildNodeItem childNodeItem = new ChildNodeItem()
                    {
                        CodeId = childNode.CodeId,
                        CodeName = childNode.CodeName
                    };
                    this.SelectcmdtyARDataSource.Add(childNodeItem);
                }
            }
        }

        /// <summary>
        /// 商品品种删除 相应
        /// </summary>
        private void OnRemoveCmdtyARAction(ChildNodeItem childNode)
        {
            // Removal uses Contains/Remove on the selected collection, so the parameter must match
            // an item held there, such as one bound from SelectcmdtyARDataSource.
            if (childNode != null && this.SelectcmdtyARDataSource.Contains(childNode))
            {
                this.SelectcmdtyARDataSource.Remove(childNode);
            }
        }

        private void OnSelectAllCmdtyARAction()
        {
            // Select-all replaces the current selection. Each leaf goes through
            // OnAddCmdtyARAction, so its null and duplicate-CodeId checks apply.
            this.SelectcmdtyARDataSource.Clear();
            if (leafContractChildNodeItems != null && leafContractChildNodeItems.Count > 0)
            {
                foreach (var itemModel in leafContractChildNodeItems)
                {
                    OnAddCmdtyARAction(itemModel);
                }
            }
        }

        /// <summary>
        /// 取消命令相应
        /// </summary>
        private void OnCancelAction()
        {
            // Window comes from BaseViewModel; closing discards edits without building any value
            // objects.
            this.Window.Close();
        }

        /// <summary>
        /// Invoked by SubmitCommand and empty here; subclasses override it to validate, build and
        /// send the changes.
        /// </summary>
        protected virtual void OnSubmitAction()
        {
        }

        #endregion init
    }
}
