/*
 * Drives the to-do list screen for rate swap trades: it loads the business-type and
 * approval-status dropdown sources, queries a paged list of pending items through rateQueryBiz,
 * and routes the selected row to a panel or dialog by its approval status code. SmBsnInd decides
 * which query, routing and detail lookup apply; it is read from the first entry of SignCache's
 * group info, where "0" is enterprise and sub-account business and "1" is interbank business.
 * ViewLoaded is the only place that fills both dropdown sources, and it does so before the first
 * query. After that, queries come from QueryCommand, from deletion, and from CurrentPageSize
 * changes seen in PropertyChangedEx. The selected row lives in SelectItem. Details fetched for it
 * are kept in CurTradeInfo and sent to other panels through MessengerInstance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Allemex.Common.StaticData;
using Allemex.Core.Ex;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K638;
using Allemex.Communication.VO.P8.A0551R402;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Env;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 描   述：利率互换新建待办交易列表界面ViewModel
    /// </summary>
    public class RateTodoItemsViewModel : BasePanelItemViewModel
    {
        #region 注入的服务

        IAccountInquireBllService iAccountInquireBllService;
        /// <summary>
        /// rateQueryBiz serves both list queries; rateTradeBiz serves detail loading and deletion
        /// for the selected row.
        /// </summary>
        RateQueryBiz rateQueryBiz;
        RateTradeBiz rateTradeBiz;
        #endregion

        #region Field

        /// <summary>
        /// Shared parameter lookup used to build both dropdown sources and to filter the approval
        /// statuses by source entity ID.
        /// </summary>
        readonly ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// Passed as the page size to every list query, with CurrentPageSize supplying the page
        /// number next to it.
        /// </summary>
        private int perPageSize = 15;//每页显示15条数据

        private ICommand queryCommand;

        private ICommand detailsCommand;

        private ICommand deleteCommand;

        private ICommand drvtBsnTpChangeCommond;

        private bool isListNodata;

        private ObservableCollection<Param> drvtBsnTpCdDataSource = new ObservableCollection<Param>();

        private Param selectDrvtBsnTp;

        private ObservableCollection<Param> fnMktAprvStSource = new ObservableCollection<Param>();

        private Param selectFnMktAprvSt;

        /// <summary>
        /// Copied from group info on load and on each query. Every branch in this class compares it
        /// with "0" or "1", so any other value makes queries, routing and detail loading do
        /// nothing.
        /// </summary>
        private string smBsnInd;

        private bool fnMktAprvStEnabled;

        /// <summary>
        /// Detail record for SelectItem, fetched by GetCurTradeInfo just before routing and sent as
        /// OriginalData to the new-trade panel; each fetch overwrites it.
        /// </summary>
        private RateTradeInfoModel curTradeInfo;

        public RateQueryModel selectItem;

        /// <summary>
        /// Bound rows. The list is cleared in place before each query and replaced by a new
        /// collection when rows come back.
        /// </summary>
        private ObservableCollection<RateQueryModel> listItems = new ObservableCollection<RateQueryModel>();

        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public RateTodoItemsViewModel()
        {
            // Created once per view model and not reassigned anywhere in this class.
            iAccountInquireBllService = new AccountInquireBllService();
            rateQueryBiz = new RateQueryBiz();
            rateTradeBiz = new RateTradeBiz();
        }

        #endregion

        #region Command

        /// <summary>
        /// 查询交易待办信息
        /// </summary>
        public ICommand QueryCommand
        {
            // Each command is created on first access and cached in its field, so every later get
            // returns the same instance.
            get { return queryCommand ?? (queryCommand = new RelayCommand(OnSetPage)); }
        }

        /// <summary>
        /// 详情
        /// </summary>
        public ICommand DetailsCommand
        {
            get { return detailsCommand ?? (detailsCommand = new RelayCommand(OnDetailsAction)); }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return deleteCommand ?? (deleteCommand = new RelayCommand(OnDeleteAction)); }
        }

        /// <summary>
        /// 业务类型 下拉框改变事件
        /// </summary>
        public ICommand DrvtBsnTpChangeCommond
        {
            get { return drvtBsnTpChangeCommond ?? (drvtBsnTpChangeCommond = new RelayCommand(DrvtBsnTpChangeAction)); }
        }

        #endregion

        #region Property

        /// <summary>
        /// 列表数据为空的标记（为空时，画面上显示一条提示信息）
        /// </summary>
        public bool IsListNodata
        {
            get
            {
                return isListNodata;
            }

            set
            {
                Set(() => IsListNodata, ref isListNodata, value);
            }
        }

        /// <summary>
        ///业务类型 数据源
        /// </summary>
        public ObservableCollection<Param> DrvtBsnTpCdDataSource
        {
            get
            {
                return drvtBsnTpCdDataSource;
            }

            set
            {
                Set(() => DrvtBsnTpCdDataSource, ref drvtBsnTpCdDataSource, value);
            }
        }

        /// <summary>
        /// 选择的业务类型
        /// </summary>
        public Param SelectDrvtBsnTp
        {
            get
            {
                return selectDrvtBsnTp;
            }

            set
            {
                Set(() => SelectDrvtBsnTp, ref selectDrvtBsnTp, value);
            }
        }

        /// <summary>
        /// 审批状态 数据源
        /// </summary>
        public ObservableCollection<Param> FnMktAprvStSource
        {
            get
            {
                return fnMktAprvStSource;
            }

            set
            {
                Set(() => FnMktAprvStSource, ref fnMktAprvStSource, value);
            }
        }

        /// <summary>
        /// 选择的审批状态
        /// </summary>
        public Param SelectFnMktAprvSt
        {
            get
            {
                return selectFnMktAprvSt;
            }

            set
            {
                Set(() => SelectFnMktAprvSt, ref selectFnMktAprvSt, value);
            }
        }

        /// <summary>
        /// 业务标示（0是企业及子账户业务、1是同业业务）
        /// </summary>
        public string SmBsnInd
        {
            get
            {
                return smBsnInd;
            }

            set
            {
                Set(() => SmBsnInd, ref smBsnInd, value);
            }
        }

        /// <summary>
        /// 审批状态是否可用
        /// </summary>
        public bool FnMktAprvStEnabled
        {
            get
            {
                return fnMktAprvStEnabled;
            }

            set
            {
                Set(() => FnMktAprvStEnabled, ref fnMktAprvStEnabled, value);
            }
        }

        /// <summary>
        /// 利率互换交易信息实体
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get
            {
                return curTradeInfo;
            }

            set
            {
                Set(() => CurTradeInfo, ref curTradeInfo, value);
            }
        }

        public ObservableCollection<RateQueryModel> ListItems
        {
            get
            {
                return listItems;
            }

            set
            {
                Set(() => ListItems, ref listItems, value);
            }
        }

        /// <summary>
        /// PropertyChangedEx reacts to the SelectItem name by marking the new row checked and
        /// recomputing IsEndableDeleteDraft.
        /// </summary>
        public RateQueryModel SelectItem
        {
            get
            {
                return selectItem;
            }

            set
            {
                Set(() => SelectItem, ref selectItem, value);
            }
        }

        public Param ProductType
        {
            get
            {
                return productType;
            }

            set
            {
                Set(() => ProductType, ref productType, value);
            }
        }

        public Param SelectFnMktDrtnSt
        {
            get
            {
                return selectFnMktDrtnSt;
            }

            set
            {
                Set(() => SelectFnMktDrtnSt, ref selectFnMktDrtnSt, value);
            }
        }

        public Param Selectcurrency
        {
            get
            {
                return selectcurrency;
            }

            set
            {
                Set(() => Selectcurrency, ref selectcurrency, value);
            }
        }

        public Param SelectTxnPpsDesc
        {
            get
            {
                return selectTxnPpsDesc;
            }

            set
            {
                Set(() => SelectTxnPpsDesc, ref selectTxnPpsDesc, value);
            }
        }

        public string FrCltFnMkTnARID
        {
            get
            {
                return frCltFnMkTnARID;
            }

            set
            {
                Set(() => FrCltFnMkTnARID, ref frCltFnMkTnARID, value);
            }
        }

        /// <summary>
        /// True only while the selected row's approval status is "46"; it is recomputed in
        /// PropertyChangedEx for each non-null selection.
        /// </summary>
        public bool IsEndableDeleteDraft
        {
            get
            {
                return isEndableDeleteDraft;
            }

            set
            {
                Set(() => IsEndableDeleteDraft, ref isEndableDeleteDraft, value);
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 点击查询
        /// </summary>
        private void OnSetPage()
        {
            // A new query starts from page one. CurrentPageSize is used as the page number here,
            // and PropertyChangedEx also reloads the list when it sees a CurrentPageSize change.
            if (CurrentPageSize != 1)
            {
                SafeLoadOperation(() =>
                {
                    CurrentPageSize = 1;
                });
            }

            // All four checks must pass before group info is read. Otherwise the query does
            // nothing, not even the status dropdown update.
            if (Environments.Instance != null
                && Environments.Instance.CurUser != null
                && SignCache.Instance.GetRtGrpInfo() != null
                && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                // The Count check above means FirstOrDefault returns the first group entry, and
                // its SmBsnInd picks the query below.
                SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;

                if (SmBsnInd == "0")
                {
                    BindingEnterpriseData();
                }
                else if (SmBsnInd == "1")
                {
                    BindingSameBusinessData();
                }

                // Runs after the query, so the query used the dropdown state as it was. A status
                // selection reset here only affects the next query.
                DrvtBsnTpChangeAction();
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// 画面的初始化工作
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {
                if (Environments.Instance != null
                    && Environments.Instance.CurUser != null
                    && SignCache.Instance.GetRtGrpInfo() != null
                    && SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;

                    // Dropdown sources are loaded before the first binding, because OnSetPage and
                    // later queries never reload them.
                    LoadDrvtBsnTpCd();

                    LoadFnMktAprvSt();

                    if (SmBsnInd == "0")
                    {
                        BindingEnterpriseData();
                    }
                    else if (SmBsnInd == "1")
                    {
                        BindingSameBusinessData();
                    }

                    DrvtBsnTpChangeAction();
                }
            });
        }

        /// <summary>
        /// 加载业务类型
        /// </summary>
        private void LoadDrvtBsnTpCd()
        {
            // Replaces the whole collection rather than refilling it, so the view's binding picks
            // up the new instance.
            DrvtBsnTpCdDataSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("134162"));
        }

        /// <summary>
        /// 加载审批状态
        /// </summary>
        private void LoadFnMktAprvSt()
        {
            // Full status list; SetFnMktAprvStButtonSatus narrows it later for enterprise
            // business.
            FnMktAprvStSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106592"));
        }

        /// <summary>
        /// 绑定对公数据
        /// </summary>
        private void BindingEnterpriseData()
        {
            try
            {
                // Cleared first, so an empty or failed query leaves no rows from the previous
                // page.
                ListItems.Clear();

                RequestA0551R402 condition = SetQueryConditionR402();

                // GetRateToDoItemsInfo fills this through ref, and it is handed to SetPageInfo
                // even when no rows come back.
                ResponseMsgBodyComb response = null;
                var dataSource =
                    rateQueryBiz.GetRateToDoItemsInfo(condition, CurrentPageSize, perPageSize, ref response);

                SetPageInfo(response);

                if (dataSource != null && dataSource.Count > 0)
                {
                    ListItems = new ObservableCollection<RateQueryModel>(dataSource);
                }

                // Example: a page of 15 rows leaves 15 items and the flag false. A null or empty
                // result keeps the cleared list, so the flag becomes true.
                IsListNodata = ListItems == null || !(ListItems.Count > 0);
            }
            catch (Exception ex)
            {
                // Exceptions from building the condition, querying or paging go to ExManager with
                // a query-failed message and an ExceptonMessageWindow. Rows already cleared stay
                // cleared.
                ExManager.ProcessException(ex, "待办列表查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 绑定同业数据
        /// </summary>
        private void BindingSameBusinessData()
        {
            try
            {
                ListItems.Clear();

                // Same flow as BindingEnterpriseData with the interbank request type; the
                // RateQueryBiz overload is chosen by the condition's type.
                RequestA0541K638 condition = SetQueryConditionK638();

                ResponseMsgBodyComb response = null;
                var dataSource =
                    rateQueryBiz.GetRateToDoItemsInfo(condition, CurrentPageSize, perPageSize, ref response);

                SetPageInfo(response);

                if (dataSource != null && dataSource.Count > 0)
                {
                    ListItems = new ObservableCollection<RateQueryModel>(dataSource);
                }

                IsListNodata = ListItems == null || !(ListItems.Count > 0);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "待办列表查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 封装查询对公数据的待办查询条件
        /// </summary>
        /// <returns></returns>
        private RequestA0551R402 SetQueryConditionR402()
        {
            // Requires Environments.Instance.CurCompany and CurUser to be set; both callers check
            // CurUser first.
            RequestA0551R402 condition = new RequestA0551R402();
            condition.CstID = Environments.Instance.CurCompany.CompanyId;
            condition.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            condition.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;

            //设置授权
            string opprid = "";
            string mnplnm = "";

            // Limit group looked up for both codes at once, passed as a single comma-separated
            // argument.
            List<Limit> limitGrp = EmpowerCache.Instance.GetLimitGrp("20012001,20012002");

            // Builds two comma-joined lists in step. For example, limits with OprRlID A and B give
            // "A,B,", which TrimEnd turns into "A,B". With no limits, both lists stay empty.
            foreach (var val in limitGrp)
            {
                opprid = opprid + val.OprRlID + ",";
                mnplnm = mnplnm + val.MnpltRlNm + ",";
            }
            condition.WFEXTRPID   =  opprid.TrimEnd(',');
            condition.WFEXTRPSTNM = mnplnm.TrimEnd(',');

            // With no business type selected, an empty code is sent rather than null.
            if (SelectDrvtBsnTp == null)
            {
                condition.DrvtBsnTpCd = "";
            }
            else
            {
                condition.DrvtBsnTpCd = SelectDrvtBsnTp.ParVal;
            }

            // With no status selected, FnMktAprvStCd is not set and keeps the request object's
            // default.
            if (SelectFnMktAprvSt != null)
            {
                condition.FnMktAprvStCd = SelectFnMktAprvSt.ParVal;
            }

            return condition;
        }

        /// <summary>
        /// 封装查询同业数据的待办查询条件
        /// </summary>
        /// <returns></returns>
        private RequestA0541K638 SetQueryConditionK638()
        {
            RequestA0541K638 condition = new RequestA0541K638();
            condition.CstID = Environments.Instance.CurCompany.CompanyId;
            condition.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            condition.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            // The interbank request sends an empty form ID and the two fixed codes below, and no
            // limit lists. Business type and status follow the same rules as
            // SetQueryConditionR402.
            condition.BrEntrstAprvFormID = "";

            if (SelectDrvtBsnTp == null)
            {
                condition.DrvtBsnTpCd = "";
            }
            else
            {
                condition.DrvtBsnTpCd = SelectDrvtBsnTp.ParVal;
            }

            if (SelectFnMktAprvSt != null)
            {
                condition.FnMktAprvStCd = SelectFnMktAprvSt.ParVal;
            }

            condition.FnMktASPDCd = "00001008";
            condition.HBBnkTxnInd = "0";
            return condition;
        }

        /// <summary>
        /// A page change reloads the list for the current SmBsnInd. A new selection is marked
        /// checked and decides whether draft deletion is allowed.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("CurrentPageSize" == propertyName)
            {
                if (SmBsnInd == "0")
                {
                    BindingEnterpriseData();
                }
                else if (SmBsnInd == "1")
                {
                    BindingSameBusinessData();
                }
            }
            else if ("SelectItem" == propertyName)
            {
                if (SelectItem != null)
                {
                    SelectItem.CheckedStatus = true;
                    // Example: a row with status "46" sets the flag true, and a row with "02" sets
                    // it false. A null selection leaves the flag unchanged.
                    IsEndableDeleteDraft = SelectItem.FnMktAprvStCd == "46";
                }
            }
        }

        /// <summary>
        /// 详情
        /// </summary>
        private void OnDetailsAction()
        {
            // Both routes read SelectItem, so without a selection the prompt is shown and nothing
            // opens.
            if (SelectItem == null)
            {
                ConfirmMessageBox.Show("请选中数据后，再点击详情按钮！");
                return;
            }

            if (SmBsnInd == "0")
            {
                GoToEnterPrisePage(SelectItem.FnMktAprvStCd);
            }
            else if (SmBsnInd == "1")
            {
                GoToSameBusinessPage(SelectItem.FnMktAprvStCd);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void OnDeleteAction()
        {
            // With no selection, the method returns silently, unlike OnDetailsAction, which shows
            // a prompt.
            if (SelectItem == null)
            {

                return;
            }

            // Deletion uses the row's instrument ID and state code. Only a result of 1 triggers a
            // fresh query from page one; any other result leaves the list as it is.
            if (rateTradeBiz.DeleteOperate(SelectItem.FnMktInsnID, SelectItem.FnMktClntECEntrstStCd) == 1)
            {
                OnSetPage();//调用查询
            }
        }

        /// <summary>
        /// 业务类型 下拉框改变事件
        /// </summary>
        private void DrvtBsnTpChangeAction()
        {
            //业务类型不为空时，审批状态可选，业务类型为空时，审批状态默认不可选
            if (SelectDrvtBsnTp != null)
            {
                FnMktAprvStEnabled = true;//审批状态是否可用
                SetFnMktAprvStButtonSatus();
            }
            else
            {
                // Clearing the status means the next query sends no status filter, and the
                // dropdown stays disabled until a business type is chosen.
                SelectFnMktAprvSt = null;
                FnMktAprvStEnabled = false;
            }
        }


        /// <summary>
        /// 根据业务类型重新设置审批状态的可选项（仅企业或子账户业务）
        /// </summary>
        private void SetFnMktAprvStButtonSatus()
        {
            //企业或子账户
            if (SmBsnInd == "0")
            {
                // Reached only from DrvtBsnTpChangeAction, after SelectDrvtBsnTp was checked for
                // null. The source is cleared first; for a business type other than "02" or "03",
                // nothing replaces it, so the status list stays empty. For SmBsnInd "1", the full
                // list from LoadFnMktAprvSt is kept.
                if (FnMktAprvStSource != null)
                {
                    FnMktAprvStSource.Clear();
                }

                // Example: type "02" gets every status except "39", the customer confirmation
                // request, and type "03" gets only "39".
                if (SelectDrvtBsnTp.ParVal == "02")
                {
                    FnMktAprvStSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106592").Where(c =>
                        (c.ParVal != "39")));
                }
                else if (SelectDrvtBsnTp.ParVal == "03")
                {
                    FnMktAprvStSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106592").Where(c =>
                        (c.ParVal == "39")));
                }
            }
        }

        /// <summary>
        /// 根据审批单状态，跳转相应页面
        /// </summary>
        /// <param name="fnMktAprvStCd"></param>
        private string GoToEnterPrisePage(string fnMktAprvStCd)
        {
            string redirectTo = string.Empty;

            if (!string.IsNullOrWhiteSpace(fnMktAprvStCd))
            {
                // Statuses "46" and "26" fetch the full trade first and open the new-trade flow
                // with it. Statuses "02" and "03" open the detail flow with the list row itself.
                // Status "39" opens a modal dialog. A blank code or any other code does nothing.
                switch (fnMktAprvStCd)
                {
                    case "46":  //发起交易
                        {
                            GetCurTradeInfo();
                            // A null detail result stops here, and no panel opens.
                            if (CurTradeInfo == null)
                            {
                                break;
                            }
                            PanelMsgDefinition objMsgDef = new PanelMsgDefinition()
                            {
                                FlowType = FlowType.RateNewTrade,
                                ChnNm = "发起交易",
                                EngNm = "RateNewTrade",
                                OriginalData = CurTradeInfo
                            };
                            // Sent with ApplicationContext's PanelMsgToken, so only recipients
                            // registered for that token receive the message.
                            MessengerInstance.Send<PanelMsgDefinition>(objMsgDef, ApplicationContext.Instance.PanelMsgToken);
                            break;
                        }
                    case "02":  //待审批
                        {
                            // Pending-approval rows skip the detail fetch, and the selected list
                            // row goes as OriginalData.
                            PanelMsgDefinition objMsgDef = new PanelMsgDefinition()
                            {
                                FlowType = FlowType.RateBondDetail,
                                ChnNm = "待审批委托详情",
                                EngNm = "RateBondDetail",
                                OriginalData = SelectItem
                            };
                            MessengerInstance.Send<PanelMsgDefinition>(objMsgDef, ApplicationContext.Instance.PanelMsgToken);
                            break;
                        }
                    case "03": //待复核
                        {
                            PanelMsgDefinition objMsgDef = new PanelMsgDefinition()
                            {
                                FlowType = FlowType.RateBondDetail,
                                ChnNm = "待复核委托详情",
                                EngNm = "RateBondDetail",
                                OriginalData = SelectItem
                            };
                            MessengerInstance.Send<PanelMsgDefinition>(objMsgDef, ApplicationContext.Instance.PanelMsgToken);
                            break;
                        }
                    case "26": //退回待处理
                        {
                            GetCurTradeInfo();
                            if (CurTradeInfo == null)
                            {
                                break;
                            }
                            PanelMsgDefinition objMsgDef = new PanelMsgDefinition()
                            {
                                FlowType = FlowType.RateNewTrade,
                                ChnNm = "退回待处理",
                                EngNm = "RateNewTrade",
                                OriginalData = CurTradeInfo
                            };
                            MessengerInstance.Send<PanelMsgDefinition>(objMsgDef, ApplicationContext.Instance.PanelMsgToken);
                            break;
                        }
                    case "39": //客户确认请求
                        {
                            CustomerConfirmedPurchasePriceWindow dialog = new CustomerConfirmedPurchasePriceWindow();
                            // The dialog's view model gets the row's instrument ID and the dialog
                            // itself. ShowDialog blocks until the dialog is closed.
                            dialog.DataContext = new CustomerConfirmedPurchasePriceViewModel(SelectItem.FnMktInsnID, dialog);
                            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            dialog.ShowInTaskbar = false;   //打开客户确认收益说明对话框
                            dialog.ShowInTaskbar = true;
                            dialog.ShowDialog();

                            break;
                        }
                }
            }

            return redirectTo;
        }

        /// <summary>
        /// 根据审批单状态，跳转相应页面
        /// </summary>
        /// <param name="fnMktAprvStCd"></param>
        private string GoToSameBusinessPage(string fnMktAprvStCd)
        {
            string redirectTo = string.Empty;
            string chnNm = string.Empty;

            if (!string.IsNullOrWhiteSpace(fnMktAprvStCd))
            {
                // Interbank routing handles only "46", "26" and "39". Any other non-blank code,
                // including "02" and "03", shows a not-found prompt; a blank code does nothing.
                switch (fnMktAprvStCd)
                {
                    case "46":  //草稿未流出,发起交易
                        {
                            GetCurTradeInfo();
                            if (CurTradeInfo == null)
                            {
                                break;
                            }
                            //从草稿未流出状态，进入可修改交易详情界面  不修改状态
                            chnNm = "发起交易";
                            // The status is stamped on the fetched trade before sending, because
                            // both "46" and "26" use the same RateNewTrade flow and title alone is
                            // not carried in OriginalData.
                            CurTradeInfo.CurrentFnMktAprvStCd = "46";

                            PanelMsgDefinition objMsgDef = new PanelMsgDefinition()
                            {
                                FlowType = FlowType.RateNewTrade,
                                ChnNm = chnNm,
                                EngNm = "RateNewTrade",
                                OriginalData = CurTradeInfo
                            };
                            MessengerInstance.Send<PanelMsgDefinition>(objMsgDef, ApplicationContext.Instance.PanelMsgToken);

                            break;
                        }
                    case "26": //退回待处理
                        {
                            GetCurTradeInfo();
                            if (CurTradeInfo == null)
                            {
                                break;
                            }
                            // Same as the "46" case, except that the stamped status is "26" and
                            // the title differs.
                            CurTradeInfo.CurrentFnMktAprvStCd = "26";

                            //改变界面显示状态
                            chnNm = "退回待处理";
                            //进入交易详情界面
                            PanelMsgDefinition objMsgDef = new PanelMsgDefinition()
                            {
                                FlowType = FlowType.RateNewTrade,
                                ChnNm = chnNm,
                                EngNm = "RateNewTrade",
                                OriginalData = CurTradeInfo
                            };
                            MessengerInstance.Send<PanelMsgDefinition>(objMsgDef, ApplicationContext.Instance.PanelMsgToken);

                            break;
                        }
                    //待客户确认利率价格
                    case "39": //客户确认请求
                        {
                            CustomerConfirmedPurchasePriceWindow dialog = new CustomerConfirmedPurchasePriceWindow();
                            dialog.DataContext = new CustomerConfirmedPurchasePriceViewModel(SelectItem.FnMktInsnID, dialog);
                            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            // Same dialog as the enterprise route, opened modally for the row's
                            // instrument ID.
                            dialog.ShowDialog();   //打开客户确认收益说明对话框

                            break;
                        }
                    default:
                        {
                            ConfirmMessageBox.Show("未找到对应状态，对应的详情！");
                            break;
                        }
                }
            }

            return redirectTo;
        }

        /// <summary>
        /// 获得当前交易信息
        /// </summary>
        private void GetCurTradeInfo()
        {
            // The detail query code follows SmBsnInd, and the third argument is empty in both
            // calls. With any other SmBsnInd, CurTradeInfo keeps whatever it held before.
            if (SmBsnInd == "0")
            {
                CurTradeInfo = rateTradeBiz.GetRateDetailInfo(SelectItem.FnMktInsnID, "A0551R015", "");
            }
            else if (SmBsnInd == "1")
            {
                CurTradeInfo = rateTradeBiz.GetRateDetailInfo(SelectItem.FnMktInsnID, "A0541K636", "");
            }
        }

        /// <summary>
        /// Backing fields for the properties declared above; isEndableDeleteDraft is written
        /// through IsEndableDeleteDraft in PropertyChangedEx.
        /// </summary>
        private Param productType;
        private Param selectFnMktDrtnSt;
        private Param selectcurrency;
        private Param selectTxnPpsDesc;
        private bool isEndableDeleteDraft;
        private string frCltFnMkTnARID;

        #endregion
    }
}
