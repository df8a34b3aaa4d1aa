/*
 * Drives a panel that lists institutions, the traders of the selected institution, and one
 * authorization row per signed product of that institution. ViewLoaded fills the institution list,
 * selects the current company, then loads traders and product rows. Any later change of
 * SelectedCompanyId reloads both lists. AddProcessCommand opens ProcessAddWindow modally for a
 * trader. After a successful submit, it refreshes only the row whose product matches the one the
 * dialog ended on.
 */
namespace Velritor.Plugin.Manage.ViewModel.ProcessManage
{
    using Velritor.Frame.CommonControl;
    using Velritor.Plugin.Manage.Bll.Interface;
    using Velritor.Plugin.Manage.Bll.Services;
    using Velritor.Plugin.Manage.View.ProcessManage;
    using System;
    using System.Linq;
    using GalaSoft.MvvmLight.Command;
    using Allemex.Common.UIFrame.TabPanel;
    using Allemex.Common.Env;
    using Allemex.Communication.VO.P8.A0541ET54;
    using Allemex.Communication.VO.P8.A0541ET89;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using Allemex.Common.Cache;
    using Allemex.Core.Ex;

    /// <summary>
    /// 交易商授权管理视图模型。
    /// </summary>
    public class ProcessManageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 交易商管理服务
        /// </summary>
        private ITraderManagementBllService iTraderManageBllService;

        /// <summary>
        /// 授权管理服务。
        /// </summary>
        private IAuthManageBllService authManageBllService;
        /// <summary>
        /// 签约所有者品种字典集合
        /// key值是签约所有者Id,value则该签约所有者下品种集合
        /// </summary>
        private Dictionary<string, List<ProcessPdGrp>> processSignPdDict = new Dictionary<string, List<ProcessPdGrp>>();
        /// <summary>
        /// 产品授权
        /// </summary>
        private string title;

        /// <summary>
        /// 机构数据源。
        /// </summary>
        private ObservableCollection<Allemex.Common.Env.CompanyInfo> companyInfoDataSource = new System.Collections.ObjectModel.ObservableCollection<Allemex.Common.Env.CompanyInfo>();

        /// <summary>
        /// 选定的交易机构id。
        /// </summary>
        private string selectedCompanyId;

        /// <summary>
        /// 交易员列表:交易员列表数据。
        /// </summary>
        private ObservableCollection<TraderInfo> traderDataSource = new ObservableCollection<TraderInfo>();

        /// <summary>
        /// 选中的交易员。
        /// </summary>
        private TraderInfo selectedTrader;

        /// <summary>
        /// 交易员授权列表:交易员授权列表数据。
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<PdAuthViewModel> processAuthDataSource = new System.Collections.ObjectModel.ObservableCollection<PdAuthViewModel>();

        /// <summary>
        /// 添加过程:添加过程
        /// </summary>
        private ICommand addProcessCommand;

        /// <summary>
        /// 初始化<see cref="ProcessManageViewModel"/>类的新实例。
        /// </summary>
        public ProcessManageViewModel()
        {
            // Both services are created directly in the constructor and used for all queries in
            // this panel.
            this.iTraderManageBllService = new TraderManagementBllService();
            this.authManageBllService = new AuthManageBllService();
        }

        /// <summary>
        /// 产品授权:产品授权。
        /// </summary>
        public string Title
        {
            get { return this.title; }

            set { this.Set(() => this.Title, ref this.title, value); }
        }

        /// <summary>
        /// 机构数据源:机构数据源。
        /// </summary>
        public ObservableCollection<CompanyInfo> CompanyInfoDataSource
        {
            get
            {
                return this.companyInfoDataSource;
            }

            set
            {
                this.Set(() => this.CompanyInfoDataSource, ref this.companyInfoDataSource, value);
            }
        }

        /// <summary>
        /// 选定的交易机构id:选定的交易机构id。
        /// </summary>
        public string SelectedCompanyId
        {
            get { return this.selectedCompanyId; }

            set
            {
                this.Set(() => this.SelectedCompanyId, ref this.selectedCompanyId, value);
            }
        }

        /// <summary>
        /// 交易员列表:交易员列表数据。
        /// </summary>
        public ObservableCollection<TraderInfo> TraderDataSource
        {
            get { return this.traderDataSource; }
            set { this.Set(() => this.TraderDataSource, ref this.traderDataSource, value); }
        }

        /// <summary>
        /// 选中的交易员。
        /// </summary>
        public TraderInfo SelectedTrader
        {
            get { return this.selectedTrader; }
            set { this.Set(() => this.SelectedTrader, ref this.selectedTrader, value); }
        }

        /// <summary>
        /// 交易员授权列表:交易员授权列表数据。
        /// </summary>
        public ObservableCollection<PdAuthViewModel> ProcessAuthDataSource
        {
            get
            {
                return this.processAuthDataSource;
            }

            set
            {
                this.Set(() => this.ProcessAuthDataSource, ref this.processAuthDataSource, value);
            }
        }

