/*
 * Backs a paged list for tracking trade orders, with filters, selection-driven button states and
 * withdraw, cancel and detail actions. The mode comes from SmBsnInd, read from the first entry of
 * the cached group info. Mode "0" builds a RequestA0551R403 and calls GetRateFollowUpItemsEnInfo;
 * mode "1" builds a RequestA0541K646 and calls GetRateFollowUpItemsInfo. Both loads clear
 * ListItems, pass CurrentPageSize and perPageSize, and update paging from the response body.
 * PropertyChangedEx reloads when the page changes and updates EruEnable when the selection
 * changes; withdraw and cancel reload the list after a result of 1.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K646;
using Allemex.Communication.VO.P8.A0551R403;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Newtonsoft.Json;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Rate.ViewModel
{
    public class RateFollowUpItemsViewModel:BasePanelItemViewModel
    {

        /// <summary>
        /// Shared ParamHandler singleton that supplies the two drop-down lists loaded by
        /// LoadDrvtBsnTpCd and LoadFnMktAprvSt.
        /// </summary>
        private Allemex.Common.StaticData.ParamHandler handler = Allemex.Common.StaticData.ParamHandler.Instance;
        //分页设置size大小
        private int perPageSize = 15;

        #region Command命令，click

        /// <summary>
        /// 查询按钮
        /// </summary>
        public ICommand QueryCommand
        {
            // Created on first get and cached, so every binding gets the same command; running it
            // goes to OnSetPage, which resets to page 1 and reloads for the current mode.
            get { return _queryCommand ?? (_queryCommand = new RelayCommand(OnSetPage)); }
        }

        /// <summary>
        /// 撤回
        /// </summary>
        public ICommand WithDrawCommand
        {
            // OnWithDraw only sends a request in mode "0"; in any other mode it returns after the
            // selection check.
            get { return _withDrawCommand ?? (_withDrawCommand = new RelayCommand(OnWithDraw)); }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CncelDelegateCommand
        {
            // OnCancle asks for confirmation before calling the cancel operation.
            get { return _cncelDelegateCommand ?? (_cncelDelegateCommand = new RelayCommand(OnCancle)); }
        }

        /// <summary>
        /// 详情
        /// </summary>
        public ICommand DetailsCommand
        {
            // OnDetailsAction needs a selected row and then opens the detail panel through the
            // messenger.
            get { return _detailsCommand ?? (_detailsCommand = new RelayCommand(OnDetailsAction)); }
        }

        #endregion Command命令

        #region 委托属性

        private bool _isListNodata;
        /// <summary>
        /// 无数据提示
        /// </summary>
        public bool IsListNodata
        {
            get { return _isListNodata; }
            set
            {
                // Recomputed after every list load: true when the loaded list has no rows.
                Set<bool>(() => IsListNodata, ref _isListNodata, value);
            }
        }

        /// <summary>
        /// 交易类型数据源
        /// </summary>
        public ObservableCollection<Param> DrvtBsnTpCdDataSource
        {
            get { return drvtBsnTpCdDataSource; }
            set
            {
                // LoadDrvtBsnTpCd replaces the whole collection rather than adding to it, so
                // bindings receive a new instance on each view load.
                Set<ObservableCollection<Param>>(() => DrvtBsnTpCdDataSource, ref drvtBsnTpCdDataSource, value);
            }
        }

        private Param _selectDrvtBsnTp;
        /// <summary>
        /// 选中的交易类型
        /// </summary>
        public Param SelectDrvtBsnTp
        {
            get { return _selectDrvtBsnTp; }
            set
            {
                // Null means no filter: both request builders then send an empty DrvtBsnTpCd
                // instead of ParVal.
                Set<Param>(() => SelectDrvtBsnTp, ref _selectDrvtBsnTp, value);
            }
        }

        /// <summary>
        /// 委托状态
        /// </summary>
        public ObservableCollection<Param> FnMktAprvStSource
        {
            get { return fnMktAprvStSource; }
            set
            {
                Set<ObservableCollection<Param>>(() => FnMktAprvStSource, ref fnMktAprvStSource, value);
            }
        }

        private Param _selectFnMktAprvSt;
        /// <summary>
        /// 选中的委托状态
        /// </summary>
        public Param SelectFnMktAprvSt
        {
            get { return _selectFnMktAprvSt; }
            set
            {
                Set<Param>(() => SelectFnMktAprvSt, ref _selectFnMktAprvSt, value);
            }
        }

        private string _smBsnInd;
        /// <summary>
        /// 业务模式，0企业 1同业
        /// </summary>
        public string SmBsnInd
        {
            get
            {
                return _smBsnInd;
            }
            set
            {
                // Set from the first group info entry in ViewLoaded and OnSetPage; any value other
                // than "0" or "1" leaves the list unloaded and makes paging, details and withdraw
                // do nothing.
                Set<string>(() => SmBsnInd, ref _smBsnInd, value);
            }
        }

        /// <summary>
        /// 交易信息
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set { Set<RateTradeInfoModel>(() => CurTradeInfo, ref curTradeInfo, value); }
        }

        /// <summary>
        /// 跟踪查询列表内容
        /// </summary>
        private ObservableCollection<RateQueryModel> _listItems = new ObservableCollection<RateQueryModel>();
        public ObservableCollection<RateQueryModel> ListItems
        {
            get { return _listItems; }
            // Replaced by a new collection only when a query returns rows; otherwise it stays as
            // the instance cleared at the start of the load.
            set { Set<ObservableCollection<RateQueryModel>>(() => ListItems, ref _listItems, value); }
        }

        public RateQueryModel selectItem;
        /// <summary>
        /// 选中的一行数据
        /// </summary>
        public RateQueryModel SelectItem
        {
            get { return selectItem; }
            set
            {
                // PropertyChangedEx handles the name "SelectItem": a non-null row is marked
                // checked and EruEnable follows its status code.
                Set<RateQueryModel>(() => SelectItem, ref selectItem, value);
            }
        }

        private Param _txnPpsDesc;
        /// <summary>
        /// 交易要求（状态）
        /// </summary>
        public Param SelectTxnPpsDesc
        {
            get { return _txnPpsDesc; }
            set { Set<Param>(() => SelectTxnPpsDesc, ref _txnPpsDesc, value); }
        }

        private string _frCltFnMkTnARID;
        /// <summary>
        /// 委托编号
        /// </summary>
        public string FrCltFnMkTnARID
        {
            get { return _frCltFnMkTnARID; }
            // Typed order number; R403 sends it as FnMktInsnID, while K646 sends it as
            // BrEntrstAprvFormID.
            set { Set<string>(() => FrCltFnMkTnARID, ref _frCltFnMkTnARID, value); }
        }

        // 交易起始日期
        public DateTime TxnStartDate
        {
            get { return _txnStartDate; }
            // Both request builders format this as yyyyMMdd; by default the range starts one year
            // before the view model was created.
            set { Set<DateTime>(() => TxnStartDate , ref _txnStartDate , value); }
        }
        
        // 交易截标日期
        public DateTime TxnEndDate
        {
            get { return _txnEndDate; }
            // Upper bound of the date range, also formatted as yyyyMMdd; by default the moment of
            // construction.
            set { Set<DateTime>(() => TxnEndDate, ref _txnEndDate, value); }
        }

        private string _brEntrstAprvFormID;
        /// <summary>
        /// 对手交易编号
        /// </summary>
        public string BrEntrstAprvFormID
        {
            get { return _brEntrstAprvFormID; }
            set
            {
                Set<string>(() => BrEntrstAprvFormID, ref _brEntrstAprvFormID, value);

            }
        }

        /// <summary>
        /// 初始化时是否可控 
        /// </summary>
        private Visibility _showWithControl;
        public Visibility ShowWithControl
        {
            get { return _showWithControl; }
            // Set to Visible in mode "0" and Collapsed in mode "1" during ViewLoaded.
            set { Set<Visibility>(() => ShowWithControl, ref _showWithControl, value); }
        }

        /// <summary>
        /// 执行按钮状态
        /// </summary>
        private bool _eruEnable;
        public bool EruEnable
        {
            get { return _eruEnable; }
            set
            {
                // Set true on load and when the selection is cleared; for a selected row it takes
                // the result of IsControl2Enable on that row's status code.
                Set<bool>(() => EruEnable, ref _eruEnable, value);
            }
        }

        /// <summary>
        /// 撤回按钮状态
        /// </summary>
        private bool _reCallEnable;
        public bool ReCallEnable
        {
            get { return _reCallEnable; }
            set
            {
                // Only assigned here when the selection becomes null, where it is set true.
                Set<bool>(() => ReCallEnable, ref _reCallEnable, value);
            }
        }

        #endregion 委托属性

        #region 字段的设置

        private ICommand _queryCommand;
        private ICommand _withDrawCommand;
        private ICommand _cncelDelegateCommand;
        private ICommand _detailsCommand;

        private RateTradeInfoModel curTradeInfo;

        ObservableCollection<Param> drvtBsnTpCdDataSource = new ObservableCollection<Param>();//交易类型数据源
        ObservableCollection<Param> fnMktAprvStSource = new ObservableCollection<Param>();//委托状态数据源

        //询价查询Biz
        private IAccountInquireBllService iAccountInquireBllService;
        //跟踪查询Biz层
        private RateQueryBiz rateQueryBiz;
        //交易要素Biz层
        private RateTradeBiz rateTradeBiz;
        //跟踪交易返回的Biz层
        private RateFollowUpBiz rateFollowUpBiz;

        // 交易起始日期
        private DateTime _txnStartDate = DateTime.Now.AddYears(-1);
        // 交易截标日期
        private DateTime _txnEndDate = DateTime.Now;

        #endregion 字段的设置

    /// <summary>
    /// Each view model creates its own business-layer instances; no dependency is injected.
    /// </summary>
    public RateFollowUpItemsViewModel()
    {
        //询价查询Biz
        iAccountInquireBllService = new AccountInquireBllService();
        //跟踪查询Biz层
        rateQueryBiz = new RateQueryBiz();
        //交易要素Biz层
        rateTradeBiz = new RateTradeBiz();
        //跟踪交易返回的Biz层
        rateFollowUpBiz = new RateFollowUpBiz();
    }

    #region 系统自定义方法
    /// <summary>
    /// 页面首次load初始化
    /// </summary>
    public override void ViewLoaded()
    {
        // The base load runs first, and the rest runs inside SafeLoadOperation.
        base.ViewLoaded();
        SafeLoadOperation(() =>
        {
            // Needs a current user and at least one group info entry; otherwise SmBsnInd stays
            // null, no lists load, and later actions find no matching mode.
            if ((Environments.Instance != null && Environments.Instance.CurUser != null) && (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0))
            {
                // Only the first entry decides the mode, even when several are cached.
                SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                EruEnable = true;
                // Both modes load the same two filter lists; they differ only in control
                // visibility and in which query binds the list.
                if (SmBsnInd == "0")
                {
                    ShowWithControl = Visibility.Visible;
                    LoadDrvtBsnTpCd();
                    LoadFnMktAprvSt();
                    BindingEnterpriseData();
                }
                else if (SmBsnInd == "1")
                {
                    ShowWithControl = Visibility.Collapsed;
                    LoadDrvtBsnTpCd();
                    LoadFnMktAprvSt();
                    BindingSameBusinessData();
                }
            }
        });
    }

    /// <summary>
    /// 查询，回到第一页
    /// </summary>
    private void OnSetPage()
    {
        // Resetting the page is a change to the name "CurrentPageSize", which PropertyChangedEx
        // answers with a reload; the block below then loads again for the current mode.
        if (CurrentPageSize != 1)
        {
            SafeLoadOperation(() =>
            {
                CurrentPageSize = 1;
            });
        }
        // The mode is read again from the cache on each query rather than trusted from ViewLoaded.
        if ((Environments.Instance != null && Environments.Instance.CurUser != null) && (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0))
        {
            SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
            if (SmBsnInd == "0")
            {
                BindingEnterpriseData();
            }
            else if (SmBsnInd == "1")
            {
                BindingSameBusinessData();
            }
        }
    }

    /// <summary>
    /// 加载交易类型
    /// </summary>
    private void LoadDrvtBsnTpCd()
    {
        // Transaction-type options are fetched from the parameter handler by a fixed source ID.
        DrvtBsnTpCdDataSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("134162"));
    }

    /// <summary>
    /// 加载委托状态
    /// </summary>
    private void LoadFnMktAprvSt()
    {
        FnMktAprvStSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106592"));
    }

    /// <summary>
    /// 企业跟踪查询
    /// </summary>
    private void BindingEnterpriseData()
    {
        try
        {
            // Cleared first, so when the query throws, the view shows an empty list rather than
            // the previous page.
            ListItems.Clear();
            RequestA0551R403 req = SetQueryConditionR403();
            ResponseMsgBodyComb respBody = null;
            // respBody is passed by ref; the business call fills it, and SetPageInfo reads paging
            // data from it.
            var retInfoList = rateQueryBiz.GetRateFollowUpItemsEnInfo(req, CurrentPageSize, perPageSize, ref respBody);
            // Paging is updated before the row check, so it is refreshed even when no rows come
            // back.
            SetPageInfo(respBody);
            if (retInfoList != null && retInfoList.Count > 0)
            {
                ListItems = new ObservableCollection<RateQueryModel>(retInfoList);
            }
            IsListNodata = ListItems == null || !(ListItems.Count > 0);
        }
        catch (Exception ex)
        {
            // Any exception from building the request, querying or setting paging is passed to
            // ExManager with a message window, and the list stays cleared.
            ExManager.ProcessException(ex, @"跟踪列表查询失败", new ExceptonMessageWindow());
        }
    }

    /// <summary>
    /// 同业
    /// </summary>
    private void BindingSameBusinessData()
    {
        try
        {
            ListItems.Clear();
            RequestA0541K646 req = SetQueryConditionK646();
            ResponseMsgBodyComb respBody = null;
            // Same flow as the mode "0" load, but with the K646 request and the matching business
            // method.
            var retInfoList = rateQueryBiz.GetRateFollowUpItemsInfo(req, CurrentPageSize, perPageSize, ref respBody);
            SetPageInfo(respBody);
            if (retInfoList != null && retInfoList.Count > 0)
            {
                ListItems = new ObservableCollection<RateQueryModel>(retInfoList);
            }
            IsListNodata = ListItems == null || !(ListItems.Count > 0);
        }
        catch (Exception ex)
        {
            ExManager.ProcessException(ex, @"跟踪列表查询失败", new ExceptonMessageWindow());
        }
    }

    /// <summary>
    /// 企业查询请求条件
    /// </summary>
    /// <returns></returns>
    private RequestA0551R403 SetQueryConditionR403()
    {
        RequestA0551R403 reqInfo = new RequestA0551R403();
        #region 组装报文信息
        // Dates are sent as eight digits, year then month then day.
        reqInfo.QtnVldStDt = TxnStartDate.ToString(@"yyyyMMdd");
        reqInfo.QtnVldEdDt = TxnEndDate.ToString(@"yyyyMMdd");
        if (SelectDrvtBsnTp == null)
        {
            reqInfo.DrvtBsnTpCd = "";
        }
        else
        {
            reqInfo.DrvtBsnTpCd = SelectDrvtBsnTp.ParVal;
        }
        // Sent as typed, so it is null when the user entered nothing.
        reqInfo.FnMktInsnID = FrCltFnMkTnARID;
        reqInfo.CstID = Environments.Instance.CurCompany.CompanyId;
        reqInfo.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
        reqInfo.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
        // Each limit entry appends its ID and name followed by a comma, and the trailing commas
        // are then trimmed; for example, IDs "11" and "12" give "11,12," and then "11,12".
        var dealer = EmpowerCache.Instance.GetLimitGrp("20012001,20012002");
        foreach (Limit item in dealer)
        {
            reqInfo.WFEXTRPID += item.OprRlID + ",";
            reqInfo.WFEXTRPSTNM += item.MnpltRlNm + ",";
        }
        reqInfo.WFEXTRPID = reqInfo.WFEXTRPID.TrimEnd(',');
        reqInfo.WFEXTRPSTNM = reqInfo.WFEXTRPSTNM.TrimEnd(',');
        #endregion 组装报文信息
        return reqInfo;
    }

    /// <summary>
    /// 同业查询条件
    /// </summary>
    /// <returns></returns>
    private RequestA0541K646 SetQueryConditionK646()
    {
        RequestA0541K646 reqInfo = new RequestA0541K646();
        #region 组装报文信息
        // Unlike R403, the typed order number goes into BrEntrstAprvFormID here.
        reqInfo.BrEntrstAprvFormID = FrCltFnMkTnARID;
        reqInfo.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
        reqInfo.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
        if (SelectDrvtBsnTp == null)
        {
            reqInfo.DrvtBsnTpCd = "";
        }
        else
        {
            reqInfo.DrvtBsnTpCd = SelectDrvtBsnTp.ParVal;
        }
        // Status filter, type code and indicator are fixed values; only the user, company, type
        // and dates vary.
        reqInfo.FnMktClntECEntrstStCd = "";
        reqInfo.FnMkTnTpCd = "00001008";
        reqInfo.CstID = Environments.Instance.CurCompany.CompanyId;
        reqInfo.HBBnkTxnInd = "0";
        reqInfo.EntrstStDt = TxnStartDate.ToString(@"yyyyMMdd");
        reqInfo.EntrstEdDt = TxnEndDate.ToString(@"yyyyMMdd");
        #endregion 组装报文信息
        return reqInfo;
    }

    /// <summary>
    /// 属性改变监控
    /// </summary>
    /// <param name="propertyName"></param>
    protected override void PropertyChangedEx(string propertyName)
    {
        // A page change reloads for the current mode; with no mode set, nothing reloads.
        if (propertyName == @"CurrentPageSize")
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
        else if (propertyName == @"SelectItem")
        {
            if (SelectItem != null)
            {
                // Only the newly selected row is marked; nothing here clears the flag on the row
                // selected before.
                SelectItem.CheckedStatus = true;
                // ReCallEnable is left as it was when a row is selected.
                EruEnable = rateFollowUpBiz.IsControl2Enable(SelectItem.FnMktClntECEntrstStCd);
            }
            else
            {
                EruEnable = true;
                ReCallEnable = true;
            }
        }
    }

    /// <summary>
    /// 查看详情
    /// </summary>
    private void OnDetailsAction()
    {
        if (SelectItem == null)
        {
            ConfirmMessageBox.Show(@"请选中数据后，再点击详情按钮！");
            return;
        }
        // Both branches send the same message; the mode only decides whether anything is sent at
        // all.
        if (SmBsnInd == "0")
        {
            //企业跟踪查询画面
            PanelMsgDefinition panelDefnEn = new PanelMsgDefinition { FlowType = FlowType.RateFollowUpDetail, ChnNm = @"委托详情", EngNm = @"RateFollowUpDetail", OriginalData = SelectItem };
            // The selected row is passed to the detail panel as OriginalData on the application
            // panel token.
            MessengerInstance.Send<PanelMsgDefinition>(panelDefnEn, ApplicationContext.Instance.PanelMsgToken);
        }
        else if (SmBsnInd == "1")
        {
            //同业跟踪查询画面
            PanelMsgDefinition panelDefn = new PanelMsgDefinition { FlowType = FlowType.RateFollowUpDetail, ChnNm = @"委托详情", EngNm = @"RateFollowUpDetail", OriginalData = SelectItem };
            MessengerInstance.Send<PanelMsgDefinition>(panelDefn, ApplicationContext.Instance.PanelMsgToken);
        }
    }

    /// <summary>
    /// 撤回
    /// </summary>
    private void OnWithDraw()
    {
        if (SelectItem == null)
        {
            ConfirmMessageBox.Show(@"请选先中要撤回的委托！");
            return;
        }

        if (SmBsnInd == "0")
        {
            //企业撤回
            R404Conditions retrConditons = new R404Conditions();
            // The withdraw request carries the row's order ID and status code, plus the success
            // and failure texts the business layer receives.
            retrConditons.FnMktInsnID = SelectItem.FnMktInsnID;
            retrConditons.FnMktClntECEntrstStCd = SelectItem.FnMktClntECEntrstStCd;
            retrConditons.SuccessMessage = @"撤回委托成功";
            retrConditons.ErrMessage = @"撤回委托失败";
            int result = rateTradeBiz.RescindOperate(retrConditons);
            // A result of 1 triggers a reload so the list shows the row's new state; any other
            // result leaves the list unchanged.
            if (result == 1)
            {
                BindingEnterpriseData();
            }
        }
    }

    /// <summary>
    /// 取消交易
    /// </summary>
    private void OnCancle()
    {
        if (SelectItem == null)
        {
            ConfirmMessageBox.Show(@"请选先中要取消的委托！");
            return;
        }

        MessageBoxResult msgResult = ConfirmMessageBox.ShowConfirm(@"确认是否取消这笔交易委托？");
        // Only OK continues; any other answer leaves the order untouched.
        if (msgResult == MessageBoxResult.OK)
        {
            // Cancel works in both modes, using the selected row's order ID and status code.
            int result = rateFollowUpBiz.CancelAction(SelectItem.FnMktInsnID, SelectItem.FnMktClntECEntrstStCd);
            if (result == 1)
            {
                // Any mode other than "0" reloads with the mode "1" query here, unlike paging,
                // which checks for "1" explicitly.
                if (SmBsnInd == "0")
                {
                    BindingEnterpriseData();
                }
                else
                {
                    BindingSameBusinessData();
                }

            }
        }
    }
    #endregion 系统自定义方法
}
}
