/*
 * Loads the company's deals of the day into a bindable list and keeps that list current.
 * RequestCurrentDealData builds a RequestA0551C420 with the current company id and asks the
 * injected ICurrentDealBllService for one page. It converts each TODYDEALGRP row with
 * GetCurrentDealByProtocol and publishes the result on the UI thread, where CurrentDealDataSouce,
 * the backup _initCurrentDealList and the trader-name list are replaced together under a shared
 * lock. Subscribe opens an MQ topic whose pushed JSON rows go through UpdateSubCurrentDeal and are
 * inserted at the top when not already listed. FiltrateDataByTrdrNm narrows the shown rows by
 * trader from the backup list, and ViewUnLoaded detaches the push handler.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C420;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Utils.Json;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace Velritor.Plugin.Cmdty
{
    class CurrentDealViewModel : BasePanelItemViewModel, IPageSubscribe
    {
        #region 事件
        /// <summary>
        /// Raised by SetOrUpdateTrdrNmList with the shared _TrdrNmList instance after each finished
        /// query or accepted push, so a view can refresh its trader filter choices.
        /// </summary>
        public delegate void UpdateTrdrNmListEventHandler(ObservableCollection<string> list);

        public event UpdateTrdrNmListEventHandler OnUpdateTrdrNmListEvent;

        /// <summary>
        /// 交易员名称列表更新时发出通知
        /// </summary>
        /// <param name="list"></param>
        public void UpdateTrdrNmList(ObservableCollection<string> list)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var handler = OnUpdateTrdrNmListEvent;
            handler?.Invoke(list);
        }
        #endregion
        /// <summary>
        /// Number of rows that survived conversion in the last query; only the query task writes
        /// it, and pushed rows do not change it.
        /// </summary>
        public int QueryNum;

        private ICurrentDealBllService mService;

        /// <summary>
        /// True after Refresh with indicator "1"; decides whether a page change reruns the fuzzy
        /// search with textFuzzySearch or the plain query with null text.
        /// </summary>
        private bool isFuzzy;
        private bool isNoData;
        /// <summary>
        /// Reset to false when a query starts and set true only when the finished query yields no
        /// rows; a failed query leaves it false.
        /// </summary>
        public bool IsNoData
        {
            get { return isNoData; }
            set
            {
                this.Set(() => this.IsNoData, ref this.isNoData, value);
            }
        }
        /// <summary>
        /// 当日成交信息集合
        /// </summary>
        private ObservableCollection<CurrentDeal> currDealDataSouce = new ObservableCollection<CurrentDeal>();

        /// <summary>
        /// 当日成交信息集合
        /// </summary>
        public ObservableCollection<CurrentDeal> CurrentDealDataSouce
        {
            get { return currDealDataSouce; }
            set
            {
                Set(() => CurrentDealDataSouce, ref currDealDataSouce, value);
            }
        }

        /// <summary>
        /// Rows per page, sent to the service together with CurrentPageSize on every query.
        /// </summary>
        private readonly int perPageSize = 15;

        /// <summary>
        /// 静态参数缓存
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// 模糊查询条件
        /// </summary>
        private string textFuzzySearch = string.Empty;

        /// <summary>
        /// Static, so one lock is shared by every instance of this view model; it guards the swap
        /// of the displayed and backup lists against the copy taken in UpdateSubCurrentDeal.
        /// </summary>
        private static readonly object objlock = new object();

        /// <summary>
        /// Cleared and refilled rather than replaced, so the same collection object is passed to
        /// every OnUpdateTrdrNmListEvent call.
        /// </summary>
        public ObservableCollection<string> _TrdrNmList = new ObservableCollection<string>();
        /// <summary>
        /// 备份查询条件数据源()
        /// </summary>
        private ObservableCollection<CurrentDeal> _initCurrentDealList;
        /// <summary>
        /// Working list for pushed rows: rebuilt under objlock from the backup list on each push,
        /// then copied again through CommonHelper.DataCopy when it is published on the UI thread.
        /// </summary>
        private ObservableCollection<CurrentDeal> lstemp = new ObservableCollection<CurrentDeal>();
        /// <summary>
        /// Handle returned by MQManager.Subscribe; kept so ViewUnLoaded can detach
        /// DataRecHandlerOnMsg from it.
        /// </summary>
        private Allemex.MQ.Manager.MsgHandler _dataRecHandler;

        public CurrentDealViewModel(ICurrentDealBllService service)
        {
            mService = service;
        }

        /// <summary>
        /// 初始化查询当日成交
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                // The first load is the plain query: no search text and indicator "0".
                RequestCurrentDealData(null, "0");
            });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            if (propertyName == "CurrentPageSize")
            {
                // Paging reruns whichever query Refresh chose last, reusing the stored search
                // text, so moving to page two of a search stays within that search.
                if (!isFuzzy)
                {
                    RequestCurrentDealData(null, "0");
                }
                else
                {
                    RequestCurrentDealData(textFuzzySearch, "1");
                }
            }
        }

        public void Refresh(string enqrCntnt = null, string enqrInd = "0")
        {
            // Only "1" counts as fuzzy; any other indicator, including the default "0", makes
            // later page changes run the plain query with null text.
            isFuzzy = enqrInd == "1";
            textFuzzySearch = enqrCntnt;
            RequestCurrentDealData(enqrCntnt, enqrInd);
        }

        /// <summary>
        /// 请求当日挂牌价成交信息
        /// </summary>
        private void RequestCurrentDealData(string enqrCntnt, string enqrInd)
        {
            // Cleared first so the no-data state from an earlier empty result is hidden while the
            // new query runs.
            IsNoData = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                LogHelper.Debug("开始请求当日成交数据");
                try
                {
                    var beginTime = DateTime.Now;
                    RequestA0551C420 requestA0551C420 = new RequestA0551C420
                    {
                        CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId,
                        EnqrCntnt = enqrCntnt,
                        EnqrInd = enqrInd
                    };
                    ResponseMsgBodyComb pageParam = null;
                    // The service fills pageParam through ref; it is applied with SetPageInfo only
                    // on the UI thread, together with the new rows.
                    var todydealGRPList = mService.GetCurrentDealList(requestA0551C420, CurrentPageSize, perPageSize, ref pageParam);
                    var tempBondDataSource = BindingDealInfo(todydealGRPList);
                    var usetime = DateTime.Now - beginTime;
                    Trace.WriteLine("查询耗时:" + usetime.Milliseconds);
                    // Counts converted rows only; rows that GetCurrentDealByProtocol dropped are
                    // not included.
                    QueryNum = tempBondDataSource.Count;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        var tempT = DateTime.Now;
                        SetPageInfo(pageParam);
                        // Swapping the list, the backup and the trader names under the shared lock
                        // means UpdateSubCurrentDeal, which copies under the same lock, sees
                        // either the old backup or the new one.
                        lock (objlock)
                        {
                            CurrentDealDataSouce = tempBondDataSource;
                            // The backup points at the collection now shown; FiltrateDataByTrdrNm
                            // filters from it, so switching traders starts again from the full
                            // result.
                            _initCurrentDealList = CurrentDealDataSouce;
                            SetOrUpdateTrdrNmList(CurrentDealDataSouce);
                            if (CurrentDealDataSouce.Count < 1)
                            {
                                IsNoData = true;
                            }
                        }
                        
                        var t = DateTime.Now - tempT;
                        Trace.WriteLine("绑定耗时:" + t.Milliseconds);
                        LogHelper.Debug("结束请求当日成交数据");
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.Debug("结束请求当日成交数据" + ex.Message);
                    // The error window is opened on the UI thread; the rows and paging already
                    // shown stay as they were.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "当前成交查询失败", new ExceptonMessageWindow());
                    });
                    return;
                }

            });
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="todydealGRPList"></param>
        private ObservableCollection<CurrentDeal> BindingDealInfo(List<TODYDEALGRP> todydealGRPList)
        {
            // Null or empty input gives an empty collection rather than null, so the caller can
            // read Count without a check.
            ObservableCollection<CurrentDeal> bondDealCollection = new ObservableCollection<CurrentDeal>();
            if (todydealGRPList != null && todydealGRPList.Count > 0)
            {
                foreach (TODYDEALGRP item in todydealGRPList)
                {
                    CurrentDeal bondDeal = GetCurrentDealByProtocol(item);
                    // Null means the row failed conversion and was logged; skipping it keeps one
                    // bad row from losing the whole page.
                    if (bondDeal != null)
                    {
                        bondDealCollection.Add(bondDeal);
                    }
                }
            }
            return bondDealCollection;
        }

        private CurrentDeal GetCurrentDealByProtocol(TODYDEALGRP item)
        {
            try
            {
                // An exception anywhere in the mapping, for example decimal.Parse meeting text
                // that is not a number, is caught below and turns the whole row into null.
                CurrentDeal bondDeal = new CurrentDeal();
                // Ids of 13 or more characters lose their first 13 characters: a 20-character id
                // keeps its last 7, and an id of exactly 13 becomes an empty string; shorter ids
                // pass through. UpdateSubCurrentDeal trims pushed ids by the same rule.
                bondDeal.BulkCmdtyTxnInsnID = item.BulkCmdtyTxnInsnID.Length >= 13 ? item.BulkCmdtyTxnInsnID.Substring(13) : item.BulkCmdtyTxnInsnID;
                bondDeal.BulkCmdtyTnArID = item.BulkCmdtyTnArID.Length >= 13 ? item.BulkCmdtyTnArID.Substring(13) : item.BulkCmdtyTnArID;
                Trace.WriteLine(item.BulkCmdtyTnArID);
                bondDeal.CmdtyARID = item.CmdtyARID;
                if (item.ASPDTpCd != null)
                {
                    // The code is looked up in ParamHandler's cached parameters under source
                    // entity "128472", and only the looked-up name is kept.
                    bondDeal.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", item.ASPDTpCd);
                }
                if (item.TxnPpsCd != null)
                {
                    // Both the raw code and its display name are kept; the raw code also chooses
                    // the profit and loss branch below.
                    bondDeal.TxnPpsCd = item.TxnPpsCd;
                    bondDeal.TxnPpsCdDisplay = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.TxnPpsCd, item.TxnPpsCd);
                }
                if (item.FnMkTnDrcCd != null)
                {
                    bondDeal.FnMkTnDrcCd = item.FnMkTnDrcCd;
                    bondDeal.FnMkTnDrcCdDisplay = handler.GetParamNmBySrcEntIdAndVal("112938", item.FnMkTnDrcCd);
                }
                // Blank numeric text leaves the property at its default; non-blank text must parse
                // with decimal.Parse under the current culture, or the row is dropped.
                if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstPdOrdPrc))
                {
                    bondDeal.BulkCmdtyCstPdOrdPrc = decimal.Parse(item.BulkCmdtyCstPdOrdPrc);
                }
                if (!string.IsNullOrWhiteSpace(item.BulkCmdtyCstMDlPrc))
                {
                    bondDeal.BulkCmdtyCstMDlPrc = decimal.Parse(item.BulkCmdtyCstMDlPrc);
                }
                if (!string.IsNullOrWhiteSpace(item.BulkCmdtyMDlTxnNum))
                {
                    bondDeal.BulkCmdtyMDlTxnNum = decimal.Parse(item.BulkCmdtyMDlTxnNum);
                }
                if (!string.IsNullOrWhiteSpace(item.TxnPrc))
                {
                    bondDeal.TxnPrc = decimal.Parse(item.TxnPrc);
                }
                if (!string.IsNullOrWhiteSpace(item.FnMkTnAmt))
                {
                    bondDeal.FnMkTnAmt = decimal.Parse(item.FnMkTnAmt);
                }
                // A row without TxnPpsCd keeps the profit and loss columns empty; only "29" and
                // "39" set them.
                if ("29".Equals(item.TxnPpsCd))
                {
                    // Position profit shows "--" when CanRvsClPstTxnNum is blank or exactly "0"
                    // and shows the received PosPftLoss text otherwise; for "29" the closing
                    // amount is "--".
                    bondDeal.PosPftLoss = string.IsNullOrWhiteSpace(item.CanRvsClPstTxnNum) || item.CanRvsClPstTxnNum.Equals("0") ? "--" : item.PosPftLoss;
                    bondDeal.ClsposPftAndLossAmt = "--";
                }
                else if ("39".Equals(item.TxnPpsCd))
                {
                    // For "39" the roles swap: position profit is "--" and the received closing
                    // profit and loss amount is shown.
                    bondDeal.PosPftLoss = "--";
                    bondDeal.ClsposPftAndLossAmt = item.ClsposPftAndLossAmt;
                }
                if (!string.IsNullOrWhiteSpace(item.PntDifVal))
                {
                    bondDeal.PntDifVal = decimal.Parse(item.PntDifVal);
                }
                if (!string.IsNullOrWhiteSpace(item.CstAcmMrgnFndsCst))
                {
                    bondDeal.CstAcmMrgnFndsCst = decimal.Parse(item.CstAcmMrgnFndsCst);
                }
                // Six-character times are passed for conversion from HHmmss to HH:mm:ss; blank
                // values and values of any other length are kept as received.
                bondDeal.TxnTm = !string.IsNullOrWhiteSpace(item.TxnTm) && item.TxnTm.Length == 6
                   ? Allemex.Core.Extension.DateTimeExtension.ParseTimeValueToStr(item.TxnTm, "HHmmss", "HH:mm:ss") : item.TxnTm;
                // Eight-character dates are passed for conversion from yyyyMMdd to yyyy/MM/dd, and
                // other values are kept unchanged; SDDt below follows the same rule.
                bondDeal.PrcDt = !string.IsNullOrWhiteSpace(item.PrcDt) && item.PrcDt.Length == 8
                    ? Allemex.Core.Extension.DateTimeExtension.ParseExactValueToStr(item.PrcDt, "yyyyMMdd", "yyyy/MM/dd") : item.PrcDt;
                bondDeal.TrdrNm = item.TrdrNm;
                bondDeal.Rmrk = item.Rmrk;
                bondDeal.SDDt = !string.IsNullOrWhiteSpace(item.SDDt) && item.SDDt.Length == 8
                    ? Allemex.Core.Extension.DateTimeExtension.ParseExactValueToStr(item.SDDt, "yyyyMMdd", "yyyy/MM/dd") : item.SDDt;
                if (item.CcyCd != null)
                {
                    // Only code "156" maps to CNY; any other non-null code is shown as USD, and a
                    // null code leaves CcyCd unset.
                    bondDeal.CcyCd = item.CcyCd == "156" ? "CNY" : "USD";
                }
                // Unlike the lookups above, this one runs even when FlrOTCIndCd is null.
                bondDeal.FlrOTCIndCd = handler.GetParamNmBySrcEntIdAndVal("335756", item.FlrOTCIndCd);
                return bondDeal;
            }
            catch (Exception ex)
            {
                // The instruction id is appended to the log so the dropped row can be traced.
                LogHelper.Error("Error In GetCurrentDeal() Data Format:" + ex.Message + item.BulkCmdtyTxnInsnID);
                return null;
            }
        }

        /// <summary>
        /// 当日成交导出
        /// </summary>
        public void OnExportCommand()
        {
            ConfirmMessageBox.Show("当日成交导出后台完善再执行");
        }

        /// <summary>
        /// 当日成交打印
        /// </summary>
        public void OnPrintingCommand()
        {
            ConfirmMessageBox.Show("当日成交打印等待后台完善再执行");
        }
        public bool IsActive { get; set; }
        public bool IsSubscribed { get; set; }

        public void Subscribe()
        {
            // The topic name is built from the current company id, the same id the query sends as
            // CstID.
            var topicName = "Cmdty.Mdl." + Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            try
            {
                _dataRecHandler = Allemex.MQ.Manager.MQManager.Instance.Subscribe(new string[] { topicName });
                // A null handle leaves IsSubscribed unchanged and attaches no handler.
                if (_dataRecHandler != null)
                {
                    _dataRecHandler.OnMsg += DataRecHandlerOnMsg;
                    Trace.WriteLine(DateTime.Now.ToString("yyyyMMdd hh:mm:ss ffff") + "订阅成交单成功");
                    IsSubscribed = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is recorded as unsubscribed and reported on the UI thread; nothing is
                // rethrown.
                IsSubscribed = false;
                DispatcherHelper.CheckBeginInvokeOnUI (() =>
                {
                    ExManager.ProcessException(ex, "订阅成交单推送消息报错", new ExceptonMessageWindow());
                });
            }
        }

        private void DataRecHandlerOnMsg(string msgTraceId, string topic, string data)
        {
            LogHelper.Debug("接收到当日成交推送报文:" + data);
            // Pushes are ignored while the page is inactive or the payload is blank; ignored rows
            // are not replayed and show up only after the next full query.
            if (IsActive && !string.IsNullOrWhiteSpace(data))
            {
                var subCurrentDeal = JsonUtil.Deserialize<TODYDEALGRP>(data);
                if (subCurrentDeal == null)
                {
                    return;
                }
                UpdateSubCurrentDeal(subCurrentDeal);
            }
        }

        public void UpdateSubCurrentDeal(TODYDEALGRP data)
        {
            // A push without an instruction id cannot be matched against the list, so it is
            // discarded.
            if (data.BulkCmdtyTxnInsnID == null)
                return;
            lock (objlock)
            {
                // Falls back to the displayed list when no query has set the backup yet, so a push
                // that arrives before the first load still has a base to add to.
                lstemp = CommonHelper.DataCopy(_initCurrentDealList ?? CurrentDealDataSouce);

                // Stored ids have already lost their first 13 characters, so the pushed ids are
                // shortened the same way before comparing.
                string insnId = TrimStoredId(data.BulkCmdtyTxnInsnID).ToLower();
                string tnArId = TrimStoredId(data.BulkCmdtyTnArID);
                // A push counts as already listed when both trimmed ids match, the instruction id
                // ignoring case and the arrangement id exactly; a listed row is left as it is and
                // not updated.
                if (lstemp.Any(mo => mo.BulkCmdtyTxnInsnID.ToLower() == insnId
                && mo.BulkCmdtyTnArID == tnArId) == false)
                {
                    var added = GetCurrentDealByProtocol(data);
                    if (added != null)
                    {
                        // New rows go to the top; if conversion fails, the list is republished
                        // without the row.
                        lstemp.Insert(0, added);
                    }

                    // The full backup copy replaces the shown list, so a trader filter set through
                    // FiltrateDataByTrdrNm no longer applies, and the trader names are rebuilt.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        CurrentDealDataSouce = CommonHelper.DataCopy(lstemp);
                        _initCurrentDealList = CurrentDealDataSouce;
                        SetOrUpdateTrdrNmList(CurrentDealDataSouce);
                    });

                }
            }
        }

        /// <summary>
        /// Same 13-character rule as GetCurrentDealByProtocol, except that a null id stays null.
        /// </summary>
        private static string TrimStoredId(string id)
        {
            return id != null && id.Length >= 13 ? id.Substring(13) : id;
        }

        private void SetOrUpdateTrdrNmList(ObservableCollection<CurrentDeal> list)
        {
            // Grouping yields each distinct trader name once, in order of first appearance; rows
            // with a null TrdrNm add a null entry.
            var group = from item in list
                        group item by item.TrdrNm;

            _TrdrNmList.Clear();
            // "全部" goes first and is the value that FiltrateDataByTrdrNm treats as "show all
            // rows".
            _TrdrNmList.Add("全部");
            if (group.Count() > 0)
            {
                foreach (var item in group)
                {
                    _TrdrNmList.Add(item.Key);
                }
            }
            UpdateTrdrNmList(_TrdrNmList);
        }

        public void FiltrateDataByTrdrNm(string selectedValue)
        {
            // A null selection changes nothing.
            if (selectedValue != null)
            {
                if (selectedValue == "全部")
                {
                    CurrentDealDataSouce = _initCurrentDealList;
                }
                else
                {
                    // Filtering starts from the backup list, not from the list currently shown, so
                    // choosing one trader after another does not narrow the rows step by step.
                    CurrentDealDataSouce = _initCurrentDealList.Where(item => item.TrdrNm == selectedValue).ToObservableCollection();
                }
            }
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // Detaching before clearing the reference stops DataRecHandlerOnMsg from running for
            // this instance on later messages.
            if (_dataRecHandler != null)
            {
                _dataRecHandler.OnMsg -= DataRecHandlerOnMsg;
            }

            _dataRecHandler = null;
        }
    }
}
