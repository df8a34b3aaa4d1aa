/*
 * Backs a quick price-lock screen that pairs a paged query grid with a row of up to ten real-time
 * quotation blocks. On load it fills the filter lists and the business date, builds the quotation
 * blocks, and runs the first grid query. Both queries run on background tasks from
 * TaskQueryFactory, and their results are applied to bound properties through DispatcherHelper on
 * the UI thread. Each block's view model reports back through QuickContainerEventTranfer, which
 * reveals the next block, deletes a block and closes the gap, or opens the input dialog. The
 * selected grid row drives the detail dialog and the maker button, which sends a panel message
 * naming a spot or forward trading flow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E496;
using Allemex.Communication.VO.P8.A0551EA19;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Threading.Tasks;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 快捷锁价双实时报价业务
    /// </summary>
    public class QuickLockPriceQueryViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 参数简码公共类
        /// </summary>
        private ParamHandler paramhandler = ParamHandler.Instance;

        /// <summary>
        /// 快捷下单service接口
        /// </summary>
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();



        /// <summary>
        /// Rows per page for both service queries; CurrentPageSize from the base class is passed
        /// alongside it as the page number.
        /// </summary>
        private readonly int perPageSize = 25;

        /// <summary>
        /// 当前用户信息
        /// </summary>
        private UserInfo curUser = Environments.Instance.CurUser;

        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID
        {
            // Read from the current company on every access, so each request carries whichever
            // company is current at that moment.
            get
            {
                return Environments.Instance.CurCompany.CompanyId;
            }
        }
        /// <summary>
        /// 快捷锁价列表
        /// </summary>
        private ObservableCollection<QuickLockPriceEntity> quickLockPricelist = new ObservableCollection<QuickLockPriceEntity>();
        public ObservableCollection<QuickLockPriceEntity> QuickLockPricelist
        {
            get
            {
                return quickLockPricelist;
            }
            set
            {
                // MVVM Light's Set raises PropertyChanged only when the new reference differs, so
                // replacing the collection rebinds the grid.
                Set<ObservableCollection<QuickLockPriceEntity>>(() => QuickLockPricelist, ref quickLockPricelist, value);
            }
        }

        /// <summary>
        /// 选中的数据行
        /// </summary>
        private LargeQuotaEntity selectedQuickLockPrice;
        /// <summary>
        /// The getter never returns null: it creates an empty entity on first read. The setter
        /// stores a value only once the backing field is non-null, so an assignment made before any
        /// read or earlier set is ignored.
        /// </summary>
        public LargeQuotaEntity SelectedQuickLockPrice
        {
            get
            {
                if (selectedQuickLockPrice == null)
                {
                    selectedQuickLockPrice = new LargeQuotaEntity();
                    return selectedQuickLockPrice;
                }
                return selectedQuickLockPrice;

            }
            set
            {
                if (selectedQuickLockPrice != null)
                {
                    Set<LargeQuotaEntity>(() => SelectedQuickLockPrice, ref selectedQuickLockPrice, value);
                }
            }

        }
        /// <summary>
        /// 起始发行日期
        /// </summary>
        private DateTime issuestartdate = DateTime.Today.AddYears(-1);
        /// <summary>
        /// Defaults to one year before today; CreateSearchRequest sends it as the lower bound of
        /// the trade-date filter.
        /// </summary>
        public DateTime IssuSartDateTime
        {
            get
            {
                return issuestartdate;
            }
            set
            {
                Set<DateTime>(() => IssuSartDateTime, ref issuestartdate, value);
            }
        }
        /// <summary>
        /// 结束发行日期
        /// </summary>
        private DateTime issueenddatetime = DateTime.Today;
        /// <summary>
        /// Defaults to today and is sent as the upper bound of the trade-date filter.
        /// </summary>
        public DateTime IssuEndDateTime
        {
            get
            {
                return issueenddatetime;
            }
            set
            {
                Set<DateTime>(() => IssuEndDateTime, ref issueenddatetime, value);
            }
        }


        /// <summary>
        /// 货币对集合
        /// </summary>
        private ObservableCollection<CCYPAIRVo> currencypairlist = new ObservableCollection<CCYPAIRVo>();
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get
            {
                return currencypairlist;
            }
            set
            {
                Set<ObservableCollection<CCYPAIRVo>>(() => CurrencyPairList, ref currencypairlist, value);
            }
        }

        /// <summary>
        /// 货币对
        /// </summary>
        private string currencypair;
        /// <summary>
        /// Bound to the currency pair filter; CreateSearchRequest reads the backing field and sends
        /// it as CcyPairEngShtNm.
        /// </summary>
        public string CurrencyPair
        {
            get
            {
                return currencypair;
            }
            set
            {
                Set<string>(() => CurrencyPair, ref currencypair, value);
            }
        }

        /// <summary>
        /// 状态集合
        /// </summary>
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> statuslist = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> StatusList
        {
            get
            {
                return statuslist;
            }
            set
            {
                Set<ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>>(() => StatusList, ref statuslist, value);
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private string statusCd = string.Empty;
        /// <summary>
        /// Starts as an empty string, not null, and is sent unchanged as the status filter.
        /// </summary>
        public string StatusCd
        {
            get
            {
                return statusCd;
            }
            set
            {
                Set<string>(() => StatusCd, ref statusCd, value);
            }
        }

        /// <summary>
        /// 买卖方向集合
        /// </summary>
        List<Allemex.Communication.VO.P1.P1030C005.Param> AllTradingDirectionlist = new List<Allemex.Communication.VO.P1.P1030C005.Param>();
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> tradingDirectionlist = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        /// <summary>
        /// Filled in ViewLoaded with only the first two entries of the direction parameter list.
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> TradingDirectionList
        {
            get
            {
                return tradingDirectionlist;
            }
            set
            {
                Set<ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>>(() => TradingDirectionList, ref tradingDirectionlist, value);
            }
        }

        /// <summary>
        /// 买卖方向
        /// </summary>
        private string tradingDirectionCd;
        public string TradingDirectionCd
        {
            get
            {
                return tradingDirectionCd;
            }
            set
            {
                Set<string>(() => TradingDirectionCd, ref tradingDirectionCd, value);
            }
        }

        /// <summary>
        /// 交易编码
        /// </summary>
        private string quickTradingNo;
        public string QuickTradingNo
        {
            get
            {
                return quickTradingNo;
            }
            set
            {
                Set<string>(() => QuickTradingNo, ref quickTradingNo, value);
            }
        }

        /// <summary>
        /// 表格选中行
        /// </summary>
        private QuickLockPriceEntity selectedQickPrice;
        /// <summary>
        /// The getter lazily creates an empty entity, so callers such as OnDetailAction always get
        /// an object; its QuickTradingNo may still be null.
        /// </summary>
        public QuickLockPriceEntity SelectedQickPrice
        {
            get
            {
                if (selectedQickPrice == null)
                {
                    selectedQickPrice = new QuickLockPriceEntity();
                    return selectedQickPrice;
                }
                return selectedQickPrice;

            }
            set
            {
                // The stored value is assigned first so the checks below test the new row;
                // assigning null leaves MakerBtnEnabled at its previous value.
                Set<QuickLockPriceEntity>(() => SelectedQickPrice, ref selectedQickPrice, value);

                if (selectedQickPrice != null)
                {
                    // Both strings are in yyyy/MM/dd form: FnMkTnDt is converted in ViewLoaded and
                    // TradingDate in Conveter2QuickLockPriceEntity, so a plain string comparison
                    // works. If either is null or empty, the row counts as not from the business
                    // date.
                    bool isDate = !string.IsNullOrEmpty(FnMkTnDt) && !string.IsNullOrEmpty(selectedQickPrice.TradingDate) && FnMkTnDt == selectedQickPrice.TradingDate;

                    // The maker button is enabled only for a row with status 091032 traded on the
                    // current business date. A 091032 row from an earlier day, or a same-day row
                    // with another status, disables it.
                    if (selectedQickPrice.Status == "091032" && isDate)
                    {
                        MakerBtnEnabled = true;
                    }
                    else
                    {
                        MakerBtnEnabled = false;
                    }

                }
            }

        }
        /// <summary>
        /// Current business date as yyyy/MM/dd, set in ViewLoaded; until then it is null and no row
        /// can enable the maker button.
        /// </summary>
        private string FnMkTnDt;
        /// <summary>
        /// 第三层点击更新操作后是否启用快捷按钮
        /// </summary>
        private bool makerBtnEnabled;
        /// <summary>
        /// Bound to the maker button; only the SelectedQickPrice setter changes it.
        /// </summary>
        public bool MakerBtnEnabled
        {
            get
            {
                return makerBtnEnabled;
            }
            set
            {
                Set<bool>(() => MakerBtnEnabled, ref makerBtnEnabled, value);
            }
        }

        /// <summary>
        /// 实时报价集合
        /// </summary>
        private ObservableCollection<QuotationBlockContainer> quickLockPriceContainerList = new ObservableCollection<QuotationBlockContainer>();
        /// <summary>
        /// Holds the quotation block controls in display order; a block's position in this list is
        /// meant to match its view model's index, which DeleteControl keeps in step.
        /// </summary>
        public ObservableCollection<QuotationBlockContainer> QuickLockPriceContainerList
        {
            get
            {
                return quickLockPriceContainerList;
            }
            set
            {
                Set<ObservableCollection<QuotationBlockContainer>>(() => QuickLockPriceContainerList, ref quickLockPriceContainerList, value);
            }
        }

        /// <summary>
        /// 可容纳的最大实时报价数
        /// </summary>
        public readonly int MaxControlNum = 10;

        /// <summary>
        /// 第一个控件的Index
        /// </summary>
        private int firstControlIndex;
        /// <summary>
        /// Bindable first-control index, raised through Set like the other properties.
        /// </summary>
        public int FirstControlIndex
        {
            get
            {
                return firstControlIndex;
            }
            set
            {
                Set<int>(() => FirstControlIndex, ref firstControlIndex, value);
            }
        }
        /// <summary>
        /// 查询按钮命令
        /// </summary>
        private ICommand selectCommand;
        public ICommand SelectCommand
        {
            get
            {
                // Each command is created on first access and then reused, so bindings always see
                // the same instance.
                return selectCommand ?? (selectCommand = new RelayCommand(OnSelectAction));
            }
        }

        /// <summary>
        /// 录入按钮命令
        /// </summary>
        private ICommand inputCommand;
        public ICommand InputCommand
        {
            get
            {
                return inputCommand ?? (inputCommand = new RelayCommand(OnInputAction));
            }
        }

        /// <summary>
        /// 详细信息按钮命令
        /// </summary>
        private ICommand detailCommand;
        public ICommand DetailCommand
        {
            get { return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction)); }
        }

        /// <summary>
        /// 快捷更新按钮命令
        /// </summary>
        private ICommand makerCommand;
        public ICommand MakerCommand
        {
            get { return makerCommand ?? (makerCommand = new RelayCommand(OnMakerAction)); }
        }


        /// <summary>
        /// 获取查询列表
        /// </summary>
        private void GetCurrencyPairList()
        {
            // Takes pairs from the shared pair cache with the arguments shown, and drops
            // duplicates that share an English pair name, keeping the first of each.
            IEnumerable<Allemex.Communication.VO.P8.A0551EA21.CCYPAIRVo> CurCurrencyPairList = (Allemex.Common.Cache.PairCache.Instance.GetListCCYPAIR("", "11", "")).Distinct(new Allemex.Common.Cache.CCYPAIRVoCompareByCcyPairEngNm());
            CurrencyPairList = new ObservableCollection<Allemex.Communication.VO.P8.A0551EA21.CCYPAIRVo>(CurCurrencyPairList);
        }

        /// <summary>
        /// Runs the base load, then, under SafeLoadOperation, fills the business date, the filter
        /// lists, the quotation blocks and the first grid query, in that order.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            this.SafeLoadOperation(() =>
            {
                // Business date arrives as yyyyMMdd and is reformatted to yyyy/MM/dd to match the
                // grid rows' TradingDate.
                FnMkTnDt = DateTimeExtension.ParseExactValueToStr(BusinessDateCache.Instance.GetBusnDate(), "yyyyMMdd", "yyyy/MM/dd");
                GetCurrencyPairList();
                var list = paramhandler.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd);
                // Requires the direction parameter list to hold at least two entries, or indexing
                // throws.
                for (int i = 0; i < 2; i++)
                {
                    TradingDirectionList.Add(list[i]);
                }

                var list2 = paramhandler.GetParamBySrcEntId(ParamKeys.KeyFrCltFxTnPcsgStCd);
                StatusList = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
                // Keeps only the entries at positions 5, 6 and 7 of the status parameter list, so
                // that list must hold at least eight entries.
                for (int i = 5; i < 8; i++)
                {
                    StatusList.Add(list2[i]);
                }
                // Both calls queue background tasks and return at once, so the blocks and the grid
                // fill independently.
                AddContainer2View();
                Select();
            });
        }

        /// <summary>
        /// Queries real-time quotation groups off the UI thread, then on the UI thread appends one
        /// block per group, up to MaxControlNum, and pads with empty blocks so the list always ends
        /// up with MaxControlNum entries.
        /// </summary>
        private void AddContainer2View()
        {
            ITaskQuery task = TaskQueryFactory.Instance.CreateTask();
            // Set before the task starts and cleared on the UI thread, either after the blocks are
            // added or in the catch block.
            IsBusy = true;
            task.QueryAction(() =>
            {
                try
                {
                    // ReadRealTimeQuotation returns an empty list instead of null, even when the
                    // query fails.
                    List<RlTmOfrGroup> rlTmOfrGroupList = ReadRealTimeQuotation();
                    var currentCount = 0;
                    if (rlTmOfrGroupList.Count > MaxControlNum)
                    {
                        currentCount = MaxControlNum;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (rlTmOfrGroupList != null && rlTmOfrGroupList.Count > 0)
                        {
                            // Recomputed here so the count is right for any list size. With 3
                            // groups, blocks 0–2 hold data and 3–9 are empty. With 12 groups, only
                            // the first 10 are shown and no empty blocks are added.
                            currentCount = Math.Min(rlTmOfrGroupList.Count, MaxControlNum);
                            for (int i = 0; i < currentCount; i++)
                            {
                                var quotationData = new QuotationBlockEntity();
                                quotationData.BranchName = rlTmOfrGroupList[i].OrgInstRgonCd;
                                quotationData.DstlTxnDdlnCd = rlTmOfrGroupList[i].DstlTxnDdlnCd;
                                quotationData.CurrencyPair = rlTmOfrGroupList[i].CcyPairEngShtNm;
                                // PgFcMdlSN is carried as the block's UniqueId, and Index records
                                // its slot in the list.
                                quotationData.UniqueId = rlTmOfrGroupList[i].PgFcMdlSN;
                                quotationData.Index = i;
                                QuotationBlockContainer rlTmFcBlock = new QuotationBlockContainer();
                                var vm = new QuotationBlockContainerViewModel(quotationData, "0");
                                // Every block, filled or empty, reports back through
                                // QuickContainerEventTranfer; DeleteControl and ViewUnLoaded
                                // detach this handler again.
                                vm.QuickContainerEventTranfer += new QuotationBlockContainerViewModel.QuickContainerEvent(QuickContainerEventTranfer);
                                vm.LocationIndex = i;
                                rlTmFcBlock.DataContext = vm;
                             
                                QuickLockPriceContainerList.Add(rlTmFcBlock);
                            }
                        }
                        // Fills the remaining slots up to MaxControlNum with blocks built from the
                        // slot index alone.
                        for (int i = currentCount; i < MaxControlNum; i++)
                        {
                            var quotationData = new QuotationBlockEntity();
                            var operate = "0";
                            // Only the first empty slot gets operate "1"; every later empty slot
                            // gets "0". With 3 groups, slot 3 gets "1" and slots 4–9 get "0".
                            if (i == currentCount)
                            {
                                operate = "1";
                            }
                            QuotationBlockContainer rlTmFcBlock = new QuotationBlockContainer();
                            var vm = new QuotationBlockContainerViewModel(operate, i, "0", "0");
                            if (vm != null)
                            {
                                vm.QuickContainerEventTranfer += new QuotationBlockContainerViewModel.QuickContainerEvent(QuickContainerEventTranfer);
                                rlTmFcBlock.DataContext = vm;
                           
                                QuickLockPriceContainerList.Add(rlTmFcBlock);
                            }

                        }
                        this.IsBusy = false;
                    });
                }
                catch (Exception e)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.IsBusy = false;
                        ExManager.ProcessException(e, "加载实时报价块失败!", new ExceptonMessageWindow());
                    });
                }
            });

        }

        /// <summary>
        /// 实时报价块查询事件
        /// </summary>
        /// <param name="realTimeEntity"></param>
        /// <param name="operate"></param>
        private void QuickContainerEventTranfer(QuotationBlockEntity realTimeEntity, string operate)
        {
            // Dispatches on the operate code a block sends: "0" reveals the next block, "2"
            // deletes this block, "3" opens the input dialog for it. A null, empty or other code
            // does nothing.
            if (string.IsNullOrEmpty(operate))
            {
                return;
            }

            if (operate == "0")
            {
                // The bound is MaxControlNum - 2, so only indexes 0–7 reveal a neighbour. Index 7
                // sets block 8's ListBVisibility to "1"; a block at index 8 or 9 changes nothing.
                if (realTimeEntity.Index < MaxControlNum - 2)
                {
                    var vm = QuickLockPriceContainerList[realTimeEntity.Index + 1].DataContext as QuotationBlockContainerViewModel;
                    if (vm != null)
                    {
                        vm.ListBVisibility = "1";
                    }
                }
            }
            else if (operate == "2")
            {
                this.DeleteControl(realTimeEntity.Index);
            }
            else if (operate == "3")
            {
                // Opens a modal input dialog built from the block's entity; the grid is queried
                // again only if the dialog reports success through InputDialogResult.
                var realTimeInputWindow = new QuickLockPriceInputWindow();
                var realTimeInputVM = new QuickLockPriceInputViewModel(realTimeEntity);
                realTimeInputWindow.DataContext = realTimeInputVM;
                realTimeInputWindow.ShowDialog();

                if (realTimeInputVM.InputDialogResult)
                {
                    Select();
                }
            }
        }

        /// <summary>
        /// 查询实时报价列表
        /// </summary>
        /// <returns></returns>
        private List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup> ReadRealTimeQuotation()
        {
            try
            {
                // Builds the real-time quotation request from the current company and operator;
                // the message ID "11" is fixed.
                var CodePbyRequest = new Allemex.Communication.VO.P8.A0551EA19.RequestA0551EA19();
                CodePbyRequest.CstID = this.CstID;
                CodePbyRequest.IPNm = this.curUser.EntpOprNm;
                CodePbyRequest.TxnTrID = this.curUser.EntpOprId;
                CodePbyRequest.AplyEmpeNm = this.curUser.EntpOprNm;
                CodePbyRequest.RqsMsgIDNo = "11";
                // 报文头分页信息
                ResponseMsgBodyComb pageinfo = null;
                // Uses the same page number and page size as the grid query; the returned page
                // info is not applied here.
                var rlTmOfrGroupInfos = iQuickLockPriceBllService.QueryRealTimeQuotation(CodePbyRequest, this.CurrentPageSize, perPageSize, ref pageinfo);
                if (rlTmOfrGroupInfos == null)
                {
                    rlTmOfrGroupInfos = new List<RlTmOfrGroup>();
                }
                return rlTmOfrGroupInfos;
            }
            catch (Exception e)
            {
                // Shows the error on the UI thread and returns an empty list, so AddContainer2View
                // still builds MaxControlNum empty blocks.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(e, "A0551EA19快捷锁价实时报价模块查询失败", new ExceptonMessageWindow());
                });
                return new List<RlTmOfrGroup>();
            }
        }

        /// <summary>
        /// 重写分页绑定
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // A page change from the pager runs the grid query for the new page.
            if (propertyName == "CurrentPageSize")
                Select();
        }

        private void OnSelectAction()
        {
            this.SafeLoadOperation(() =>
            {
                // Resets to the first page before a new search, so new filters are not applied to
                // a later page.
                if (this.CurrentPageSize != 1)
                    this.CurrentPageSize = 1;
            });
            Select();

        }

        /// <summary>
        /// Clears the current grid synchronously, then queries the service on a background task and
        /// replaces the grid contents on the UI thread.
        /// </summary>
        private void Select()
        {
            // Cleared before the query so the no-data state shows only if this query itself
            // returns nothing.
            this.IsNodata = false;

            if (QuickLockPricelist != null)
            {

                QuickLockPricelist.Clear();
            }
            var task = TaskQueryFactory.Instance.CreateTask();
            task.QueryAction(() =>
            {
                try
                {
                    // The request is built on the background thread, so it reads the filter
                    // properties as they stand when the task runs.
                    var request = CreateSearchRequest();
                    // 报文头分页信息
                    ResponseMsgBodyComb pageinfo = null;
                    ResponseA0551E496 responsegrp = iQuickLockPriceBllService.QuickLockPriceQuery(request, this.CurrentPageSize, perPageSize, ref pageinfo);


                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Applies the paging header from the response before the rows, so the
                        // pager matches the rows shown.
                        SetPageInfo(pageinfo);

                        List<QuickLockPriceEntity> curListPager = new List<QuickLockPriceEntity>();
                        // A null response, a null group list or an empty one all count as no data.
                        if (responsegrp != null && responsegrp.shrctListGroup != null && responsegrp.shrctListGroup.Count > 0)
                        {
                            foreach (var item in responsegrp.shrctListGroup)
                            {
                                QuickLockPriceEntity listPager = Conveter2QuickLockPriceEntity(item);
                                curListPager.Add(listPager);
                            }
                        }
                        else
                        {
                            this.IsNodata = true;
                        }

                        // Replaces the collection with a new one instead of adding to the cleared
                        // one, so the grid gets a single change notification.
                        this.QuickLockPricelist = new ObservableCollection<QuickLockPriceEntity>(curListPager);

                    });

                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // On failure the grid stays cleared and IsNodata stays false; only the
                        // error window is shown.
                        ExManager.ProcessException(ex, "A0551E496快捷锁价列表查询失败", new ExceptonMessageWindow());
                    });

                }
                Task.Delay(300);
            });



        }

        /// <summary>
        /// Maps the filter fields to the grid query request; dates are sent as eight-digit yyyyMMdd
        /// strings, and the message ID "10" is fixed.
        /// </summary>
        private RequestA0551E496 CreateSearchRequest()
        {
            RequestA0551E496 CodePbyRequest = new RequestA0551E496();
           
            // The values are wrapped as nullable but are never null here, so only
            // DateTime.MinValue turns a date into an empty string.
            DateTime? issueStartDate = this.IssuSartDateTime;
            DateTime? issueEndDate = this.IssuEndDateTime;
            CodePbyRequest.RqsMsgIDNo = "10";
            CodePbyRequest.TxnDtStrt = ((issueStartDate.HasValue && issueStartDate.Value != DateTime.MinValue) ? issueStartDate.Value.ToString("yyyyMMdd") : string.Empty);
            CodePbyRequest.TxnDtEnd = ((issueEndDate.HasValue && issueEndDate.Value != DateTime.MinValue) ? issueEndDate.Value.ToString("yyyyMMdd") : string.Empty);
            CodePbyRequest.FrCltFxTnPcsgStCd = this.StatusCd;
            CodePbyRequest.FnMkTnDrcCd = this.TradingDirectionCd;
            // Reads the backing field directly; an unselected pair is sent as null, while the
            // status filter defaults to an empty string.
            CodePbyRequest.CcyPairEngShtNm = this.currencypair;
            // The quick trading number filter is passed through as typed, including null.
            CodePbyRequest.ShrctTnArID =this.QuickTradingNo;
            CodePbyRequest.CstID = this.CstID;
            return CodePbyRequest;
        }

        /// <summary>
        /// Converts one response row to a grid entity; the trade, settlement and near-end delivery
        /// dates are changed from yyyyMMdd to yyyy/MM/dd.
        /// </summary>
        private QuickLockPriceEntity Conveter2QuickLockPriceEntity(ShrctListGroup databaseinfo)
        {
            var uiView = new QuickLockPriceEntity();
            uiView.Status = databaseinfo.FrCltFxTnPcsgStCd;
            uiView.QuickTradingNo = databaseinfo.ShrctTnArID;
            uiView.ProductType = databaseinfo.FnMkTnTpCd;
            uiView.CurrencyPair = databaseinfo.CcyPairEngShtNm;
            uiView.TradingDirection = databaseinfo.FnMkTnDrcCd;
            uiView.DstlTxnDdlnCd = databaseinfo.DstlTxnDdlnCd;
            uiView.TradingDate = DateTimeExtension.ParseExactValueToStr(databaseinfo.TxnDt,"yyyyMMdd","yyyy/MM/dd");
            uiView.SettlementDay =  DateTimeExtension.ParseExactValueToStr(databaseinfo.DstlDlvDt,"yyyyMMdd","yyyy/MM/dd");
            uiView.TradingCurrency = databaseinfo.TnCcyCd;
            // Requires CcyPairEngShtNm to be non-null. The amount comes from currency 1 when
            // TradingCurrencyDes equals the part before the slash, otherwise from currency 2. For
            // example, pair "USD/JPY" with "USD" picks the currency 1 amount, and "JPY" picks the
            // currency 2 amount.
            var currencyPairs = uiView.CurrencyPair.Split('/');
            if (uiView.TradingCurrencyDes.Equals(currencyPairs[0]))
            {
                uiView.TradingBalace = databaseinfo.FrCltFxTnCcy1DstlAmt;
            }
            else
            {
                uiView.TradingBalace = databaseinfo.FrCltFxTnCcy2DstlAmt;
            }
            uiView.Price = databaseinfo.FrCltFxTnCstDstlPrc;
            uiView.BranchName = databaseinfo.OrgInstRgonCd;
            uiView.NrEndTxnDdlnCd = databaseinfo.NrEndTxnDdlnCd;
            uiView.NrEndDlvDt = DateTimeExtension.ParseExactValueToStr(databaseinfo.NrEndDlvDt,"yyyyMMdd","yyyy/MM/dd");
            uiView.TransactionMode = databaseinfo.FxFwdTxnModCd;
            StatusList.Where(n => n.ParVal.Equals(databaseinfo.FrCltFxTnPcsgStCd)).FirstOrDefault();

            return uiView;
        }


        /// <summary>
        /// 快捷锁价录入按钮事件
        /// </summary>
        private void OnInputAction()
        {
            // Opens an empty input dialog; the grid is queried again only if InputDialogResult is
            // true after the dialog closes.
            var quickLockPriceInputWindow = new QuickLockPriceInputWindow();
            var quickLockPriceInputVM = new QuickLockPriceInputViewModel();
            quickLockPriceInputWindow.DataContext = quickLockPriceInputVM;
            quickLockPriceInputWindow.ShowDialog();
            if (quickLockPriceInputVM.InputDialogResult)
            {
                Select();
            }
        }

        /// <summary>
        /// Re-runs the grid query, marshalled onto the UI thread.
        /// </summary>
        private void Application_Closed(object sender, EventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Select();
            });
        }
        /// <summary>
        /// 快捷报价详细信息按钮事件
        /// </summary>
        private void OnDetailAction()
        {
            // Opens the detail dialog only when the selected row has a trading number, which the
            // empty placeholder row from the getter does not.
            if (SelectedQickPrice != null && SelectedQickPrice.QuickTradingNo != null)
            {
                var quickLockPriceDetailWindow = new QuickLockPriceDetailWindow();
                var quickLockPriceDetailVM = new QuickLockPriceDetailViewModel(SelectedQickPrice);
                quickLockPriceDetailWindow.DataContext = quickLockPriceDetailVM;
                quickLockPriceDetailWindow.ShowDialog();
            }
        }
        private void DataToInputWindow(RealTimeQuotationEntity InputData)
        {

        }
        /// <summary>
        /// Applies the same "0" and "2" rules as QuickContainerEventTranfer, but with the bound
        /// MaxControlNum - 1, so index 8 here also reveals block 9.
        /// </summary>
        private void AddDeleteContainerEffect(int index, string operate)
        {

            if (string.IsNullOrEmpty(operate))
            {
                return;
            }

            if (operate == "0")
            {
                if (index < (MaxControlNum - 1))
                {
                    var vm = QuickLockPriceContainerList[index + 1].DataContext as QuotationBlockContainerViewModel;
                    if (vm != null)
                    {
                        vm.ListBVisibility = "1";
                    }
                }
            }
            else if (operate == "2")
            {
                this.DeleteControl(index);
            }
        }

        
        /// <summary>
        /// 删除控件
        /// </summary>
        /// <param name="deleteIndex"></param>
        private void DeleteControl(int deleteIndex)
        {
            // Default operate code for the block added at the end, used if the last remaining
            // block has no view model.
            var operate = "0";

            //依次改变对象index
            for (int i = deleteIndex; i < MaxControlNum; i++)
            {
                // Indexes every slot from deleteIndex to MaxControlNum - 1, so the list must hold
                // exactly MaxControlNum blocks. Deleting index 3 detaches block 3's handler and
                // renumbers blocks 4–9 as 3–8 through ChangeIndex.
                QuotationBlockContainerViewModel vm = QuickLockPriceContainerList[i].DataContext as QuotationBlockContainerViewModel;
                if (vm != null)
                {
                    if (i == deleteIndex)
                    {
                        if (vm == null)
                        {
                            return;
                        }
                        vm.QuickContainerEventTranfer -= this.QuickContainerEventTranfer;
                    }
                    else
                    {
                        vm.ChangeIndex(i - 1);
                    }
                }

            }

            //移除控件
            QuickLockPriceContainerList.RemoveAt(deleteIndex);

            //新增控件
            QuotationBlockContainerViewModel lastVm = QuickLockPriceContainerList[QuickLockPriceContainerList.Count - 1].DataContext as QuotationBlockContainerViewModel;
            // After the removal, the new last block decides the replacement's code: "1" if its
            // ListBVisibility is "2", otherwise "0".
            if (lastVm != null)
            {
                operate = lastVm.ListBVisibility == "2" ? "1" : "0";
            }

            QuotationBlockContainer view = new QuotationBlockContainer();
            // Appended at index Count, which is MaxControlNum - 1 after the removal, so the list
            // is back to MaxControlNum blocks.
            QuotationBlockContainerViewModel viewModel = new QuotationBlockContainerViewModel(operate, QuickLockPriceContainerList.Count, "0", "0");
            viewModel.QuickContainerEventTranfer += this.QuickContainerEventTranfer; ;
            view.DataContext = viewModel;
            QuickLockPriceContainerList.Add(view);

        }

        /// <summary>
        /// Calls ViewUnLoaded and detaches the handler only on blocks whose ListBVisibility is "2",
        /// then empties the list; a later ViewLoaded rebuilds it through AddContainer2View.
        /// </summary>
        public override void ViewUnLoaded()
        {
            for (int index = 0; index < QuickLockPriceContainerList.Count; index++)
            {
                var vm = QuickLockPriceContainerList[index].DataContext as QuotationBlockContainerViewModel;
                if (vm != null && vm.ListBVisibility == "2")
                {
                    vm.ViewUnLoaded();
                    vm.QuickContainerEventTranfer -= this.QuickContainerEventTranfer;
                }
            }

            QuickLockPriceContainerList.Clear();
        }

        private void OnMakerAction()
        {
            // Same status check as MakerBtnEnabled but without the business-date check; a row
            // failing either condition sends nothing.
            if (SelectedQickPrice != null && SelectedQickPrice.QuickTradingNo != null && SelectedQickPrice.Status == "091032")
            {
                // Product types 00000998 and 00000999 open the spot flows; every other product
                // type opens the forward flows.
                if (SelectedQickPrice.ProductType == "00000998" || SelectedQickPrice.ProductType == "00000999")
                {

                    // The trading number with ",2" appended is passed as the flow's OriginalData.
                    var operData = SelectedQickPrice.QuickTradingNo + ",2";
                    // Requires CurrencyPair to be non-null. A pair containing "CNY" goes to
                    // settlement-and-sale; any other pair goes to foreign exchange trading.
                    if (!SelectedQickPrice.CurrencyPair.Contains("CNY"))
                    {
                        PanelMsgDefinition msgData = new PanelMsgDefinition()
                        {
                            FlowType = FlowType.ForeignExChangeTrading,
                            ChnNm = "即期外汇买卖",
                            EngNm = "ForeignExChangeTrading",
                            OriginalData = operData

                        };
                        // Sent through the MVVM Light messenger under the panel token, for
                        // whichever recipient registered that token.
                        MessengerInstance.Send<PanelMsgDefinition>(msgData, ApplicationContext.Instance.PanelMsgToken);
                    }
                    else if (SelectedQickPrice.CurrencyPair.Contains("CNY"))
                    {
                        PanelMsgDefinition msgData = new PanelMsgDefinition()
                        {
                            FlowType = FlowType.SettlementAndSale,
                            ChnNm = "即期结售汇",
                            EngNm = "SettlementAndSale",
                            OriginalData = operData

                        };
                        MessengerInstance.Send<PanelMsgDefinition>(msgData, ApplicationContext.Instance.PanelMsgToken);
                    }
                }


                else
                {

                    // Builds the same OriginalData as the spot branch; only the flow type and
                    // names differ.
                    var operData = SelectedQickPrice.QuickTradingNo + ",2";
                    if (!SelectedQickPrice.CurrencyPair.Contains("CNY"))
                    {
                        PanelMsgDefinition msgData = new PanelMsgDefinition()
                        {
                            FlowType = FlowType.ForWardForeignExChangeTrading,
                            ChnNm = "远期外汇买卖",
                            EngNm = "ForeignExChangeTrading",
                            OriginalData = operData

                        };
                        // Forward non-CNY pairs use the ForWardForeignExChangeTrading flow type
                        // with the English name shown.
                        MessengerInstance.Send<PanelMsgDefinition>(msgData, ApplicationContext.Instance.PanelMsgToken);
                    }
                    else if (SelectedQickPrice.CurrencyPair.Contains("CNY"))
                    {
                        PanelMsgDefinition msgData = new PanelMsgDefinition()
                        {
                            FlowType = FlowType.ForWardSettlementAndSale,
                            ChnNm = "远期结售汇",
                            EngNm = "SettlementAndSale",
                            OriginalData = operData

                        };
                        // Forward CNY pairs use the ForWardSettlementAndSale flow type and go out
                        // on the same panel token.
                        MessengerInstance.Send<PanelMsgDefinition>(msgData, ApplicationContext.Instance.PanelMsgToken);
                    }
                }
            }
        }
    }
}