        /// <summary>
        /// 添加过程:添加过程。
        /// </summary>
        public ICommand AddProcessCommand
        {
            get
            {
                // The command is created once on first access. RelayCommand passes its command
                // parameter to OnAddProcessAction as a TraderInfo.
                return this.addProcessCommand ?? (this.addProcessCommand = new RelayCommand<TraderInfo>(this.OnAddProcessAction));
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            this.SafeLoadOperation(
                () =>
                    {
                        // Traders and products both depend on SelectedCompanyId, so the
                        // institution list and its default selection must be set first.
                        this.InitCompanyDataSource();
                        this.InitTraderDataSource();
                        this.InitSignProducts();
                    });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // Only a change of selected institution triggers a reload; other property names are
            // ignored.
            if ("SelectedCompanyId" == propertyName)
            {
                this.OnSelectedCompanyChanged();
            }
        }

        /// <summary>
        /// 选定机构变更时重新加载交易员和签约产品。
        /// </summary>
        private void OnSelectedCompanyChanged()
        {
            this.InitTraderDataSource();
            this.InitSignProducts();
        }

        /// <summary>
        /// 初始化机构数据源。
        /// </summary>
        private void InitCompanyDataSource()
        {
            //加载列表
            var srcCompanyList = Environments.Instance.CompanyList;
            var currentCompay = Environments.Instance.CurCompany;

            foreach (CompanyInfo item in srcCompanyList)
            {
                // Each list entry is the result of Clone on the environment's company item.
                CompanyInfo info = item.Clone();
                this.CompanyInfoDataSource.Add(info);
            }

            // The default is the entry whose CompanyId matches the current company. If none
            // matches, SelectedCompanyId is not set and the later loads find no institution.
            var defaultItem = this.CompanyInfoDataSource.FirstOrDefault(p => p.CompanyId == currentCompay.CompanyId);
            if (null != defaultItem)
            {
                this.SelectedCompanyId = defaultItem.CompanyId;
            }
        }

        /// <summary>
        /// 初始化交易员列表
        /// </summary>
        private void InitTraderDataSource()
        {
            try
            {
                // The list is cleared first, so a blank selection or a failed query never shows
                // traders of the previous institution.
                this.TraderDataSource.Clear();
                if (string.IsNullOrWhiteSpace(this.SelectedCompanyId))
                {
                    return;
                }
                // Traders are requested for the current user's id together with the selected
                // institution.
                var empId = Environments.Instance.CurUser.EmpeIdLandNm;
                var list = this.iTraderManageBllService.RetriveTraders(empId, this.SelectedCompanyId);
                if (list != null)
                {
                    foreach (TraderInfo info in list)
                    {
                        this.TraderDataSource.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                // This error is shown in an ExceptonMessageWindow, unlike the other handlers here,
                // which pass true.
                ExManager.ProcessException(ex, "获取交易员失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 初始化签约产品
        /// </summary>
        private void InitSignProducts()
        {
            //取消ProcessAuthDataSource中的查询并清空
            int cnt = this.ProcessAuthDataSource.Count;
            // Each existing row's pending authorization query is cancelled before the row is
            // removed.
            if (cnt > 0)
            {
                for (int i = cnt - 1; i >= 0; i--) //倒序循环删除，删除第一个的话，原先第2个元素会变成现在的第一个元素
                {
                    PdAuthViewModel auth = this.ProcessAuthDataSource[i];
                    auth.CancelRetriveProcesAuth();
                    this.ProcessAuthDataSource.Remove(auth);
                    auth = null;
                }
            }
            //初始化ProcessAuthDataSource
            try
            {
                // Products are read from SignOwnerPdCache, keyed by the selected institution id. A
                // null or empty result leaves the panel with no rows.
                var pdList = SignOwnerPdCache.Instance.GetSignOwnerPds(this.SelectedCompanyId);
                if (pdList != null && pdList.Count > 0)
                {
                    foreach (ProcessPdGrp pd in pdList)
                    {
                        // Each row gets the institution and product before it is added, and its
                        // authorization query starts only after the add.
                        PdAuthViewModel productVm = new PdAuthViewModel();
                        productVm.CstId = this.SelectedCompanyId;

                        productVm.PdId = pd.PDID;
                        productVm.PdName = pd.PDNm;

                        this.ProcessAuthDataSource.Add(productVm);
                        productVm.RetriveProcesAuth();
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取所属签约产品失败", true);
            }

        }

        /// <summary>
        /// 添加按钮响应事件
        /// </summary>
        private void OnAddProcessAction(TraderInfo traderInfo)
        {
            // If the cache lookup fails, the list stays null and the dialog still opens, with an
            // empty product list.
            List<ProcessPdGrp> processSignList = null;
            try
            {
                processSignList = SignOwnerPdCache.Instance.GetSignOwnerPds(this.SelectedCompanyId);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取所属签约产品失败", true);
            }
            //实例一个窗口
            ProcessAddWindow window = new ProcessAddWindow();
            ProcessAddViewModel viewModel = new ProcessAddViewModel(traderInfo,
                                            this.SelectedCompanyId, processSignList);
            // Setting the owner ties the modal dialog to the main window.
            window.Owner = this.MainWindow;
            window.DataContext = viewModel;
            // ShowDialog blocks until the dialog closes. It returns true only when the dialog set
            // DialogResult after a successful add or modify call.
            bool? ret = window.ShowDialog();

            //提交成功
            if (ret != null && ret == true && !string.IsNullOrEmpty(viewModel.PdId))
            {
                //更新列表
                PdAuthViewModel pdAuthVM = this.ProcessAuthDataSource.FirstOrDefault(p => p.PdId == viewModel.PdId);
                // Only the matching product row is re-queried. If no row has that PdId, nothing is
                // refreshed.
                if (null != pdAuthVM)
                {
                    pdAuthVM.RetriveProcesAuth();
                }
            }
        }
    }
}
