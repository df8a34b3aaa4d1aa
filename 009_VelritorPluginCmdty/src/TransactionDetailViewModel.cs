/*
 * Drives a WPF panel that queries bulk-commodity trade details page by page, shows them as one
 * flat grid of parent rows with expandable child rows, totals them per contract, and lets the user
 * pick rows to close positions, carry over profit and loss, export or print. The bound filter
 * properties are folded into a RequestA0551C426 by GetA0551C426Request and GetVogrps.
 * RequestEntrustmentQuery sends that request through the injected ITransactionDetailBllService,
 * converts the returned groups with ConverterTransDetailRoot and ConverterEntrustChildrenInfo,
 * builds the per-contract summary in SetSummary, and publishes both lists on the UI thread. Row
 * selection runs through CanSelected, UpdateChildSelected and UpdateParentSelected, and
 * GetCanTransactions turns the checked rows into the list used for closing and carry-over.
 * SetItemParam can preload one contract and switch the next query into rollover mode through the
 * shared inflatedBool flag, which ViewLoaded consumes on first load.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.Helper;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C445;
using Allemex.Communication.VO.P8.A0551C502;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0551C426;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// View model behind the trade detail page. It holds the filter state, the flattened
    /// parent/child row list and the summary list, and routes every query through
    /// RequestEntrustmentQuery so that paging, searching, resetting and carry-over all refresh the
    /// same collections.
    /// </summary>
    public class TransactionDetailViewModel : BasePanelItemViewModel
    {
        #region 属性
        /// <summary>
        /// Set by OnvarietyContractCommand when the chosen contracts belong to more than one parent
        /// code. While true, GetA0551C426Request sends empty variety and industry codes, so only
        /// CmdtyARVrtyIDList narrows the result.
        /// </summary>
        private bool multiCmdtyARVrtyBl = false;//是否是多个品名品种

        /// <summary>
        /// Rows requested per page. It is passed to the service with CurrentPageSize on every
        /// query, including fuzzy and rollover queries.
        /// </summary>
        private readonly int perPageSize = 20;
        string hands = string.Empty;
        ParamHandler handler = ParamHandler.Instance;
        private string transStartDate = DateTime.Now.ToString("yyyyMMdd"); //当前交易日期
        private string transEndDate = DateTime.Now.ToString("yyyyMMdd");
        /// <summary>
        /// Lifecycle status code treated as "pending carry-over". Rows in this status stay
        /// selectable even with no reversible quantity, and their presence in a selection turns
        /// carry-over into cancel carry-over.
        /// </summary>
        private string daijiezhuangId = "091078";//待结转code
        /// <summary>
        /// Injected through the constructor. It performs both the detail query and the carry-over
        /// request.
        /// </summary>
        ITransactionDetailBllService mService;//逻辑业务接口
        /// <summary>
        /// Remembers whether the last query was fuzzy (enqrInd "1"). OnCurrentPageAction reads it
        /// so that paging repeats the same kind of query.
        /// </summary>
        private bool isFuzzy = false;
        /// <summary>
        /// The last confirmed dialog selection. It is handed back to VarietyContractViewModel when
        /// the dialog reopens and is cleared by OnResetCommand.
        /// </summary>
        private Model.VarietyContractModel selectVarietyContract;//选中的合约选择列表中的项
        private int totalCount;

        public int TotalCount
        {
            get { return totalCount; }
            set
            {
                Set(() => this.TotalCount, ref totalCount, value);
            }
        }
        /// <summary>
        /// Rollover-query flag. SetItemParam raises it, and the next query (from ViewLoaded, or
        /// straight away when the view is already loaded) consumes it and lowers it again.
        /// </summary>
        bool inflatedBool = false;//是否展期查询

        private bool isNoData;
        public bool IsNoData
        {
            get { return isNoData; }
            set
            {
                Set(() => this.IsNoData, ref isNoData, value);
            }
        }

        /// <summary>
        /// Flat list bound to the grid. It starts with parent rows only; OnIsExpandAction inserts
        /// or removes child rows directly after their parent, so its contents depend on which
        /// parents are expanded.
        /// </summary>
        private ObservableCollection<TransactionDetailModel> transactionDetailList = new ObservableCollection<TransactionDetailModel>();

        public ObservableCollection<TransactionDetailModel> TransactionDetailList
        {
            get { return transactionDetailList; }
            set
            {
                Set(() => this.TransactionDetailList, ref transactionDetailList, value);
            }
        }

        /// <summary>
        /// Options for the trade type drop-down. LoadParam fills it with the matching entries only,
        /// so the list is empty until the view has loaded.
        /// </summary>
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> tradeTypeMap = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> TradeTypeMap
        {
            get { return tradeTypeMap; }
            set
            {
                Set(() => this.TradeTypeMap, ref tradeTypeMap, value);
            }
        }
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> tradeDirectionMap = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> TradeDirectionMap
        {
            get { return tradeDirectionMap; }
            set
            {
                Set(() => this.TradeDirectionMap, ref tradeDirectionMap, value);
            }
        }
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> tradePurposeMap = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> TradePurposeMap
        {
            get { return tradePurposeMap; }
            set
            {
                Set(() => this.TradePurposeMap, ref tradePurposeMap, value);
            }
        }

        private string isEnableOperate = "1";
        public string IsEnableOperate
        {
            get { return isEnableOperate; }
            set
            {
                Set(() => this.IsEnableOperate, ref isEnableOperate, value);
            }
        }

        /// <summary>
        /// 委托号
        /// </summary>
        private string entrustmentNo;
        public string EntrustmentNo
        {
            get { return entrustmentNo; }
            set
            {
                Set(() => this.EntrustmentNo, ref entrustmentNo, value);
            }
        }
        /// <summary>
        /// 交易单号
        /// </summary>
        private string transactionNo;
        public string TransactionNo
        {
            get { return transactionNo; }
            set
            {
                Set(() => this.TransactionNo, ref transactionNo, value);
            }
        }

        /// <summary>
        /// Display text of the contract filter. "全部" (all) is the default and is also set when the
        /// dialog returns no sub-items.
        /// </summary>
        private string varietyContract = "全部";

        /// <summary>
        /// 品名品种合约名称
        /// </summary>
        public string VarietyContract
        {
            get { return varietyContract; }
            set
            {
                Set(() => this.VarietyContract, ref varietyContract, value);
            }
        }

        private TransactionDetailModel _selectitem;
        public TransactionDetailModel SelectItem
        {
            get
            {
                return _selectitem;
            }
            set { Set(() => SelectItem, ref _selectitem, value); }
        }

        /// <summary>
        ///交易方式
        /// </summary>
        private string transactionTypeValue;
        public string TransactionTypeValue
        {
            get { return transactionTypeValue; }
            set
            {
                Set(() => this.TransactionTypeValue, ref transactionTypeValue, value);
            }
        }
        /// <summary>
        ///交易方向
        /// </summary>
        private string transactionDirectionValue;
        public string TransactionDirectionValue
        {
            get { return transactionDirectionValue; }
            set
            {
                Set(() => this.TransactionDirectionValue, ref transactionDirectionValue, value);
            }
        }

        /// <summary>
        ///交易性质
        /// </summary>
        private string transactionPurposeValue;
        public string TransactionPurposeValue
        {
            get { return transactionPurposeValue; }
            set
            {
                Set(() => this.TransactionPurposeValue, ref transactionPurposeValue, value);
            }
        }

        /// <summary>
        ///交易状态
        /// </summary>
        private string tradeStatusValue = "01";
        /// <summary>
        /// Lifecycle status filter. An empty or whitespace value is sent as null, so no status
        /// filter is applied; OnResetCommand leaves this value untouched.
        /// </summary>
        public string TradeStatusValue
        {
            get { return tradeStatusValue; }
            set
            {
                Set(() => this.TradeStatusValue, ref tradeStatusValue, value);
            }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        private string efficientDateValue = "05";
        /// <summary>
        /// Selects the date-range rule in GetTransDate. "05" means the
        /// TransactionStartDate/TransactionEndDate pickers are used, so with both pickers empty no
        /// trade-date filter is sent.
        /// </summary>
        public string EfficientDateValue
        {
            get { return efficientDateValue; }
            set
            {
                Set(() => this.EfficientDateValue, ref efficientDateValue, value);
            }
        }


        /// <summary>
        /// 确价开始日期
        /// </summary>
        private DateTime? pricingStartDate;
        public DateTime? PricingStartDate
        {
            get { return pricingStartDate; }
            set
            {
                Set(() => this.PricingStartDate, ref pricingStartDate, value);
            }
        }

        /// <summary>
        /// 确价结束日期
        /// </summary>
        private DateTime? pricingEndDate;
        public DateTime? PricingEndDate
        {
            get { return pricingEndDate; }
            set
            {
                Set(() => this.PricingEndDate, ref pricingEndDate, value);
            }
        }

        /// <summary>
        /// 交割开始日期
        /// </summary>
        private DateTime? dealingStartDate;
        public DateTime? DealingStartDate
        {
            get { return dealingStartDate; }
            set
            {
                Set(() => this.DealingStartDate, ref dealingStartDate, value);
            }
        }

        /// <summary>
        /// 交割结束日期
        /// </summary>
        private DateTime? dealingEndDate;
        public DateTime? DealingEndDate
        {
            get { return dealingEndDate; }
            set
            {
                Set(() => this.DealingEndDate, ref dealingEndDate, value);
            }
        }

        /// <summary>
        /// 交易开始日期
        /// </summary>
        private DateTime? transactionStartDate;
        public DateTime? TransactionStartDate
        {
            get { return transactionStartDate; }
            set
            {
                Set(() => this.TransactionStartDate, ref transactionStartDate, value);
            }
        }

        /// <summary>
        /// 交易结束日期
        /// </summary>
        private DateTime? transactionEndDate;
        public DateTime? TransactionEndDate
        {
            get { return transactionEndDate; }
            set
            {
                Set(() => this.TransactionEndDate, ref transactionEndDate, value);
            }
        }

        /// <summary>
        /// 最后反交易日开始日期
        /// </summary>
        private DateTime? lastAntiWeekdayStartDate;
        public DateTime? LastAntiWeekdayStartDate
        {
            get { return lastAntiWeekdayStartDate; }
            set
            {
                Set(() => this.LastAntiWeekdayStartDate, ref lastAntiWeekdayStartDate, value);
            }
        }

        /// <summary>
        /// 最后反交易日结束日期
        /// </summary>
        private DateTime? lastAntiWeekdayEndDate;
        public DateTime? LastAntiWeekdayEndDate
        {
            get { return lastAntiWeekdayEndDate; }
            set
            {
                Set(() => this.LastAntiWeekdayEndDate, ref lastAntiWeekdayEndDate, value);
            }
        }

        /// <summary>
        /// Contract IDs sent as the contract filter. The list is mutated in place (Clear/Add), so
        /// the property setter's change notification fires only when a new list is assigned.
        /// </summary>
        private List<Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList> cmdtyARVrtyIDList = new List<Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList>();
        /// <summary>
        /// 商品合约数组
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList> CmdtyARVrtyIDList
        {
            get { return cmdtyARVrtyIDList; }
            set
            {
                Set(() => this.CmdtyARVrtyIDList, ref cmdtyARVrtyIDList, value);
            }
        }

        private string industry;
        /// <summary>
        /// 品名ID
        /// </summary>
        public string Industry
        {
            get { return industry; }
            set
            {
                Set(() => this.Industry, ref industry, value);
            }
        }

        private string variety;
        /// <summary>
        /// 品种ID
        /// </summary>
        public string Variety
        {
            get { return variety; }
            set
            {
                Set(() => this.Variety, ref variety, value);
            }
        }
        /// <summary>
        /// 待结转
        /// </summary>

        private ObservableCollection<TransactionSummaryModel> transactionSummaryList = new ObservableCollection<TransactionSummaryModel>();
        /// <summary>
        /// Per-contract totals rebuilt by SetSummary on every query. Only parent rows feed into
        /// them, never child rows.
        /// </summary>
        public ObservableCollection<TransactionSummaryModel> TransactionSummaryList
        {
            get { return transactionSummaryList; }
            set
            {
                Set(() => this.TransactionSummaryList, ref transactionSummaryList, value);
            }
        }
        
        /// <summary>
        /// Text of the carry-over button. Each query resets it to the plain carry-over label, and
        /// SetCaoverBtnContent switches it to the cancel label when the checked rows are all
        /// pending carry-over.
        /// </summary>
        private string carryOverContent = "损益结转";
        public string CarryOverContent
        {
            get { return carryOverContent; }
            set { Set("CarryOverContent",ref carryOverContent,value); }
        }

        //模糊查询
        private string textFuzzySearch;
        public string TextFuzzySearch
        {
            get { return textFuzzySearch; }
            set
            {
                Set(() => this.TextFuzzySearch, ref textFuzzySearch, value);
            }
        }


        /// <summary>
        /// Every command is created lazily on first get and then reused, so the view always binds
        /// to one instance per command.
        /// </summary>
        private ICommand statusFilterCommand;
        public ICommand StatusFilterCommand
        {
            get
            {
                // The string argument is ignored by OnStatusFilterAction; the query reads
                // TradeStatusValue, which the binding has already set.
                return statusFilterCommand ?? (statusFilterCommand = new RelayCommand<string>(OnStatusFilterAction));
            }
        }
        private ICommand isSelectCommand;
        public ICommand IsSelectCommand
        {
            get
            {
                return isSelectCommand ?? (isSelectCommand = new RelayCommand(OnIsSelectAction));
            }
        }
        private ICommand isExpandCommand;
        public ICommand IsExpandCommand
        {
            get
            {
                return isExpandCommand ?? (isExpandCommand = new RelayCommand<TransactionDetailModel>(OnIsExpandAction));
            }
        }
        private ICommand varietyContractCommand;
        public ICommand VarietyContractCommand
        {
            get
            {
                return varietyContractCommand ?? (varietyContractCommand = new RelayCommand(OnvarietyContractCommand));
            }
        }
        private ICommand fuzzySearchCommand;
        public ICommand FuzzySearchCommand
        {
            get
            {
                return fuzzySearchCommand ?? (fuzzySearchCommand = new RelayCommand(OnFuzzySearchCommand));
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        private ICommand resetCommand;
        public ICommand ResetCommand
        {
            get
            {
                return resetCommand ?? (resetCommand = new RelayCommand(OnResetCommand));
            }
        }
        private ICommand closePositionCommand;
        /// <summary>
        /// 平仓
        /// </summary>
        public ICommand ClosePositionCommand
        {
            get
            {
                return closePositionCommand ?? (closePositionCommand = new RelayCommand(OnClosePositionCommand));
            }
        }
        private ICommand carryOverCommand;
        /// <summary>
        /// 待结转
        /// </summary>
        public ICommand CarryOverCommand
        {
            get
            {
                return carryOverCommand ?? (carryOverCommand = new RelayCommand(OnCarryOverCommand));
            }
        }
        private ICommand exportCommand;
        /// <summary>
        /// 导出
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return exportCommand ?? (exportCommand = new RelayCommand(OnExportCommand));
            }
        }
        private ICommand printingCommand;
        /// <summary>
        /// 打印
        /// </summary>
        public ICommand PrintingCommand
        {
            get
            {
                return printingCommand ?? (printingCommand = new RelayCommand(OnPrintingCommand));
            }
        }
        private ICommand searchCommand;
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return searchCommand ?? (searchCommand = new RelayCommand(OnSearchCommand));
            }
        }


        private ICommand formLayoutCommand;
        public ICommand FormLayoutCommand
        {
            get
            {
                return formLayoutCommand ?? (formLayoutCommand = new RelayCommand<DataGrid>(FormLayoutAction));
            }
        }
        private ICommand loadedCommand;
        public ICommand LoadedCommand
        {
            get
            {
                return loadedCommand ?? (loadedCommand = new RelayCommand<DataGrid>(LoadedAction));
            }
        }
        private ICommand dateInputUICommand;
        public ICommand DateInputUICommand
        {
            get
            {
                return dateInputUICommand ?? (dateInputUICommand = new RelayCommand(OnDateInputUIAction));
            }
        }
        /// <summary>
        /// Typing into the date inputs switches the rule to the custom range, so GetTransDate reads
        /// the pickers instead of a preset period.
        /// </summary>
        private void OnDateInputUIAction()
        {
            EfficientDateValue = "05";
        }
        #endregion

        #region 构造和重写方法
        /// <summary>
        /// 构造
        /// </summary>
        public TransactionDetailViewModel(ITransactionDetailBllService service)
        {
            // Must not be null: every query and every carry-over call goes through this service.
            this.mService = service;
        }

        /// <summary>
        /// First load of the view: fill the drop-downs, run the initial query, then warm the trade
        /// parameter caches in the background.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // LoadParam runs before the first query, so the drop-downs already hold their options
            // when the result arrives.
            LoadParam();
            // If SetItemParam ran before loading, inflatedBool is true here and the first query is
            // the rollover query for the passed contract.
            RequestEntrustmentQuery(inflatedBool);
            // The flag is lowered right away so that later refreshes and searches are ordinary
            // queries.
            inflatedBool = false;
            // Cache initialisation runs on a thread-pool task, so ViewLoaded returns without
            // waiting for it and nothing here depends on it finishing.
            Task.Run(() =>
            {
                TradeParamCache.Instance.InitContract();
                TradeParamCache.Instance.InitParameters();
            });
        }


        /// <summary>
        /// Receives an OrderParameter from another page and preloads the filters for one contract,
        /// so the page shows that contract's close-position trades for rollover.
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            // Raised before the filters are set. If the view is not loaded yet, ViewLoaded will
            // read this flag and run the rollover query itself.
            inflatedBool = true;
            Velritor.Plugin.Cmdty.OrderParameter param = parameter as Velritor.Plugin.Cmdty.OrderParameter;
            Variety = param.Contract.TxnVrtyECD;
            Industry = param.Contract.CmdtyLrgClssCd;
            // Joined contract ID and name, used only as the CmdtyARID filter of a rollover query
            // in GetA0551C426Request.
            tempCmdtyARID = param.Contract.CmdtyARVrtyID + param.Contract.ArNm;
            // The contract list is replaced by exactly one entry, the passed contract.
            CmdtyARVrtyIDList.Clear();

            string cmdtyARVrtyIDListName = string.Empty;
            if (param.Contract != null)
            {
                Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList obj = new Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList();
                obj.CmdtyARVrtyID = param.Contract?.CmdtyARVrtyID;
                CmdtyARVrtyIDList.Add(obj);

                cmdtyARVrtyIDListName = param.Contract.VrtyNm;
            }
            // Shows the variety name of the passed contract, or an empty string if Contract is
            // null.
            VarietyContract = cmdtyARVrtyIDListName;

            TransactionTypeValue = param.Contract.ASPDTpCd;
            // DirectionBool arrives as text: "True" maps to direction "02", anything else to "01".
            TransactionDirectionValue = param.DirectionBool == "True" ? "02" : "01";
            // Purpose is fixed to "29", the close-position code used throughout this class.
            TransactionPurposeValue = "29";
            TradeStatusValue = "091011";
            EfficientDateValue = "05";
            // Clearing both pickers while EfficientDateValue is "05" leaves the trade-date filter
            // empty, so rollover results are not narrowed by date.
            TransactionStartDate = null;
            TransactionEndDate = null;
            // When the view is already loaded, ViewLoaded will not run again, so the rollover
            // query has to be started here.
            if (IsViewLoaded)
            {
                RequestEntrustmentQuery(true);
                inflatedBool = false;
            }
        }
        /// <summary>
        /// Whenever either trade-date picker changes, the date rule is forced back to the custom
        /// range so that the picked dates take effect.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            base.PropertyChangedEx(propertyName);
            if (propertyName == "TransactionStartDate" || propertyName == "TransactionEndDate")
            {
                EfficientDateValue = "05";
            }
        }
        /// <summary>
        /// Page changes repeat the last kind of query. A fuzzy query is rerun with the current
        /// TextFuzzySearch; rollover mode is not carried over.
        /// </summary>
        protected override void OnCurrentPageAction(int currentPage)
        {
            if (!isFuzzy)
                RequestEntrustmentQuery();
            else
                RequestEntrustmentQuery(false, TextFuzzySearch, "1");
        }

        /// <summary>
        /// CurrentPageSize is sent with perPageSize to the service; setting it back to 1 makes a
        /// new search start on the first page.
        /// </summary>
        private void OnSearchCommand()
        {
            if (this.CurrentPageSize != 1)
            {
                CurrentPageSize = 1;
            }
            RequestEntrustmentQuery();
        }
        #endregion

        #region 下拉选择框
        /// <summary>
        /// 加载业务参数
        /// </summary>
        private void LoadParam()
        {
            //交易业务
            List<Allemex.Communication.VO.P1.P1030C005.Param> tradeTypeParam = handler.GetParamBySrcEntId("128472"); //交易类型参数服务
            // The purpose list comes from the ParamKeys.TxnPpsCd source; the other two come from
            // fixed source IDs.
            List<Allemex.Communication.VO.P1.P1030C005.Param> tradePurposeParam = handler.GetParamBySrcEntId(ParamKeys.TxnPpsCd); //交易用途参数服务
            List<Allemex.Communication.VO.P1.P1030C005.Param> tradeDirectionParam = handler.GetParamBySrcEntId("112938"); //交易方向参数

            //客户端关联三个参数，只保留需要的参数
            TradeTypeMap.Clear();
            // Each source is filtered to a fixed set of values, so only those values appear in the
            // drop-downs. A null or empty source just leaves the cleared list empty.
            if (tradeTypeParam != null && tradeTypeParam.Count() > 0)
            {
                foreach (var item in tradeTypeParam)
                {
                    if (item.ParVal == "88888888")
                        TradeTypeMap.Add(item);
                }
            }
            TradePurposeMap.Clear();
            if (tradePurposeParam != null && tradePurposeParam.Count() > 0)
            {
                foreach (var item in tradePurposeParam)
                {
                    // Only purposes "29" and "39" are offered, the same two codes that
                    // ConverterTransDetailRoot handles for profit and loss columns.
                    if (item.ParVal == "29" || item.ParVal == "39")
                        TradePurposeMap.Add(item);
                }
            }
            TradeDirectionMap.Clear();
            if (tradeDirectionParam != null && tradeDirectionParam.Count() > 0)
            {
                foreach (var item in tradeDirectionParam)
                {
                    // Only directions "01" and "02" are kept; SetSummary counts "01" as buys and
                    // every other direction as sells.
                    if (item.ParVal == "01" || item.ParVal == "02")
                        TradeDirectionMap.Add(item);
                }
            }
        }
        #endregion

        #region 修改

        //获取日期
        private string GetTransDate(out string transEndDate)
        {
            // Builds the trade-date range from EfficientDateValue as yyyyMMdd strings. It returns
            // the start and writes the end to the out parameter; an unknown code leaves both null,
            // which means no trade-date filter.
            DateTime now = DateTime.Now;
            string transStartDate = null;
            transEndDate = null;

            switch (EfficientDateValue)
            {
                case "01": //本日
                    transStartDate = now.ToString("yyyyMMdd");
                    transEndDate = now.ToString("yyyyMMdd");
                    break;
                case "02": //昨日
                    transStartDate = now.AddDays(-1).ToString("yyyyMMdd");
                    transEndDate = now.AddDays(-1).ToString("yyyyMMdd");
                    break;
                // DayOfWeek counts Sunday as 0, so the week is taken to start on Monday. On a
                // Wednesday (3) this adds 1 - 3 = -2 days; on a Sunday it adds 1 - 0 - 7 = -6
                // days, back to the Monday before. The end is today.
                case "03": //本周
                    transStartDate = now.DayOfWeek != DayOfWeek.Sunday ?
                        now.AddDays((1 - Convert.ToInt32(now.DayOfWeek)))
                            .ToString("yyyyMMdd")
                        : //需要注意的是System.DateTime中DayOfWeek属性的默认开始日期是星期天，数值为0。
                        now.AddDays((1 - Convert.ToInt32(now.DayOfWeek) - 7)).ToString("yyyyMMdd");

                    //默认周期为一  
                    transEndDate = now.ToString("yyyyMMdd");
                    break;
                case "04": //本月
                    // Moves back to the first of the month: on day 17 it adds 1 - 17 = -16 days.
                    // The end is today.
                    transStartDate = now.AddDays(1 - now.Day).ToString("yyyyMMdd");
                    transEndDate = now.ToString("yyyyMMdd");
                    break;
                // Custom range: either end may be null when its picker is empty, and each end is
                // passed on independently.
                case "05":
                    transStartDate = TransactionStartDate?.ToString("yyyyMMdd");
                    transEndDate = TransactionEndDate?.ToString("yyyyMMdd");
                    break;
            }
            return transStartDate;
        }

        #endregion


        #region 状态过滤
        /// <summary>
        /// Reruns the ordinary query; the new status has already been bound into TradeStatusValue.
        /// </summary>
        private void OnStatusFilterAction(string tradeStatusValue)
        {
            RequestEntrustmentQuery();
        }
        #endregion

        #region 待结转请求参数
        /// <summary>
        /// Builds the carry-over request: one CrrOvGRP per row, with no filtering or
        /// de-duplication, under the current company's customer ID.
        /// </summary>
        private RequestA0551C502 GetA0551C502Request(List<TransactionDetailModel> list)
        {
            List<CrrOvGRP> grplist = new List<CrrOvGRP>();
            foreach (var model in list)
            {
                CrrOvGRP crrovGrp = new CrrOvGRP();
                crrovGrp.BulkCmdtyTnArID = model.BulkCmdtyTnArID;//散货类成交流水ID
                crrovGrp.LCSCd = model.LCSCd;//生命周期类型代码
                crrovGrp.CmdtyARID = model.CmdtyARID;//商品合约ID
                // TxnPpsCode is used because TxnPpsCd on the model holds the display name that
                // ConverterTransDetailRoot looked up, not the code.
                crrovGrp.TxnPpsCd = model.TxnPpsCode;//交易用途代码(平仓)
                crrovGrp.FnMkTnDrcCd = model.FnMkTnDrcCd;//交易方向代码
                crrovGrp.CanRvsClPstTxnNum = model.CanRvsClPstTxnNum;//可反平交易数量
                grplist.Add(crrovGrp);
            }
            RequestA0551C502 request = new RequestA0551C502()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                CrrOvGRP = grplist
            };
            return request;
        }
        #endregion

        #region 综合查询接口请求参数

        /// <summary>
        /// Set only by SetItemParam and read only by rollover queries.
        /// </summary>
        string tempCmdtyARID = string.Empty;//临时传参数

        /// <summary>
        /// 成交明细综合查询接口请求参数
        /// </summary> 
        /// <param name="inflatedBool">是否为展期查询</param>
        /// <param name="enqrCntnt">模糊查询内容</param>
        /// <param name="enqrInd">查询标识：1模糊查询,0综合查询</param>
        /// <returns>综合查询请求参数</returns>
        private RequestA0551C426 GetA0551C426Request(bool inflatedBool, string enqrCntnt = null, string enqrInd = "0")
        {
            // Maps the filter properties onto the query request. Blank codes become null so they
            // do not filter. Rollover mode adds CmdtyARID and CanRvsClPstTxnNum "1", and fuzzy
            // mode sends the search text with enqrInd "1".
            RequestA0551C426 request = new RequestA0551C426()
            {
                BulkCmdtyTxnInsnID = EntrustmentNo,
                BulkCmdtyTnArID = TransactionNo,
                LCSCd = string.IsNullOrWhiteSpace(TradeStatusValue) ? null : TradeStatusValue,
                ASPDTpCd = string.IsNullOrWhiteSpace(TransactionTypeValue) ? null : TransactionTypeValue,
                TxnPpsCd = string.IsNullOrWhiteSpace(TransactionPurposeValue) ? null : TransactionPurposeValue,
                FnMkTnDrcCd = string.IsNullOrWhiteSpace(TransactionDirectionValue) ? null : TransactionDirectionValue,
                CmdtyARVrtyIDList = CmdtyARVrtyIDList,
                TxnVrtyECD = multiCmdtyARVrtyBl ? "" : Variety,
                CmdtyLrgClssCd = multiCmdtyARVrtyBl ? "" : Industry,
                Vogrps = GetVogrps(),
                CstID = Environments.Instance.CurCompany.CompanyId,
                CmdtyARID = inflatedBool ? tempCmdtyARID : null,//展期查询需要的参数
                CanRvsClPstTxnNum = inflatedBool ? "1" : null,//展期查询需要的参数
                EnqrCntnt = enqrCntnt,
                EnqrInd = enqrInd
            };

            return request;
        }

        /// <summary>
        /// Packs the date filters into two Vogrps: the first holds every range start, the second
        /// every range end. It returns null only when the trade, pricing and delivery ranges are
        /// all empty.
        /// </summary>
        private List<Vogrps> GetVogrps()
        {
            // GetTransDate must run first, because its result and out value feed both the null
            // check and the two entries.
            string transEndDate = null;
            string transStartDate = GetTransDate(out transEndDate);
            if (transStartDate == null && transEndDate == null && PricingStartDate == null && PricingEndDate == null
                && DealingStartDate == null && DealingEndDate == null)
            {
                return null;
            }

            // The order matters: index 0 carries the start dates and index 1 the end dates. A
            // range with only one end set sends null in the other entry.
            List<Vogrps> Vogrps = new List<Vogrps>();
            Vogrps.Add(new Vogrps()
            {
                TxnSrtDt = transStartDate,
                PrcDt = PricingStartDate?.ToString("yyyyMMdd"),
                ARExDat = LastAntiWeekdayStartDate?.ToString("yyyyMMdd"),
                ExDat = DealingStartDate?.ToString("yyyyMMdd")
            });

            Vogrps.Add(new Vogrps()
            {
                TxnSrtDt = transEndDate,
                PrcDt = PricingEndDate?.ToString("yyyyMMdd"),
                ARExDat = LastAntiWeekdayEndDate?.ToString("yyyyMMdd"),
                ExDat = DealingEndDate?.ToString("yyyyMMdd")
            });
            return Vogrps;
        }


        /// <summary>
        /// 选择合约弹窗，多个品名品种之间用分号隔开
        /// </summary>
        private void OnvarietyContractCommand()
        {
            // Opens the contract picker as a modal dialog over the main window and, when it is
            // confirmed, rebuilds CmdtyARVrtyIDList, the display text and the multi-variety flag
            // from the chosen sub-items.
            var win = new VarietyContractWindow();
            // The previous selection is passed in so the dialog can show what was picked last
            // time.
            var vm = new VarietyContractViewModel(selectVarietyContract, false);
            win.DataContext = vm;
            win.Owner = MainWindow;
            bool? result = win.ShowDialog();
            // Cancelling or closing the dialog returns false or null, and then every filter stays
            // as it was.
            if (result != null && result == true)
            {
                string varietyContractName = string.Empty;
                selectVarietyContract = vm.SelectVarietyContract;
                Variety = selectVarietyContract?.VarietyCodeId;
                Industry = selectVarietyContract?.IndustryCodeId;
                // The old contract list is cleared before the new entries are added, so each
                // confirmation replaces the filter instead of adding to it.
                CmdtyARVrtyIDList.Clear();

                List<ChildNodeItem> SubSubVarietyDisplays = selectVarietyContract.SubSubVarietys;
                // The multi-variety flag is recomputed for every confirmation. With parent codes
                // A, A, B it stays false for the first two items and turns true on the third.
                multiCmdtyARVrtyBl = false;//清空上一次状态
                string tempVarietyCodeId = "";//多品种判断
                // Each sub-item adds one CodeId to the contract list and its name to the display
                // text. For names X, Y, Z the text becomes "X;Y;Z", with no separator after the
                // last one.
                if (SubSubVarietyDisplays != null && SubSubVarietyDisplays.Count > 0)
                {
                    int count = SubSubVarietyDisplays.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ChildNodeItem item = SubSubVarietyDisplays[i];
                        Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList obj = new Allemex.Communication.VO.P8.A0551C426.CmdtyARVrtyIDList();
                        varietyContractName += item?.CodeName;//部分品种合约品名品种
                        if (i == 0)
                        {
                            tempVarietyCodeId = item.ParentCodeId;
                        }
                        else if (!multiCmdtyARVrtyBl && item.ParentCodeId != tempVarietyCodeId)
                        {
                            multiCmdtyARVrtyBl = true;
                        }
                        if (i < count - 1)
                            varietyContractName += ";";
                        obj.CmdtyARVrtyID = item?.CodeId;
                        CmdtyARVrtyIDList.Add(obj);
                    }
                }
                else
                {
                    // No sub-items means no contract filter: the list stays empty and the text
                    // shows the "all" label.
                    varietyContractName = "全部";
                }
                VarietyContract = varietyContractName;
            }
        }

        /// <summary>
        /// Clears the filter fields and the contract selection and returns the date rule to the
        /// custom range. TradeStatusValue and TextFuzzySearch are not touched, and no query is run.
        /// </summary>
        private void OnResetCommand()
        {
            EntrustmentNo = string.Empty;
            TransactionNo = string.Empty;
            VarietyContract = string.Empty;

            TransactionTypeValue = null;
            TransactionDirectionValue = null;

            TransactionPurposeValue = null;
            PricingStartDate = null;
            PricingEndDate = null;
            DealingStartDate = null;
            DealingEndDate = null;
            TransactionStartDate = null;
            TransactionEndDate = null;
            LastAntiWeekdayStartDate = null;
            LastAntiWeekdayEndDate = null;
            CmdtyARVrtyIDList.Clear();
            Variety = null;
            Industry = null;
            selectVarietyContract = null;

            // With the pickers already cleared, "05" makes GetTransDate return nulls, so the next
            // query sends no trade-date filter.
            EfficientDateValue = "05";//交易日期默认日期      
        }
        #endregion

        #region 数据请求及解析、构建

        /// <summary>
        ///  刷新当前界面
        /// </summary>
        public void Refresh()
        {
            // Runs an ordinary (non-fuzzy, non-rollover) query with the current filters and page.
            RequestEntrustmentQuery();
        }

        /// <summary>
        /// 请求查询明细接口数据
        /// </summary>
        /// <param name="inflatedBool">是否为展期查询</param>
        /// <param name="enqrCntnt">模糊查询内容</param>
        /// <param name="enqrInd">查询标识：1模糊查询,0综合查询</param>
        private void RequestEntrustmentQuery(bool inflatedBool = false, string enqrCntnt = null, string enqrInd = "0")
        {
            // Recorded before the request goes out so that paging repeats this mode even when the
            // query fails.
            isFuzzy = enqrInd == "1" ? true : false;
            IsNoData = false;
            // The button label is reset because the rebuilt rows start unselected.
            CarryOverContent = "损益结转";
            try
            {
                ResponseMsgBodyComb pageParam = null;
                var requestParam = GetA0551C426Request(inflatedBool, enqrCntnt, enqrInd);
                // The service call runs on the calling thread. pageParam is filled by ref with the
                // paging data and may remain null.
                var result = mService.GetTransactionDetailList(requestParam, CurrentPageSize, perPageSize,
                    ref pageParam);
                // Both lists are built before the switch to the UI thread, so the dispatcher only
                // has to swap in finished collections.
                var tempBondDataSource = BindingEntrustRootInfo(result);
                var tempSummaryDataSource = SetSummary(result);
                //UI线程
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // The assignments go to the UI thread because they replace bound collections
                    // and paging state. A null pageParam gives a total of 0.
                    TotalCount = pageParam != null ? pageParam.TotalRec : 0;
                    SetPageInfo(pageParam);
                    TransactionDetailList = tempBondDataSource;
                    TransactionSummaryList = tempSummaryDataSource;

                });
            }
            catch (Exception ex)
            {
                // Any failure of the request or the conversion is reported through ExManager on
                // the UI thread; the lists already shown stay unchanged.
                DispatcherHelper.CheckBeginInvokeOnUI(() => { ExManager.ProcessException(ex, "成交明细查询失败", new ExceptonMessageWindow()); });
            }
        }

        /// <summary>
        /// 构建根成交明细表（顺序不可变）
        /// </summary>
        private ObservableCollection<TransactionDetailModel> BindingEntrustRootInfo(List<TNARGRP> todypdordGRPList)
        {
            // One parent row per returned group, in the service's order. A null or empty result
            // gives an empty list, which clears the grid.
            ObservableCollection<TransactionDetailModel> todypdordGRPDataList = new ObservableCollection<TransactionDetailModel>();

            // Each group is converted with its children; children are attached to the parent and
            // only enter the grid when it is expanded.
            if (todypdordGRPList != null && todypdordGRPList.Count > 0)
            {
                foreach (var item in todypdordGRPList)
                {
                    TransactionDetailModel model = ConverterTransDetailRoot(item);
                    todypdordGRPDataList.Add(model);
                }
            }
            return todypdordGRPDataList;
        }
        /// <summary>
        /// 成交明细（父）
        /// </summary>
        private TransactionDetailModel ConverterTransDetailRoot(Allemex.Communication.VO.P8.A0551C426.TNARGRP item)
        {
            TransactionDetailModel model = new TransactionDetailModel(false);
            // BulkCmdtyTxnInsnIDDisplay drops the first 13 characters: a 17-character ID shows its
            // last 4, and an ID of exactly 13 characters shows an empty string. Only parent rows
            // get this display value, and the selection and collapse filters use it to tell
            // parents from children.
            model.BulkCmdtyTxnInsnID = item.BulkCmdtyTxnInsnID; //散货类交易指令ID（ID）
            //订单编号显示位数
            model.BulkCmdtyTxnInsnIDDisplay = !string.IsNullOrWhiteSpace(item.BulkCmdtyTxnInsnID) && item.BulkCmdtyTxnInsnID.Length >= 13
                ? item.BulkCmdtyTxnInsnID.Substring(13)
                : item.BulkCmdtyTxnInsnID;

            // The reversible quantity is shown only for purpose "29" or when no purpose is given;
            // any other purpose shows "--".
            model.BulkCmdtyTnArID = item.BulkCmdtyTnArID; //散货类交易协议（标识ID）
            //可反平交易数量不可见标识专有逻辑
            model.CanRvsClPstTxnNum = !string.IsNullOrEmpty(item.TxnPpsCd)
                ? item.TxnPpsCd == "29"
                    ? item.CanRvsClPstTxnNum
                    : "--"
                : item.CanRvsClPstTxnNum;

            // Each coded field keeps its raw code and gets a display name looked up in the
            // parameter handler; a null code leaves both unset.
            if (item.LCSCd != null)
            {
                model.LCSCd = item.LCSCd; //生命周期类型代码（代码）
                model.LCSCdDisplay = handler.GetParamNmBySrcEntIdAndVal("103791", item.LCSCd);
            }
            model.CmdtyARID = item.CmdtyARID; //商品合约标识（ID）

            if (item.ASPDTpCd != null)
            {
                // ASPDTpCd on the model receives only the display name, not the code.
                model.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", item.ASPDTpCd); //资产属性类型
            }

            if (item.TxnPpsCd != null)
            {
                // TxnPpsCode keeps the raw purpose code for later logic, while TxnPpsCd holds the
                // display name shown in the grid.
                model.TxnPpsCode = item.TxnPpsCd;
                model.TxnPpsCd = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.TxnPpsCd, item.TxnPpsCd); //交易用途
            }

            if (item.FnMkTnDrcCd != null)
            {
                model.FnMkTnDrcCd = item.FnMkTnDrcCd;
                model.FnMkTnDrcCdVal = handler.GetParamNmBySrcEntIdAndVal("112938", item.FnMkTnDrcCd); //交易方向
            }
            //首次实际成交价格
            if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstPdOrdPrc))
            {
                // Numeric text is parsed with decimal.Parse only when it is not blank, so blank
                // values keep the model's default.
                model.BulkCmdtyCstPdOrdPrc = decimal.Parse(item.BulkCmdtyCstPdOrdPrc);//散货类商品实付（订单价格）
            }

            //最后实际成交价格
            if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstMDlPrc))
            {
                model.BulkCmdtyCstMDlPrc = decimal.Parse(item.BulkCmdtyCstMDlPrc);//散货类商品实付（成交价格）
            }

            //（非必输）3档 交易价格 open price
            model.TxnPrc = item.TxnPrc;
            //交易数量
            if (!string.IsNullOrWhiteSpace(item.BulkCmdtyMDlTxnNum))
            {
                model.BulkCmdtyMDlTxnNum = decimal.Parse(item.BulkCmdtyMDlTxnNum);//散货类商品交易数量
            }

            //成交金额
            if (!string.IsNullOrWhiteSpace(item.FnMkTnAmt))
            {
                model.FnMkTnAmt = decimal.Parse(item.FnMkTnAmt);//金融市场交易金额
            }

            //升贴水金额
            if (!string.IsNullOrWhiteSpace(item.PntDifVal))
            {
                model.PntDifVal = decimal.Parse(item.PntDifVal);//点差数
            }

            //垫款成本
            if (!string.IsNullOrWhiteSpace(item.CstAcmMrgnFndsCst))
            {
                model.CstAcmMrgnFndsCst = decimal.Parse(item.CstAcmMrgnFndsCst);//成本累积_保证金资金成本
            }
            //平仓 '--' > '0.00'  
            if (item.TxnPpsCd.Equals("29")) //'29'(平仓) , '39'(逻辑)-----状态-->>1待成交 2部分成交  平仓 signPrice 是没有的
            {
                // Purpose "29" (close position): a cancelled record ("171025") shows "--" in both
                // profit columns. Otherwise ClsposPftLossAmt is shown, except that blank or
                // exactly "0" shows "--".
                if (item.LCSCd == "171025") //撤单不处理
                {
                    model.ClsposPftLossAmt = "--";
                    model.ClsposPftAndLossAmt = "--";
                }
                else
                {
                    // Only the exact text "0" becomes "--"; a value such as "0.00" is shown as it
                    // is.
                    model.ClsposPftLossAmt = string.IsNullOrWhiteSpace(item.ClsposPftLossAmt) || item.ClsposPftLossAmt.Equals("0") ? "--" : item.ClsposPftLossAmt;
                    model.ClsposPftAndLossAmt = "--";
                }
            }
            else if (item.TxnPpsCd.Equals("39")) //'39'(逻辑)
            {
                // Purpose "39" fills only the combined profit column; any other purpose leaves
                // both columns unset.
                model.ClsposPftLossAmt = "--";
                model.ClsposPftAndLossAmt = item.ClsposPftAndLossAmt;
            }

            // 确价日期
            model.TxnSrtDt = !string.IsNullOrWhiteSpace(item.TxnSrtDt) && item.TxnSrtDt.Length == 8
                ? item.TxnSrtDt.ParseExactValueToStr("yyyyMMdd",
                    "yyyy/MM/dd")
                : item.TxnSrtDt;

            // 确价时间
            model.TxnTm = !string.IsNullOrWhiteSpace(item.TxnSrtDt) && item.TxnSrtDt.Length == 8 &&
                          !string.IsNullOrEmpty(item.TxnTm) && item.TxnTm.Length == 6
                ? (item.TxnSrtDt + item.TxnTm).ParseExactValueToStr("yyyyMMddHHmmss",
                    "yyyy/MM/dd HH:mm:ss")
                : item.TxnTm;

            //交易日期
            model.PrcDt = !string.IsNullOrWhiteSpace(item.PrcDt) && item.PrcDt.Length == 8
                ? item.PrcDt.ParseExactValueToStr("yyyyMMdd",
                    "yyyy/MM/dd")
                : item.PrcDt;

            //最后反交易日
            model.ExDat = !string.IsNullOrWhiteSpace(item.ExDat) && item.ExDat.Length == 8
                ? item.ExDat.ParseExactValueToStr("yyyyMMdd",
                    "yyyy/MM/dd")
                : item.ExDat;

            //交割日期
            model.SDDt = !string.IsNullOrWhiteSpace(item.SDDt) && item.SDDt.Length == 8
                ? item.SDDt.ParseExactValueToStr("yyyyMMdd",
                    "yyyy/MM/dd")
                : item.SDDt;
            // The date and time fields above are reformatted from yyyyMMdd (and yyyyMMddHHmmss for
            // the time) to slash format only when the lengths are exactly 8 and 6; otherwise the
            // raw text is shown.
            model.TrdrNm = item.TrdrNm; //交易员姓名
            //备注
            model.Rmrk = item.Rmrk;
            if (item.FlrOTCIndCd != null)
            {
                model.FlrOTCIndCd = item.FlrOTCIndCd; //场上场内标识
                model.FlrOTCIndCdDisplay = handler.GetParamNmBySrcEntIdAndVal("335756", item.FlrOTCIndCd);
            }
            model.BIOInd = item.BIOInd; //买入卖出标识

            //交易开单币种
            if (item.CcyCd != null)
            {
                // Currency code "156" shows CNY and 元; every other non-null code shows USD and 美元.
                model.CcyCd = item.CcyCd;
                model.CcyCdDisplay = item.CcyCd == "156" ? "CNY" : "USD";
                model.AmountUnCd = item.CcyCd == "156" ? "元" : "美元";
            }
            //价格单位
            if (item.PrcUnCd != null)
            {
                model.PrcUnCd = item.PrcUnCd;
                model.PrcUnCdDisplay = handler.GetParamNmBySrcEntIdAndVal("116932", item.PrcUnCd);
            }

            //子
            if (item.TnarList != null && item.TnarList.Count > 0)
            {
                // Children are converted and attached before IsEnable is worked out. The parent
                // becomes checkable if any child is a close-position ("29") record with a positive
                // reversible quantity or in pending carry-over status.
                ConverterEntrustChildrenInfo(model, item.TnarList);
                //修改需求No.28：冲突
                model.IsEnable = item.TnarList.Any(p => p.TxnPpsCd == "29" && (decimal.Parse(p.CanRvsClPstTxnNum) > decimal.Zero || p.LCSCd == daijiezhuangId));
            }
            else
            {
                //修改需求No.28：冲突
                model.IsEnable = item.TxnPpsCd.Equals("29") && (decimal.Parse(item.CanRvsClPstTxnNum) > decimal.Zero || item.LCSCd == daijiezhuangId);//去除待成交状态
                // A row without children gets the same test on its own fields, and its expand
                // arrow is hidden because there is nothing to show.
                model.IsExpandVisible = Visibility.Collapsed;
            }
            return model;
        }

        /// <summary>
        /// 成交明细（子）
        /// </summary>
        /// <param name="root">父记录</param>
        /// <param name="tnarList">子记录列表</param>
        private void ConverterEntrustChildrenInfo(TransactionDetailModel root, List<TNARLIST> tnarList)
        {
            // Converts each child record and attaches it to root. Children copy remark, floor/OTC
            // flag, buy/sell flag, currency display and price unit from the already converted root
            // model rather than from their own record.
            foreach (var item in tnarList)
            {
                TransactionDetailModel model = new TransactionDetailModel(false);
                // A child is checkable only when its purpose is "29" and its status is one of
                // "091011", "171026" or the pending carry-over code.
                model.IsEnable = CheckBoxStatus(item);
                model.IsExpandVisible = Visibility.Collapsed;
                // The margin indents child rows under their parent once they are inserted into the
                // flat grid.
                model.MarginLeft = 10;
                // Children never set BulkCmdtyTxnInsnIDDisplay, so the selection, close-position
                // and collapse logic can tell them apart from parent rows.
                model.BulkCmdtyTxnInsnID = item.BulkCmdtyTxnInsnID; //散货类交易指令ID（ID）
                model.BulkCmdtyTnArID = item.BulkCmdtyTnArID; //散货类交易协议（标识ID）

                //订单编号显示位数
                model.BulkCmdtyTnArIDDisplay = !string.IsNullOrWhiteSpace(item.BulkCmdtyTnArID) && item.BulkCmdtyTnArID.Length >= 13
                    ? item.BulkCmdtyTnArID.Substring(13)
                    : item.BulkCmdtyTnArID;

                //可反平交易数量不可见标识专有逻辑
                model.CanRvsClPstTxnNum = !string.IsNullOrEmpty(item.TxnPpsCd)
                    ? item.TxnPpsCd == "29"
                        ? item.CanRvsClPstTxnNum
                        : "--"
                    : item.CanRvsClPstTxnNum;

                if (item.LCSCd != null)
                {
                    model.LCSCd = item.LCSCd; //生命周期类型代码（代码）
                    model.LCSCdDisplay =
                        handler.GetParamNmBySrcEntIdAndVal("103791", item.LCSCd);
                }

                model.CmdtyARID = item.CmdtyARID; //商品合约标识（ID）
                if (item.ASPDTpCd != null)
                {
                    model.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", item.ASPDTpCd); //资产属性类型
                }

                if (item.TxnPpsCd != null)
                {
                    model.TxnPpsCode = item.TxnPpsCd;
                    model.TxnPpsCd = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.TxnPpsCd, item.TxnPpsCd); //交易用途
                }

                if (item.FnMkTnDrcCd != null)
                {
                    model.FnMkTnDrcCd = item.FnMkTnDrcCd;
                    model.FnMkTnDrcCdVal = handler.GetParamNmBySrcEntIdAndVal("112938", item.FnMkTnDrcCd); //交易方向
                }

                //首次实际成交价格
                if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstPdOrdPrc))
                {
                    model.BulkCmdtyCstPdOrdPrc = decimal.Parse(item.BulkCmdtyCstPdOrdPrc); //散货类商品实付（订单价格）
                }

                //最后实际成交价格
                if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstMDlPrc))
                {
                    model.BulkCmdtyCstMDlPrc = decimal.Parse(item.BulkCmdtyCstMDlPrc); //散货类商品实付（成交价格）
                }

                //（非必输）3档 交易价格 open price
                model.TxnPrc = item.TxnPrc;
                //交易数量
                if (!string.IsNullOrWhiteSpace(item.BulkCmdtyMDlTxnNum))
                {
                    model.BulkCmdtyMDlTxnNum = decimal.Parse(item.BulkCmdtyMDlTxnNum); //散货类商品交易数量
                }

                //成交金额
                if (!string.IsNullOrWhiteSpace(item.FnMkTnAmt))
                {
                    model.FnMkTnAmt = decimal.Parse(item.FnMkTnAmt); //金融市场交易金额
                }

                //升贴水金额
                if (!string.IsNullOrWhiteSpace(item.PntDifVal))
                {
                    model.PntDifVal = decimal.Parse(item.PntDifVal); //点差数
                }

                //垫款成本
                if (!string.IsNullOrWhiteSpace(item.CstAcmMrgnFndsCst))
                {
                    model.CstAcmMrgnFndsCst = decimal.Parse(item.CstAcmMrgnFndsCst); //成本累积_保证金资金成本
                }
                // The settlement price is kept as text and also chooses which profit column a
                // close-position child shows below.
                model.BulkCmdtySetlPrc = item.BulkCmdtySetlPrc;
                //平仓 '--' > '0.00'  
                if (item.TxnPpsCd.Equals("29")) //'29'(平仓) , '39'(逻辑)-----状态-->>1待成交 2部分成交  平仓 signPrice 是没有的
                {
                    // Same rule as for parents, plus one extra branch: a child with a settlement
                    // price shows the combined profit amount instead of the close-position amount.
                    if (item.LCSCd == "171025") //撤单不处理
                    {
                        model.ClsposPftLossAmt = "--";
                        model.ClsposPftAndLossAmt = "--";
                    }
                    else if (string.IsNullOrEmpty(item.BulkCmdtySetlPrc))
                    {
                        // No settlement price: only the close-position amount is shown, with blank
                        // or "0" shown as "--".
                        model.ClsposPftLossAmt = string.IsNullOrWhiteSpace(item.ClsposPftLossAmt) || item.ClsposPftLossAmt.Equals("0") ? "--" : item.ClsposPftLossAmt;
                        model.ClsposPftAndLossAmt = "--";
                    }
                    else
                    {
                        model.ClsposPftLossAmt = "--";
                        model.ClsposPftAndLossAmt = item.ClsposPftAndLossAmt;
                    }
                }
                else if (item.TxnPpsCd.Equals("39")) //'39'(逻辑)
                {
                    model.ClsposPftLossAmt = "--";
                    model.ClsposPftAndLossAmt = item.ClsposPftAndLossAmt;
                }

                //确价时间
                model.TxnTm = !string.IsNullOrWhiteSpace(item.TxnSrtDt) && item.TxnSrtDt.Length == 8 &&
                              !string.IsNullOrEmpty(item.TxnTm) && item.TxnTm.Length == 6
                    ? (item.TxnSrtDt + item.TxnTm).ParseExactValueToStr("yyyyMMddHHmmss",
                        "yyyy/MM/dd HH:mm:ss")
                    : item.TxnTm;

                // 确价日期
                model.TxnSrtDt = !string.IsNullOrWhiteSpace(item.TxnSrtDt) && item.TxnSrtDt.Length == 8
                    ? item.TxnSrtDt.ParseExactValueToStr("yyyyMMdd",
                        "yyyy/MM/dd")
                    : item.TxnSrtDt;

                //交易日期
                model.PrcDt = !string.IsNullOrWhiteSpace(item.PrcDt) && item.PrcDt.Length == 8
                    ? item.PrcDt.ParseExactValueToStr("yyyyMMdd",
                        "yyyy/MM/dd")
                    : item.PrcDt;

                //最后反交易日
                model.ExDat = !string.IsNullOrWhiteSpace(item.ExDat) && item.ExDat.Length == 8
                    ? item.ExDat.ParseExactValueToStr("yyyyMMdd",
                        "yyyy/MM/dd")
                    : item.ExDat;

                //交割日期
                model.SDDt = !string.IsNullOrWhiteSpace(item.SDDt) && item.SDDt.Length == 8
                    ? item.SDDt.ParseExactValueToStr("yyyyMMdd",
                        "yyyy/MM/dd")
                    : item.SDDt;

                model.TrdrNm = item.TrdrNm; //交易员姓名
                //备注 
                model.Rmrk = root.Rmrk;
                // The floor/OTC flag comes from the parent; CanSelected compares it with BIOInd
                // when it decides whether the delivery dates must match.
                if (root.FlrOTCIndCd != null)
                {
                    model.FlrOTCIndCd = root.FlrOTCIndCd; //场上场内标识
                    model.FlrOTCIndCdDisplay = handler.GetParamNmBySrcEntIdAndVal("335756", root.FlrOTCIndCd);
                }
                model.BIOInd = root.BIOInd; //买入卖出标识

                //交易开单币种
                if (root.CcyCd != null)
                {
                    // Only the currency display texts are copied; the child's CcyCd itself is left
                    // unset.
                    model.CcyCdDisplay = root.CcyCd == "156" ? "CNY" : "USD";
                    model.AmountUnCd = root.CcyCd == "156" ? "元" : "美元";
                }
                //价格单位
                if (root.PrcUnCd != null)
                {
                    model.PrcUnCd = root.PrcUnCd;
                    model.PrcUnCdDisplay = handler.GetParamNmBySrcEntIdAndVal("116932", root.PrcUnCd);
                }

                // AddChild is expected to link the child to root; UpdateParentSelected later
                // reaches the parent through child.Parent.
                root.AddChild(model);
            }
        }

        /// <summary>
        /// 设置待结转
        /// </summary>
        private ObservableCollection<TransactionSummaryModel> SetSummary(List<TNARGRP> todypdordGRPList)
        {
            // Builds one summary row per distinct CmdtyARID from the parent records, counting
            // trades and adding up buy and sell volumes and amounts.
            ObservableCollection<TransactionSummaryModel> todypdordGRPDataList = new ObservableCollection<TransactionSummaryModel>();
            if (todypdordGRPList != null && todypdordGRPList.Count > 0)
            {
                foreach (var item in todypdordGRPList)
                {
                    // The first record of a contract creates its row with a trade count of 1.
                    // Later records for the same contract add to that row.
                    if (todypdordGRPDataList.FirstOrDefault(p => p.CmdtyARID == item.CmdtyARID) == null)
                    {
                        TransactionSummaryModel model = new TransactionSummaryModel();
                        model.CmdtyARID = item.CmdtyARID;
                        model.TransactionVolume = 1;
                        // Direction "01" counts as a buy; every other direction, including null,
                        // counts as a sell. The amount is price times quantity.
                        if (item.FnMkTnDrcCd == "01")
                        {
                            model.TotalBuyVolume = decimal.Parse(item.BulkCmdtyMDlTxnNum);
                            model.TotalBuyPrice = decimal.Parse(item.BulkCmdtyCstMDlPrc) *
                                                  decimal.Parse(item.BulkCmdtyMDlTxnNum);
                        }
                        else
                        {
                            model.TotalSoldVolume = decimal.Parse(item.BulkCmdtyMDlTxnNum);
                            model.TotalSoldPrice = decimal.Parse(item.BulkCmdtyCstMDlPrc) *
                                                   decimal.Parse(item.BulkCmdtyMDlTxnNum);
                        }

                        todypdordGRPDataList.Add(model);
                    }
                    else
                    {
                        // Later records of the same contract add one trade and their volume and
                        // amount to the matching side.
                        var obj =
                            todypdordGRPDataList.FirstOrDefault(p => p.CmdtyARID == item.CmdtyARID);
                        obj.TransactionVolume += 1;
                        if (item.FnMkTnDrcCd == "01")
                        {
                            obj.TotalBuyVolume += decimal.Parse(item.BulkCmdtyMDlTxnNum);
                            obj.TotalBuyPrice += decimal.Parse(item.BulkCmdtyCstMDlPrc) *
                                                 decimal.Parse(item.BulkCmdtyMDlTxnNum);
                        }
                        else
                        {
                            obj.TotalSoldVolume += decimal.Parse(item.BulkCmdtyMDlTxnNum);
                            obj.TotalSoldPrice += decimal.Parse(item.BulkCmdtyCstMDlPrc) *
                                                  decimal.Parse(item.BulkCmdtyMDlTxnNum);
                        }
                    }
                }
            }

            // Derived figures are worked out after all records are added. Example: buys of 10 at
            // 100 and 5 at 106 give a buy volume of 15 and an amount of 1530, so the average buy
            // price is 102.00. With one sell of 4, net volume is 11 and total volume is 19.
            if (todypdordGRPDataList.Count > 0)
            {
                foreach (var item in todypdordGRPDataList)
                {
                    item.NetDealVolume = item.TotalBuyVolume - item.TotalSoldVolume;
                    item.TotalDealVolume = item.TotalBuyVolume + item.TotalSoldVolume;
                    // A side with zero volume gets an average of 0.00 instead of dividing by zero;
                    // other averages are rounded to 2 decimals.
                    item.AverageBuyPrice = item.TotalBuyVolume == 0.00M ? 0.00M : Math.Round(item.TotalBuyPrice / item.TotalBuyVolume, 2);
                    item.AverageSoldPrice = item.TotalSoldVolume == 0.00M ? 0.00M : Math.Round(item.TotalSoldPrice / item.TotalSoldVolume, 2);
                }
            }

            return todypdordGRPDataList;
        }
        #endregion
        #region treeview展开

        /// <summary>
        /// 点击展开
        /// </summary>
        private void OnIsExpandAction(TransactionDetailModel selectedItem)
        {
            // Expands or collapses a parent in the flat list. The IsExpand value it reads must
            // already be the new state when the command runs.
            try
            {
                // Rows without children, and null arguments, are ignored.
                if (selectedItem != null && selectedItem.Children != null)
                {
                    bool isExpand = selectedItem.IsExpand;
                    int childrenIndex = selectedItem.Children.Count;
                    if (isExpand)
                    {
                        // Children are inserted right after the parent in their own order. A
                        // parent at index 4 with 3 children puts them at indexes 5, 6 and 7.
                        var index = TransactionDetailList.IndexOf(selectedItem) + 1;
                        for (int i = 0; i < childrenIndex; i++)
                        {
                            TransactionDetailModel childItem = selectedItem.Children[i];
                            TransactionDetailList.Insert(index++, childItem);
                        }
                    }
                    else
                    {
                        // Collapse looks up each child by its instruction ID joined with its trade
                        // display ID, among rows with no instruction display (children only), and
                        // removes the first match.
                        for (int i = 0; i < childrenIndex; i++)
                        {
                            TransactionDetailModel childItem = selectedItem.Children[i];
                            var obj = TransactionDetailList.FirstOrDefault(p => string.IsNullOrEmpty(p.BulkCmdtyTxnInsnIDDisplay) && p.BulkCmdtyTxnInsnID + p.BulkCmdtyTnArIDDisplay == childItem.BulkCmdtyTxnInsnID + childItem.BulkCmdtyTnArIDDisplay);
                            if (obj != null)
                            {
                                TransactionDetailList.Remove(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed expand or collapse leaves the list as it is
                // without telling the user.
                LogHelper.Error(ex);
            }
        }
        #endregion
        #region 多选
        /// <summary>
        /// 全部选择按钮
        /// 全部选中包含父子节点类型选中情况处理
        /// </summary>
        private void OnIsSelectAction()
        {
            // Handles a check box click on SelectItem, which the binding has already toggled. A
            // click that breaks the selection rules is undone.
            TransactionDetailModel selectItem = SelectItem;
            // If CanSelected rejects the row, the check is taken back and neither children nor
            // parent are touched.
            if (!CanSelected(selectItem))
            {
                selectItem.IsSelected = false; //无法选择
            }
            else
            {
                // A parent row passes its state down; a child row recomputes its parent's
                // tri-state.
                if (SelectItem.Parent == null)
                {
                    //当选择父选项判断是否设置展开状态
                    if (SelectItem.IsExpandVisible == Visibility.Visible && !SelectItem.IsExpand)
                    {
                        // A collapsed parent with children is expanded first, so the children
                        // whose check boxes are about to change become visible.
                        SelectItem.IsExpand = true;
                        OnIsExpandAction(SelectItem);
                    }
                    // An indeterminate (null) parent counts as checked, so every eligible child
                    // gets checked.
                    bool isChecked = SelectItem.IsSelected.HasValue
                        ? SelectItem.IsSelected.Value == true ? true : false
                        : true;
                    UpdateChildSelected(selectItem, isChecked); //为空 子 同级选中
                }
                else
                {
                    UpdateParentSelected(selectItem); //父
                }
            }
            // The button label is recomputed after every click, whether or not the click was
            // accepted.
            SetCaoverBtnContent();
        }
        /// <summary>
        /// Sets the carry-over button to the cancel label only when the checked rows, expanded to
        /// their checked children, contain pending carry-over records and are not a mix of pending
        /// and non-pending.
        /// </summary>
        private void SetCaoverBtnContent()
        {
            string res = "损益结转";
            // Parent rows that are checked or indeterminate (null) count as selected; child rows
            // are left out by the display filter and are reached through GetCanTransactions.
            var obj = TransactionDetailList?.Where(p => p.IsSelected != false && !string.IsNullOrEmpty(p.BulkCmdtyTxnInsnIDDisplay));
            if (obj != null && obj.Count() > 0)
            {
                var list = GetCanTransactions(obj);
                if (!DiversityCheck(list) && list.Any(p => p.LCSCd == daijiezhuangId))
                    res = "取消损益结转";
            }
            CarryOverContent = res;
        }

        /// <summary>
        /// 手动渲染当前行父子变动
        /// </summary>
        /// <param name="parent">父记录</param>
        /// <param name="isChecked">子记录的选中状态</param>
        private void UpdateChildSelected(TransactionDetailModel parent, bool isChecked)
        {
            // Sets each eligible child to isChecked. A child is eligible when it is enabled and
            // has a positive reversible quantity or pending carry-over status; a "--" quantity is
            // skipped before parsing.
            ObservableCollection<TransactionDetailModel> Children = parent.Children;
            if (Children != null && Children.Count > 0)
            {
                //修改需求No.28 待结转代码091078的记录也可选中
                foreach (var item in Children)
                {
                    if (item.IsEnable && ((item.CanRvsClPstTxnNum != "--" && decimal.Parse(item.CanRvsClPstTxnNum) > decimal.Zero) || item.LCSCd == daijiezhuangId))
                    {
                        item.IsSelected = isChecked;
                    }
                }
            }
        }

        /// <summary>
        /// 主动渲染当前行子父变动
        /// 状态变更不是CanSelected方法
        /// </summary>
        /// <param name="child">子记录</param>
        private void UpdateParentSelected(TransactionDetailModel child)
        {
            // Derives the parent's tri-state from its enabled children only. For example, one
            // checked and one unchecked child gives null (indeterminate), none checked gives
            // false, and all checked gives true.
            TransactionDetailModel parent = child.Parent;
            if (parent != null && parent.Children != null)
            {
                // Disabled children do not count; if a parent has no enabled children its state is
                // left unchanged.
                IEnumerable<TransactionDetailModel> parentChildren = parent.Children.Where(p => p.IsEnable);
                if (parentChildren != null && parentChildren.Count() > 0)
                {
                    bool trueState = parentChildren.Any(p => p.IsSelected == true);
                    bool falseState = parentChildren.Any(p => p.IsSelected == false);
                    // A null IsSelected counts as neither true nor false, so a mix of true and
                    // null children still ends in the true branch.
                    if (trueState && falseState)//-1
                    {
                        parent.IsSelected = null;
                    }
                    else if (!trueState)//false
                    {
                        parent.IsSelected = false;
                    }
                    else//true
                    {
                        parent.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// 数据选中规则设定
        /// </summary>
        private bool CanSelected(TransactionDetailModel selectItem)
        {
            // Decides whether selectItem may be checked, given the rest of the grid. With no other
            // selection only its own eligibility counts; with one, the new row must also match
            // that row's contract and direction.
            bool canBl = false;
            // Finds another row (by trade ID) that is checked or indeterminate; the first one
            // found is the reference for the matching rules.
            var obj = TransactionDetailList.Where(q => q.BulkCmdtyTnArID != selectItem.BulkCmdtyTnArID).FirstOrDefault(p => p.IsSelected != null ? p.IsSelected == true : true);
            string txnPpsCd = null;
            if (!string.IsNullOrEmpty(selectItem.TxnPpsCd))
            {
                // TxnPpsCd on the model holds the display name, so it is turned back into its code
                // before it is compared with "29".
                txnPpsCd = handler.GetParamVarBySrcEntIdAndNm(ParamKeys.TxnPpsCd, selectItem.TxnPpsCd);
            }

            //BIOInd, FlrOTCIndCd同时为1时子记录还需交割日期相同
            if (obj != null)
            {
                // When the reference row has both BIOInd and FlrOTCIndCd equal to "1", the extra
                // SDDt match is also required.
                if (obj.BIOInd == "1" && obj.FlrOTCIndCd == "1")
                {
                    bool iSDDt = obj.SDDt == selectItem.SDDt;
                    // Because && binds tighter than ||, the same delivery date is required only on
                    // the eligible-child path; a positive reversible quantity on the row itself is
                    // enough on its own.
                    canBl = selectItem.CmdtyARID == obj.CmdtyARID
                   && selectItem.FnMkTnDrcCd == obj.FnMkTnDrcCd
                   && txnPpsCd == "29" && (decimal.Parse(selectItem.CanRvsClPstTxnNum) > decimal.Zero || IsChildSelected(selectItem) && iSDDt);
                }
                else
                {
                    //20181127 需求修改
                    //修改需求No.28 待结转代码的记录也可选中
                    canBl = selectItem.CmdtyARID == obj.CmdtyARID
                            && selectItem.FnMkTnDrcCd == obj.FnMkTnDrcCd
                            && txnPpsCd == "29"
                            && (decimal.Parse(selectItem.CanRvsClPstTxnNum) > decimal.Zero || IsChildSelected(selectItem));
                }

            }
            else if (selectItem.Parent == null && selectItem.Children != null && selectItem.Children.Count > 0)
            {
                //20181127 需求修改
                //修改需求No.28 待结转代码的记录也可选中
                canBl = txnPpsCd == "29" && (decimal.Parse(selectItem.CanRvsClPstTxnNum) > decimal.Zero || IsChildSelected(selectItem));
            }
            else
            {
                //20181127 需求修改
                //修改需求No.28 待结转代码的记录也可选中
                canBl = txnPpsCd == "29" && (decimal.Parse(selectItem.CanRvsClPstTxnNum) > decimal.Zero || selectItem.LCSCd == daijiezhuangId);
            }
            // Returns false by default, so any branch whose conditions fail rejects the click.
            return canBl;
        }

        /// <summary>
        /// 控制CheckBox状态
        /// </summary>
        private bool CheckBoxStatus(Allemex.Communication.VO.P8.A0551C426.TNARLIST r)
        {
            //修改需求No.28 待结转代码的记录也可选中
            return (r.LCSCd == "091011" || r.LCSCd == "171026" || r.LCSCd == daijiezhuangId) && r.TxnPpsCd.Equals("29");
        }

        /// <summary>
        /// 判断平仓状态是否被选中
        /// </summary>
        private bool IsChildSelected(TransactionDetailModel selectedItem)
        {
            // Looks only at eligibility, not at IsSelected: it reports whether any child (or the
            // row itself when it has no children) is a "29" record with a positive reversible
            // quantity or pending carry-over status.
            bool res = false;
            if (selectedItem.Children != null && selectedItem.Children.Count > 0)
            {
                res = selectedItem.Children.Any(p => p.TxnPpsCode == "29" && (decimal.Parse(p.CanRvsClPstTxnNum) > decimal.Zero || p.LCSCd == daijiezhuangId));
            }
            else
            {
                res = selectedItem.TxnPpsCode == "29" && (decimal.Parse(selectedItem.CanRvsClPstTxnNum) > decimal.Zero || selectedItem.LCSCd == daijiezhuangId);
            }
            return res;
        }

        /// <summary>
        /// 判断结转和取消结转是否并行存在
        /// </summary>
        private bool DiversityCheck(IEnumerable<TransactionDetailModel> list)
        {
            // Reports a mix among the enabled rows: with 3 enabled rows of which 1 is pending
            // carry-over it returns true, while 0 or 3 pending returns false. Disabled rows are
            // ignored.
            var d_count = list.Count(p => p.IsEnable && p.LCSCd.Equals(daijiezhuangId));
            var g_count = list.Count(p => p.IsEnable);
            return d_count > 0 && d_count < g_count;
        }
        #endregion

        #region 平仓
        /// <summary>
        /// Collects the checked rows and opens the close-position dialog for them as a modal window
        /// over the main window.
        /// </summary>
        private void OnClosePositionCommand()
        {
            // Only parent rows that are checked or indeterminate are taken; children are reached
            // through their parents below.
            var obj = TransactionDetailList.Where(p => p.IsSelected != false && !string.IsNullOrEmpty(p.BulkCmdtyTxnInsnIDDisplay));
            if (obj != null && obj.Count() > 0)
            {
                List<TransactionDetailModel> resList = new List<TransactionDetailModel>();
                // A parent with children adds only its checked children; a parent without children
                // adds itself. A parent whose children are all unchecked therefore adds nothing,
                // and the dialog may open with an empty list.
                foreach (var obj1 in obj.AsQueryable())
                {
                    if (obj1.Children != null && obj1.Children.Count > 0)
                    {
                        resList.AddRange(obj1.Children.Where(p => p.IsSelected == true));
                    }
                    else
                    {
                        resList.Add(obj1);
                    }
                }

                OffsetWindow win = new OffsetWindow();
                OffsetViewModel vm = new OffsetViewModel(resList);
                win.Owner = MainWindow;
                win.DataContext = vm;
                win.ShowDialog();
            }
            else
            {
                // Shown when no parent row is checked or indeterminate.
                ConfirmMessageBox.Show("请选择一行数据再进行平仓操作且可反平量要大于0");
            }
        }
        #endregion

        #region 待结转
        /// <summary>
        /// Runs carry-over or cancel carry-over for the checked rows after confirmation. A
        /// selection mixing pending and non-pending records is refused.
        /// </summary>
        private void OnCarryOverCommand()
        {
            var obj = TransactionDetailList.Where(p => p.IsSelected != false && !string.IsNullOrEmpty(p.BulkCmdtyTxnInsnIDDisplay));
            if (obj != null && obj.Count() > 0)
            {
                // GetCanTransactions expands checked parents into their checked children, the same
                // way as the close-position path.
                var list = GetCanTransactions(obj);
                if (!DiversityCheck(list))
                {
                    // Any pending carry-over record makes this a cancellation; the service request
                    // is built the same way in both cases.
                    string msg = list.Any(p => p.LCSCd == daijiezhuangId) ? "是否确认取消损益结转" : "是否确定结转";
                    if (ConfirmMessageBox.ShowConfirm(msg) == MessageBoxResult.OK)
                    {
                        if (list != null)
                        {
                            RequestCarryOver(list);
                        }
                    }
                }
                else
                {
                    // A mixed selection is refused before any confirmation is asked.
                    ConfirmMessageBox.Show("损益转结和取消损益结转不可以同时进行");
                    return;
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一行数据再进行损益结转操作");
            }
        }

        /// <summary>
        /// 获取待解除的平仓记录(父)
        /// </summary>
        private List<TransactionDetailModel> GetCanTransactions(IEnumerable<TransactionDetailModel> list)
        {
            // Returns the records an action should act on: a childless parent stands for itself,
            // and a parent with children stands for its checked children only, in list order.
            List<TransactionDetailModel> resList = new List<TransactionDetailModel>();
            foreach (var item in list)
            {

                if (item.Children != null && item.Children.Count > 0)
                {
                    resList.AddRange(item.Children.Where(p => p.IsSelected == true));
                }
                else
                {
                    resList.Add(item);
                }
            }
            return resList;
        }
        #endregion

        #region 待结转Service请求
        /// <summary>
        /// 待结转服务请求
        /// </summary>
        private void RequestCarryOver(List<TransactionDetailModel> list)
        {
            // Sends the carry-over request and, if the service reports success, reruns the
            // ordinary query so statuses and check boxes are rebuilt from fresh data.
            try
            {
                RequestA0551C502 request = GetA0551C502Request(list);
                // A false result triggers no refresh and no message here.
                if (mService.RequestCarryOver(request))
                {
                    RequestEntrustmentQuery();
                }
            }
            catch (Exception ex)
            {
                // Failures are reported on the UI thread through ExManager.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "损益结转请求失败", new ExceptonMessageWindow());
                });
            }
        }
        #endregion

        #region 导出
        /// <summary>
        /// 导出
        /// </summary>
        private void OnExportCommand()
        {
            // Asks for a target file and, if one is chosen, has the server produce the export from
            // the current filters.
            var path = SaveFileHelper.SaveFileDialog("成交明细导出数据", "*.xls|*.xlsx");
            if (!string.IsNullOrEmpty(path))
            {
                // The query is the ordinary, non-fuzzy, non-rollover one, serialized to JSON and
                // wrapped in a download request, so fuzzy text and rollover mode do not affect the
                // export.
                RequestA0551C445 obj = new RequestA0551C445()
                {
                    OutbndCallSvcTxnCd = "A0551C427",
                    RqsCndCntnt = JsonConvert.SerializeObject(GetA0551C426Request(false, null, "0"))
                };

                try
                {
                    // The download runs on the calling thread; the success message is shown only
                    // after it returns without an exception.
                    CommonService.Download(obj, "A0551C445", path);
                    ConfirmMessageBox.Show("提示", "导出成功");
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                }
            }
        }
        #endregion

        /// <summary>
        /// Downloads the same export as OnExportCommand into a fixed file under the application's
        /// temp folder, then sends that file to the printer.
        /// </summary>
        private void OnPrintingCommand()
        {
            var path = string.Empty;
            try
            {
                // The file name is fixed, so every print overwrites the last downloaded file.
                path = AppDomain.CurrentDomain.BaseDirectory + "\\temp\\成交明细数据.xls";

                RequestA0551C445 obj = new RequestA0551C445()
                {
                    OutbndCallSvcTxnCd = "A0551C427",
                    RqsCndCntnt = JsonConvert.SerializeObject(GetA0551C426Request(false, null, "0"))
                };

                CommonService.Download(obj, "A0551C445", path);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                // The early return keeps a failed download from being followed by a print of a
                // missing or older file.
                return;
            }

            try
            {
                // Printing has its own catch, so a print failure is reported separately from a
                // download failure.
                PrintHelper.PrintExcel(path);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打印失败", new ExceptonMessageWindow());
            }
        }

        private void FormLayoutAction(DataGrid dataGrid)
        {
            // Opens the column layout editor for this grid as a modal window, under the same key
            // that LoadedAction registers.
            DataGridLayoutWindow win = new DataGridLayoutWindow(dataGrid, "TransactionDetailPage");
            win.ShowDialog();
            dataGrid = win.dataGrid;
        }

        private void LoadedAction(DataGrid dataGrid)
        {
            // Registers the grid with the layout helper under "TransactionDetailPage"; the key
            // must match the one FormLayoutAction uses.
            DataGridLayoutHelper.Instacne.SetDataGrid("TransactionDetailPage", dataGrid);
        }
        /// <summary>
        /// 模糊查询
        /// </summary>
        private void OnFuzzySearchCommand()
        {
            // A new fuzzy search starts on page 1; the isFuzzy flag set during the query makes
            // later page changes repeat it.
            if (this.CurrentPageSize != 1)
            {
                CurrentPageSize = 1;
            }
            // inflatedBool is passed as it stands, which is normally false because every rollover
            // query lowers it right after it runs.
            RequestEntrustmentQuery(inflatedBool, TextFuzzySearch, "1");
        }
    }
}
