/*
 * Drives a forward-quote page. On load it fetches and filters the currency pair list, picks a
 * default pair, shows the business date, and then queries standard and non-standard term rows for
 * the selected pair. A query makes two service calls on a background task: first the delivery
 * dates, then the prices for those dates. It then hands freshly built collections back to the UI
 * thread, where IsBusy is cleared. The non-standard list can grow through quick generation, Excel
 * import or a manual row, shrink by deleting checked rows, and be exported to Excel like the
 * standard list. The shared valDate, set when prices arrive, anchors the day counts of generated
 * and imported rows, and RefreshControlStatus runs after the list changes so the select-all and
 * delete states match it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Collections.ObjectModel;
using Allemex.Core.Ex;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8.A0551EA21;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Cache;
using Allemex.Communication.VO.P8.A0551Z002;
using Allemex.Communication.VO.P8.A0551PF15;
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P8.A0551Z027;
using Allemex.Common.Utils;
using Allemex.Core.Extension;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Plugin.Foreign.View;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 远期报价页面的业务逻辑类
    /// </summary>
    public class ForwardPricePageViewModel : BasePanelItemViewModel
    {
        #region 远期报价页面业务实体类及相关类操作

        /// <summary>
        /// 货币对列表
        /// </summary>
        private ObservableCollection<CCYPAIRVo> currencypairlist = new ObservableCollection<CCYPAIRVo>();

        /// <summary>
        /// 当前选中的货币对
        /// </summary>
        private CCYPAIRVo selectedCurrencypair;

        /// <summary>
        /// 起息日期
        /// </summary>
        private DateTime valDate = DateTime.Now;

        /// <summary>
        /// 交易日
        /// </summary>
        private string tradingDateDisplay = "--";

        /// <summary>
        /// 起息日
        /// </summary>
        private string interestDate = "--";

        /// <summary>
        /// 银行买
        /// </summary>
        private string bankSell = "--";

        /// <summary>
        /// 银行卖
        /// </summary>
        private string bankBuy = "--";

        /// <summary>
        /// 标准期限
        /// </summary>
        private ObservableCollection<FwdStdInfoModel> _fwdStdInfoList = new ObservableCollection<FwdStdInfoModel>();

        /// <summary>
        /// 非标准期限
        /// </summary>
        private ObservableCollection<FwdNStdInfoModel> _fwdNStdInfoList = new ObservableCollection<FwdNStdInfoModel>();

        /// <summary>
        /// 选中的非标准信息
        /// </summary>
        private FwdNStdInfoModel _selectedFwdNStdInfoModel;

        /// <summary>
        /// 是否全选
        /// </summary>
        private bool? _isSelectedAll = false;

        /// <summary>
        /// 删除是否可用
        /// </summary>
        private bool _deleteIsEnable;

        /// <summary>
        /// 远期报价服务
        /// </summary>
        private IForwardPriceBllService _forwardPriceBllService;

        /// <summary>
        /// 期限代码
        /// </summary>
        private string _trmCd = "00";

        /// <summary>
        /// 交易日
        /// </summary>
        public string TradingDateDisplay
        {
            get
            { return tradingDateDisplay; }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when it differs
                // from the old one; the other settable properties below follow the same pattern.
                Set(() => TradingDateDisplay, ref tradingDateDisplay, value);
            }
        }

        /// <summary>
        /// 起息日
        /// </summary>
        public string InterestDate
        {
            get
            { return interestDate; }
            set
            {
                // Holds the value date as yyyy/MM/dd text or the placeholder "--". It is copied
                // into each new non-standard row and parsed back by AddCommandAction, so its
                // format matters: "--" blocks manual rows.
                Set(() => InterestDate, ref interestDate, value);
            }
        }

        /// <summary>
        /// 银行买
        /// </summary>
        public string BankSell
        {
            get
            { return bankSell; }
            set
            {
                Set(() => BankSell, ref bankSell, value);
            }
        }

        /// <summary>
        /// 银行卖
        /// </summary>
        public string BankBuy
        {
            get
            { return bankBuy; }
            set
            {
                Set(() => BankBuy, ref bankBuy, value);
            }
        }

        /// <summary>
        /// 货币对列表
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get
            { return currencypairlist; }
            set
            {
                // InitData replaces the whole collection instead of filling it, so this setter's
                // notification is what makes the bound list show the new pairs.
                Set(() => CurrencyPairList, ref currencypairlist, value);
            }
        }

        /// <summary>
        /// 当前选中的货币对
        /// </summary>
        public CCYPAIRVo SelectedCurrencyPair
        {
            get
            { return selectedCurrencypair; }
            set
            {
                // Setting the pair does not start a query by itself; queries start only from
                // ViewLoaded, SelectedCcyPairCommand or RefreshCommand.
                Set(() => SelectedCurrencyPair, ref selectedCurrencypair, value);
            }
        }

        /// <summary>
        /// 标准期限
        /// </summary>
        public ObservableCollection<FwdStdInfoModel> FwdStdInfoList
        {
            get
            { return _fwdStdInfoList; }
            set
            {
                // RequestA0551PF15 swaps in a brand-new collection on each successful query, so
                // anything holding the old instance stops seeing updates.
                Set(() => FwdStdInfoList, ref _fwdStdInfoList, value);
            }
        }

        /// <summary>
        /// 非标准期限
        /// </summary>
        public ObservableCollection<FwdNStdInfoModel> FwdNStdInfoList
        {
            get
            { return _fwdNStdInfoList; }
            set
            {
                // Replaced wholesale by RequestA0551PF15, but changed in place by quick
                // generation, import, manual add and delete; those in-place edits are lost on the
                // next query, which rebuilds it from the service response.
                Set(() => FwdNStdInfoList, ref _fwdNStdInfoList, value);
            }
        }

        /// <summary>
        /// 选中的非标准信息
        /// </summary>
        public FwdNStdInfoModel SelectedFwdNStdInfoModel
        {
            get { return _selectedFwdNStdInfoModel; }
            set { Set(() => SelectedFwdNStdInfoModel, ref _selectedFwdNStdInfoModel, value); }
        }

        /// <summary>
        ///  选择全部是否可用
        /// </summary>
        public bool SelectedAllIsEnable
        {
            get
            {
                // Computed on each read rather than stored, so the UI only sees a change because
                // RefreshControlStatus raises PropertyChanged for it by name; an empty list
                // disables select-all.
                if (FwdNStdInfoList.Count <= 0)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// 是否选中全部
        /// </summary>
        public bool? IsSelectedAll
        {
            // Three-state: true when every row is checked, false when none are (or the list is
            // empty), null when the rows are mixed.
            get { return _isSelectedAll; }
            set
            {
                // RefreshControlStatus writes _isSelectedAll directly and raises the event itself;
                // this setter is the path used from outside.
                Set<bool?>(() => IsSelectedAll, ref _isSelectedAll, value);
            }
        }

        /// <summary>
        /// 删除是否可用
        /// </summary>
        public bool DeleteIsEnable
        {
            get
            {
                // Has no setter; only RefreshControlStatus changes the backing field, making it
                // true when at least one row is checked.
                return _deleteIsEnable;
            }
        }

        #region  命令

        private ICommand exportStandardCommand;
        /// <summary>
        /// 导出标准期限命令
        /// </summary>
        public ICommand ExportStandardCommand
        {
            // Each command is built lazily on first read and then cached, so every later read
            // returns the same instance.
            get { return exportStandardCommand ?? (exportStandardCommand = new RelayCommand(ExportStandardAction)); }
        }

        private ICommand selectedCcyPairCommand;
        /// <summary>
        /// 选择货币对命令
        /// </summary>
        public ICommand SelectedCcyPairCommand
        {
            get { return selectedCcyPairCommand ?? (selectedCcyPairCommand = new RelayCommand(OnSelectedCcyPair)); }
        }

        private ICommand priceReminderCommand;
        /// <summary>
        /// 价格提醒设置命令
        /// </summary>
        public ICommand PriceReminderCommand
        {
            get { return priceReminderCommand ?? (priceReminderCommand = new RelayCommand(OnPriceReminderAction)); }
        }

        private ICommand refreshCommand;
        /// <summary>
        /// 刷新命令
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return refreshCommand ?? (refreshCommand = new RelayCommand(OnRefreshAction)); }
        }

        private ICommand rapidGeneratingCommand;
        /// <summary>
        /// 快速生成命令
        /// </summary>
        public ICommand RapidGeneratingCommand
        {
            get { return rapidGeneratingCommand ?? (rapidGeneratingCommand = new RelayCommand(RapidGeneratingAction)); }
        }

        private ICommand importCommand;
        /// <summary>
        /// 导入命令
        /// </summary>
        public ICommand ImportCommand
        {
            get { return importCommand ?? (importCommand = new RelayCommand(ImportCommandAction)); }
        }

        private ICommand exportCommand;

        /// <summary>
        /// 导出命令
        /// </summary>
        public ICommand ExportCommand
        {
            get { return exportCommand ?? (exportCommand = new RelayCommand(ExportCommandAction)); }
        }

        private ICommand createCommand;
        /// <summary>
        /// 新建
        /// </summary>
        public ICommand CreateCommand
        {
            // The only command with a parameter: the DataGrid to scroll to the new row. A null
            // parameter still adds the row but skips scrolling.
            get { return createCommand ?? (createCommand = new RelayCommand<DataGrid>(AddCommandAction)); }
        }

        private ICommand deleteCommand;

        /// <summary>
        /// 删除命令
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return deleteCommand ?? (deleteCommand = new RelayCommand(DeleteCommandAction)); }
        }

        private ICommand _checkedAllCommand;

        /// <summary>
        /// 选择全部
        /// </summary>
        public ICommand CheckedAllCommand
        {
            // CheckAllAction acts on whatever value IsSelectedAll holds when the command runs,
            // pushing it down to every row.
            get { return _checkedAllCommand ?? (_checkedAllCommand = new RelayCommand(CheckAllAction)); }
        }

        private ICommand _checkedCommand;

        /// <summary>
        /// 选择
        /// </summary>
        public ICommand CheckedCommand
        {
            // Changes no row itself; it only recomputes the select-all and delete states after a
            // row's check box has changed.
            get { return _checkedCommand ?? (_checkedCommand = new RelayCommand(CheckAction)); }
        }
        #endregion

        #endregion

        #region 构造函数

        public ForwardPricePageViewModel()
        {
            // Each page instance creates and owns its own service object.
            _forwardPriceBllService = new ForwardPriceBllService();
        }

        #endregion

        #region 业务操作

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // InitData runs synchronously first so that SelectedCurrencyPair is set before the
            // query below.
            InitData();

            // If InitData found no pair, QueryData returns at once and nothing is loaded.
            OnSelectedCcyPair();//默认选中货币对,查询数据
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //货币对数据
            try
            {
                // A null response or a null group leaves the previous pair list and selection
                // untouched.
                ResponseA0551EA21 responseVo = _forwardPriceBllService.RequestCcyPairDataList("2");
                if (responseVo != null && responseVo.CCYPAIRGUP != null)
                {
                    // Only pairs whose FnMkTnTpCd is one of two fixed codes and whose
                    // FXPrcDetrModCd is "01" reach the page; every other pair is dropped here.
                    List<CCYPAIRVo> currencyPairList = responseVo.CCYPAIRGUP.Where(item => (item.FnMkTnTpCd == "00000998" || item.FnMkTnTpCd == "00000999") && item.FXPrcDetrModCd == "01").ToList();
                    CurrencyPairList = new ObservableCollection<CCYPAIRVo>(currencyPairList);
                    // USD/CNY is preferred. Without it the first filtered pair is used, and with
                    // an empty list the selection becomes null.
                    SelectedCurrencyPair = CurrencyPairList.FirstOrDefault(item => item.CcyPairEngShtNm == "USD/CNY");
                    if (SelectedCurrencyPair == null)
                    {
                        SelectedCurrencyPair = CurrencyPairList.FirstOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is reported and swallowed, so the business-date step below still
                // runs.
                ExManager.ProcessException(ex, "货币对数据服务请求失败！");
            }

            //交易日
            try
            {
                string busnDate = BusinessDateCache.Instance.GetBusnDate();
                if (!string.IsNullOrEmpty(busnDate))
                {
                    // A yyyyMMdd business date is shown as yyyy/MM/dd; an empty or null value
                    // falls back to "--".
                    TradingDateDisplay = busnDate.ParseTimeValueToStr("yyyyMMdd", "yyyy/MM/dd");
                }
                else
                {
                    TradingDateDisplay = "--";
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "交易日服务请求失败！");
            }
        }

        /// <summary>
        /// 导出标准期限
        /// </summary>
        private void ExportStandardAction()
        {
            try
            {
                string fileName = "";
                // The default file name is the fixed title plus a yyyyMMddHHmmss time stamp. A
                // cancelled dialog yields an empty name and nothing is written.
                fileName = SaveFileHelper.SaveFileDialog("标准期限" + DateTime.Now.ToString("yyyyMMddHHmmss"), "excel文档*.xlsx|*.xls");
                if (string.IsNullOrEmpty(fileName))
                    return;
                ExcelHelper<FwdStdInfoModel> helper = new ExcelHelper<FwdStdInfoModel>();
                CreateStandardColumns(helper);
                // The rows are copied with ToList and written in the column order set by
                // CreateStandardColumns.
                helper.ExportOneSheet(fileName, FwdStdInfoList.ToList(), "标准期限");
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "标准期限数据导出失败！");
            }
        }

        /// <summary>
        /// 创建标准列
        /// </summary>
        /// <param name="helper"></param>
        private void CreateStandardColumns(ExcelHelper<FwdStdInfoModel> helper)
        {
            // Each column pairs a header with a getter used when exporting and a setter used when
            // importing. The order of these calls is the column order in the sheet, and the day
            // count is parsed from cell text with ToNullableInt.
            helper.AddColumn("期限", item => item.TrmValue, (item, value) => item.TrmValue = value);
            helper.AddColumn("起息日", item => item.ValDt, (item, value) => item.ValDt = value);
            helper.AddColumn("到期日", item => item.ExDatStr, (item, value) => item.ExDatStr = value);
            helper.AddColumn("天数", item => item.TrmDys, (item, value) => item.TrmDys = StringExtension.ToNullableInt(value));
            helper.AddColumn("远期点(卖出)", item => item.BuySwpPtNum, (item, value) => item.BuySwpPtNum = value);
            helper.AddColumn("远期点(买入)", item => item.SellSwpPtNum, (item, value) => item.SellSwpPtNum = value);
            helper.AddColumn("直接远期(卖出)", item => item.CstBuyPrc, (item, value) => item.CstBuyPrc = value);
            helper.AddColumn("直接远期(买入)", item => item.CstSellPrc, (item, value) => item.CstSellPrc = value);
        }

        /// <summary>
        /// 创建非标准列
        /// </summary>
        /// <param name="helper"></param>
        private void CreateNonStandardColumns(ExcelHelper<FwdNStdInfoModel> helper)
        {
            // Same columns as the standard sheet minus the term name, because non-standard rows
            // are identified only by their dates.
            helper.AddColumn("起息日", item => item.ValDt, (item, value) => item.ValDt = value);
            helper.AddColumn("到期日", item => item.ExDatStr, (item, value) => item.ExDatStr = value);
            helper.AddColumn("天数", item => item.TrmDys, (item, value) => item.TrmDys = StringExtension.ToNullableInt(value));
            helper.AddColumn("远期点(卖出)", item => item.BuySwpPtNum, (item, value) => item.BuySwpPtNum = value);
            helper.AddColumn("远期点(买入)", item => item.SellSwpPtNum, (item, value) => item.SellSwpPtNum = value);
            helper.AddColumn("直接远期(卖出)", item => item.CstBuyPrc, (item, value) => item.CstBuyPrc = value);
            helper.AddColumn("直接远期(买入)", item => item.CstSellPrc, (item, value) => item.CstSellPrc = value);
        }

        /// <summary>
        /// 从excel中导入非标准期限
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public List<string> ImportFwdNStdInfoModelFromExcel(string fileName)
        {
            try
            {
                //excel定义
                ExcelHelper<FwdNStdInfoModel> helper = new ExcelHelper<FwdNStdInfoModel>();
                // Only the maturity-date column is defined, so each imported row fills ExDatStr
                // and nothing else; rows with a blank date are filtered out in the next step.
                helper.AddColumn("到期日", item => item.ExDatStr, (item, value) => item.ExDatStr = value);

                //导入
                var funds = helper.ImportDataFormatWithHeader(fileName, true).Where(item => !string.IsNullOrWhiteSpace(item.ExDatStr)).ToList();

                List<string> list = new List<string>();
                // An empty result returns an empty list rather than null, so the caller goes on
                // and simply finds nothing to add.
                if (funds != null && funds.Count > 0)
                {
                    int n = 0;
                    foreach (var fwd in funds)
                    {
                        // The first remaining row must carry the header text 到期日 itself, which
                        // serves as the template check. Otherwise a message is shown and null is
                        // returned, which makes the caller stop.
                        if (n == 0)
                        {
                            if (fwd.ExDatStr != "到期日")
                            {
                                ConfirmMessageBox.Show("导入模板格式有误，请重新导入");
                                return null;
                            }
                        }
                        else
                        {
                            // Later rows are collected as raw text. For example, rows [到期日, d1,
                            // d2] give [d1, d2]; parsing happens later in ImportCommandAction.
                            list.Add(fwd.ExDatStr);
                        }
                        n++;
                    }
                }
                // The outcome is null on a bad template or an exception, and a (possibly empty)
                // list otherwise.
                return list;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导入非标准数据失败！");
            }

            return null;
        }

        /// <summary>
        /// 按钮-刷新命令
        /// </summary>
        private void OnRefreshAction()
        {
            // A refresh resends the current non-standard dates with AncInd "2", so those rows are
            // re-priced.
            QueryData(true);
        }

        /// <summary>
        /// 选中货币对
        /// </summary>
        private void OnSelectedCcyPair()
        {
            // A pair change sends no dates and uses AncInd "1", so the non-standard list is
            // rebuilt only from what the service returns.
            QueryData(false);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="isRefresh"></param>
        private void QueryData(bool isRefresh = false)
        {
            // With no pair selected nothing happens and IsBusy is left unchanged.
            if (SelectedCurrencyPair == null)
                return;
            RequestA0551Z002 request = new RequestA0551Z002();
            // The request carries the current company id and the selected pair name; the pair name
            // is reused later to detect a selection change.
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CcyPairEngShtNm = SelectedCurrencyPair.CcyPairEngShtNm;

            if (isRefresh)
            {
                if (FwdNStdInfoList != null && FwdNStdInfoList.Count > 0)
                {
                    // Each row's ExDat becomes yyyyMMdd text; a row without ExDat yields a null
                    // date.
                    var dateInfos = FwdNStdInfoList.Select(item => new RemoteDeliveryDateInfo { DstlDlvDt = item.ExDat?.ToString("yyyyMMdd") }).ToList();
                    // Keeps the first occurrence of each date, because a date's first matching
                    // index equals its own index only once. For example, [A, B, A] maps to first
                    // indices 0, 1, 0; the third item has index 2, which differs from 0, so the
                    // result is [A, B].
                    request.Transactionlistgroup = dateInfos.Where((x, i) => dateInfos.FindIndex(z => z.DstlDlvDt == x.DstlDlvDt) == i).ToList();//对重复的进行清除
                }
                request.AncInd = "2";
            }
            else
            {
                request.AncInd = "1";
            }
            // IsBusy is set before the task starts, and each path inside the task clears it again
            // on the UI thread.
            IsBusy = true;
            // Both service calls block this thread-pool task instead of the UI thread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    ResponseA0551Z002 response = _forwardPriceBllService.RequestRemoteDeliveryDateList(request);
                    if (response != null)
                    {
                        List<RemoteDeliveryDateInfo> fwdGroup = response.Transactionlistgroup;
                        List<ExDatInfo> list = null;
                        // A missing or empty group leaves list null, so the price request is sent
                        // with a null FwdGroup.
                        if (fwdGroup != null && fwdGroup.Count > 0)
                            list = fwdGroup.Select(item => new ExDatInfo { ExDat = item.DstlDlvDt }).ToList();
                        // Runs on the same background thread. It receives the pair name captured
                        // in the request, not the live selection, so RequestA0551PF15 can tell
                        // whether the user has switched pairs meanwhile.
                        RequestA0551PF15(list, request.CcyPairEngShtNm);
                    }
                    else
                    {
                        // CheckBeginInvokeOnUI runs the action directly on the UI thread or queues
                        // it there, so IsBusy is always changed on the UI thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                        {
                            IsBusy = false;
                        }));
                    }
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                    {
                        IsBusy = false;
                        ExManager.ProcessException(ex, "获取远端交割日期服务请求失败！");
                    }));
                }
            });
        }

        /// <summary>
        /// 请求远期价格数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ccyPairEngShtNm"></param>
        private void RequestA0551PF15(List<ExDatInfo> list, string ccyPairEngShtNm)
        {
            try
            {
                RequestA0551PF15 request = new RequestA0551PF15();
                request.FwdGroup = list;
                request.CcyPairEngShtNm = ccyPairEngShtNm;
                // FrCltFxTnPDTpCd is a fixed code, and TxnDt is the cached business date as
                // returned by the cache.
                request.FrCltFxTnPDTpCd = "02";
                request.TxnDt = BusinessDateCache.Instance.GetBusnDate();
                ResponseA0551PF15 response = _forwardPriceBllService.RequestRemotePriceDataList(request);

                // Results are built into new local collections off the UI thread and swapped in at
                // the end, so the bound lists never show a partial fill.
                ObservableCollection<FwdStdInfoModel> standardList = new ObservableCollection<FwdStdInfoModel>();
                ObservableCollection<FwdNStdInfoModel> nonStandardList = new ObservableCollection<FwdNStdInfoModel>();

                if (response != null)
                {
                    if (response.FwdStdGroup != null)//标准
                    {
                        foreach (var item in response.FwdStdGroup)
                        {
                            // The row whose term code equals _trmCd ("00") supplies the header
                            // values: value date, bank prices and valDate. If the response has no
                            // such row, those keep their previous values.
                            if (item.TrmCd == _trmCd)//取期限代码为00的项目
                            {
                                InterestDate = !string.IsNullOrWhiteSpace(item.ValDt) ? item.ValDt.ParseTimeValueToStr("yyyyMMdd", "yyyy/MM/dd") : "--";
                                BankBuy = item.CstBuyPrc;
                                BankSell = item.CstSellPrc;

                                //获取起息日
                                if (!string.IsNullOrWhiteSpace(item.ValDt))
                                {
                                    // valDate falls back to the current time when ValDt is blank,
                                    // unparsable or DateTime.MinValue. Rows added later measure
                                    // their day counts from it.
                                    DateTime? date = DateTimeExtension.ParseDateNullValue(item.ValDt, "yyyyMMdd");
                                    if (date.HasValue && date.Value != DateTime.MinValue)
                                        valDate = date.Value;
                                    else
                                        valDate = DateTime.Now;
                                }
                                else
                                {
                                    valDate = DateTime.Now;
                                }
                            }
                            // A standard row is kept only if at least one of its four price fields
                            // is non-blank; blank fields are then shown as "-".
                            if (!string.IsNullOrWhiteSpace(item.BuySwpPtNum) || !string.IsNullOrWhiteSpace(item.SellSwpPtNum) || !string.IsNullOrWhiteSpace(item.CstBuyPrc) || !string.IsNullOrWhiteSpace(item.CstSellPrc))
                            {
                                FwdStdInfoModel model = new FwdStdInfoModel();
                                model.TrmCd = item.TrmCd;
                                // The term code is turned into a display name through a fixed
                                // parameter lookup. ON and TN rows are skipped, SW is shown as 1W
                                // and SN as 1D. The "00" row has already fed the header values
                                // above even if it is skipped here.
                                string trmValue = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("112486", item.TrmCd);//期限中文
                                if (trmValue.Trim() == "ON" || trmValue.Trim() == "TN") continue;
                                if (trmValue.Trim() == "SW") { trmValue = "1W"; }
                                if (trmValue.Trim() == "SN") { trmValue = "1D"; }
                                model.TrmValue = trmValue;
                                model.TrmDys = item.TrmDys.ToNullableInt();
                                model.ValDt = !string.IsNullOrWhiteSpace(item.ValDt) ? item.ValDt.ParseTimeValueToStr("yyyyMMdd", "yyyy/MM/dd") : "";
                                // ExDat is parsed as yyyyMMdd, and ExDatStr is derived from it as
                                // yyyy/MM/dd, or as an empty string when parsing fails.
                                model.ExDat = DataConvert.ToNullableDateTime(item.ExDat, "yyyyMMdd");
                                model.ExDatStr = model.ExDat.HasValue ? model.ExDat.Value.ToString("yyyy/MM/dd") : "";
                                model.BuySwpPtNum = string.IsNullOrWhiteSpace(item.BuySwpPtNum) ? "-" : item.BuySwpPtNum;
                                model.SellSwpPtNum = string.IsNullOrWhiteSpace(item.SellSwpPtNum) ? "-" : item.SellSwpPtNum;
                                model.CstBuyPrc = string.IsNullOrWhiteSpace(item.CstBuyPrc) ? "-" : item.CstBuyPrc;
                                model.CstSellPrc = string.IsNullOrWhiteSpace(item.CstSellPrc) ? "-" : item.CstSellPrc;

                                standardList.Add(model);
                            }
                        }
                    }
                    // The standard group is handled first, so InterestDate and valDate already
                    // reflect this response when they are copied into the non-standard rows below.
                    if (response.FwdNStdGroup != null && response.FwdNStdGroup.Count > 0)//非标准
                    {
                        foreach (var item in response.FwdNStdGroup)
                        {
                            int? trmDys = StringExtension.ToNullableInt(item.TrmDys);
                            // Rows whose day count is missing, non-numeric or negative are
                            // dropped.
                            if (trmDys.HasValue && trmDys.Value >= 0)
                            {
                                FwdNStdInfoModel model = new FwdNStdInfoModel();
                                model.ValDt = InterestDate;
                                model.ValDate = valDate;
                                model.ExDat = DataConvert.ToNullableDateTime(item.ExDat, "yyyyMMdd");
                                model.TrmDys = trmDys;
                                model.BuySwpPtNum = string.IsNullOrWhiteSpace(item.BuySwpPtNum) ? "-" : item.BuySwpPtNum;
                                model.SellSwpPtNum = string.IsNullOrWhiteSpace(item.SellSwpPtNum) ? "-" : item.SellSwpPtNum;
                                model.CstBuyPrc = string.IsNullOrWhiteSpace(item.CstBuyPrc) ? "-" : item.CstBuyPrc;
                                model.CstSellPrc = string.IsNullOrWhiteSpace(item.CstSellPrc) ? "-" : item.CstSellPrc;

                                // A row whose maturity date is already in the list is skipped, so
                                // the first one wins.
                                if (!nonStandardList.ToList().Exists(item1 => item1.ExDat == model.ExDat))
                                {
                                    nonStandardList.Add(model);
                                }
                            }
                        }
                    }

                }
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    // Results are applied only if the selection is null or is still the pair that
                    // was queried. Results for a pair the user has since left are discarded, while
                    // IsBusy is still cleared.
                    if (SelectedCurrencyPair == null || SelectedCurrencyPair.CcyPairEngShtNm == ccyPairEngShtNm)
                    {
                        FwdStdInfoList = standardList;
                        FwdNStdInfoList = nonStandardList;
                        RefreshControlStatus();
                    }
                    IsBusy = false;
                }));
            }
            catch (Exception ex)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    IsBusy = false;
                    ExManager.ProcessException(ex, "获取远期价格批量试算数据失败！");
                }));
            }

        }

        /// <summary>
        /// 按钮-提醒命令
        /// </summary>
        private void OnPriceReminderAction()
        {
            // The reminder dialog opens modally with a fresh view model, and its result is not
            // used.
            ReminderSetting dialog = new ReminderSetting();
            ReminderSettingViewModel vm = new ReminderSettingViewModel();
            dialog.DataContext = vm;
            dialog.ShowDialog();
        }

        /// <summary>
        /// 选择全部
        /// </summary>
        private void CheckAllAction()
        {
            // A null value (mixed rows) is turned into false first, so from the mixed state every
            // row ends up unchecked.
            if (IsSelectedAll == null)
            {
                IsSelectedAll = false;
            }
            if (_isSelectedAll == true)
            {
                foreach (var p in FwdNStdInfoList)
                {
                    p.IsSelected = true;
                }
            }
            else
            {
                foreach (var p in FwdNStdInfoList)
                {
                    p.IsSelected = false;
                }
            }
            // The header is recomputed from the rows afterwards: with an empty list it returns to
            // false even if true was requested.
            RefreshControlStatus();
        }

        /// <summary>
        /// 选择
        /// </summary>
        private void CheckAction()
        {
            RefreshControlStatus();
        }

        /// <summary>
        /// 按钮-快速生成命令
        /// </summary>
        private void RapidGeneratingAction()
        {
            // A pair is required because its name is passed to the dialog.
            if (SelectedCurrencyPair == null)
            {
                ConfirmMessageBox.Show("请选择货币对！");
                return;
            }
            CustomTerm dialog = new CustomTerm();
            // The number of manually added rows is handed to the dialog together with the trading
            // date, value date and pair.
            var addNum = FwdNStdInfoList.Where(item => item.IsAddManually).ToList().Count;
            CustomTermViewModel vm = new CustomTermViewModel(TradingDateDisplay, InterestDate, addNum, SelectedCurrencyPair.CcyPairEngShtNm);
            dialog.DataContext = vm;
            var result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                var exDatInfos = vm.GetExDatInfos();
                if (exDatInfos.Count > 0)
                {
                    foreach (var item in exDatInfos)
                    {
                        FwdNStdInfoModel model = new FwdNStdInfoModel();
                        model.ValDt = InterestDate;
                        model.ValDate = valDate;

                        DateTime? date = DateTimeExtension.ParseDateNullValue(item.ExDat, null);
                        // An unparsable date becomes valDate, and a date before valDate is clamped
                        // to valDate. For example, valDate D with ExDat D+30 gives TrmDys 30,
                        // while a date before D gives 0.
                        model.ExDat = date == null ? valDate : (date.Value < valDate ? valDate : date);
                        model.TrmDys = (model.ExDat.Value - valDate).Days;
                        // Dates already present in the list are not added twice.
                        if (!FwdNStdInfoList.Any(item1 => item1.ExDat == model.ExDat))
                        {
                            FwdNStdInfoList.Add(model);
                        }
                    }
                    RefreshControlStatus();
                }
            }
        }

        /// <summary>
        ///  导入
        /// </summary>
        private void ImportCommandAction()
        {
            // The import flow picks a file, reads the raw dates, caps the list size, asks the
            // service to check the dates and appends the returned ones.
            if (SelectedCurrencyPair == null)
            {
                ConfirmMessageBox.Show("请选择货币对！");
                return;
            }
            ImportFileWindow window = new ImportFileWindow();
            ImportFileWindowViewModel vm = new ImportFileWindowViewModel("0");
            window.DataContext = vm;
            var result = window.ShowDialog();
            if (result.HasValue && result.Value)
            {
                try
                {
                    List<string> list = ImportFwdNStdInfoModelFromExcel(vm.FileName);
                    if (list == null)
                        return;
                    // The cap counts the raw imported strings, including ones dropped later as
                    // unparsable. For example, 45 rows plus 6 imported is 51, which is rejected,
                    // while 44 plus 6 is exactly 50 and allowed.
                    if (list.Count + FwdNStdInfoList.Count > 50)
                    {
                        ConfirmMessageBox.Show("数据超过50条，请重新输入！");
                        return;
                    }
                    RequestA0551Z027 request = new RequestA0551Z027();
                    request.CcyPairEngShtNm = SelectedCurrencyPair.CcyPairEngShtNm;
                    List<TxnTmDtGroupVo> TxnTmDtGroup = new List<TxnTmDtGroupVo>();
                    foreach (var item in list)
                    {
                        TxnTmDtGroupVo txnTmDtVo = new TxnTmDtGroupVo();
                        // Strings that do not parse are dropped silently; parsed dates are sent as
                        // yyyyMMdd.
                        DateTime? date = DateTimeExtension.ParseDateNullValue(item, null);
                        if (date.HasValue)
                        {
                            txnTmDtVo.TxnTmDt = date.Value.ToString("yyyyMMdd");
                            TxnTmDtGroup.Add(txnTmDtVo);
                        }
                    }
                    // If no date parsed, no request is sent and the control states are not
                    // refreshed.
                    if (TxnTmDtGroup.Count > 0)
                    {
                        request.TxnTmDtGroup = TxnTmDtGroup;
                        var response = _forwardPriceBllService.RequestExDatList(request);
                        if (response != null && response.TxnTmDtGroup != null && response.TxnTmDtGroup.Count > 0)
                        {
                            var fwds = response.TxnTmDtGroup.Select(item =>
                            {
                                FwdNStdInfoModel model = new FwdNStdInfoModel();
                                model.ValDt = InterestDate;
                                model.ValDate = valDate;
                                DateTime? date = DateTimeExtension.ParseDateNullValue(item.TxnTmDt, null);
                                // Dates are clamped to valDate and counted from it in the same way
                                // as in quick generation.
                                model.ExDat = date == null ? valDate : (date.Value < valDate ? valDate : date);
                                model.TrmDys = (model.ExDat.Value - valDate).Days;
                                // Rows the service returns with AncInd "1" get
                                // IsDisplayBorderBrush set.
                                if (item.AncInd == "1")
                                {
                                    model.IsDisplayBorderBrush = true;
                                }
                                return model;
                            }).ToList();
                            FwdNStdInfoList.AddRange(fwds);
                        }
                        RefreshControlStatus();
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "导入非标准数据失败！");
                }
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void ExportCommandAction()
        {
            try
            {
                // An empty list shows a message and opens no file dialog.
                if (FwdNStdInfoList == null || FwdNStdInfoList.Count() == 0)
                {
                    ConfirmMessageBox.Show("非标准数据列表为空，无需导出！");
                    return;
                }
                var fwdList = FwdNStdInfoList.ToList();
                // Service-built rows never set ExDatStr, so it is filled from ExDat here for the
                // export column. This also marks every live row as IsAddManually, which raises the
                // count quick generation passes to its dialog, and it happens even if the save
                // dialog is then cancelled.
                fwdList.ForEach(item => { item.IsAddManually = true; item.ExDatStr = item.ExDat == null ? "" : item.ExDat.Value.ToString("yyyy/MM/dd"); });
                string fileName = "";
                fileName = SaveFileHelper.SaveFileDialog("非标准期限" + DateTime.Now.ToString("yyyyMMddHHmmss"), "excel文档*.xlsx|*.xls");
                if (string.IsNullOrEmpty(fileName))
                    return;
                ExcelHelper<FwdNStdInfoModel> helper = new ExcelHelper<FwdNStdInfoModel>();
                CreateNonStandardColumns(helper);
                helper.ExportOneSheet(fileName, fwdList, "非标准期限");
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导出非标准数据失败！");
            }
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="datagrid"></param>
        private void AddCommandAction(DataGrid datagrid)
        {
            FwdNStdInfoModel model = new FwdNStdInfoModel();
            model.ValDt = InterestDate;
            // InterestDate is parsed; the "--" placeholder fails to parse, which blocks the manual
            // row.
            DateTime? beginTime = DateTimeExtension.ParseDateNullValue(model.ValDt, null);
            if (!beginTime.HasValue)
            {
                ConfirmMessageBox.Show("起息日为空，不能新增数据");
                return;
            }
            // ExDat is derived from the same value-date text, so a new row starts at the value
            // date. The user then edits the date in the grid.
            model.ExDat = DataConvert.ToNullableDateTime(model.ValDt, "");
            if (model.ExDat == null)
            {
                ConfirmMessageBox.Show("到期日为空，不能新增数据");
                return;
            }
            model.ValDate = valDate;
            // When both parses give the same date, TrmDys starts at 0.
            model.TrmDys = (beginTime.Value - model.ExDat.Value).Days;
            model.ExDatStr = model.ExDat.Value.ToString("yyyy/MM/dd");
            // Flags the row as manual, so it is counted in the number quick generation passes to
            // its dialog.
            model.IsAddManually = true;
            FwdNStdInfoList.Add(model);
            RefreshControlStatus();
            // Scrolls the grid so the appended row is visible.
            ScrollIntoView(datagrid, model);
        }

        /// <summary>
        /// 对焦
        /// </summary>
        /// <param name="datagrid"></param>
        /// <param name="obj"></param>
        private void ScrollIntoView(DataGrid datagrid, object obj)
        {
            if (datagrid != null && obj != null)
            {
                datagrid.ScrollIntoView(obj);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteCommandAction()
        {
            // Checked rows are copied into a separate list first, because removing items from the
            // collection while enumerating it would throw.
            List<FwdNStdInfoModel> delIndex = FwdNStdInfoList.Where(item => item.IsSelected).ToList();
            if (delIndex != null && delIndex.Count > 0)
            {
                delIndex.ForEach(item =>
                {
                    FwdNStdInfoList.Remove(item);
                });
                RefreshControlStatus();
            }
        }

        /// <summary>
        /// 刷新控件状态
        /// </summary>
        private void RefreshControlStatus()
        {
            // Select-all availability depends only on whether the list is empty, so it is
            // re-announced after every change.
            RaisePropertyChanged("SelectedAllIsEnable");
            //刷新是否全选
            bool selcted = FwdNStdInfoList.Any(item => item.IsSelected);
            bool unSelcted = FwdNStdInfoList.Any(item => !item.IsSelected);
            // Worked cases: rows [checked, unchecked] give null, [checked, checked] give true, and
            // an empty list or all unchecked give false.
            if (selcted)
            {
                if (unSelcted)
                {
                    _isSelectedAll = null;
                }
                else
                {
                    _isSelectedAll = true;
                }
            }
            else
            {
                _isSelectedAll = false;
            }
            RaisePropertyChanged("IsSelectedAll");
            //刷新是否可删除
            var selectedItems = FwdNStdInfoList.Where(item => item.IsSelected).ToList();
            // Delete is enabled only while at least one row is checked.
            if (selectedItems != null && selectedItems.Count > 0)
            {
                _deleteIsEnable = true;
            }
            else
            {
                _deleteIsEnable = false;
            }

            RaisePropertyChanged("DeleteIsEnable");
        }

        #endregion

    }
}
