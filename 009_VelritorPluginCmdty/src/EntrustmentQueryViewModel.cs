/*
 * Backs a WPF view that queries entrustment orders. GetRequestCommand packs the bound filter
 * fields into a RequestA0551C424, which is sent one page at a time through
 * IEntrustmentQueryBllService on a background task. BindingEntrustInfo turns the returned
 * TXNINSNGRP rows into display models, and these replace EntrustmentQueryList on the UI thread.
 * There are two query modes: a filtered search that sends EnqrInd "0" and a fuzzy text search that
 * sends "1". The private isFuzzy flag records which mode ran last, so that page or status changes
 * in PropertyChangedEx repeat the same mode. Export and print serialize the same filters as JSON
 * and download a spreadsheet through CommonService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Env;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.StaticData;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P8.A0551C424;
using Allemex.Communication.VO.P8.A0551C445;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Velritor.Plugin.Cmdty.Model;
using Allemex.Common.Cache.Model;
using Allemex.Communication.Msg;
using Allemex.Common.Service;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame;
using Allemex.Core.Extension;
using Velritor.Frame.CommonControl;
using Allemex.Common.Utils;
using System.Windows.Controls;
using Velritor.Frame.Helper;

namespace Velritor.Plugin.Cmdty
{
    public class EntrustmentQueryViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Rows requested per page; passed to GetEntrustmentList together with CurrentPageSize,
        /// which serves as the page argument.
        /// </summary>
        private readonly int perPageSize = 22;

        /// <summary>
        /// Set by OnvarietyContractCommand when the chosen sub-varieties have more than one
        /// ParentCodeId. While it is true, GetRequestCommand sends empty variety and industry codes
        /// and relies on CmdtyARVrtyIDList alone.
        /// </summary>
        private bool multiCmdtyARVrtyBl = false;

        /// <summary>
        /// 委托单载数据
        /// </summary>
        private ObservableCollection<EntrustmentQueryModel> entrustmentQueryList = new ObservableCollection<EntrustmentQueryModel>();

        /// <summary>
        /// Shared parameter lookup used both to fill the dropdown lists and to turn codes in result
        /// rows into display names.
        /// </summary>
        ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// Query service injected through the constructor; every paged request goes through it.
        /// </summary>
        private IEntrustmentQueryBllService mService;

        private ObservableCollection<Param> tradeTypeMap = new ObservableCollection<Param>();

        private ObservableCollection<Param> tradeDirectionMap = new ObservableCollection<Param>();

        private ObservableCollection<Param> tradePurposeMap = new ObservableCollection<Param>();

        /// <summary>
        /// 委托单查询当前品种合约
        /// </summary>
        private VarietyContractModel selectVarietyContract = null;

        /// <summary>
        /// Display text of the variety/contract selection; OnvarietyContractCommand replaces it
        /// with the chosen sub-variety names joined by ";".
        /// </summary>
        private string varietyContract = "全部";

        /// <summary>
        /// 订单状态
        /// </summary>
        private string tradeStatusValue = "-1";

        /// <summary>
        /// 当前子品种
        /// </summary>
        private List<CmdtyARVrtyIDList> cmdtyARVrtyIDList = new List<CmdtyARVrtyIDList>();

        /// <summary>
        /// 是否模糊查询
        /// </summary>
        private bool isFuzzy = false;

        /// <summary>
        /// 委托总数量
        /// </summary>
        private int totalCount;

        /// <summary>
        /// 是否有数据
        /// </summary>
        private bool isNoData = false;

        /// <summary>
        /// 当前列表条数
        /// </summary>
        private string currentListNum;

        /// <summary>
        /// 委托单号
        /// </summary>
        private string entrustmentNo;

        /// <summary>
        /// 交易类型
        /// </summary>
        private string transactionTypeValue;

        /// <summary>
        /// 交易方向
        /// </summary>
        private string transactionDirectionValue;

        /// <summary>
        /// 交易目的
        /// </summary>
        private string transactionPurposeValue;

        /// <summary>
        /// 交易起始时间
        /// </summary>
        private Nullable<DateTime> transactionStartDate;

        /// <summary>
        /// 交易止时间
        /// </summary>
        private Nullable<DateTime> transactionEndDate;

        /// <summary>
        /// 有效起始日期
        /// </summary>
        private Nullable<DateTime> pdOrdVldStartDate;

        /// <summary>
        /// 有效止日期
        /// </summary>
        private Nullable<DateTime> pdOrdVldEndDate;

        /// <summary>
        /// Industry and variety codes copied from the selected variety contract; sent only when
        /// multiCmdtyARVrtyBl is false.
        /// </summary>
        private string industry;

        private string variety;

        /// <summary>
        /// Free text for fuzzy search, sent as EnqrCntnt with EnqrInd "1".
        /// </summary>
        private string textfuzzySearch;

        /// <summary>委托总数量</summary>
        public int TotalCount { get { return totalCount; } set { Set(() => TotalCount, ref totalCount, value); } }

        /// <summary>
        /// 是否有数据
        /// </summary>
        public bool IsNoData { get { return isNoData; } set { Set(() => IsNoData, ref isNoData, value); } }

        /// <summary>
        /// 当前列表条数
        /// </summary>
        public string CurrentListNum { get { return currentListNum; } set { Set(() => CurrentListNum, ref currentListNum, value); } }

        /// <summary>
        /// 委托单载数据
        /// </summary>
        public ObservableCollection<EntrustmentQueryModel> EntrustmentQueryList { get { return entrustmentQueryList; } set { Set(() => EntrustmentQueryList, ref entrustmentQueryList, value); } }

        /// <summary>
        /// 交易类型数据字典
        /// </summary>
        public ObservableCollection<Param> TradeTypeMap { get { return tradeTypeMap; } set { Set(() => TradeTypeMap, ref tradeTypeMap, value); } }

        /// <summary>
        /// 交易方向数据字典
        /// </summary>
        public ObservableCollection<Param> TradeDirectionMap { get { return tradeDirectionMap; } set { Set(() => TradeDirectionMap, ref tradeDirectionMap, value); } }

        /// <summary>
        /// 交易目的类型数据字典
        /// </summary>
        public ObservableCollection<Param> TradePurposeMap { get { return tradePurposeMap; } set { Set(() => TradePurposeMap, ref tradePurposeMap, value); } }

        /// <summary>
        /// 委托单号
        /// </summary>
        public string EntrustmentNo { get { return entrustmentNo; } set { Set(() => EntrustmentNo, ref entrustmentNo, value); } }

        /// <summary>
        /// 当前选择的品种合约
        /// </summary>
        public string VarietyContract { get { return varietyContract; } set { Set(() => VarietyContract, ref varietyContract, value); } }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TransactionTypeValue { get { return transactionTypeValue; } set { Set(() => TransactionTypeValue, ref transactionTypeValue, value); } }

        /// <summary>
        /// 交易方向
        /// </summary>
        public string TransactionDirectionValue { get { return transactionDirectionValue; } set { Set(() => TransactionDirectionValue, ref transactionDirectionValue, value); } }

        /// <summary>
        /// 交易目的
        /// </summary>
        public string TransactionPurposeValue { get { return transactionPurposeValue; } set { Set(() => TransactionPurposeValue, ref transactionPurposeValue, value); } }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string TradeStatusValue { get { return tradeStatusValue; } set { Set(() => TradeStatusValue, ref tradeStatusValue, value); } }

        /// <summary>
        /// 交易起始时间
        /// </summary>
        public Nullable<DateTime> TransactionStartDate { get { return transactionStartDate; } set { Set(() => TransactionStartDate, ref transactionStartDate, value); } }

        /// <summary>
        /// 交易止时间
        /// </summary>
        public Nullable<DateTime> TransactionEndDate { get { return transactionEndDate; } set { Set(() => TransactionEndDate, ref transactionEndDate, value); } }

        /// <summary>
        /// 有效起始日期
        /// </summary>
        public Nullable<DateTime> PdOrdVldStartDate { get { return pdOrdVldStartDate; } set { Set(() => PdOrdVldStartDate, ref pdOrdVldStartDate, value); } }

        /// <summary>
        /// 有效止日期
        /// </summary>
        public Nullable<DateTime> PdOrdVldEndDate { get { return pdOrdVldEndDate; } set { Set(() => PdOrdVldEndDate, ref pdOrdVldEndDate, value); } }

        /// <summary>
        /// 查询传入的列表
        /// </summary>
        public List<CmdtyARVrtyIDList> CmdtyARVrtyIDList { get { return cmdtyARVrtyIDList; } set { Set(() => CmdtyARVrtyIDList, ref cmdtyARVrtyIDList, value); } }

        public string Industry { get { return industry; } set { Set(() => Industry, ref industry, value); } }

        public string Variety { get { return variety; } set { Set(() => Variety, ref variety, value); } }

        public string TextFuzzySearch { get { return textfuzzySearch; } set { Set(() => TextFuzzySearch, ref textfuzzySearch, value); } }


        /// <summary>
        /// Each command below is created on the first get and then cached in its backing field, so
        /// bindings always receive the same instance.
        /// </summary>
        public ICommand RadioButtonCommand
        {
            get { return radioButtonCommand ?? (radioButtonCommand = new RelayCommand<string>(OnRadioButtonCommand)); }
        }

        public ICommand VarietyContractCommand
        {
            get { return varietyContractCommand ?? (varietyContractCommand = new RelayCommand(OnvarietyContractCommand)); }
        }

        public ICommand SeachCommand
        {
            get { return seachCommand ?? (seachCommand = new RelayCommand(OnSeachCommand)); }
        }

        public ICommand ResetCommand
        {
            get { return resetCommand ?? (resetCommand = new RelayCommand(OnResetCommand)); }
        }

        public ICommand ExportCommand
        {
            get { return exportCommand ?? (exportCommand = new RelayCommand(OnExportCommand)); }
        }

        public ICommand PrintingCommand
        {
            get { return printingCommand ?? (printingCommand = new RelayCommand(OnPrintingCommand)); }
        }

        public ICommand LoadedCommand
        {
            get { return loadedCommand ?? (loadedCommand = new RelayCommand<DataGrid>(LoadedAction)); }
        }

        public ICommand FormLayoutCommand
        {
            get { return formLayoutCommand ?? (formLayoutCommand = new RelayCommand<DataGrid>(FormLayoutAction)); }
        }

        public ICommand FuzzySearchCommand
        {
            get { return fuzzySearchCommand ?? (fuzzySearchCommand = new RelayCommand(FuzzySearchAction)); }
        }

        private ICommand radioButtonCommand;
        private ICommand varietyContractCommand;
        private ICommand seachCommand;
        private ICommand resetCommand;
        private ICommand exportCommand;
        private ICommand printingCommand;
        private ICommand loadedCommand;
        private ICommand formLayoutCommand;
        private ICommand fuzzySearchCommand;


        /// <summary>
        /// The service is the only dependency; the parameter handler is taken from its singleton.
        /// </summary>
        public EntrustmentQueryViewModel(IEntrustmentQueryBllService service)
        {
            mService = service;
        }



        /// <summary>
        /// Fills the dropdown lists first and then runs the first filtered search, using the
        /// default status "-1" and no other filters.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                LoadParam();

                OnSeachCommand();
            });
        }

        /// <summary>
        /// 加载下拉框数据
        /// </summary>
        private void LoadParam()
        {
            // Each list is cleared before it is refilled, so calling this again on a later load
            // does not duplicate entries. Only the code values listed in each loop are kept; a
            // null or empty source leaves that list empty.
            var tradeType = handler.GetParamBySrcEntId("128472");
            var tradePurpose = handler.GetParamBySrcEntId(ParamKeys.TxnPpsCd);
            var tradeDirection = handler.GetParamBySrcEntId("112938");
            TradeTypeMap.Clear();
            if (tradeType != null && tradeType.Count() > 0)
            {
                foreach (var item in tradeType)
                {
                    if (item.ParVal == "88888888")
                    {
                        TradeTypeMap.Add(item);
                    }
                }
            }
            TradePurposeMap.Clear();
            if (tradePurpose != null && tradePurpose.Count() > 0)
            {
                foreach (var item in tradePurpose)
                {
                    if (item.ParVal == "29" || item.ParVal == "39")
                    {
                        TradePurposeMap.Add(item);
                    }
                }
            }
            TradeDirectionMap.Clear();
            if (tradeDirection != null && tradeDirection.Count() > 0)
            {
                foreach (var item in tradeDirection)
                {
                    if (item.ParVal == "01" || item.ParVal == "02")
                    {
                        TradeDirectionMap.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Re-runs the query when the page (CurrentPageSize) or the order status changes. isFuzzy
        /// selects the mode: after FuzzySearchAction a page change repeats the fuzzy text query,
        /// and after OnSeachCommand it repeats the filtered query.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("CurrentPageSize" == propertyName || "TradeStatusValue" == propertyName)
            {
                if (!isFuzzy)
                    RequestEntrustmentQueryData();
                else
                    RequestEntrustmentQueryData(this.TextFuzzySearch, "1");
            }
        }

        /// <summary>
        /// 查询报文
        /// </summary>
        /// <returns></returns>
        private RequestA0551C424 GetRequestCommand(string enqrCntnt = null, string enqrInd = "0")
        {
            // Blank or whitespace-only codes become null so that the service gets no condition for
            // them. EntrustmentNo is passed as it is, and the status default "-1" is not blank, so
            // it is sent as a value. The customer ID always comes from the current company in
            // Environments.
            return new RequestA0551C424()
            {
                BulkCmdtyTxnInsnID = EntrustmentNo, // 委托单编号
                LCSCd = string.IsNullOrWhiteSpace(TradeStatusValue) ? null : TradeStatusValue,// 订单状态
                ASPDTpCd = string.IsNullOrWhiteSpace(TransactionTypeValue) ? null : TransactionTypeValue,// 交易类型
                TxnPpsCd = string.IsNullOrWhiteSpace(TransactionPurposeValue) ? null : TransactionPurposeValue,// 交易目的
                FnMkTnDrcCd = string.IsNullOrWhiteSpace(TransactionDirectionValue) ? null : TransactionDirectionValue,//交易方向
                CmdtyARVrtyIDList = CmdtyARVrtyIDList,
                TxnVrtyECD = multiCmdtyARVrtyBl ? "" : Variety, // 交易品种
                CmdtyLrgClssCd = multiCmdtyARVrtyBl ? "" : Industry,// 交易品种行业
                Vogrps = GetVogrps(),
                CstID = Environments.Instance.CurCompany.CompanyId,
                EnqrCntnt = enqrCntnt,
                EnqrInd = enqrInd
            };
        }

        /// <summary>
        /// 时间控件转交易时间段
        /// </summary>
        /// <returns></returns>
        private List<Vogrps> GetVogrps()
        {
            // The dates go out as a pair of Vogrps entries, each formatted as yyyyMMdd: the first
            // carries the trade start and validity start dates, and the second carries the trade
            // end and validity end dates. If any one of the four dates is set, both entries are
            // built and the unset dates stay null. If none is set, null is returned and no date
            // range is sent.
            if (TransactionStartDate != null || TransactionEndDate != null || PdOrdVldStartDate != null || PdOrdVldEndDate != null)
            {
                List<Vogrps> Vogrps = new List<Vogrps>();
                Vogrps.Add(new Vogrps()
                {

                    TxnSrtDt = TransactionStartDate == null ? null : ((DateTime)TransactionStartDate).ToString("yyyyMMdd"), // 交易时间(开始)
                    PrcDt = null, // 交易时间(结束)
                    ARExDat = null, // 行情有效开始日期
                    ExDat = null,// 行情有效结束日期
                    PdOrdVldDtTm = PdOrdVldStartDate == null ? null : ((DateTime)PdOrdVldStartDate).ToString("yyyyMMdd")// 订单有效期    
                });
                Vogrps.Add(new Vogrps()
                {

                    TxnSrtDt = TransactionEndDate == null ? null : ((DateTime)TransactionEndDate).ToString("yyyyMMdd"), // 交易时间(开始)
                    PrcDt = null, // 交易时间(结束)
                    ARExDat = null, // 行情有效开始日期
                    ExDat = null,// 行情有效结束日期
                    PdOrdVldDtTm = PdOrdVldEndDate == null ? null : ((DateTime)PdOrdVldEndDate).ToString("yyyyMMdd")// 订单有效期    
                });
                return Vogrps;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 选择品种合约命令
        /// </summary>
        private void OnvarietyContractCommand()
        {
            // Opens the picker modally over the main window, seeded with the current selection.
            // Nothing changes unless the dialog returns true.
            VarietyContractWindow form = new VarietyContractWindow();
            VarietyContractViewModel viewModel = new VarietyContractViewModel(selectVarietyContract, true);
            form.DataContext = viewModel;
            form.Owner = MainWindow;
            var result = form.ShowDialog();
            if (result.HasValue && result.Value)
            {
                string varietyContractItem = string.Empty;
                this.selectVarietyContract = viewModel.SelectVarietyContract;
                this.Variety = this.selectVarietyContract?.VarietyCodeId;
                this.Industry = this.selectVarietyContract?.IndustryCodeId;
                // The sub-variety ID list is rebuilt from scratch and the multi-parent flag is
                // reset before the children are examined.
                CmdtyARVrtyIDList.Clear();
                List<ChildNodeItem> childNodeItems = selectVarietyContract.SubSubVarietys;
                this.multiCmdtyARVrtyBl = false;
                string varietyContractItemId = "";
                // With no children, the label falls back to "全部" and the ID list stays empty.
                if (childNodeItems is null || childNodeItems.Count <= 0)
                    varietyContractItem = "全部";
                else
                {
                    // Joins the child CodeName values with ";" and adds each CodeId to
                    // CmdtyARVrtyIDList. The first child's ParentCodeId is the reference; any
                    // later child with a different parent sets multiCmdtyARVrtyBl. Example:
                    // children A, B, C with parents P, P, Q give "A;B;C", three IDs, and the flag
                    // set to true.
                    var childNodeItemsCount = childNodeItems.Count;
                    for (var i = 0; i < childNodeItemsCount; i++)
                    {
                        ChildNodeItem childNodeItem = childNodeItems[i];
                        CmdtyARVrtyIDList cmdtyARItem = new CmdtyARVrtyIDList();

                        varietyContractItem += childNodeItem?.CodeName;
                        if (i == 0)
                            varietyContractItemId = childNodeItem.ParentCodeId;
                        else if (!multiCmdtyARVrtyBl && childNodeItem.ParentCodeId != varietyContractItemId)
                            this.multiCmdtyARVrtyBl = true;
                        if (i < childNodeItemsCount - 1)
                            varietyContractItem += ";";
                        cmdtyARItem.CmdtyARVrtyID = childNodeItem?.CodeId;
                        CmdtyARVrtyIDList.Add(cmdtyARItem);
                    }
                }
                VarietyContract = varietyContractItem;
            }
        }

        /// <summary>
        /// 委托单查询事件
        /// </summary>
        private void OnSeachCommand()
        {
            // isFuzzy is cleared first, so any page change raised below queries in filtered mode.
            isFuzzy = false;
            // Setting CurrentPageSize to 1 raises PropertyChangedEx, which already issues a
            // filtered query, and the explicit request below runs the same filtered query. When
            // the page is already 1, only the request below runs.
            if (this.CurrentPageSize != 1)
            {
                // The page is reset inside SafeLoadOperation, while the query below it always
                // runs, whatever the current page.
                SafeLoadOperation(() =>
                {
                    this.CurrentPageSize = 1;
                });
            }
            RequestEntrustmentQueryData();
        }

        /// <summary>
        /// 重置查询条件命令
        /// </summary>
        private void OnResetCommand()
        {
            // Clears only the filter inputs and the stored variety selection. The order status,
            // the fuzzy text and the current results stay as they are, and no query is sent until
            // a search runs.
            EntrustmentNo = string.Empty;
            VarietyContract = string.Empty;
            TransactionTypeValue = null;
            TransactionDirectionValue = null;
            TransactionPurposeValue = null;
            TransactionStartDate = default(DateTime?);
            TransactionEndDate = default(DateTime?);
            CmdtyARVrtyIDList.Clear();
            Variety = null;
            Industry = null;
            selectVarietyContract = null;
            PdOrdVldStartDate = default(DateTime?);
            PdOrdVldEndDate = default(DateTime?);
        }

        /// <summary>
        /// 请求查询委托单数据
        /// </summary>
        public void Refresh(string enqrCntnt = null, string enqrInd = "0")
        {
            RequestEntrustmentQueryData(enqrCntnt, enqrInd);
        }

        /// <summary>
        /// 请求查询委托单数据
        /// </summary>
        private void RequestEntrustmentQueryData(string enqrCntnt = null, string enqrInd = "0")
        {
            // IsNoData is cleared before the background work starts; it becomes true again only
            // when a successful query returns no rows.
            IsNoData = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    // The service fills pageParam by ref with paging information such as TotalRec.
                    // It stays null when no paging data comes back, and then TotalCount is set to
                    // 0.
                    ResponseMsgBodyComb pageParam = null;
                    var request = GetRequestCommand(enqrCntnt, enqrInd);
                    var response = mService.GetEntrustmentList(request, CurrentPageSize, perPageSize, ref pageParam) as List<TXNINSNGRP>;

                    //绑定数据
                    var tempBondDataSource = BindingEntrustInfo(response);

                    // 界面线程
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        TotalCount = pageParam == null ? 0 : pageParam.TotalRec;
                        SetPageInfo(pageParam);
                        EntrustmentQueryList = tempBondDataSource;

                        if (EntrustmentQueryList.Count < 1)
                        {
                            IsNoData = true;
                            CurrentListNum = "";
                        }
                        else
                        {
                            // The count shown is the number of rows on the current page (for
                            // example "共22条" on a full page), not TotalCount.
                            CurrentListNum = string.Concat("共", EntrustmentQueryList.Count, "条");
                        }
                    });
                }
                catch (Exception ex)
                {
                    // On any failure, including a parse error inside BindingEntrustInfo, the
                    // previous list and counts stay on screen and the error is reported on the UI
                    // thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "委托单查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// 绑定查询到的数据
        /// </summary>
        /// <param name="todypdordGRPList"></param>
        private ObservableCollection<EntrustmentQueryModel> BindingEntrustInfo(List<TXNINSNGRP> todypdordGRPList)
        {
            // A new collection is built and returned instead of editing the bound one, so the view
            // sees one replacement instead of many item changes. A null or empty input gives an
            // empty collection.
            var temp = new ObservableCollection<EntrustmentQueryModel>();
            if (todypdordGRPList != null && todypdordGRPList.Count > 0)
            {
                foreach (var item in todypdordGRPList)
                {
                    var newItem = new EntrustmentQueryModel();
                    newItem.BulkCmdtyTxnInsnID = item.BulkCmdtyTxnInsnID;
                    // IDs of 13 characters or more are shown without their first 13 characters;
                    // shorter IDs are shown whole.
                    newItem.BulkCmdtyTxnInsnIDDisplay = item.BulkCmdtyTxnInsnID.Length >= 13 ? item.BulkCmdtyTxnInsnID.Substring(13) : item.BulkCmdtyTxnInsnID;//委托单编号
                    if (item.LCSCd != null)
                    {
                        newItem.LCSCd = item.LCSCd;  //订单状态编码
                        newItem.LCSCdDisplay = handler.GetParamNmBySrcEntIdAndVal("103791", item.LCSCd);//订单状态
                    }
                    // Processing state "06" overrides the status text, even when LCSCd is null.
                    if (item.TxnPcsgStcd == "06")
                    {
                        newItem.LCSCdDisplay = "竞价中";
                    }
                    newItem.CmdtyARID = item.CmdtyARID;  //交易品种品名ID
                    if (item.ASPDTpCd != null)
                    {
                        newItem.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", item.ASPDTpCd);
                    }
                    if (item.TxnPpsCd != null)
                    {
                        newItem.TxnPpsCd = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.TxnPpsCd, item.TxnPpsCd);
                    }
                    if (item.FnMkTnDrcCd != null)
                    {
                        newItem.FnMkTnDrcCd = handler.GetParamNmBySrcEntIdAndVal("112938", item.FnMkTnDrcCd);
                    }
                    // Blank numeric strings leave the model field at its default. A value that is
                    // not a valid decimal makes decimal.Parse throw, and the catch in
                    // RequestEntrustmentQueryData then fails the whole page.
                    if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstPdOrdPrc))
                    {
                        newItem.BulkCmdtyCstPdOrdPrc = decimal.Parse(item.BulkCmdtyCstPdOrdPrc);//价格
                    }
                    if (!string.IsNullOrWhiteSpace(item.BulkCmdtyMDlTxnNum))
                    {
                        newItem.BulkCmdtyMDlTxnNum = decimal.Parse(item.BulkCmdtyMDlTxnNum); // 委托数量
                    }
                    if (!string.IsNullOrWhiteSpace(item.CanRvsClPstTxnNum))
                    {
                        newItem.CanRvsClPstTxnNum = decimal.Parse(item.CanRvsClPstTxnNum); // 成交进度
                    }
                    // Shows BulkCmdtyMDlTxnNum divided by CanRvsClPstTxnNum as a percentage; for
                    // example 50 over 200 gives "25.00%". When the divisor is zero the text is
                    // "0", so no division by zero happens.
                    newItem.TransactionProgressDisplay = newItem.CanRvsClPstTxnNum == 0 ? "0" : (Decimal.Divide(newItem.BulkCmdtyMDlTxnNum, newItem.CanRvsClPstTxnNum))
                        .ToString("0.00%");
                    // Date strings are reformatted from yyyyMMdd to yyyy/MM/dd only when they are
                    // exactly 8 characters; any other non-blank value is passed through unchanged.
                    newItem.TxnSrtDt = !string.IsNullOrWhiteSpace(item.TxnSrtDt) && item.TxnSrtDt.Length == 8 ?
                        DateTimeExtension.ParseExactValueToStr(item.TxnSrtDt,
                        "yyyyMMdd", "yyyy/MM/dd") : item.TxnSrtDt;  // 交易日期
                    newItem.PrcDt = !string.IsNullOrWhiteSpace(item.PrcDt) && item.PrcDt.Length == 8 ?
                            DateTimeExtension.ParseExactValueToStr(item.PrcDt,
                            "yyyyMMdd",
                            "yyyy/MM/dd") : item.PrcDt;  // 交易日期
                    newItem.ARExDat = !string.IsNullOrWhiteSpace(item.PrcDt) && item.PrcDt.Length == 8 ?
                        DateTimeExtension.ParseExactValueToStr(item.PrcDt,
                        "yyyyMMdd",
                        "yyyy/MM/dd") : item.PrcDt; // 交易截止日期
                    newItem.ExDat = !string.IsNullOrWhiteSpace(item.ExDat) && item.ExDat.Length == 8 ?
                                DateTimeExtension.ParseExactValueToStr(item.ExDat,
                                "yyyyMMdd",
                                "yyyy/MM/dd") : item.ExDat; // 行情失效日期
                    newItem.TrdrNm = item.TrdrNm;

                    // The time must be formatted before the date below, because EntrstDt appends
                    // newItem.EntrstTm; for example time "093015" becomes "09:30:15" and follows
                    // the slashed date after a space.
                    newItem.EntrstTm = !string.IsNullOrWhiteSpace(item.EntrstTm) && item.EntrstTm.Length == 6 ?
                            DateTimeExtension.ParseTimeValueToStr(item.EntrstTm,
                            "HHmmss",
                            "HH:mm:ss") : item.EntrstTm;//委托时间


                    newItem.EntrstDt = !string.IsNullOrWhiteSpace(item.EntrstDt) && item.EntrstDt.Length == 8 ?
                                DateTimeExtension.ParseExactValueToStr(item.EntrstDt,
                                "yyyyMMdd",
                                "yyyy/MM/dd") + " " + newItem.EntrstTm : item.EntrstDt;//委托时间日期
                    newItem.Rmrk = item.Rmrk;
                    newItem.FlrOTCIndCd = handler.GetParamNmBySrcEntIdAndVal("335756", item.FlrOTCIndCd);
                    // A 14-character yyyyMMddHHmmss timestamp becomes "yyyy/MM/dd HH:mm:ss"; any
                    // other length is kept as it is.
                    newItem.ARModDt = !string.IsNullOrWhiteSpace(item.ARModDt) && item.ARModDt.Length == 14 ?
                                DateTimeExtension.ParseExactValueToStr(item.ARModDt,
                                "yyyyMMddHHmmss",
                                "yyyy/MM/dd HH:mm:ss") : item.ARModDt; //修改时间

                    // Every row is labelled as a limit order.
                    newItem.PdOrdTpCd = "限价单";
                    // With no currency code or code "156", validity is derived from the
                    // entrustment date. A date before today is shown as that date; today, a later
                    // date or an unparsable date shows "当前交易日".
                    if (item.CcyCd == null || item.CcyCd == "156")
                    {
                        DateTime? dt = DateTimeExtension.ParseDateNullValue(item.EntrstDt, "yyyyMMdd");
                        if (dt.HasValue)
                        {
                            if (dt < DateTime.Now.Date)
                            {
                                newItem.PdOrdVldDtTm = dt.ToStringEx("yyyy/MM/dd");
                            }
                            else
                            {
                                newItem.PdOrdVldDtTm = "当前交易日";
                            }
                        }
                        else
                        {
                            newItem.PdOrdVldDtTm = "当前交易日";
                        }
                    }
                    else if (!string.IsNullOrEmpty(item.PdOrdVldDtTm))
                    {
                        // For other currencies the server's validity value is used. It is parsed
                        // as 14 or 8 characters, and a failed parse or any other length falls back
                        // to today's date.
                        var pdOrdVldDtTm = DateTime.Now;
                        if (item.PdOrdVldDtTm.Length == 14)
                        {
                            pdOrdVldDtTm = DateTimeExtension.ParseDateNullValue(item.PdOrdVldDtTm, "yyyyMMddHHmmss") ?? DateTime.Now;
                        }
                        else if (item.PdOrdVldDtTm.Length == 8)
                        {
                            pdOrdVldDtTm = DateTimeExtension.ParseDateNullValue(item.PdOrdVldDtTm, "yyyyMMdd") ?? DateTime.Now;
                        }
                        newItem.PdOrdVldDtTm = pdOrdVldDtTm.ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        newItem.PdOrdVldDtTm = "当前交易日";
                    }


                    newItem.CcyCd = item.CcyCd;
                    // A non-null currency code is shown as "CNY" for "156" and as "USD" for every
                    // other value; a null code stays null.
                    if (item.CcyCd != null)
                    {
                        newItem.CcyCd = item.CcyCd == "156" ? "CNY" : "USD";
                    }
                    newItem.PntDifVal = item.PntDifVal;
                    if (item.PrcUnCd != null)
                    {
                        newItem.PrcUnCd = handler.GetParamNmBySrcEntIdAndVal("116932", item.PrcUnCd);
                    }
                    temp.Add(newItem);
                }
            }
            return temp;
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void OnExportCommand()
        {
            // An empty path means the save dialog was cancelled, and nothing is requested.
            var path = SaveFileHelper.SaveFileDialog("委托单导出数据", "*.xls|*.xlsx");
            if (!string.IsNullOrEmpty(path))
            {
                var request = new RequestA0551C445();
                // The filter request is embedded as JSON in a download request. Fuzzy mode is not
                // carried over, because EnqrInd is fixed at "0".
                request.OutbndCallSvcTxnCd = "A0551C425";
                request.RqsCndCntnt = JsonConvert.SerializeObject(GetRequestCommand(null, "0"));
                try
                {
                    CommonService.Download(request, "A0551C445", path);
                    ConfirmMessageBox.Show("提示", "导出成功");
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void OnPrintingCommand()
        {
            string tempFilePath = "";
            try
            {
                // The file is downloaded under a fixed name in the temp folder below the
                // application directory, and only then printed.
                tempFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\temp\\委托单数据.xls";
                var request = new RequestA0551C445();
                request.OutbndCallSvcTxnCd = "A0551C425";
                request.RqsCndCntnt = JsonConvert.SerializeObject(GetRequestCommand(null, "0"));
                CommonService.Download(request, "A0551C445", tempFilePath);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                // Returning here stops printing when the download failed.
                return;
            }

            try
            {
                PrintHelper.PrintExcel(tempFilePath);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打印失败", new ExceptonMessageWindow());
            }
        }

        private void OnRadioButtonCommand(string tradeStatusValue)
        {
            // Setting the status triggers PropertyChangedEx, which re-runs the query. Choosing the
            // status that is already selected raises no change and sends no query.
            this.TradeStatusValue = tradeStatusValue;
        }

        private void LoadedAction(DataGrid dataGrid)
        {
            // Registers the grid under the page key used by the layout dialog, so both refer to
            // the same stored layout.
            DataGridLayoutHelper.Instacne.SetDataGrid("EntrustmentQueryPage", dataGrid);
        }

        private void FormLayoutAction(DataGrid dataGrid)
        {
            DataGridLayoutWindow form = new DataGridLayoutWindow(dataGrid, "EntrustmentQueryPage");
            form.ShowDialog();
            dataGrid = form.dataGrid;
        }

        private void FuzzySearchAction()
        {
            // The request is queued first and the flag is set afterwards. From then on, page and
            // status changes repeat this fuzzy text query until OnSeachCommand clears the flag.
            RequestEntrustmentQueryData(this.TextFuzzySearch, "1");
            isFuzzy = true;
        }
    }
}
