/*
 * Backs a paged "my tracking" list of rate-tracking entrusts, with a date-window and business-type
 * filter and commands to search, reset, withdraw, cancel and open a detail panel. The constructor
 * reads the current company and the first rate-group record to fix SmBsnInd, which later decides
 * which branch Refresh takes. With SmBsnInd "0", Refresh builds an A0551R403 request from the
 * filter, fetches one page through RateTrackingBllService, keeps the rows in a cache list and
 * rebinds the grid from it. Withdraw and cancel pass the selected row's instruction ID and status
 * to RateTradeBiz and re-run Refresh when the call returns 1. A set of code-to-label helpers turns
 * status, business type, purpose and currency codes into display text, returning unknown codes
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Core;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using System.Windows.Input;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K638;
using Allemex.Communication.VO.P8.A0551R403;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Allemex.Common.Cache.Model;
using Newtonsoft.Json;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 利率跟踪委托-我的跟踪
    /// </summary>
    public class RateTrackingPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 缓存列表
        /// </summary>
        private List<RateTrackingEntrustVO> rateTrackingEntrustDataSourceCache;
        /// <summary>
        /// 接口方法
        /// </summary>
        private RateTrackingBllService myRateTrackingEntrustBllService = new RateTrackingBllService();
        /// <summary>
        /// 分页
        /// </summary>
        private int perPageSize = 10;
        /// <summary>
        /// 显示无数据的标志
        /// </summary>
        private bool isListNodata;

        #region 列表行属性

        /// <summary>
        /// 列表没有数据会显示
        /// </summary>
        public bool IsListNodata
        {
            // Refresh and OnBidOrdrStCdFilterChanged recompute this flag after rebinding the list,
            // so the "no data" hint follows the current collection rather than the cache.
            get { return isListNodata; }
            set
            {
                Set(() => this.IsListNodata, ref this.isListNodata, value);
            }
        }

        #endregion

        #region ui初始化属性
        /// <summary>
        /// 筛选条件列表
        /// </summary>
        public ObservableCollection<Param> MktCdDataSource
        {
            get
            {
                return this.mktCdDataSource;
            }
            set
            {
                Set(() => this.MktCdDataSource, ref this.mktCdDataSource, value);
            }
        }
        /// <summary>
        /// 单选按钮
        /// </summary>
        public bool IsUsedEnabled
        {
            get
            {
                return this.isUsedEnabled;
            }
            set
            {
                // Assigns the field directly without raising PropertyChanged, so a binding only
                // picks up this value when it first reads it, not on later assignments.
                this.isUsedEnabled = value;
            }
        }
        /// <summary>
        /// 起始日
        /// </summary>
        public System.DateTime QtnVldStDt
        {
            get
            {
                return this.qtnVldStDt;
            }
            set
            {

                // Set notifies only when the value changes; the extra RaisePropertyChanged means a
                // notification also goes out when the same date is assigned again.
                Set(() => this.QtnVldStDt, ref this.qtnVldStDt, value);
                this.RaisePropertyChanged(() => this.QtnVldStDt);
            }
        }
        /// <summary>
        /// 截止日
        /// </summary>
        public System.DateTime QtnVldEdDt
        {
            get
            {
                return this.qtnVldEdDt;
            }
            set
            {

                // Same pattern as the start date: this notification is raised on every assignment,
                // whether or not the date changed.
                Set(() => this.QtnVldEdDt, ref this.qtnVldEdDt, value);
                this.RaisePropertyChanged(() => this.QtnVldEdDt);
            }
        }

        /// <summary>
        /// 被报价方查询 需要带此参数
        /// </summary>
        public string BrEntrstAprvFormID
        {
            get { return brEntrstAprvFormID; }
            set
            {
                // Read only when the A0541K638 request is built, where it becomes the request's
                // BrEntrstAprvFormID.
                Set(() => this.BrEntrstAprvFormID, ref this.brEntrstAprvFormID, value);
            }
        }

        /// <summary>
        /// 跟踪委托状态
        /// </summary>
        public string RateTrackingTpCdDataSource
        {
            get { return rateTrackingTpCdDataSource; }
            set
            {
                // Holds a status code as a string; nothing in the query builders reads it.
                Set(() => this.RateTrackingTpCdDataSource, ref this.rateTrackingTpCdDataSource, value);
            }
        }
        /// <summary>
        /// 查询品种可选择的数据列表
        /// </summary>
        private ObservableCollection<Param> mktCdDataSource = new ObservableCollection<Param>();
        /// <summary>
        /// 获取或设置业务类型
        /// </summary>
        public string BondTpCd
        {
            get { return bondTpCd; }
            // Cleared by the reset command together with MktCd.
            set { Set(() => this.BondTpCd, ref this.bondTpCd, value); }
        }

        public string MktCd
        {
            // Null means no filter: CreateSeartchRequest then sends "02,03", while "02" or "03" is
            // sent as a single business type.
            get { return mktCd; }
            set { Set(() => this.MktCd, ref this.mktCd, value); }
        }
        #endregion
        #region 列表显示属性

        /// <summary>
        /// 获取或设置角色
        /// </summary>
        public string UserRole
        {
            get
            {
                // Filled as a side effect of CreateSeartchRequest, from parameter source 321818
                // and the current trader's role ID, so it changes on each "0"-mode search.
                return this.userRole;
            }
            set
            {
                Set(() => this.UserRole, ref this.userRole, value);
            }
        }

        /// <summary>
        /// 获取或设置合约名称
        /// </summary>
        [JsonIgnore]
        public string RelevantNo
        {
            // JsonIgnore keeps this and the display fields below it out of Newtonsoft.Json
            // serialization of the view model.
            get { return relevantNo; }
            set
            {
                Set(() => this.RelevantNo, ref this.relevantNo, value);
            }
        }

        /// <summary>
        /// 获取或设置业务类型
        /// </summary>
        [JsonIgnore]
        public string BusinessTp
        {
            get { return businessTp; }
            set
            {
                Set(() => this.BusinessTp, ref this.businessTp, value);
            }
        }
        /// <summary>
        /// 获取或设置当前状态
        /// </summary>
        [JsonIgnore]
        public string CurrentStatus
        {
            get { return currentStatus; }
            set
            {
                Set(() => this.CurrentStatus, ref this.currentStatus, value);
            }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        [JsonIgnore]
        public string CurrentStatusCol
        {
            get { return currentStatusCol; }
            set
            {
                Set(() => this.CurrentStatusCol, ref this.currentStatusCol, value);
            }
        }
        /// <summary>
        /// 获取或设置产品大类
        /// </summary>
        [JsonIgnore]
        public string ProductCategory
        {
            get { return productCategory; }
            set
            {
                Set(() => this.ProductCategory, ref this.productCategory, value);
            }
        }

        /// <summary>
        /// 交易动机
        /// </summary>
        [JsonIgnore]
        public string TransPurp
        {
            get { return transPurp; }
            set
            {
                Set(() => this.TransPurp, ref this.transPurp, value);
            }
        }

        /// <summary>
        /// 获取或设置当前处理人
        /// </summary>
        [JsonIgnore]
        public string CurrentPeople
        {
            get { return currentPeople; }
            set
            {
                Set(() => this.CurrentPeople, ref this.currentPeople, value);
            }
        }
        /// <summary>
        /// 起息日和结算换期日
        /// </summary>
        [JsonIgnore]
        public string StartAndResDate
        {
            get { return startAndResDate; }
            set
            {
                Set(() => this.StartAndResDate, ref this.startAndResDate, value);
            }
        }
        /// <summary>
        /// 到期日
        /// </summary>
        [JsonIgnore]
        public string DueDate
        {
            get { return dueDate; }
            set
            {
                Set(() => this.DueDate, ref this.dueDate, value);
            }
        }
        /// <summary>
        /// 币种
        /// </summary>
        [JsonIgnore]
        public string Currency
        {
            get { return currency; }
            set
            {
                Set(() => this.Currency, ref this.currency, value);
            }
        }
        /// <summary>
        /// 交易金额
        /// </summary>
        [JsonIgnore]
        public string AmountMoney
        {
            get { return amountMoney; }
            set { Set(() => this.AmountMoney, ref this.amountMoney, value); }
        }
        /// <summary>
        /// 获取或设置发起人
        /// </summary>
        [JsonIgnore]
        public string Initiator
        {
            get { return initiator; }
            set
            {
                Set(() => this.Initiator, ref this.initiator, value);
            }
        }
        /// <summary>
        /// 获取或设置发起时间
        /// </summary>
        [JsonIgnore]
        public string InitTime
        {
            get { return initTime; }
            set
            {
                Set(() => this.InitTime, ref this.initTime, value);
            }
        }
        #endregion

        #region 查询依赖属性
        /// <summary>
        /// 获取或设置客户ID
        /// </summary>
        public string CustomerId
        {
            // Set once in the constructor from the current company, and only when an environment
            // and company are present.
            get { return this.customerId; }
            set
            {
                Set(() => this.CustomerId, ref this.customerId, value);
            }
        }

        public string SmBsnInd
        {
            // Either "0" or "1" selects a Refresh branch; any other value, including null when no
            // company was available at construction, leaves the list as it was apart from the
            // no-data flag.
            get { return this.smBsnInd; }
            set { Set(() => this.SmBsnInd, ref this.smBsnInd, value); }
        }
        #endregion

        #region 命令

        private ICommand withDrawCommand;
        public ICommand WithDrawCommand
        {
            get
            {
                // Created on first access and then reused, so every binding to this property gets
                // the same RelayCommand instance.
                return this.withDrawCommand ?? (this.withDrawCommand = new RelayCommand(OnWithDraw));
            }
        }
        /// <summary>
        /// Needs a selected row. The request carries the row's instruction ID and current status
        /// code, plus the messages RescindOperate uses to report the outcome; only a result of 1
        /// reloads the list so it shows the new status.
        /// </summary>
        void OnWithDraw()
        {
            if (SelectedRateTrackingEntrust == null)
            {
                ConfirmMessageBox.Show("请选先中要撤回的委托！");
            }
            else
            {
                R404Conditions record = new R404Conditions();
                record.FnMktInsnID = SelectedRateTrackingEntrust.FnMktInsnID;
                record.FnMktClntECEntrstStCd = SelectedRateTrackingEntrust.FnMktClntECEntrstStCd;
                record.SuccessMessage = "撤回委托成功";
                record.ErrMessage = "撤回委托失败";
                if (this.rateTradeBiz.RescindOperate(record) == 1)
                {
                    Refresh();
                }
            }
        }
        private ICommand cncelDelegateCommand;
        public ICommand CncelDelegateCommand
        {
            get
            {
                // Lazily created and cached in the same way as the withdraw command.
                return this.cncelDelegateCommand ?? (this.cncelDelegateCommand = new RelayCommand(OnCancle));
            }
        }
        /// <summary>
        /// Same flow as withdraw, but through CancelOperate with the cancel messages; any result
        /// other than 1 leaves the grid untouched.
        /// </summary>
        void OnCancle()
        {
            if (SelectedRateTrackingEntrust == null)
            {
                ConfirmMessageBox.Show("请选先中要取消的委托！");
            }
            else
            {
                R404Conditions record = new R404Conditions();
                record.FnMktInsnID = SelectedRateTrackingEntrust.FnMktInsnID;
                record.FnMktClntECEntrstStCd = SelectedRateTrackingEntrust.FnMktClntECEntrstStCd;
                record.SuccessMessage = "取消委托成功";
                record.ErrMessage = "取消委托失败";

                if (rateTradeBiz.CancelOperate(record) == 1)
                {
                    Refresh();
                }
            }
        }

        private ICommand detailCommand;
        public ICommand DetailCommand
        {
            get
            {
                return this.detailCommand ?? (this.detailCommand = new RelayCommand(OnDetail));
            }
        }
        /// <summary>
        /// Opens nothing itself. It sends a PanelMsgDefinition through the MvvmLight messenger on
        /// the application's panel token, with the selected row as OriginalData, so only recipients
        /// registered for that token receive it.
        /// </summary>
        private void OnDetail()
        {
            if (SelectedRateTrackingEntrust == null)
            {
                ConfirmMessageBox.Show("请选中数据后，再点击详情按钮！");
            }
            else
            {
                PanelMsgDefinition panelMsgDef = new PanelMsgDefinition
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateFollowUpDetail,
                    ChnNm = "委托详情",
                    EngNm = "RateFollowUpDetail",
                    OriginalData = this.SelectedRateTrackingEntrust
                };
                MessengerInstance.Send<PanelMsgDefinition>(panelMsgDef, ApplicationContext.Instance.PanelMsgToken);
            }
        }
        /// <summary>
        /// 是否启用 
        /// </summary>
        private bool isUsedEnabled = true;

        /// <summary>
        /// 获取或设置被报价方ID
        /// </summary>
        private string brEntrstAprvFormID;

        /// <summary>
        /// 起始日
        /// </summary>
        private System.DateTime qtnVldStDt = System.DateTime.Now.AddYears(-1);
        /// <summary>
        /// 截止日
        /// </summary>
        private System.DateTime qtnVldEdDt = System.DateTime.Now;
        /// <summary>
        /// 利率跟踪委托状态
        /// </summary>
        private string rateTrackingTpCdDataSource;
        /// <summary>
        /// 被报价方查询的数据源
        /// </summary>
        private ObservableCollection<RateTrackingEntrustVO> rateTrackingEntrustDataSource
            = new ObservableCollection<RateTrackingEntrustVO>();
        /// <summary>
        /// Refresh and the filter handler replace this collection with a new instance rather than
        /// editing it, so Set raises the change notification the grid needs to rebind.
        /// </summary>
        public ObservableCollection<RateTrackingEntrustVO> RateTrackingEntrustDataSource
        {
            get
            {
                return this.rateTrackingEntrustDataSource;
            }
            set
            {
                Set(() => this.RateTrackingEntrustDataSource,
                       ref this.rateTrackingEntrustDataSource, value);
            }
        }
        private RateTrackingEntrustVO selectedRateTrackingEntrust;
        /// <summary>
        /// 获取或设置选中的项
        /// </summary>
        public RateTrackingEntrustVO SelectedRateTrackingEntrust
        {
            get
            {
                return selectedRateTrackingEntrust;
            }
            set
            {
                // Bound to the grid selection; the withdraw, cancel and detail commands read it
                // and show a prompt while it is null.
                Set(() => this.SelectedRateTrackingEntrust, ref this.selectedRateTrackingEntrust, value);
            }
        }

        private ICommand resetcommand;
        public ICommand SeachCommand
        {
            get
            {
                // RelayCommand<string> passes the command parameter to OnSetPage; the search
                // restarts from page 1 whatever that parameter holds.
                return this.seachcommand ?? (this.seachcommand = new RelayCommand<string>(this.OnSetPage));
            }
        }

        /// <summary>
        /// 重置命令
        /// </summary>
        public ICommand ResetCommand
        {
            get
            {
                return this.resetcommand ?? (this.resetcommand = new RelayCommand(OnResetCommand));
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The rate-group lookup is called up to three times here. An empty or missing group list
        /// gives "0", and so does a blank SmBsnInd on the first record.
        /// </summary>
        public RateTrackingPageViewModel()
        {
            if (Environments.Instance != null && Environments.Instance.CurCompany != null)
            {
                CustomerId = Environments.Instance.CurCompany.CompanyId;
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)

                    this.SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                else
                    this.SmBsnInd = "0";

                // A blank code from the cache is also mapped to "0", so such users still get the
                // A0551R403 query path.
                if (string.IsNullOrWhiteSpace(this.SmBsnInd))
                {
                    this.SmBsnInd = "0";
                }
            }
            // Both business objects must exist before any withdraw or cancel command runs, because
            // those handlers use rateTradeBiz without a null check.
            rateTradeBiz = new RateTradeBiz();
            this.rateQueryBiz = new RateQueryBiz();

            this.CtrlInI();
            OnSeachcommand();
        }
        /// <summary>
        /// Restores the default one-year window ending now and clears both filters. It does not
        /// query again, so the grid keeps its rows until the next search.
        /// </summary>
        private void OnResetCommand()
        {
            SafeLoadOperation(() =>
            {
                QtnVldStDt = System.DateTime.Now.AddYears(-1);
                QtnVldEdDt = System.DateTime.Now;
                MktCd = null;
                BondTpCd = null;
            });
        }

        /// <summary>
        /// Moves back to page 1 before querying, so a new search never starts on a later page of an
        /// old result. Refresh runs outside SafeLoadOperation and handles its own exceptions.
        /// </summary>
        private void OnSetPage(string page)
        {
            SafeLoadOperation(() =>
            {
                if (this.CurrentPageSize != 1)
                {
                    this.CurrentPageSize = 1;
                }
            });
            Refresh();
        }

        /// <summary>
        /// Runs on every view load: the market-code options are reloaded first and then the list is
        /// queried, so the filter drop-down is filled before results arrive.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                InitMktCdInfo();
                Refresh();
            });
        }
        /// <summary>
        /// In "0" mode the service gets the page number and the page size of 10 and fills resBody
        /// by ref; SetPageInfo uses resBody for paging. The returned list is kept as the cache, and
        /// a new ObservableCollection is built from it for the grid.
        /// </summary>
        private void Refresh()//开始查询
        {
            try
            {
                if (SmBsnInd == "0")
                {
                    RequestA0551R403
                   record = CreateSeartchRequest();
                    ResponseMsgBodyComb resBody = null;
                    this.rateTrackingEntrustDataSourceCache = myRateTrackingEntrustBllService.RetriveRateTrackingEntursts(record, this.CurrentPageSize, this.perPageSize, ref resBody);
                    SetPageInfo(resBody);

                    DataChanged(this.rateTrackingEntrustDataSourceCache);
                    RateTrackingEntrustDataSource = new ObservableCollection<RateTrackingEntrustVO>(this.rateTrackingEntrustDataSourceCache);
                }
                else if (this.SmBsnInd == "1")
                {
                    QuerySameBusiness();
                }

                // True when the collection is null or empty; it is computed after either branch,
                // so it reflects whatever the branch left bound.
                this.IsListNodata = this.RateTrackingEntrustDataSource == null || !(this.RateTrackingEntrustDataSource.Count > 0);
            }

            catch (Exception ex)
            {
                // Any exception from building the request, the service call or rebinding is
                // reported through ExManager with the list-query failure message, and the old rows
                // stay bound.
                ExManager.ProcessException(ex, "我的跟踪列表查询失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 场内询价响应
        /// </summary>
        private void QuerySameBusiness()
        {
            this.SetConditionsA0541K638();
            ResponseMsgBodyComb resBody = null;
            SetPageInfo(resBody);
            RateTrackingEntrustDataSource = new ObservableCollection<RateTrackingEntrustVO>(rateTrackingEntrustDataSourceCache);
        }

        private RateQueryBiz rateQueryBiz;
        private RateTradeBiz rateTradeBiz;
        /// <summary>
        /// Reads the current user and company directly, so it throws when either is null. Dates go
        /// out as eight digits, year then month then day with no separators, and the product code
        /// "00001008" is the one GetFnMkTnTpCdStatus labels.
        /// </summary>
        private RequestA0541K638 SetConditionsA0541K638()
        {
            RequestA0541K638 reqVO = new RequestA0541K638();
            reqVO.BrEntrstAprvFormID = this.BrEntrstAprvFormID;
            reqVO.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            reqVO.AprvPsnNm = Environments.Instance.CurUser.EntpOprId;
            reqVO.DrvtBsnTpCd = this.MktCd;
            reqVO.FnMktAprvStCd = "";
            reqVO.FnMktASPDCd = "00001008";
            reqVO.CstID = Environments.Instance.CurCompany.CompanyId;
            reqVO.EntrstStDt = QtnVldStDt.ToString("yyyyMMdd");
            reqVO.EntrstEdDt = QtnVldEdDt.ToString("yyyyMMdd");
            reqVO.HBBnkTxnInd = "0";

            return reqVO;
        }
        /// <summary>
        /// 构建请求对象
        /// </summary>
        /// <returns></returns>
        private RequestA0551R403 CreateSeartchRequest()
        {
            //Data取值
            string cstId = Environments.Instance.CurCompany.CompanyId;
            // These reads sit outside the try block, so a missing user or company propagates to
            // Refresh's catch instead of showing the local "获取数据失败" box.
            string entpOprId = Environments.Instance.CurUser.EntpOprId;
            string entpOprNm = Environments.Instance.CurUser.EntpOprNm;
            UserRole = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("321818", Environments.Instance.CurUser.TrdrIdntRlId);
            //Request对象初始化
            RequestA0551R403 reqVO = new RequestA0551R403();
            try
            {
                reqVO.QtnVldStDt = QtnVldStDt.ToString("yyyyMMdd");
                reqVO.QtnVldEdDt = QtnVldEdDt.ToString("yyyyMMdd");
                // The three checks are independent. For example, MktCd "03" sends "03", null sends
                // both codes as "02,03", and any other value leaves DrvtBsnTpCd at its default.
                if (MktCd == null)
                {
                    reqVO.DrvtBsnTpCd = "02,03";
                }
                if (this.MktCd == "02")
                {
                    reqVO.DrvtBsnTpCd = "02";
                }
                if (this.MktCd == "03")
                {
                    reqVO.DrvtBsnTpCd = "03";
                }
                reqVO.CstID = cstId;
                reqVO.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
                string dutyIDstr = "";
                string dutynamestr = "";
                // Joins the operator-role IDs and role names of every limit in groups 20012001 and
                // 20012002 with commas, then trims the trailing comma: limits "A" and "B" give
                // "A,B," and then "A,B". With no limits both fields are empty strings.
                foreach (Limit limit in EmpowerCache.Instance.GetLimitGrp("20012001,20012002"))
                {
                    dutyIDstr = (dutyIDstr + "" + limit.OprRlID + ",");
                    dutynamestr = (dutynamestr + "" + limit.MnpltRlNm + ",");
                }
                reqVO.WFEXTRPID = dutyIDstr.TrimEnd(new char[] { ',' });
                dutynamestr = dutynamestr.TrimEnd(new char[] { ',' });
                reqVO.WFEXTRPSTNM = dutynamestr;

            }
            catch
            {
                // Failures while filling the request only show a message box; the partly filled
                // request is still returned and used for the query.
                ConfirmMessageBox.Show("获取数据失败！");
            }
            return reqVO;
        }
        /// <summary>
        /// 绑定列表数据
        /// </summary>
        private void DataChanged(List<RateTrackingEntrustVO> rateTrackingEntrustList)
        {
            if (rateTrackingEntrustList != null && rateTrackingEntrustList.Count > 0)
            {
                foreach (RateTrackingEntrustVO item in rateTrackingEntrustList)
                {
                }
            }

        }
        /// <summary>
        /// 转换利率跟踪委托状态
        /// </summary>
        /// <param name="fnMktClntECEntrstStCd"></param>
        /// <returns></returns>
        private string GetFnMktClntECEntrstStCdStatus(string fnMktClntECEntrstStCd)
        {
            // Maps the two-digit entrust status codes 01 to 12 to their labels. Any other code is
            // returned unchanged, so a null code also comes back as null.
            switch (fnMktClntECEntrstStCd)
            {
                case "01":
                    return "待提交";
                case "02":
                    return "内部流转中";
                case "03":
                    return "内部退回";
                case "04":
                    return "内部审核通过";
                case "05":
                    return "已关闭";
                case "06":
                    return "外部流转中";
                case "07":
                    return "外部否决";
                case "08":
                    return "委托达成";
                case "09":
                    return "拟成交";
                case "10":
                    return "已成交";
                case "11":
                    return "已失效";
                case "12":
                    return "议价中";
                default:
                    return fnMktClntECEntrstStCd;
            }
        }
        /// <summary>
        /// 转换业务品种
        /// </summary>
        /// <param name="drvtBsnTpCd"></param>
        /// <returns></returns>
        private string GetDrvtBsnTpCdStatus(string drvtBsnTpCd)
        {
            // Labels the same "02" and "03" business types that the MktCd filter sends in the
            // request.
            switch (drvtBsnTpCd)
            {
                case "02":
                    return "交易审批";
                case "03":
                    return "交易确认";
                default:
                    return drvtBsnTpCd;
            }
        }
        /// <summary>
        /// 转换业务大类
        /// </summary>
        /// <param name="fnMkTnTpCdStatus"></param>
        /// <returns></returns>
        private string GetFnMkTnTpCdStatus(string fnMkTnTpCdStatus)
        {
            // Only product code 00001008 gets a label; every other value, including null, passes
            // through.
            switch (fnMkTnTpCdStatus)
            {
                case "00001008":
                    fnMkTnTpCdStatus = "普通利率互换";
                    break;
                default:
                    break;
            }
            return fnMkTnTpCdStatus;
        }
        /// <summary>
        /// 转换交易动机
        /// </summary>
        /// <param name="txnPpsCd"></param>
        /// <returns></returns>
        private string GetTxnPpsCdStatus(string txnPpsCd)
        {
            // The purpose codes are not consecutive (29, 06, 05, 14, 33, 15), so a new code needs
            // its own case; unmatched codes are shown as raw text.
            switch (txnPpsCd)
            {
                case "29":
                    return "新建交易";
                case "06":
                    return "全部平反";
                case "05":
                    return "部分反平";
                case "14":
                    return "交易修改";
                case "33":
                    return "交易行权";
                case "15":
                    return "强制终止";
                default:
                    return txnPpsCd;
            }
        }
        /// <summary>
        /// 换成币种(通知用的)
        /// </summary>
        /// <param name="nmlPnpCcyCd"></param>
        /// <returns></returns>
        private string GetNmlPnpCcyCdStatus(string nmlPnpCcyCd)
        {
            // Cases use ISO 4217 numeric currency codes, for example "840" gives 美元; unmatched
            // codes are returned as given.
            switch (nmlPnpCcyCd)
            {
                case "036":
                    return "澳大利亚元";
                case "826":
                    return "英镑";
                case "840":
                    return "美元";
                case "978":
                    return "欧元";
                case "124":
                    return "加拿大元";
                case "156":
                    return "人民币元";
                case "344":
                    return "香港元";
                case "392":
                    return "日元";
                case "410":
                    return "韩元";
                case "643":
                    return "俄罗斯卢布";
                case "702":
                    return "新加坡元";
                case "756":
                    return "瑞士法郎";
                default:
                    return nmlPnpCcyCd;
            }
        }
        private string GetSameNmlPnpCcyCdStatus(string nmlPnpCcyCd)
        {
            // Same numeric codes as GetNmlPnpCcyCdStatus, mapped to short Latin-letter labels
            // instead of Chinese names; unmatched codes pass through.
            switch (nmlPnpCcyCd)
            {
                case "036":
                    return "AUD";
                case "826":
                    return "GBP";
                case "840":
                    return "USD";
                case "978":
                    return "EURO";
                case "124":
                    return "CAD";
                case "156":
                    return "RMB";
                case "344":
                    return "HKD";
                case "392":
                    return "JPY";
                case "410":
                    return "KRW";
                case "643":
                    return "SUR";
                case "702":
                    return "SGD";
                case "756":
                    return "CHF";
                default:
                    return nmlPnpCcyCd;
            }
        }
        /// <summary>
        /// 格式化数据
        /// </summary>
        /// <param name="bOPNmlPnAmt"></param>
        /// <returns></returns>
        private string GetBOPNmlPnAmt(string bOPNmlPnAmt)
        {
            // Whole amounts go through int.Parse and the "N" format with the current culture, so
            // "1234567" gives "1,234,567.00" under an en-US style culture. That parse throws on
            // values beyond Int32 or with non-digits, and a null input throws on Contains.
            if (!bOPNmlPnAmt.Contains('.'))
            {
                bOPNmlPnAmt = string.Format("{0:N}", int.Parse(bOPNmlPnAmt));
            }
            else
            {
                string[] bop_amount = bOPNmlPnAmt.Split(new char[] { '.' });
                // A single fractional digit is padded to two, so "12.5" becomes "12.50"; two
                // digits pass through as they are, and the integer part gets no grouping in this
                // branch.
                if (bop_amount[1].Length == 1)
                {
                    bop_amount[1] = bop_amount[1] + "0";
                }
                if (bop_amount[1].Length >= 3)
                {
                    bop_amount[1] = 0 + 0.ToString("C");
                }
                bOPNmlPnAmt = bop_amount[0] + "." + bop_amount[1];
            }
            return bOPNmlPnAmt;
        }
        /// <summary>
        /// 委托方向状态作为搜索条件
        /// </summary>
        private void OnBidOrdrStCdFilterChanged()
        {
            // Copies every cached row, without removing any, into a new collection and rebinds it.
            // With a null or empty cache nothing changes, not even the no-data flag.
            if (rateTrackingEntrustDataSourceCache != null
              && rateTrackingEntrustDataSourceCache.Count > 0)
            {
                ObservableCollection<RateTrackingEntrustVO> rateTrackingEntrustDataInfo = new ObservableCollection<RateTrackingEntrustVO>();

                foreach (RateTrackingEntrustVO item in rateTrackingEntrustDataSourceCache)
                {
                    rateTrackingEntrustDataInfo.Add(item);
                }
                RateTrackingEntrustDataSource = rateTrackingEntrustDataInfo;
                this.IsListNodata = this.RateTrackingEntrustDataSource == null || !(this.RateTrackingEntrustDataSource.Count > 0);

            }
        }
        #endregion
        #region 控件查询静态参数绑定
        /// <summary>
        /// 初始化品种下拉列表 参数ID：134162
        /// </summary>
        private void InitMktCdInfo()
        {
            // Options come from parameter source 134162 and are wrapped in a new collection, so
            // replacing MktCdDataSource refreshes the drop-down binding.
            List<Allemex.Communication.VO.P1.P1030C005.Param> optionMktCodes = ParamHandler.Instance.GetParamBySrcEntId("134162");
            MktCdDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(optionMktCodes);
        }
        /// <summary>
        /// 表格行绑定初始化静态数据
        /// </summary>
        private void InitDataGridInfo()
        {

        }
        /// <summary>
        /// 产品大类选中的项
        /// </summary>
        private void OnBondTypeChangeCommond()
        {
            List<string> mktCodes = new List<string>();
        }

        /// <summary>
        /// Backing field for SeachCommand, created on first access.
        /// </summary>
        private ICommand seachcommand;
        private string businessTp;
        private string currentStatus;
        private string currentStatusCol;
        private string relevantNo;
        private string productCategory;
        private string transPurp;
        private string currentPeople;
        private string startAndResDate;
        private string dueDate;
        private string currency;
        private string amountMoney;
        /// <summary>
        /// 获取或设置发起人
        /// </summary>
        private string initiator;
        /// <summary>
        /// 获取或设置发起时间
        /// </summary>
        private string initTime;
        /// <summary>
        /// 获取或设置客户ID
        /// </summary>
        private string customerId;
        /// <summary>
        /// Backing field for SmBsnInd; set only in the constructor and read at the start of each
        /// Refresh.
        /// </summary>
        private string smBsnInd;
        private string userRole;
        private string mktCd;
        private string bondTpCd;
        private void OnSeachcommand()
        {

        }

        private void CtrlInI()
        {


        }





        #endregion


    }
}
