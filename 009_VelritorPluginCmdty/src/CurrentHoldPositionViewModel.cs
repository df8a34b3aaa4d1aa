/*
 * Shows the company's current commodity positions as a paged table and keeps it current from three
 * sources: an on-demand paged query, a five-second polling timer, and pushed messages on a
 * per-company message-queue topic. RequestHoldPositionData queries on a background task and
 * replaces CurrentHoldPositionList on the UI thread, Timer_Elapsed re-runs the same query and
 * merges the result into the existing rows, and UpdatePositionBySubscribeData patches or inserts
 * one row from a pushed record. All three turn CURPOSGRP records into CurrentHoldPosition rows
 * through GetHoldInfoByProData or SetHoldInfoByProData. The timer is created only by ViewLoaded,
 * and pushed data is applied only after Subscribe has attached the handler and while IsActive is
 * true. Double-click or the close command opens a modal close-position dialog, and export
 * downloads a file for the company.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C419;
using Allemex.Communication.VO.P8.A0551C418;
using Allemex.Communication.VO.P8.A0551C445;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Utils.Json;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    ///  当前持仓视图模型
    /// </summary>
    public class CurrentHoldPositionViewModel : BasePanelItemViewModel,IPageSubscribe
    {
        /// <summary>
        /// Shared parameter lookup, used to get parameter names for the code values in each record.
        /// </summary>
        ParamHandler handler = ParamHandler.Instance;
        /// <summary>
        /// 当前持仓表格列表
        /// </summary>
        private ObservableCollection<CurrentHoldPosition> currHoldPositionList = new ObservableCollection<CurrentHoldPosition>();

        /// <summary>
        ///  后台数据
        /// </summary>
        private ObservableCollection<CurrentHoldPosition> lstmp = new ObservableCollection<CurrentHoldPosition>();

        /// <summary>
        ///  查询条数
        /// </summary>
        public int QueryNum = 0;

        /// <summary>
        ///  服务
        /// </summary>
        private ICurrentHoldPositionBllService mService;

        /// <summary>
        /// Both are looked up by name on the page in ViewLoaded and stay null if the page has no
        /// element of that name and type.
        /// </summary>
        private Border border;
        private Grid grid;

        /// <summary>
        /// Contract cache filled in ViewLoaded; GetContractInfoBIoind reads it to pick the currency
        /// suffix when a pushed update changes an existing row.
        /// </summary>
        private List<ContractInfo> allContractInfo = new List<ContractInfo>();

        /// <summary>
        /// Rows per page, sent with every query, both the on-demand one and the timer's.
        /// </summary>
        private readonly int perPageSize = 15;
        /// <summary>
        /// True after Refresh with query mode "1"; PropertyChangedEx uses it to decide whether a
        /// page change re-runs the fuzzy query with TextFuzzySearch.
        /// </summary>
        private bool isFuzzy = false;
        private int totalCount;
        private bool isNoData;
        private Visibility isVisibility;

        private CurrentHoldPosition selectitem;
        /// <summary>
        /// Set from the response's TotalRec, or 0 when no page information came back.
        /// </summary>
        public int TotalCount { get { return totalCount; } set { Set(() => TotalCount, ref totalCount, value); } }
        /// <summary>
        /// Cleared at the start of each on-demand query and set only when that query returns no
        /// rows.
        /// </summary>
        public bool IsNoData { get { return isNoData; } set { Set(() => IsNoData, ref isNoData, value); } }

        public ObservableCollection<CurrentHoldPosition> CurrentHoldPositionList
        {
            get { return currHoldPositionList; }
            set
            {
                Set(() => CurrentHoldPositionList, ref currHoldPositionList, value);
            }
        }

        /// <summary>
        /// Read only in ViewLoaded: when Visible there, the grid's first row gets a fixed 40-unit
        /// height and the grid a left margin of 10.
        /// </summary>
        public Visibility IsVisibility
        {
            get
            {
                return isVisibility;
            }

            set
            {
                Set(() => IsVisibility, ref isVisibility, value);
            }
        }

        /// <summary>
        /// Row the close-position command acts on; Refresh clears it.
        /// </summary>
        public CurrentHoldPosition SelectItem { get { return selectitem; } set { Set(() => SelectItem, ref selectitem, value); } }

        private ICommand doubleclickcommand;
        public ICommand DoubleClickCommand
        {
            get
            {
                // Each command is created on first access and the same instance is returned
                // afterwards.
                return doubleclickcommand ?? (doubleclickcommand = new RelayCommand<CurrentHoldPosition>(OnDoubleClickCommand));
            }
        }

        private ICommand selectionChangeCommond;
        public ICommand SelectionChangeCommond
        {
            get
            {
                return selectionChangeCommond ?? (selectionChangeCommond = new RelayCommand<CurrentHoldPosition>(OnSelectionChangeCommond));
            }
        }

        private ICommand closePositionCommands;
        public ICommand ClosePositionCommands
        {
            get
            {
                return closePositionCommands ?? (closePositionCommands = new RelayCommand(OnClosePositionCommands));
            }
        }

        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get
            {
                return exportCommand ?? (exportCommand = new RelayCommand(OnExportCommand));
            }
        }

        private ICommand printingCommand;
        public ICommand PrintingCommand
        {
            get
            {
                return printingCommand ?? (printingCommand = new RelayCommand(OnPrintingCommand));
            }
        }

        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="service"></param>
        public CurrentHoldPositionViewModel(ICurrentHoldPositionBllService service)
        {
            // The service runs the paged position query for both the on-demand and the timer
            // paths.
            mService = service;
        }

        /// <summary>
        /// The contract cache is read first so currency lookups for pushed rows have data, then the
        /// first query runs, and only after that is the polling timer created and started.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            //交易合约信息
            allContractInfo = CmdtyCache.Instance.GetAllContractInfo();
            if (Page != null)
            {
                grid = Page.FindName("MainGrid") as Grid;
                border = Page.FindName("MainBorder") as Border;
            }
            // The layout change applies only when the grid was found and the panel is marked
            // Visible.
            if (grid != null && IsVisibility == Visibility.Visible)
            {
                grid.RowDefinitions[0].Height = new GridLength(40);
                grid.Margin = new Thickness(10, 0, 0, 0);
            }
            if (border != null)
            {
                border.BorderThickness = new Thickness(1);
            }
            // The initial load always asks for all positions (mode "0"), whatever search text is
            // set.
            SafeLoadOperation(() =>
            {
                RequestHoldPositionData(null, "0");
            });
            // 定时器
            InitTime();
        }

        /// <summary>
        /// Returns the BIOInd of the first cached contract whose variety name and ArNm both match,
        /// or an empty string when the cache is empty or nothing matches; for example, no match
        /// yields "" and SetHoldInfoByProData then appends 元.
        /// </summary>
        private string GetContractInfoBIoind(string varietyName, string arNm)
        {
            if (allContractInfo.Count > 0)
            {
                List<ContractInfo> contractInfoList = allContractInfo.FindAll(x => x.VrtyNm == varietyName && x.ArNm == arNm);
                if (contractInfoList != null && contractInfoList.Count > 0)
                    return contractInfoList[0].BIOInd;
            }
            return "";
        }

        #region OnDataContextChanged - 数据前置变更触发

        /// <summary>
        /// A change of CurrentPageSize reloads in the last chosen mode, fuzzy with TextFuzzySearch
        /// or plain; the timer is stopped before the new query is started and restarted after.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            switch (propertyName)
            {
                case "CurrentPageSize":
                    timer.Stop();
                    if (isFuzzy == false)
                    {
                        RequestHoldPositionData(null, "0");
                    }
                    else
                    {
                        RequestHoldPositionData(TextFuzzySearch, "1");
                    }
                    timer.Start();
                    break;
            }
        }

        #endregion OnDataContextChanged - 数据前置变更触发

        #region OnDoubleClickCommand - 双击触发

        /// <summary>
        /// 双击触发事件
        /// </summary>
        /// <param name="selectItem">当前双击的行</param>
        private void OnDoubleClickCommand(CurrentHoldPosition selectItem)
        {
            // The close dialog opens only when a row was double-clicked and
            // CommonOperator.IsShowCoverPanel is not true; in every other case, including a row
            // clicked while that flag is true, the select-a-row prompt is shown.
            if (selectItem != null && CommonOperator.IsShowCoverPanel != true)
            {
                ClosePosition(selectItem);
            }
            else
            {
                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("请选择一行数据再进行平仓操作");
            }
        }

        #endregion OnDoubleClickCommand - 双击触发

        #region OnSelectionChangeCommond - 单选选择事件

        /// <summary>
        /// 当前持仓单选选择事件
        /// </summary>
        private void OnSelectionChangeCommond(CurrentHoldPosition selectItem)
        {
            // Reports through CommonDelegate.ActiveEventMethod whether a row is selected, passing
            // "2" for a row and "0" for none.
            if (selectItem != null)
            {
                CommonDelegate.ActiveEventMethod("2");
            }
            else
            {
                CommonDelegate.ActiveEventMethod("0");
            }
        }

        #endregion OnSelectionChangeCommond - 单选选择事件

        #region OnClosePositionCommands - 平仓事件

        /// <summary>
        /// 平仓事件
        /// </summary>
        public void OnClosePositionCommands()
        {
            // Uses the bound SelectItem rather than a command parameter, so with no row selected
            // only the prompt appears.
            if (SelectItem != null)
            {
                ClosePosition(SelectItem);
            }
            else
            {
                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("请选择一行数据再进行平仓操作");
            }
        }

        /// <summary>
        /// 平仓
        /// </summary>
        /// <param name="currentHoldPosition"></param>
        private void ClosePosition(CurrentHoldPosition currentHoldPosition)
        {
            // The dialog is modal and owned by the main window, so this call returns only after
            // the dialog closes; any exception while building or showing it goes to ExManager
            // instead of propagating.
            try
            {
                OffsetWindow dialog = new OffsetWindow { Owner = this.MainWindow };
                var viewModel = new OffsetViewModel(currentHoldPosition);
                dialog.DataContext = viewModel;
                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "初始化当前持仓的平仓", true);
            }
        }

        #endregion OnClosePositionCommands - 平仓事件

        #region 刷新
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="enqrCntnt">查询内容</param>
        /// <param name="enqrInd">查询标识</param>
        public void Refresh(string enqrCntnt = null, string enqrInd = "0")
        {
            // The selection is cleared because the reload replaces the whole list. The mode and
            // text saved here are what the timer and page-size changes reuse later.
            SelectItem = null;
            isFuzzy = enqrInd == "1" ? true : false;
            TextFuzzySearch = enqrCntnt;
            RequestHoldPositionData(enqrCntnt, enqrInd);
        }

        #endregion 刷新

        #region 当前持仓查询

        /// <summary>
        ///  模糊查询
        /// </summary>
        /// <param name="enqrCntnt"></param>
        private void RequestHoldPositionData(string enqrCntnt, string enqrInd)
        {
            // The timer is paused while the query runs and the background task restarts it after
            // queuing the UI update. The null-conditional covers the first query, which ViewLoaded
            // starts before InitTime creates the timer.
            timer?.Stop();
            IsNoData = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    //设置报文
                    ResponseMsgBodyComb pageParam = null;
                    RequestA0551C418 request = new RequestA0551C418()
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        EnqrCntnt = enqrCntnt,
                        EnqrInd = enqrInd
                    };
                    // pageParam is filled by ref with the paging data; CurrentPageSize and
                    // perPageSize are passed as the paging arguments.
                    List<CURPOSGRP> curPosDataSource = mService.GetCurrentHoldPositionList(request, this.CurrentPageSize, perPageSize, ref pageParam);
                    ObservableCollection<CurrentHoldPosition> tempBondDataSource = BindingHoldPositionInfo(curPosDataSource);
                    // QueryNum is set on the background thread, before the UI update runs.
                    QueryNum = tempBondDataSource.Count;
                    // Bound properties and the list change on the UI thread; the list swap is
                    // taken under objlock so it cannot interleave with
                    // UpdatePositionBySubscribeData, which reads and replaces the same list under
                    // that lock.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        TotalCount = pageParam != null ? pageParam.TotalRec : 0;
                        this.SetPageInfo(pageParam);
                        lock (objlock)
                        {

                            CurrentHoldPositionList = tempBondDataSource;


                            if (CurrentHoldPositionList.Count < 1)
                            {
                                IsNoData = true;
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    // A failed query is only logged; the old rows stay in the list and IsNoData
                    // stays false.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Allemex.Core.Logger.LogHelper.Error("当前持仓查询失败;{ex}" + ex.ToString());
                    });
                }
                // Reached on success and failure alike, so polling resumes either way.
                timer?.Start();
            });
        }

        #endregion 当前持仓查询

        #region 定时器定时查询持仓

        /// <summary>
        /// Runs on the timer's worker thread. On failure it logs and returns null; it does
        /// not throw.
        /// </summary>
        private List<CurrentHoldPosition> TimerGetHoldPositionData(string enqrCntnt, string enqrInd)
        {
            // Sends the same request as RequestHoldPositionData but synchronously, changing no
            // bound property other than QueryNum.
            List<CurrentHoldPosition> bondDataSource = new List<CurrentHoldPosition>();
            try
            {
                //设置报文
                ResponseMsgBodyComb pageParam = null;
                RequestA0551C418 request = new RequestA0551C418()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    EnqrCntnt = enqrCntnt,
                    EnqrInd = enqrInd
                };
                List<CURPOSGRP> curPosDataSource = mService.GetCurrentHoldPositionList(request, this.CurrentPageSize, perPageSize, ref pageParam);
                // An empty result gives an empty list, not null, so Timer_Elapsed can tell "no
                // rows" from a failure.
                bondDataSource = BindingHoldPositionInfo(curPosDataSource).ToList();

                QueryNum = bondDataSource.Count;

            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error("当前持仓查询失败;{ex}" + ex.ToString());
                return null;
            }
            return bondDataSource;
        }

        #endregion 定时器定时查询持仓

        #region 逻辑方法
        /// <summary>
        /// Rows whose conversion fails come back from GetHoldInfoByProData as null and are left
        /// out of the collection.
        /// </summary>
        private ObservableCollection<CurrentHoldPosition> BindingHoldPositionInfo(List<CURPOSGRP> curposGRPList)
        {
            // A null or empty input gives an empty collection, never null.
            ObservableCollection<CurrentHoldPosition> processHoldPositionCollection = new ObservableCollection<CurrentHoldPosition>();
            if (curposGRPList != null && curposGRPList.Count > 0)
            {
                foreach (CURPOSGRP pro in curposGRPList)
                {
                    CurrentHoldPosition model = GetHoldInfoByProData(pro);
                    if (model != null)
                    {
                        processHoldPositionCollection.Add(model);
                    }
                }
            }
            return processHoldPositionCollection;
        }
        #endregion 逻辑方法

        #region 导出
        /// <summary>
        /// 导出
        /// </summary>
        public void OnExportCommand()
        {
            // A cancelled or empty path ends the export without sending a request.
            string saveFilePath = SaveFileHelper.SaveFileDialog("持仓导出数据", "*.xls|*.xlsx");
            if (!string.IsNullOrEmpty(saveFilePath))
            {
                // The export request wraps a second request: OutbndCallSvcTxnCd names the
                // A0551C419 transaction and RqsCndCntnt carries that request serialized to JSON,
                // holding only the company ID; the download is sent as A0551C445 and written to
                // the chosen path.
                RequestA0551C445 req = new RequestA0551C445
                {
                    OutbndCallSvcTxnCd = "A0551C419",
                    RqsCndCntnt = JsonConvert.SerializeObject(new RequestA0551C419
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId
                    })
                };
                try
                {
                    CommonService.Download(req, "A0551C445", saveFilePath);
                    // Shown only if Download returned without throwing; any exception skips it and
                    // goes to ExManager with an error window.
                    ConfirmMessageBox.Show("提示", "导出成功");
                }
                catch (Exception ex)
                {
                    Allemex.Core.Ex.ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                }
            }
        }
        #endregion 导出

        #region 打印
        public void OnPrintingCommand()
        {
            ConfirmMessageBox.Show("持仓打印等待后台完善再执行");
        }

        #endregion 打印

        /// <summary>
        /// Stopping the timer and detaching Timer_Elapsed ends polling for this view model; the
        /// push subscription is left as it is.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            timer?.Stop();
            timer.Elapsed -= new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        }

        #region 动态更新数据

        /// <summary>
        /// Static, so one lock is shared by every instance of this view model; it guards the list
        /// swap in RequestHoldPositionData and the copy-update-replace in
        /// UpdatePositionBySubscribeData.
        /// </summary>
        private static readonly object objlock = new object();

        /// <summary>
        /// Pushed messages are applied only while this is true.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// True once MQManager returned a handler and the message callback was attached; false
        /// after a subscribe exception.
        /// </summary>
        public bool IsSubscribed { get; set; }

        /// <summary>
        /// The topic is "Cmdty.Position." followed by the current company ID. If MQManager returns
        /// null, nothing is attached and IsSubscribed is left unchanged; exceptions are shown on
        /// the UI thread instead of being thrown.
        /// </summary>
        public void Subscribe()
        {
            string topic = "Cmdty.Position." + Environments.Instance.CurCompany.CompanyId;
            try
            {
                dataRecHandler = MQManager.Instance.Subscribe(new[] { topic });
                if (dataRecHandler != null)
                {
                    dataRecHandler.OnMsg += DataRecHandlerOnMsg;
                    IsSubscribed = true;
                    Trace.WriteLine($"{DateTime.Now.ToString("yyyyMMdd hh:mm:ss ffff ")}订阅'当前持仓'推送消息成功");
                }
            }
            catch (Exception ex)
            {
                IsSubscribed = false;
                DispatcherHelper.CheckBeginInvokeOnUI(delegate
                {
                    ExManager.ProcessException(ex, "订阅当前持仓推送消息报错",
                        new ExceptonMessageWindow());
                });
            }
        }

        private MsgHandler dataRecHandler;

        /// <summary>
        /// Each message body is read as one CURPOSGRP in JSON. Blank bodies and messages arriving
        /// while IsActive is false are logged and dropped, and so is a body that deserializes to
        /// null.
        /// </summary>
        private void DataRecHandlerOnMsg(string msgTraceId, string topic, string data)
        {
            LogHelper.Debug("接收到当日持仓推送报文:" + data);
            if (IsActive && !string.IsNullOrWhiteSpace(data))
            {
                var pushModel = JsonUtil.Deserialize<CURPOSGRP>(data);
                if (pushModel == null)
                {
                    LogHelper.Debug("持仓订阅推送报文解析有误.");
                    return;
                }
                UpdatePositionBySubscribeData(pushModel);
            }
        }

        /// <summary>
        /// 根据订阅的回报报文刷新一行数据
        /// </summary>
        /// <param name="data"></param>
        public void UpdatePositionBySubscribeData(CURPOSGRP data)
        {
            // A pushed record is matched to a row by CmdtyARID, ignoring case, plus FnMkTnDrcCd,
            // so a record missing either key is ignored.
            if (data.CmdtyARID == null || data.FnMkTnDrcCd == null)
            {
                return;
            }

            lock (objlock)
            {
                // Work is done on lstmp, built from CommonHelper.DataCopy of the bound list, and
                // the bound list is replaced afterwards rather than edited in place.
                lstmp = CommonHelper.DataCopy(CurrentHoldPositionList);
                // Match example: a push with ID "ab1" and direction D updates an existing row
                // "AB1" with direction D; the same ID with another direction counts as a different
                // row.
                if (lstmp.Any(mo => mo.CmdtyARID.ToLower() == data.CmdtyARID.ToLower() && mo.FnMkTnDrcCd == data.FnMkTnDrcCd))
                {
                    // Any has already confirmed a match, and Single expects exactly one row with
                    // this key.
                    CurrentHoldPosition model = lstmp.Single(mo => mo.CmdtyARID.ToLower() == data.CmdtyARID.ToLower() && mo.FnMkTnDrcCd == data.FnMkTnDrcCd);
                    SetHoldInfoByProData(model, data);
                    LogHelper.Debug("Begin UpdatePositionBySubscribeData():Update " + model.CmdtyARID);
                }
                else
                {
                    // A new position goes to the top of the list; if conversion fails the push is
                    // dropped and the unchanged list is still republished.
                    CurrentHoldPosition model = GetHoldInfoByProData(data);
                    if (model != null)
                    {
                        lstmp.Insert(0, model);
                        LogHelper.Debug("End UpdatePositionBySubscribeData():Insert " + data.CmdtyARID);
                    }
                }

                // The UI replacement is only queued here, to run on the UI thread, and it
                // publishes DataCopy of lstmp as a new collection for the bindings.
                DispatcherHelper.CheckBeginInvokeOnUI(delegate
                    {
                        CurrentHoldPositionList = CommonHelper.DataCopy(lstmp);
                        LogHelper.Debug("End UpdatePositionBySubscribeData():Update UI " + data.CmdtyARID);
                    }
                );
            }
        }

        /// <summary>
        /// Builds a new row from a record. Numeric fields keep their defaults when the source
        /// string is blank, and any parse or lookup failure logs the error and returns null so
        /// callers can skip the record. The currency for the profit/loss and margin text comes from
        /// the record's own BIOInd: "1" appends 美元, anything else 元.
        /// </summary>
        public CurrentHoldPosition GetHoldInfoByProData(CURPOSGRP data)
        {
            try
            {
                CurrentHoldPosition model = new CurrentHoldPosition();
                model.CmdtyARID = data.CmdtyARID;
                // VrtyNmArNm is the plain concatenation, and Timer_Elapsed uses it together with
                // FnMkTnDrcCd as the row key.
                model.VrtyNmArNm = data.VrtyNm + data.ArNm;
                if (!string.IsNullOrWhiteSpace(data.ActPosNm))
                {
                    model.ActPosNm = decimal.Parse(data.ActPosNm);
                }
                if (!string.IsNullOrWhiteSpace(data.PosLot))
                {
                    model.PosLot = decimal.Parse(data.PosLot);
                }
                if (!string.IsNullOrWhiteSpace(data.PosNm))
                {
                    model.PosNm = decimal.Parse(data.PosNm);
                }
                if (!string.IsNullOrWhiteSpace(data.PosAvPrc))
                {
                    model.PosAvPrc = decimal.Parse(data.PosAvPrc);
                }
                if (!string.IsNullOrWhiteSpace(data.PosPftLoss))
                {
                    model.PosPftLoss = data.PosPftLoss.Equals("--") ? 0m : decimal.Parse(data.PosPftLoss);
                    // The key is "0" for zero, "1" for gain and "2" for loss. For example, "-12.5"
                    // gives key "2" and the description "-12.5元". The text "--" is read as zero
                    // without being parsed.
                    if (data.PosPftLoss.Equals("0") || data.PosPftLoss.Equals("0.00") || data.PosPftLoss.Equals("--"))
                    {
                        model.PosPftLossKey = "0";
                    }
                    else if (model.PosPftLoss > 0)
                    {
                        model.PosPftLossKey = "1";
                    }
                    else if (model.PosPftLoss < 0)
                    {
                        model.PosPftLossKey = "2";
                    }
                    model.PosPftLossDes = model.PosPftLoss.ToString();
                    //新加币种
                    if (data?.BIOInd == "1")
                    {
                        model.PosPftLossDes += "美元";
                    }
                    else
                    {
                        model.PosPftLossDes += "元";
                    }
                }
                if (!string.IsNullOrWhiteSpace(data.CstAcmMrgnFndsCst))
                {
                    model.CstAcmMrgnFndsCst = decimal.Parse(data.CstAcmMrgnFndsCst);
                    //新加币种
                    if (data?.BIOInd == "1")
                    {
                        // The margin text keeps the source string as sent, whereas PosPftLossDes
                        // is rebuilt from the parsed decimal; for example, "1000.50" gives
                        // "1000.50元".
                        model.CstAcmMrgnFndsCstDes = data.CstAcmMrgnFndsCst + "美元";
                    }
                    else
                    {
                        model.CstAcmMrgnFndsCstDes = data.CstAcmMrgnFndsCst + "元";
                    }
                }
                model.CmdtyARVrtyID = data.CmdtyARVrtyID;
                model.VrtyNm = data.VrtyNm;
                model.ArNm = data.ArNm;
                if (!string.IsNullOrWhiteSpace(data.CanRvsClPstTxnNum))
                {
                    model.CanRvsClPstTxnNum = decimal.Parse(data.CanRvsClPstTxnNum);
                }
                if (data.ASPDTpCd != null)
                {
                    model.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", data.ASPDTpCd);
                }
                if (data.FnMkTnDrcCd != null)
                {
                    model.FnMkTnDrcCd = data.FnMkTnDrcCd;
                    model.FnMkTnDrcCdVal = handler.GetParamNmBySrcEntIdAndVal("112938", data.FnMkTnDrcCd);
                }
                model.BIOInd = data.BIOInd;
                model.FlrOTCIndCd = data.FlrOTCIndCd;
                // Unlike the other coded fields, FlrOTCIndCd and PrcUnCd are looked up even when
                // null.
                model.FlrOTCIndCdValue = handler.GetParamNmBySrcEntIdAndVal("335756", data.FlrOTCIndCd);
                if (data.PdOrdTpCd != null)
                {
                    // Any non-null code other than "05" is shown as 止损.
                    model.PdOrdTpCd = data.PdOrdTpCd == "05" ? "获利" : "止损";
                }
                model.PrcUnCd = handler.GetParamNmBySrcEntIdAndVal("116932", data.PrcUnCd);
                return model;
            }
            catch (Exception ex)
            {
                LogHelper.Debug("End GetHoldInfoByProData():" + ex.Message + data.CmdtyARID);
                return null;
            }
        }

        /// <summary>
        /// 根据回报修改
        /// </summary>
        /// <param name="data"></param>
        private void SetHoldInfoByProData(CurrentHoldPosition model, CURPOSGRP data)
        {
            // Updates an existing row in place. BIOInd, FlrOTCIndCd, PdOrdTpCd, PrcUnCd and the
            // margin description are left as they were, and the currency for the profit/loss text
            // comes from the cached contract through GetContractInfoBIoind instead of the record.
            // A failure part-way is logged, and the fields already set keep their new values.
            try
            {
                model.CmdtyARID = data.CmdtyARID;

                model.VrtyNmArNm = data.VrtyNm + data.ArNm;

                if (!string.IsNullOrWhiteSpace(data.ActPosNm))
                {
                    model.ActPosNm = decimal.Parse(data.ActPosNm);
                }
                if (!string.IsNullOrWhiteSpace(data.PosLot))
                {
                    model.PosLot = decimal.Parse(data.PosLot);
                }
                if (!string.IsNullOrWhiteSpace(data.PosNm))
                {
                    model.PosNm = decimal.Parse(data.PosNm);
                }
                if (!string.IsNullOrWhiteSpace(data.PosAvPrc))
                {
                    model.PosAvPrc = decimal.Parse(data.PosAvPrc);
                }
                if (!string.IsNullOrWhiteSpace(data.PosPftLoss))
                {
                    model.PosPftLoss = data.PosPftLoss.Equals("--") ? 0m : decimal.Parse(data.PosPftLoss);
                    // The zero test compares the parsed decimal's text, so "0.00" in the data
                    // stays "0.00" after parsing and still gives key "0"; a nonzero value falls
                    // through to the sign checks.
                    if (model.PosPftLoss.ToString().Equals("0") || model.PosPftLoss.ToString().Equals("0.00") || model.PosPftLoss.ToString().Equals("--"))
                    {
                        model.PosPftLossKey = "0";
                    }
                    else if (double.Parse(model.PosPftLoss.ToString()) > 0)
                    {
                        model.PosPftLossKey = "1";
                    }
                    else if (model.PosPftLoss < 0)
                    {
                        model.PosPftLossKey = "2";
                    }
                    //新加币种
                    string BIOIndValue = GetContractInfoBIoind(data.VrtyNm, data.ArNm);
                    model.PosPftLossDes = model.PosPftLoss.ToString();
                    // Example: a cached BIOInd of "1" gives "-12.5美元", while no cached contract or
                    // "0" gives "-12.5元".
                    if (string.IsNullOrEmpty(BIOIndValue) || BIOIndValue == "0")
                    {
                        model.PosPftLossDes += "元";
                    }
                    else
                    {
                        model.PosPftLossDes += "美元";
                    }
                }
                if (!string.IsNullOrWhiteSpace(data.CstAcmMrgnFndsCst))
                {
                    model.CstAcmMrgnFndsCst = decimal.Parse(data.CstAcmMrgnFndsCst);
                }

                model.CmdtyARVrtyID = data.CmdtyARVrtyID;
                model.VrtyNm = data.VrtyNm;
                model.ArNm = data.ArNm;
                if (!string.IsNullOrWhiteSpace(data.CanRvsClPstTxnNum))
                {
                    model.CanRvsClPstTxnNum = decimal.Parse(data.CanRvsClPstTxnNum);
                }
                if (data.ASPDTpCd != null)
                {
                    model.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", data.ASPDTpCd);
                }
                if (data.FnMkTnDrcCd != null)
                {
                    model.FnMkTnDrcCd = data.FnMkTnDrcCd;
                    model.FnMkTnDrcCdVal = handler.GetParamNmBySrcEntIdAndVal("112938", data.FnMkTnDrcCd);
                }

            }
            catch (Exception ex)
            {
                LogHelper.Debug("End SetHoldInfoByProData():" + ex.Message + data.CmdtyARID);

            }
        }
        #endregion 动态更新数据

        #region 定时器
        /// <summary>
        ///  模糊查询
        /// </summary>
        private string textFuzzySearch;

        /// <summary>
        ///  定时器
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// The timer picks fuzzy mode whenever this is non-empty, while page-size changes go by
        /// isFuzzy; Refresh sets both together.
        /// </summary>
        public string TextFuzzySearch
        {
            get { return textFuzzySearch; }
            set { Set(() => TextFuzzySearch, ref textFuzzySearch, value); }
        }

        /// <summary>
        /// Creates a five-second timer and subscribes Timer_Elapsed; without a synchronizing
        /// object, System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
        /// </summary>
        private void InitTime()
        {
            timer = new System.Timers.Timer();
            timer = new System.Timers.Timer(5000);//定时器,每隔五秒询问一次是否有数据改变
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);//到达时间的时候执行事件；
            timer.Start();
        }

        /// <summary>
        /// Each tick stops the timer for its own duration and restarts it at the end, so a slow
        /// query does not run into the next tick. Rows are matched by VrtyNmArNm plus FnMkTnDrcCd.
        /// </summary>
        private void Timer_Elapsed(object sender, EventArgs e)
        {
            timer.Stop();
            try
            {
                List<CurrentHoldPosition> tempCurrentHoldPositionList = new List<CurrentHoldPosition>();
                if (!string.IsNullOrEmpty(TextFuzzySearch))
                {
                    tempCurrentHoldPositionList = TimerGetHoldPositionData(TextFuzzySearch, "1");
                }
                else
                {
                    tempCurrentHoldPositionList = TimerGetHoldPositionData(null, "0");
                }
                // When the new result has at least as many rows as the table, matching rows are
                // updated in place, new ones are appended and unmatched ones removed. Example:
                // table A, B, C and result A, B, D gives A and B updated, D appended and C
                // removed.
                if (tempCurrentHoldPositionList != null && tempCurrentHoldPositionList.Count >= CurrentHoldPositionList.Count)
                {
                    foreach (var item in tempCurrentHoldPositionList)
                    {
                        bool IsNeedInsert = true;
                        var model = CurrentHoldPositionList.FirstOrDefault(n => n.VrtyNmArNm == item.VrtyNmArNm && n.FnMkTnDrcCd == item.FnMkTnDrcCd);
                        if (model != null)
                        {
                            IsNeedInsert = false;
                            model.ActPosNm = item.ActPosNm;
                            model.CanRvsClPstTxnNum = item.CanRvsClPstTxnNum;
                            model.PosNm = item.PosNm;
                            model.PosAvPrc = item.PosAvPrc;
                            model.PosPftLoss = item.PosPftLoss;
                            model.PosPftLossDes = item.PosPftLossDes;
                            model.PosPftLossKey = item.PosPftLossKey;
                            model.PosLot = item.PosLot;
                            model.CstAcmMrgnFndsCst = item.CstAcmMrgnFndsCst;
                            model.CstAcmMrgnFndsCstDes = item.CstAcmMrgnFndsCstDes;
                        }
                        if (IsNeedInsert)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                CurrentHoldPositionList.Add(item);
                            });
                        }
                    }
                    // Existing rows with no match in the new result are collected here, and their
                    // removal is queued to the UI thread.
                    List<CurrentHoldPosition> closedList = CurrentHoldPositionList.Where(n => !tempCurrentHoldPositionList.Any(t => t.VrtyNmArNm == n.VrtyNmArNm && t.FnMkTnDrcCd == n.FnMkTnDrcCd)).ToList();
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        foreach (var closed in closedList)
                        {
                            CurrentHoldPositionList.Remove(closed);
                        }
                    });
                }
                else if (tempCurrentHoldPositionList != null && tempCurrentHoldPositionList.Count < CurrentHoldPositionList.Count)
                {
                    // When the result is shorter, each existing row is updated from its match or
                    // flagged through DelFlag, and flagged rows are removed. Example: table A, B,
                    // C and result A, C gives B flagged and removed; no rows are added in this
                    // branch.
                    foreach (var item in CurrentHoldPositionList)
                    {
                        var model = tempCurrentHoldPositionList.FirstOrDefault(n => n.VrtyNmArNm == item.VrtyNmArNm && n.FnMkTnDrcCd == item.FnMkTnDrcCd);
                        if (model != null)
                        {
                            item.ActPosNm = model.ActPosNm;
                            item.CanRvsClPstTxnNum = model.CanRvsClPstTxnNum;
                            item.PosNm = model.PosNm;
                            item.PosAvPrc = model.PosAvPrc;
                            item.PosPftLoss = model.PosPftLoss;
                            item.PosPftLossKey = model.PosPftLossKey;
                            item.PosLot = model.PosLot;
                            item.CstAcmMrgnFndsCst = model.CstAcmMrgnFndsCst;
                            item.CstAcmMrgnFndsCstDes = model.CstAcmMrgnFndsCstDes;
                        }
                        // DelFlag is set to false for every matched row, so a flag from an earlier
                        // tick does not carry over.
                        item.DelFlag = model == null ? true : false;

                    }
                    List<CurrentHoldPosition> allList = CurrentHoldPositionList.Where(n => n.DelFlag == true).ToList();
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        foreach (var model in allList)
                        {
                            CurrentHoldPositionList.Remove(model);
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                // On any error the tick falls back to a full reload in the current mode, which
                // replaces the list.
                Allemex.Core.Logger.LogHelper.Error("定时器定时查询处理当前持仓数据报错;{ex}" + ex.ToString());
                if (!string.IsNullOrEmpty(TextFuzzySearch))
                {
                    RequestHoldPositionData(TextFuzzySearch, "1");
                }
                else
                {
                    RequestHoldPositionData(null, "0");
                }
            }
            timer.Start();
        }
        #endregion 定时器
    }
}
