/*
 * Backs the trader authorization list. On load it decides whether the position-limit button shows,
 * fills the company list from the environment with the current company preselected, loads that
 * company's signed products, and queries authorizations. Each query runs on a background task
 * through the injected service, one page at a time. On the UI thread, the results get product
 * names and per-role limit descriptions, then replace TradeAuthorizationDataSource. Changing the
 * company reloads products and restarts the search, and changing the selected row decides whether
 * the position-limit command is enabled. The add, modify, delete and position-limit actions open
 * modal windows or call the service, then query again when they succeed.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET17;
using Allemex.Communication.VO.P8.A0541ET60;
using Allemex.Communication.VO.P8.A0541ET89;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 交易员授权管理
    /// </summary>
    public class AuthManageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Key of the validation rule set built in SetValidtionRule and checked by Refresh; both
        /// places must use this same key.
        /// </summary>
        private readonly string retriveRule = "retriveRule";
        private readonly int perPageSize = 28; //每次请求取多少条数据
        /// <summary>
        /// The three role ids are matched against OprRlId of each ProcessLimitVO in a row's
        /// LimitGrp, and the matches fill the input, recheck and authorize limit columns.
        /// </summary>
        private readonly string inputOprRlId = "1001"; //录入限制操作角色Id
        private readonly string recheckOprRlId = "1002"; //录入复核限制操作角色Id
        private readonly string authOprRlId = "1003"; //录入授权限制操作角色Id

        /// <summary>
        /// Injected service used here for querying, validating and deleting; the add and modify
        /// dialogs get their own new AuthManageBllService instead.
        /// </summary>
        private IAuthManageBllService authorizationManageBllService;

        private string _selectedCompayId;     //选中的公司Id
        private ObservableCollection<CompanyInfo> companyInfoDataSource = new ObservableCollection<CompanyInfo>();
        private string _userId;     //客户ID
        private string _userName;     //客户名称
        /// <summary>
        /// Passed unchanged to RetriveTraderAuths as the product filter.
        /// </summary>
        private ObservableCollection<object> selectedPdIds = new ObservableCollection<object>();
        /// <summary>
        /// Options for the product filter, rebuilt by EnrichProduct from the signed products of the
        /// selected company.
        /// </summary>
        private ObservableCollection<ProductInfo> productLimitGrpDataSource = new ObservableCollection<ProductInfo>();
        /// <summary>
        /// Refresh replaces this with a new collection after each non-empty query, through the
        /// setter, so bindings see a property change.
        /// </summary>
        private ObservableCollection<TraderGrpVO> tradeAuthorizationDataSource = new ObservableCollection<TraderGrpVO>();
        private TraderGrpVO selectItem;
        /// <summary>
        /// Starts collapsed; SetPositionLimitVisible runs on load and is the only code here that
        /// can make it visible.
        /// </summary>
        private Visibility positionLimitVisible = Visibility.Collapsed;
        private bool positionLimitEnable;

        public ObservableCollection<CompanyInfo> CompanyInfoDataSource
        {
            get { return companyInfoDataSource; }
            set
            {
                Set(() => CompanyInfoDataSource, ref companyInfoDataSource, value);
            }
        }
        public String SelectedCompayId
        {
            get { return _selectedCompayId; }
            set
            {
                Set(() => SelectedCompayId, ref _selectedCompayId, value);
            }
        }
        public String UserId
        {
            get { return _userId; }
            set
            {
                Set(() => UserId, ref _userId, value);
            }
        }
        public String UserName
        {
            get { return _userName; }
            set
            {
                Set(() => UserName, ref _userName, value);
            }
        }
        public ObservableCollection<object> SelectedPdIds
        {
            get { return selectedPdIds; }
            set
            {
                Set(() => SelectedPdIds, ref selectedPdIds, value);
            }
        }
        public ObservableCollection<ProductInfo> ProductLimitGrpDataSource
        {
            get { return productLimitGrpDataSource; }
            set
            {
                Set(() => ProductLimitGrpDataSource, ref productLimitGrpDataSource, value);
            }
        }
        public ObservableCollection<TraderGrpVO> TradeAuthorizationDataSource
        {
            get { return tradeAuthorizationDataSource; }
            set
            {
                Set(() => TradeAuthorizationDataSource, ref tradeAuthorizationDataSource, value);
            }
        }
        public TraderGrpVO SelectItem
        {
            get { return selectItem; }
            set
            {
                Set(() => SelectItem, ref selectItem, value);
            }
        }
        public Visibility PositionLimitVisible
        {
            get { return positionLimitVisible; }
            set
            {
                Set(() => PositionLimitVisible, ref positionLimitVisible, value);
            }
        }

        public bool PositionLimitEnable
        {
            get
            {
                return positionLimitEnable;
            }

            set
            {
                Set(() => PositionLimitEnable, ref positionLimitEnable, value);
            }
        }

        private ICommand retriveCommand;
        public ICommand RetriveCommand
        {
            get
            {
                return retriveCommand ?? (retriveCommand = new RelayCommand(OnRetriveAction));
            }
        }

        private ICommand addAuthorizationCommand;
        public ICommand AddAuthorizationCommand
        {
            get
            {
                return addAuthorizationCommand ?? (addAuthorizationCommand = new RelayCommand(OnAddAuthorizationAction));
            }
        }

        private ICommand modificationAuthorizationCommand;
        public ICommand ModificationAuthorizationCommand
        {
            get
            {
                return modificationAuthorizationCommand ?? (modificationAuthorizationCommand = new RelayCommand(OnModificationAuthorizationAction));
            }
        }

        private ICommand deleteAuthorizationCommand;
        public ICommand DeleteAuthorizationCommand
        {
            get
            {
                return deleteAuthorizationCommand ?? (deleteAuthorizationCommand = new RelayCommand(OnDeleteAuthorizationAction));
            }
        }

        private ICommand positionLimitCommand;
        public ICommand PositionLimitCommand
        {
            get
            {
                return positionLimitCommand ?? (positionLimitCommand = new RelayCommand(OnPositionLimitAction));
            }
        }

        public AuthManageViewModel(IAuthManageBllService authorizationManageBllService)
        {
            this.authorizationManageBllService = authorizationManageBllService;
        }

        /// <summary>
        /// 页面加载完毕
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SetPositionLimitVisible();

            // The company list is built inside SafeLoadOperation, and a match for the current
            // company also sets SelectedCompayId and loads its products.
            this.SafeLoadOperation(() =>
            {
                InitCompayInfo();
            });

            // The query comes after the company is preselected, because Refresh does nothing while
            // SelectedCompayId is blank.
            Refresh();
        }

        /// <summary>
        /// Reacts to property changes by name. A new company reloads its product options and
        /// restarts the search at CurrentPageSize 1, so the product filter and results stay tied to
        /// that company. A new selected row re-evaluates whether the position-limit command is
        /// enabled.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if (propertyName == "SelectedCompayId")
            {
                EnrichProduct(SelectedCompayId);
                OnRetriveAction();
            }
            else if ("SelectItem" == propertyName)
            {
                SetPositionLimitEnable();
            }
        }

        /// <summary>
        /// 设置管理员持仓按钮是否可见
        /// </summary>
        private void SetPositionLimitVisible()
        {
            try
            {
                string admin = Environments.Instance.CurUser.TrdrIdntRlId; //交易员角色
                string compayId = Environments.Instance.CurCompany.CompanyId; //公司Id
                var isSignCmdty = SignCache.Instance.IsSignCmdty(compayId);//签约商品？
                // Visible when the trader role id is "71" and the company has a signed commodity,
                // or when the role id is "84" whether signed or not; a "71" role without a signed
                // commodity stays Collapsed. An exception is only logged and leaves the previous
                // value, which is Collapsed on first load.
                PositionLimitVisible = (admin == "71" && isSignCmdty) || admin == "84" ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogHelper.Error("设置持仓按钮是否可见", ex);
            }
        }

        /// <summary>
        /// 设置持仓限额按钮可用
        /// </summary>
        private void SetPositionLimitEnable()
        {
            // Enabled only for a selected row whose PdId is "20013001", the same product for which
            // Refresh adds the position-limit note.
            PositionLimitEnable = SelectItem != null && SelectItem.PdId == "20013001";
        }

        /// <summary>
        /// 初始化公司信息
        /// </summary>
        private void InitCompayInfo()
        {
            List<CompanyInfo> allCompaines = Environments.Instance.CompanyList;//自己公司+关联公司
            CompanyInfo currentCompay = Environments.Instance.CurCompany;//当前公司
            // With no company list in the environment, nothing is preselected, so the retrieve
            // rule later blocks the query.
            if (allCompaines != null)
            {
                CompanyInfoDataSource.Clear();
                foreach (CompanyInfo info in allCompaines)
                {
                    CompanyInfo info2 = info.Clone();
                    CompanyInfoDataSource.Add(info2);
                }

                //默认选中当前操作企业
                CompanyInfo defaultCompay = CompanyInfoDataSource.FirstOrDefault(p => p.CompanyId == currentCompay.CompanyId);

                // If no company matches the current company, SelectedCompayId stays unset and no
                // products load.
                if (defaultCompay != null)
                {
                    SelectedCompayId = defaultCompay.CompanyId;
                    EnrichProduct(SelectedCompayId);
                }
            }
        }

        /// <summary>
        /// 加载可售产品
        /// </summary>
        private void EnrichProduct(string companyId)
        {
            try
            {
                // Cleared before the blank check, so a blank company id or an empty cache result
                // leaves no product options. A failure partway keeps the products already added
                // and shows the error dialog.
                ProductLimitGrpDataSource.Clear();

                if (!string.IsNullOrWhiteSpace(companyId))
                {
                    List<ProcessPdGrp> pdGrp = SignOwnerPdCache.Instance.GetSignOwnerPds(companyId);
                    if (pdGrp != null && pdGrp.Count > 0)
                    {
                        foreach (ProcessPdGrp processPdGrp in pdGrp)
                        {
                            ProductInfo productLimitVO = new ProductInfo();
                            productLimitVO.PdId = processPdGrp.PDID;
                            productLimitVO.PdNm = processPdGrp.PDNm;
                            ProductLimitGrpDataSource.Add(productLimitVO);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "获取可售产品失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        private void OnRetriveAction()
        {
            // A new search resets CurrentPageSize to 1, and Refresh passes that value with
            // perPageSize to the service. OnCurrentPageAction instead queries again with whatever
            // value paging has already set.
            if (base.CurrentPageSize != 1)
            {
                base.CurrentPageSize = 1;
            }
            Refresh();
        }

        protected override void OnCurrentPageAction(int currentPage)
        {
            Refresh();
        }


        /// <summary>
        /// 加载账户信息
        /// </summary>
        private void Refresh()
        {
            // Does nothing when the retrieve rule fails, for example on a blank company. Otherwise
            // the grid is emptied and the no-data flag cleared at once, before the background
            // query returns.
            if (Validate(retriveRule))
            {
                IsNodata = false;
                TradeAuthorizationDataSource.Clear();
                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                {
                    try
                    {
                        // The filters and the operator login name are read on the worker thread
                        // when the query runs. pageParam comes back by ref and carries the paging
                        // info handed to SetPageInfo.
                        string entpOprNm = Environments.Instance.CurUser.EmpeIdLandNm; //交易员登陆名
                        ResponseMsgBodyComb pageParam = null;
                        List<TraderGrpVO> dataItems = authorizationManageBllService.RetriveTraderAuths(SelectedCompayId, UserId,
                                    UserName, SelectedPdIds, entpOprNm, CurrentPageSize, perPageSize, ref pageParam);
                        // Results are applied through the dispatcher because WPF-bound collections
                        // must change on the UI thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            SetPageInfo(pageParam);
                            if (dataItems != null && dataItems.Count > 0)
                            {
                                foreach (TraderGrpVO traderGrpVo in dataItems)
                                {
                                    // The product display name is looked up from parameter source
                                    // "606827" by PdId; a blank lookup keeps the PdNm the service
                                    // returned.
                                    string pdName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("606827", traderGrpVo.PdId);
                                    if (!string.IsNullOrWhiteSpace(pdName))
                                    {
                                        traderGrpVo.PdNm = pdName;
                                    }

                                    List<ProcessLimitVO> limitGrp = traderGrpVo.LimitGrp;
                                    // Rows with a null or empty LimitGrp keep their three
                                    // description properties unset. For each role, only the first
                                    // matching limit is used.
                                    if (limitGrp != null && limitGrp.Count > 0)
                                    {
                                        //录入
                                        var inputLimt = limitGrp.FirstOrDefault(p => p.OprRlId == inputOprRlId);
                                        string inputLimitDesc = GetProcessLimitDesc(inputLimt);
                                        // For product "20013001" the input description gets a
                                        // position-limit note, which is "有持仓限额" only when an input
                                        // limit exists and ExstIdyQotInd is "1". For example, a
                                        // row with no input limit shows "- -；无持仓限额".
                                        if (traderGrpVo.PdId == "20013001")
                                        {
                                            var sxjl = inputLimt != null && traderGrpVo.ExstIdyQotInd == "1" ? "有持仓限额" : "无持仓限额";
                                            inputLimitDesc = string.Format("{0}；{1}", inputLimitDesc, sxjl);
                                        }
                                        traderGrpVo.InputProcessLimitDesc = inputLimitDesc;

                                        //复核
                                        var recheckLimt = limitGrp.FirstOrDefault(p => p.OprRlId == recheckOprRlId);
                                        traderGrpVo.CheckProcessLimitDesc = GetProcessLimitDesc(recheckLimt);

                                        //授权
                                        var authLimt = limitGrp.FirstOrDefault(p => p.OprRlId == authOprRlId);
                                        traderGrpVo.AuthProcessLimitDesc = GetProcessLimitDesc(authLimt);
                                    }
                                }
                                // A null or empty result sets IsNodata instead, and the grid stays
                                // empty from the earlier Clear.
                                TradeAuthorizationDataSource = new ObservableCollection<TraderGrpVO>(dataItems);
                            }
                            else
                            {
                                IsNodata = true;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        // Query errors are reported through the dispatcher too, since the error
                        // dialog is a window.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "查询交易员授权列表失败", new ExceptonMessageWindow());
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Turns one role limit into grid text. No limit gives "- -", and a blank ArgNval with a
        /// non-blank AprsUnitId gives "不限制". Otherwise it is ArgNval followed by the unit name
        /// looked up from parameter source "114486" by AprsUnitId; for example, ArgNval "500" with
        /// a unit named U gives "500U". When both values are blank, the last branch is taken.
        /// </summary>
        private string GetProcessLimitDesc(ProcessLimitVO processLimitVO)
        {
            string lmtDesc = null;
            if (processLimitVO == null)
            {
                lmtDesc = "- -";
            }
            else if (string.IsNullOrWhiteSpace(processLimitVO.ArgNval) && !string.IsNullOrWhiteSpace(processLimitVO.AprsUnitId))
            {
                lmtDesc = "不限制";
            }
            else
            {
                string advUnitNm = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114486", processLimitVO.AprsUnitId);
                lmtDesc = string.Format("{0}{1}", processLimitVO.ArgNval, advUnitNm);
            }
            return lmtDesc;
        }


        /// <summary>
        /// 添加交易员授权
        /// </summary>
        private void OnAddAuthorizationAction()
        {
            // The dialog's view model gets a new AuthManageBllService, not the injected field.
            // Only a true dialog result runs the search again, reset to CurrentPageSize 1.
            Velritor.Plugin.Manage.View.TraderAuthManageModifyWindow traderAuthModifyWin = new Velritor.Plugin.Manage.View.TraderAuthManageModifyWindow();
            IAuthManageBllService authorizationManageBllService = new Velritor.Plugin.Manage.Bll.Services.AuthManageBllService();
            traderAuthModifyWin.DataContext = new TraderAuthManageModifyViewModel(authorizationManageBllService);
            var rtVal = traderAuthModifyWin.ShowDialog();
            if (rtVal.HasValue && rtVal.Value == true)
            {
                OnRetriveAction();
            }
        }

        /// <summary>
        /// 修改交易员授权
        /// </summary>
        private void OnModificationAuthorizationAction()
        {
            TraderGrpVO traderGrpVO = SelectItem;
            if (traderGrpVO != null)
            {
                // Opens the same dialog in modify mode with the row's StmAhnId. A true result
                // calls Refresh directly, keeping the current CurrentPageSize, unlike add and
                // delete.
                string stmAhnId = traderGrpVO.StmAhnId;
                Velritor.Plugin.Manage.View.TraderAuthManageModifyWindow traderAuthModifyWin = new Velritor.Plugin.Manage.View.TraderAuthManageModifyWindow();
                IAuthManageBllService authorizationManageBllService = new Velritor.Plugin.Manage.Bll.Services.AuthManageBllService();
                traderAuthModifyWin.DataContext = new TraderAuthManageModifyViewModel(authorizationManageBllService, stmAhnId, true);
                var rtVal = traderAuthModifyWin.ShowDialog();
                if (rtVal.HasValue && rtVal.Value == true)
                {
                    Refresh();
                }
            }
            else
            {
                ConfirmMessageBox.Show("未选中任意行");
            }
        }

        /// <summary>
        /// 删除交易员授权
        /// </summary>
        private void OnDeleteAuthorizationAction()
        {
            TraderGrpVO traderGrpVO = SelectItem;
            if (traderGrpVO != null)
            {
                try
                {
                    var rtVal = true;
                    // The warning appears only when ValidateAuthRole reports a blocking result.
                    // Otherwise rtVal stays true and the delete goes ahead without asking. If the
                    // check throws, it returns false, so the delete also proceeds without the
                    // warning.
                    if (ValidateAuthRole(traderGrpVO))
                    {
                        rtVal = ConfirmMessageBox.ShowConfirm(string.Format("删除该授权，将会导致{0}无录入人员，无法进行正常交易", traderGrpVO.PdNm)) == MessageBoxResult.OK;
                    }

                    if (rtVal)
                    {
                        string stmAhnId = traderGrpVO.StmAhnId;
                        // Deletion runs on the UI thread and waits for the service. If it fails,
                        // the search is not run again and the error dialog is shown.
                        authorizationManageBllService.DeleteTraderAuth(stmAhnId);
                        OnRetriveAction();
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "删除授权失败", new ExceptonMessageWindow());
                }
            }
            else
            {
                ConfirmMessageBox.Show("未选中任意行");
            }
        }

        /// <summary>
        /// 校验交易员角色授权
        /// </summary>
        private bool ValidateAuthRole(TraderGrpVO traderGrpVo)
        {
            // Returns true when any result has VerfRslt "0". Null, empty or all-"1" results give
            // false, and so does an exception, which is shown in a dialog. The row's StmAhnId,
            // CstId, EmpeIdLandNm and PdId go to the service as they are.
            bool isAuth = false;
            try
            {
                string stmObjId = traderGrpVo.StmAhnId; //主体内码
                string cstId = traderGrpVo.CstId;  //客户id
                string entpOprNm = traderGrpVo.EmpeIdLandNm;  //操作用户名 登陆名称
                string pdId = traderGrpVo.PdId;//商品id
                List<LimitGrpVerifyVO> verifyResult = authorizationManageBllService.ValidateAuthRole(stmObjId, cstId, entpOprNm, pdId);
                if (verifyResult != null && verifyResult.Count > 0)
                {
                    isAuth = verifyResult.Any(p => p.VerfRslt == "0"); //校验结果:0不允许 1允许
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "校验交易员角色授权信息失败", new ExceptonMessageWindow());
            }
            return isAuth;
        }

        /// <summary>
        /// 最大持仓限额
        /// </summary>
        private void OnPositionLimitAction()
        {
            try
            {
                var positionLimitWindow = new View.PositionLimitWindow();
                // Passes the selected row's EntpOprNm and EntpOprID. Any exception while opening
                // or running the dialog is shown in the error window.
                var positionLimitViewModel = new PositionLimitViewModel(SelectItem.EntpOprNm, SelectItem.EntpOprID);

                // Owned by MainWindow so it opens over the main window. A true result runs the
                // search again from CurrentPageSize 1.
                positionLimitWindow.Owner = MainWindow;
                positionLimitWindow.DataContext = positionLimitViewModel;

                var rtVal = positionLimitWindow.ShowDialog();
                if (rtVal.HasValue && rtVal.Value == true)
                {
                    OnRetriveAction();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "设置最大持仓限额失败", new ExceptonMessageWindow());
            }
        }

        protected override void SetValidtionRule()
        {
            // Defines the rule set that Refresh checks. It is raised for SelectedCompayId when
            // that value is null, empty or whitespace, with a message asking the user to choose a
            // related company.
            RuleSet(retriveRule, () =>
            {
                RuleFor(() => SelectedCompayId).When(() =>
                {
                    return string.IsNullOrWhiteSpace(SelectedCompayId);
                }).WithMessge("请选择关联公司");
            });
        }

    }
}
