/*
 * Drives a panel that lists newly issued bonds, page by page. ViewLoaded fills the filter choice
 * lists and runs Refresh. Refresh checks the SearchRule validation set, builds a request from the
 * filter properties on the UI thread, and runs the paged query on a background task. The returned
 * rows are turned into BondNewIssue objects in listData; then, on the UI thread,
 * FilterNewIssueData copies the rows that pass the second-issue and recommended check boxes into
 * NewIssueDataSource. Choosing a row sets Flag1 to Flag3 from its indicator fields, and the other
 * commands open trade or detail windows for the selected issue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H018;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Input;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0541H001;
using Allemex.Core.Extension;
using Allemex.Common.FnmktParam;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;

namespace Velritor.Plugin.Bond.ViewModel
{
    /// <summary>
    /// 市场概览——新发债券
    /// </summary>
    public class BondIssueViewModel : BasePanelItemViewModel
    {
        //每页显示23条记录
        private int perPageSize = 23;
        /// <summary>
        /// Name of the validation rule set that SetValidtionRule registers. Refresh checks it
        /// before sending any query.
        /// </summary>
        private readonly string SearchRule = "BondListSearchRule";
        /// <summary>
        /// Holds every row of the current page as returned by the server, before the check-box
        /// filters. Keeping it lets the two check boxes filter again without a new query. Refresh
        /// replaces this reference from the background task.
        /// </summary>
        private List<BondNewIssue> listData = new List<BondNewIssue>();

        #region 绑定属性

        /// <summary>
        /// State of the bond code search box. CreateRequest reads its ID and DisplayValue, and
        /// OnResetAction replaces it with a new instance to clear it.
        /// </summary>
        private BondCodeSearchControlViewModel searchControlDataSource = new BondCodeSearchControlViewModel();

        public BondCodeSearchControlViewModel SearchControlDataSource
        {
            get { return searchControlDataSource; }
            set
            {
                Set(() => SearchControlDataSource, ref searchControlDataSource, value);
            }
        }

        /// <summary>
        /// 交易市场
        /// </summary>
        private ObservableCollection<Param> mktcdlist;

        /// <summary>
        /// Market choices loaded in InitInfo. The items a user picks come back as Param objects in
        /// SelectedBidPlace, and CreateRequest sends their ParVal values.
        /// </summary>
        public ObservableCollection<Param> MktCdList
        {
            get { return mktcdlist; }
            set
            {
                Set(() => MktCdList, ref mktcdlist, value);
            }
        }

        /// <summary>
        /// 债券类型
        /// </summary>
        private ObservableCollection<Param> bondtpcdlist;

        /// <summary>
        /// Bond type choices loaded in InitInfo. Picks go into SelectedBondTps, and their ParVal
        /// values narrow the issuer list in OnBondTypeChangeAction.
        /// </summary>
        public ObservableCollection<Param> BondTpCdList
        {
            get { return bondtpcdlist; }
            set
            {
                Set(() => BondTpCdList, ref bondtpcdlist, value);
            }
        }

        private ObservableCollection<IssueIns> issuinstnmlist;

        /// <summary>
        /// 发行单位数据源
        /// </summary>
        public ObservableCollection<IssueIns> IssuInstNmList
        {
            // A null backing field is replaced here by an empty collection, so bindings never
            // receive null.
            get { return issuinstnmlist = issuinstnmlist ?? new ObservableCollection<IssueIns>(); }
            set { Set(() => IssuInstNmList, ref issuinstnmlist, value); }
        }

        /// <summary>
        /// Flag1, Flag2 and Flag3 are set only by the SelectedNewIssue setter, each from one
        /// "1"/other indicator of the chosen row.
        /// </summary>
        private bool flag1;
        //发行控制标志
        public bool Flag1
        {
            get { return flag1; }
            set { Set(() => Flag1, ref flag1, value); }
        }
        private bool flag2;
        //一级分销控制标志
        public bool Flag2
        {
            get { return flag2; }
            set { Set(() => Flag2, ref flag2, value); }
        }

        private bool flag3;
        //中标和半标控制标志
        public bool Flag3
        {
            get { return flag3; }
            set { Set(() => Flag3, ref flag3, value); }
        }

        private ObservableCollection<BondNewIssue> newIssueDataSource = new ObservableCollection<BondNewIssue>();
        /// <summary>
        /// 新发债券列表
        /// </summary>
        public ObservableCollection<BondNewIssue> NewIssueDataSource
        {
            get { return newIssueDataSource; }
            set { Set(() => NewIssueDataSource, ref newIssueDataSource, value); }
        }

        /// <summary>
        /// The items are typed as object because the list control fills this collection.
        /// CreateRequest casts each one back to Param.
        /// </summary>
        private ObservableCollection<object> selectedbidplace = new ObservableCollection<object>();
        //选择交易市场
        public ObservableCollection<object> SelectedBidPlace
        {
            // The null-coalescing getter matters because CreateRequest reads Count on this
            // collection without a null check.
            get { return selectedbidplace = selectedbidplace ?? new ObservableCollection<object>(); }
            set
            {
                Set(() => SelectedBidPlace, ref selectedbidplace, value);
            }
        }
        //选择债券类型
        private ObservableCollection<object> selectedBondTps = new ObservableCollection<object>();

        public ObservableCollection<object> SelectedBondTps
        {
            get
            {
                // The same null guard applies here: OnBondTypeChangeAction and CreateRequest read
                // Count directly.
                return selectedBondTps = selectedBondTps ?? new ObservableCollection<object>();
            }
            set { Set(() => SelectedBondTps, ref selectedBondTps, value); }
        }

        //选择发行单位
        private ObservableCollection<object> selectedIssuInstNms = new ObservableCollection<object>();

        public ObservableCollection<object> SelectedIssuInstNms
        {
            // This getter has no null guard, so OnResetAction and CreateRequest reach this
            // collection through the null-conditional operator.
            get { return selectedIssuInstNms; }
            set { Set(() => SelectedIssuInstNms, ref selectedIssuInstNms, value); }
        }

        /// <summary>
        /// The default issue-date window is today to today plus two days, the same range
        /// OnResetAction restores.
        /// </summary>
        private DateTime inputissuestartdate = DateTime.Today;
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime InputIssueStartDate
        {
            get { return inputissuestartdate; }
            set { Set(() => InputIssueStartDate, ref inputissuestartdate, value); }
        }

        private DateTime inputissueenddate = DateTime.Today.AddDays(2);
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime InputIssueEndDate
        {
            get { return inputissueenddate; }
            set { Set(() => InputIssueEndDate, ref inputissueenddate, value); }
        }

        /// <summary>
        /// The term range stays as text. CheckRange2 and CheckRange3 validate it, and CreateRequest
        /// sends it unchanged as CycStDt and CycTmDt.
        /// </summary>
        private string inputissueyearst = string.Empty;
        /// <summary>
        /// 年限范围（起始年份）
        /// </summary>
        public string InputIssueYearSt
        {
            get { return inputissueyearst; }
            set { Set(() => InputIssueYearSt, ref inputissueyearst, value); }
        }

        private string inputissueyeared = string.Empty;
        /// <summary>
        /// 年限范围（结束年份）
        /// </summary>
        public string InputIssueYearEd
        {
            get { return inputissueyeared; }
            set { Set(() => InputIssueYearEd, ref inputissueyeared, value); }
        }

        /// <summary>
        /// When true, FilterNewIssueData keeps only rows whose AdlFldCanBidStInd is "1". The filter
        /// runs on the client over listData.
        /// </summary>
        private bool issecondIssue;
        /// <summary>
        /// 是否二次发行
        /// </summary>
        public bool IssecondIssue
        {
            get { return issecondIssue; }
            set { Set(() => IssecondIssue, ref issecondIssue, value); }
        }

        /// <summary>
        /// When true, FilterNewIssueData keeps only rows whose RcmmInd is "1".
        /// </summary>
        private bool isRecommend;
        /// <summary>
        /// 是否有推荐信息
        /// </summary>
        public bool IsRecommend
        {
            get { return isRecommend; }
            set { Set(() => IsRecommend, ref isRecommend, value); }
        }

        private BondNewIssue selectedNewIssue;
        /// <summary>
        /// 选择列表中的项
        /// </summary>
        public BondNewIssue SelectedNewIssue
        {
            get { return selectedNewIssue; }
            set
            {
                // Assigning null does not change the stored selection. It only sets the three
                // flags to false.
                if (value != null)
                {
                    Set(() => SelectedNewIssue, ref selectedNewIssue, value);
                    // Each flag is true only for the exact string "1". Any other value, including
                    // null, gives false.
                    Flag1 = SelectedNewIssue.IssuCanBidStInd == "1";
                    Flag2 = SelectedNewIssue.AdlFldCanBidStInd == "1";
                    Flag3 = value.Typel == "1";
                }
                else//新发债券列表为空
                {
                    Flag1 = false;
                    Flag2 = false;
                    Flag3 = false;
                }

            }
        }

        #endregion


        private ICommand sendBondIsRemindCommand;
        /// <summary>
        /// 加关注
        /// </summary>
        public ICommand SendBondIsRemindCommand
        {
            get
            {
                // Each command is created on first access and then cached in its backing field.
                return sendBondIsRemindCommand ?? (sendBondIsRemindCommand =
                    new RelayCommand<BondNewIssue>(OnSendBondIsRemindAction));
            }
        }

        private ICommand bondtypechangecommond;
        /// <summary>
        /// 债券类型改变时
        /// </summary>
        public ICommand BondTypeChangeCommand
        {
            get
            {
                return bondtypechangecommond ?? (bondtypechangecommond =
                    new RelayCommand(OnBondTypeChangeAction));
            }
        }

        private ICommand setDateRangeCommand;
        /// <summary>
        /// 快速设置日期范围
        /// </summary>
        public ICommand SetDateRangeCommand
        {
            get
            {
                return setDateRangeCommand ?? (setDateRangeCommand =
                    new RelayCommand<string>(OnSetDateRangeAction));
            }
        }

        private ICommand tomorrowCommand;
        /// <summary>
        /// 设置明天
        /// </summary>
        public ICommand TomorrowCommand
        {
            get
            {
                return tomorrowCommand ?? (tomorrowCommand =
                    new RelayCommand(OnTomorrowAction));
            }
        }

        private ICommand resetCommand;
        /// <summary>
        /// 重置按钮
        /// </summary>
        public ICommand ResetCommand
        {
            get
            {
                return resetCommand ?? (resetCommand =
                    new RelayCommand(OnResetAction));
            }
        }

        private ICommand firstBidCommand;
        /// <summary>
        /// 一级交易命令
        /// </summary>
        public ICommand FirstBidCommand
        {
            get
            {
                return firstBidCommand ?? (firstBidCommand =
                    new RelayCommand(OnFirstBidAction));
            }
        }

        private ICommand secondBidCommand;
        /// <summary>
        /// 二级交易命令
        /// </summary>
        public ICommand SecondBidCommand
        {
            get
            {
                return secondBidCommand ?? (secondBidCommand =
                    new RelayCommand(OnSecondBidAction));
            }
        }

        private ICommand firstHalfCommand;
        /// <summary>
        /// 中标和半标询价
        /// </summary>
        public ICommand FirstHalfCommand
        {
            get
            {
                return firstHalfCommand ?? (firstHalfCommand =
                    new RelayCommand(OnFirstHalfAction));
            }
        }

        private ICommand searchCommand;
        /// <summary>
        /// 搜索
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return searchCommand ?? (searchCommand =
                    new RelayCommand(OnSearchAction));
            }
        }

        private ICommand selectedBondCommand;
        /// <summary>
        /// 点击列表中的项
        /// </summary>
        public ICommand SelectedBondCommand
        {
            get
            {
                return selectedBondCommand ?? (selectedBondCommand =
                    new RelayCommand<BondNewIssue>(OnSelectedBondAction));
            }
        }

        private ICommand recommendCommand;
        /// <summary>
        /// check改变时处理
        /// </summary>
        public ICommand RecommendCommand
        {
            get
            {
                return recommendCommand ?? (recommendCommand =
                    new RelayCommand(OnRecommendAction));
            }
        }

        private ICommand issecondIssueCommand;
        /// <summary>
        /// 是否二次发行
        /// </summary>
        public ICommand IssecondIssueCommand
        {
            get
            {
                return issecondIssueCommand ?? (issecondIssueCommand =
                    new RelayCommand(OnIssecondIssueAction));
            }
        }

        private readonly IBondIssueBllService bondIssueBllService;
        /// <summary>
        /// 构造方法
        /// </summary>
        public BondIssueViewModel()
        {
            bondIssueBllService = new BondIssueBllService();
        }

        /// <summary>
        /// View Loaded加载数据
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            InitInfo();
            Refresh();
        }
        /// <summary>
        /// 初始化基本数据
        /// </summary>
        private void InitInfo()
        {
            BondTpCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Bond_TpCd));
            MktCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.Mkt_Cd));
            IssuInstNmList = new ObservableCollection<IssueIns>(BondParam.Instance.GetAllIssueIns());
        }
        /// <summary>
        /// 发行提醒
        /// </summary>
        /// <param name="bondNewIssue"></param>
        private void OnSendBondIsRemindAction(BondNewIssue bondNewIssue)
        {
            // Flips the follow state. The current FcsInd is read from the displayed entry with the
            // same IssueCode; "0" sends "1" and any other value sends "0".
            string ind = NewIssueDataSource.FirstOrDefault(a => a.IssueCode == bondNewIssue.IssueCode).FcsInd.Equals("0") ? "1" : "0";
            try
            {
                // Only a true result reloads the list so the new FcsInd shows. A false result
                // leaves the view unchanged.
                if (bondIssueBllService.SendRmindme(bondNewIssue.IssueCode, ind))
                {
                    Refresh();
                }
            }
            catch (Exception e)
            {
                // The error text depends on ind: "0" means the call was cancelling a follow,
                // otherwise it was adding one.
                ExManager.ProcessException(e, ind.Equals("0") ? "取消关注失败" : "添加关注失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 债券类型改变，发行人改变
        /// </summary>
        private void OnBondTypeChangeAction()
        {
            // Narrows the issuer list to the chosen bond types by passing their ParVal codes. With
            // nothing chosen it passes null instead of an empty list.
            if (SelectedBondTps.Count > 0)
            {
                List<string> bondtppcdlist = new List<string>();
                foreach (var item in SelectedBondTps)
                {
                    // Each selected item is cast with as, so anything that is not a Param becomes
                    // null here.
                    Param p = item as Param;
                    bondtppcdlist.Add(p.ParVal);
                }
                IssuInstNmList = new ObservableCollection<IssueIns>(BondParam.Instance.GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(bondtppcdlist));
            }
            else
            {
                IssuInstNmList = new ObservableCollection<IssueIns>(BondParam.Instance.GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(null));
            }
        }
        /// <summary>
        /// 快速设置日期
        /// </summary>
        /// <param name="dates">传进来的数据</param>
        private void OnSetDateRangeAction(string dates)
        {
            int iDates = 0;
            // A value that is not a number is ignored, and the dates stay as they are.
            if (int.TryParse(dates, out iDates))
            {
                // "0" means today only, so start and end are both today.
                if (iDates == 0)
                {
                    InputIssueStartDate = DateTime.Today;
                    InputIssueEndDate = DateTime.Today.AddDays(iDates);
                    return;
                }
                // Any other count n sets the range from tomorrow to today plus n. For example, "7"
                // gives tomorrow through seven days from today.
                InputIssueStartDate = DateTime.Today.AddDays(1);
                InputIssueEndDate = DateTime.Today.AddDays(iDates);
            }
        }
        /// <summary>
        /// 设置明天
        /// </summary>
        private void OnTomorrowAction()
        {
            InputIssueStartDate = DateTime.Today.AddDays(1);
            InputIssueEndDate = DateTime.Today.AddDays(1);
        }
        /// <summary>
        /// 点击重置按钮时处理
        /// </summary>
        private void OnResetAction()
        {
            // These are the same defaults as the field initializers.
            InputIssueStartDate = DateTime.Today;
            InputIssueEndDate = DateTime.Today.AddDays(2);
            InputIssueYearSt = string.Empty;
            InputIssueYearEd = string.Empty;
            SelectedBondTps?.Clear();
            // The issuer list is restored to all issuers because a bond type choice may have
            // narrowed it.
            IssuInstNmList = new ObservableCollection<IssueIns>(BondParam.Instance.GetAllIssueIns());
            SelectedIssuInstNms?.Clear();
            SelectedBidPlace?.Clear();
            IssecondIssue = false;
            IsRecommend = false;
            // A new search control instance clears any bond code the user typed.
            SearchControlDataSource = new BondCodeSearchControlViewModel();
        }
        /// <summary>
        ///  一级分销
        /// </summary>
        private void OnFirstBidAction()
        {
            // Runs only when a row is chosen and its IssueCode is not the empty string.
            if (SelectedNewIssue != null && SelectedNewIssue.IssueCode != string.Empty)
            {
                FirstTenderWindow window = new FirstTenderWindow();

                // Opens a non-modal first-tender window for the chosen issue code, with From.Bond
                // as its origin and the two middle arguments null.
                FirstTenderViewModel viewModel = new FirstTenderViewModel(SelectedNewIssue.IssueCode, null, null, From.Bond);

                window.DataContext = viewModel;
                window.Show();
            }
        }
        /// <summary>
        /// 二级交易
        /// </summary>
        private void OnSecondBidAction()
        {
            SecondTenderWindow secondTenderWindow = new SecondTenderWindow();

            // Opens a non-modal second-tender window for the chosen issue code in the same way as
            // OnFirstBidAction.
            SecondTenderViewModel viewModel = new SecondTenderViewModel(SelectedNewIssue.IssueCode, null, null, From.Bond);

            secondTenderWindow.DataContext = viewModel;
            secondTenderWindow.Show();
        }
        /// <summary>
        /// 中标和半标询价
        /// </summary>
        private void OnFirstHalfAction()
        {
            if (SelectedNewIssue != null && !string.IsNullOrEmpty(SelectedNewIssue.IssueCode))
            {
                string issueCd = SelectedNewIssue.IssueCode;
                // Five-element array holding the bond code, short name and full name, with the
                // last two slots null.
                string[] bondInfo = new string[] { SelectedNewIssue.BondCode, SelectedNewIssue.BondShortName, SelectedNewIssue.BondName, null, null };
                OneHalfPurchaseWindow purchaseWindow = new OneHalfPurchaseWindow();
                OneHalfPurchaseViewModel viewModel = new OneHalfPurchaseViewModel(issueCd, bondInfo, false);
                purchaseWindow.DataContext = viewModel;
                purchaseWindow.Show();
            }
        }
        /// <summary>
        /// 选择列表中的项处理
        /// </summary>
        /// <param name="newIssue"></param>
        private void OnSelectedBondAction(BondNewIssue newIssue)
        {
            // Opens the issue detail window modally. ShowDialog blocks until the user closes it.
            if (newIssue != null)
            {
                string issueCode = newIssue.IssueCode;
                string bondCode = newIssue.BondCode;
                BondIssueDetailWindow window = new BondIssueDetailWindow();
                // Passes the same two indicators that set Flag1 and Flag2, turned into booleans in
                // the same way.
                BondIssueDetailViewModel viewmodel = new BondIssueDetailViewModel(issueCode, bondCode)
                {
                    Issu = newIssue.IssuCanBidStInd == "1",
                    Adlfid = newIssue.AdlFldCanBidStInd == "1"
                };
                window.DataContext = viewmodel;
                window.ShowDialog();
            }
        }
        /// <summary>
        /// 处理check事件
        /// </summary>
        private void OnRecommendAction()
        {
            // Filters again only when a page is loaded. If nothing is loaded, the check box takes
            // effect at the next Refresh, which ends by calling FilterNewIssueData.
            if (listData != null && listData.Count > 0)
            {
                FilterNewIssueData();
            }
        }
        /// <summary>
        /// 是否二次发行
        /// </summary>
        private void OnIssecondIssueAction()
        {
            // Same reasoning as OnRecommendAction: the second-issue check box only filters the
            // rows already in listData.
            if (listData != null && listData.Count > 0)
            {
                FilterNewIssueData();
            }
        }
        /// <summary>
        /// 分页命令执行
        /// </summary>
        /// <param name="currentPage"></param>
        protected override void OnCurrentPageAction(int currentPage)
        {
            // The currentPage argument is not read. Refresh passes the inherited CurrentPageSize
            // to the service as the page argument.
            Refresh();
        }
        /// <summary>
        /// 搜索按钮
        /// </summary>
        private void OnSearchAction()
        {
            // CurrentPageSize is the page argument passed to the service along with perPageSize,
            // so setting it to 1 makes a new search start from the first page.
            CurrentPageSize = 1;
            Refresh();
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        private void Refresh()
        {
            // If validation fails, nothing is cleared and no query is sent.
            if (Validate(SearchRule))
            {
                IsNodata = false;
                // Both lists and the selection are reset at once on the UI thread, so old rows and
                // flags vanish before the background query returns.
                listData.Clear();
                NewIssueDataSource.Clear();
                // The blank BondNewIssue goes through the non-null branch of the setter, so the
                // flags take whatever indicator values a new BondNewIssue has.
                SelectedNewIssue = new BondNewIssue();
                // The request is built here on the UI thread, so the background task reads no
                // bound properties.
                RequestA0541H001 request = CreateRequest();
                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
               {
                   try
                   {
                       ResponseMsgBodyComb pageParam = null;
                       // pageParam is filled through ref with the paging information that
                       // SetPageInfo later applies.
                       List<ZbGrp> responses = bondIssueBllService.SeachBondNewIssue(request, CurrentPageSize, perPageSize, ref pageParam);
                       // A new list is built instead of clearing the shared one, and only this
                       // task fills it.
                       listData = new List<BondNewIssue>();
                       if (responses != null && responses.Count > 0)
                       {
                           foreach (var item in responses)
                           {
                               DateTime? IssuStDd = null;
                               DateTime? IssuEdTm = null;
                               // BidInvDt is parsed as yyyyMMdd. Start and end times are built
                               // only when that parse succeeds, by joining the date with BidStTm
                               // or BidEdTm into a 14-digit yyyyMMddHHmmss string. An eight-digit
                               // date plus a six-digit time gives that string.
                               DateTime? IssuDt = item.BidInvDt.ParseDateNullValue("yyyyMMdd");
                               if (IssuDt != null)
                               {
                                   IssuStDd = (item.BidInvDt + item.BidStTm).ParseDateNullValue("yyyyMMddHHmmss");
                                   IssuEdTm = (item.BidInvDt + item.BidEdTm).ParseDateNullValue("yyyyMMddHHmmss");
                               }
                               // The term in years comes from TrmYr as a double and is passed as
                               // the row's term value.
                               double limitDt = item.TrmYr.ToDouble();
                               BondNewIssue newIssue = new BondNewIssue(item.BondBidInvIssuInfID,
                                   item.BondCd, item.FcsInd, item.BondFullNm, item.BondShrtNm, IssuStDd, IssuEdTm, (Convert.ToDouble(item.IssuNum)) / 10000, IssuDt, item.MktCd,
                                   item.BondTpCd, limitDt, item.IssuCanBidStInd, item.AdlFldCanBidStInd,item.RcmmInd, item.Lvl1HlfUwrtCanTxnInd);
                               listData.Add(newIssue);
                           }
                           // SetPageInfo and FilterNewIssueData run on the UI thread because they
                           // change paging state and replace the bound collection.
                           DispatcherHelper.CheckBeginInvokeOnUI(() =>
                           {
                               SetPageInfo(pageParam);
                               FilterNewIssueData();
                           });  
                       }
                       else//搜索结果为空
                       {
                           // Empty result: the lists were already cleared before the task, so only
                           // the paging info and the no-data marker are set.
                           DispatcherHelper.CheckBeginInvokeOnUI(() =>
                           {
                               SetPageInfo(pageParam);
                               IsNodata = true;
                           });
                       }
                   }
                   catch (Exception e)
                   {
                       // Any failure inside the task, including parse or conversion errors, is
                       // reported on the UI thread.
                       DispatcherHelper.CheckBeginInvokeOnUI(() =>
                       {
                           ExManager.ProcessException(e, "查询新发债券失败", new ExceptonMessageWindow());
                       });
                   }
               });
            }
        }
        /// <summary>
        /// 过滤新发债券数据
        /// </summary>
        private void FilterNewIssueData()
        {
            // The four check-box combinations each build a new collection from listData. With both
            // boxes on, a row must pass both tests.
            if (IssecondIssue && IsRecommend)
            {
                NewIssueDataSource =
                    new ObservableCollection<BondNewIssue>(listData.Where(a => a.AdlFldCanBidStInd == "1" && a.RcmmInd == "1").ToList());
            }
            else if (IssecondIssue && !IsRecommend)
            {
                NewIssueDataSource =
                    new ObservableCollection<BondNewIssue>(listData.Where(a => a.AdlFldCanBidStInd == "1").ToList());
            }
            else if (!IssecondIssue && IsRecommend)
            {
                NewIssueDataSource =
                    new ObservableCollection<BondNewIssue>(listData.Where(a =>  a.RcmmInd == "1").ToList());
            }
            else
            {
                // With neither box on, every row of the page is shown.
                NewIssueDataSource =
                    new ObservableCollection<BondNewIssue>(listData);
            }
        }
        /// <summary>
        /// 创建查询请求
        /// </summary>
        /// <returns></returns>
        private RequestA0541H001 CreateRequest()
        {
            RequestA0541H001 request = new RequestA0541H001();
            // The dates are sent as yyyyMMdd. BondCd is first set to empty and then overwritten
            // below with the search box's display value.
            request.IssuStDt = InputIssueStartDate.ToString("yyyyMMdd");
            request.IssuEdDt = InputIssueEndDate.ToString("yyyyMMdd");
            request.BondCd = string.Empty;
            request.BondShrtNm = string.Empty;
            request.CycStDt = InputIssueYearSt;
            request.CycTmDt = InputIssueYearEd;
            // The customer and user fields come from the current environment, not from the panel.
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
            request.FnMkImtECD = SearchControlDataSource?.ID;
            request.BondCd = SearchControlDataSource?.DisplayValue;
            List<BodyMktCd> bodymktcd = new List<BodyMktCd>();
            // Each group is set only when something is chosen. Otherwise the request keeps its
            // default value for that group.
            if (SelectedBidPlace.Count > 0)
            {
                foreach (var item in SelectedBidPlace)
                {
                    Param p = item as Param;
                    bodymktcd.Add(new BodyMktCd(p.ParVal == null ? null : p.ParVal));
                }
                request.MktCdGrp = bodymktcd;
            }
            List<BodyBondTypeCd> bondtechlogygrp = new List<BodyBondTypeCd>();
            if (SelectedBondTps.Count > 0)
            {
                foreach (var item in SelectedBondTps)
                {
                    Param p = item as Param;
                    bondtechlogygrp.Add(new BodyBondTypeCd(p.ParVal == null ? null : p.ParVal));
                }
                request.BondTpCdGrp = bondtechlogygrp;
            }
            // Issuer choices are cast to IssueIns, and only their IssuInsId is sent.
            if (SelectedIssuInstNms?.Count > 0)
            {
                List<IssuInstVO> issuinstvos = new List<IssuInstVO>();
                foreach (var item in SelectedIssuInstNms)
                {
                    IssueIns iss = item as IssueIns;
                    issuinstvos.Add(new IssuInstVO { IssuInsID = iss.IssuInsId });
                }
                request.IssuInstGrp = issuinstvos;
            }
            // These are fixed values: an empty code and an empty trader group.
            request.BidInvAncStCd = string.Empty;
            request.BondTrdrGrp = new List<MainRsplTrdr>();
            return request;
        }
        /// <summary>
        /// 验证规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Both rules belong to InputIssueYearEd, and each shows its message when its When
            // condition returns true. CheckRange2 covers bad ranges and CheckRange3 covers
            // half-filled ranges.
            RuleSet(SearchRule, () =>
            {
                RuleFor(() => InputIssueYearEd).When(() => CheckRange2()).WithMessge("请正确输入期限范围");
                RuleFor(() => InputIssueYearEd).When(() => CheckRange3()).WithMessge("请输入完整期限范围");
            });
        }
        /// <summary>
        /// 年限范围检查
        /// </summary>
        /// <returns></returns>
        private bool CheckRange2()
        {
            // Returns true, meaning an error, only when both fields are filled and either one is
            // not a number or the end is not greater than the start. For example, "3" and "5"
            // pass, while "5" and "3", "3" and "3", or "a" and "5" fail. If either field is empty,
            // the result is false and CheckRange3 handles it.
            if (!string.IsNullOrEmpty(InputIssueYearSt) && !string.IsNullOrEmpty(InputIssueYearEd))
            {
                decimal i = 0;
                decimal ii = 0;
                if (Decimal.TryParse(InputIssueYearSt, out i) && Decimal.TryParse(InputIssueYearEd, out ii))
                {
                    if (ii <= i)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 年限范围检查
        /// </summary>
        /// <returns></returns>
        private bool CheckRange3()
        {
            // Returns true, meaning an error, only when exactly one of the two term fields is
            // filled. Both empty means no term filter, and both filled is left to CheckRange2.
            if (!string.IsNullOrEmpty(InputIssueYearSt) && !string.IsNullOrEmpty(InputIssueYearEd))
            {
                return false;
            }
            if (string.IsNullOrEmpty(InputIssueYearSt) && string.IsNullOrEmpty(InputIssueYearEd))
            {
                return false;
            }
            return true;
        }
    }
}
