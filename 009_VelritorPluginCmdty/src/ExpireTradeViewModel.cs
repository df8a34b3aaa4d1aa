/*
 * Drives the seven-day expiring trade panel. It queries a page of records through
 * IExpireTradeBllService on a background task, converts each record with GetExpireTrade, and
 * publishes the result on the UI thread. _initExpireTradeList keeps the unfiltered rows: the
 * trader filter replaces only ExpireTradeDataSouce, while records pushed from the message queue
 * are merged into the unfiltered list and republished. ViewLoaded must run before rows are
 * converted, because it sets the parameter handler that ViewUnLoaded clears. Subscribe is called
 * from outside, and pushed messages are processed only while IsActive is true.
 */
using Velritor.Frame.CommonControl;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C422;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Utils.Json;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Implements IPageSubscribe through IsActive, IsSubscribed and Subscribe; nothing in this
    /// class calls Subscribe itself.
    /// </summary>
    public class ExpireTradeViewModel : BasePanelItemViewModel, IPageSubscribe
    {
        /// <summary>
        /// Row count of the latest query result before any filtering; it is written on the
        /// background task.
        /// </summary>
        public int QueryNum = 0;
        private IExpireTradeBllService mService;

        /// <summary>
        /// True when the last Refresh asked for a fuzzy search (indicator "1"). A page change then
        /// repeats that search with textFuzzySearch instead of running a plain query.
        /// </summary>
        private bool isFuzzy;

        /// <summary>
        /// Rows per page, sent with every query.
        /// </summary>
        private readonly int perPageSize = 15;
        /// <summary>
        /// Static, so one lock is shared by all instances. It serialises the list swap after a
        /// query with the merge of a pushed record.
        /// </summary>
        private static readonly object objlock = new object();
        /// <summary>
        /// Parameter lookup used by GetExpireTrade; it is reset in ViewLoaded and set to null in
        /// ViewUnLoaded.
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;
        private string textFuzzySearch = string.Empty;

        #region OnTrdrNmListChangedEvent事件
        public delegate void UpdateTrdrNmListEventHandler(ObservableCollection<string> list);

        /// <summary>
        /// Raised with the rebuilt trader list each time rows are republished, so the view can
        /// refill its trader selector.
        /// </summary>
        public event UpdateTrdrNmListEventHandler OnUpdateTrdrNmListEvent;

        #endregion

        //交易员集合
        public ObservableCollection<string> _TrdrNmList = new ObservableCollection<string>();

        //新增实体 保存最初的报文信息
        ObservableCollection<ExpireTradeModel> _initExpireTradeList = new ObservableCollection<ExpireTradeModel>();

        //不显示暂无数据画面
        private bool isNoData;

        private ExpireTradeModel _selectitem = null;

        /// <summary>
        /// 行选择事件命令
        /// </summary>
        private ICommand doubleclickcommand;

        /// <summary>
        /// 行选择事件命令
        /// </summary>
        private ICommand selectionChangeCommond;

        /// <summary>
        /// 第七个到期交易  成交模块数据
        /// </summary>
        private ObservableCollection<ExpireTradeModel> expireTradeDataSouce = new ObservableCollection<ExpireTradeModel>();

        /// <summary>
        /// Working copy used while a pushed record is merged; it is only touched under objlock.
        /// </summary>
        private ObservableCollection<ExpireTradeModel> lstemp = new ObservableCollection<ExpireTradeModel>();

        /// <summary>
        /// Handler returned by the message queue subscription; its OnMsg event is detached on
        /// unload.
        /// </summary>
        private MsgHandler _dataRecHandler;

        /// <summary>
        /// Becomes true only after a finished query returns no rows; each new query resets it
        /// first.
        /// </summary>
        public bool IsNoData
        {
            get { return this.isNoData; }
            set { Set(() => this.IsNoData, ref this.isNoData, value); }
        }

        /// <summary>
        /// 七个到期交易  成交模块数据
        /// </summary>
        public ObservableCollection<ExpireTradeModel> ExpireTradeDataSouce
        {
            get { return this.expireTradeDataSouce; }
            set { Set(() => this.ExpireTradeDataSouce, ref this.expireTradeDataSouce, value); }
        }

        public ExpireTradeModel SelectItem
        {
            get { return this._selectitem; }
            set { Set(() => this.SelectItem, ref this._selectitem, value); }
        }

        public ICommand DoubleClickCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                return this.doubleclickcommand ?? (this.doubleclickcommand = new RelayCommand<ExpireTradeModel>(OnDoubleClickCommand));
            }
        }

        public ICommand SelectionChangeCommond
        {
            get
            {
                return this.selectionChangeCommond ?? (this.selectionChangeCommond = new RelayCommand<ExpireTradeModel>(OnSelectionChangeCommond));
            }
        }

        public ExpireTradeViewModel(IExpireTradeBllService service)
        {
            this.mService = service;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Restores the handler that ViewUnLoaded set to null, before the first query converts
            // any rows.
            handler = ParamHandler.Instance;
            SafeLoadOperation(() =>
            {
                // Initial load uses no search text and indicator "0".
                this.RequestExpireTradeData(null);
            });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // Paging is signalled through CurrentPageSize. The repeat query keeps the current
            // mode, so during a fuzzy search it re-sends the stored text with indicator "1".
            if (propertyName == "CurrentPageSize")
            {
                if (!isFuzzy)
                {
                    this.RequestExpireTradeData(null);
                }
                else
                {
                    this.RequestExpireTradeData(textFuzzySearch, "1");
                }
            }
        }

        /// <summary>
        /// 行选择事件命令处理 
        /// </summary>
        /// <param name="selectItem"></param>
        private void OnDoubleClickCommand(ExpireTradeModel selectItem)
        {
            // Acts on SelectItem rather than on the command argument, and does nothing while the
            // cover panel is showing.
            if (this.SelectItem != null && !CommonOperator.IsShowCoverPanel)
            {
                this.ClosePositionCommand(SelectItem);
            }
        }

        /// <summary>
        /// 行选择事件命令处理 
        /// </summary>
        /// <param name="selectItem"></param>
        private void OnSelectionChangeCommond(ExpireTradeModel selectItem)
        {
            // Passes "4" to CommonDelegate when a row is selected and "0" when none is.
            if (this.SelectItem != null)
            {
                CommonDelegate.ActiveEventMethod("4");
                return;
            }
            CommonDelegate.ActiveEventMethod("0");
        }

        /// <summary>
        /// 平仓命令调用
        /// </summary>
        public void OnClosePositionCommands()
        {
            // Called from outside the grid. Without a selection it shows a prompt instead of
            // opening the dialog.
            if (this.SelectItem != null)
            {
                this.ClosePositionCommand(SelectItem);
            }
            else
            {
                //选择信息
                ConfirmMessageBox.Show("请选择一行数据再进行平仓操作");
            }
        }

        /// <summary>
        /// 平仓操作
        /// </summary>
        /// <param name="selectItem"></param>
        private void ClosePositionCommand(ExpireTradeModel selectItem)
        {
            OffsetWindow offsetWindow = new OffsetWindow();
            OffsetViewModel viewmodel = new OffsetViewModel(selectItem);
            offsetWindow.Owner = MainWindow;
            offsetWindow.DataContext = viewmodel;
            // ShowDialog blocks until the close-position window is closed; the list is not
            // re-queried afterwards.
            offsetWindow.ShowDialog();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(string enqrCntnt = null, string enqrInd = "0")
        {
            // Clears the selection and records the mode and text, so later page changes repeat the
            // same query. Only indicator "1" counts as fuzzy; any other value is treated as a
            // plain query on paging.
            this.SelectItem = null;
            this.isFuzzy = enqrInd == "1";
            this.textFuzzySearch = enqrCntnt;
            this.RequestExpireTradeData(enqrCntnt, enqrInd);
        }

        private void RequestExpireTradeData(string enqrCntnt, string enqrInd = "0")
        {
            // Reset before the request, so the empty-state view hides while loading.
            IsNoData = false;
            // The service call and the row conversion run on a background task. Every change to
            // bound properties is marshalled to the UI thread.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    LogHelper.Debug("开始请求七天到期成交数据");

                    //准备查询条件
                    ResponseMsgBodyComb pageParam = null;
                    RequestA0551C422 param = new RequestA0551C422
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        EnqrCntnt = enqrCntnt,
                        EnqrInd = enqrInd
                    };

                    //执行查询逻辑
                    List<SEVNDYDEALGRP> result = this.mService.GetExpireTradeList(param, CurrentPageSize, perPageSize, ref pageParam);
                    //结果：列表数据
                    //绑定数据
                    ObservableCollection<ExpireTradeModel> tempBondDataSource = BindingExpireTradeInfo(result);
                    this.QueryNum = tempBondDataSource.Count;
                    //更新界面
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.SetPageInfo(pageParam);
                        lock (objlock)
                        {
                            // Replaces the whole collection, so any trader filter in effect is
                            // dropped.
                            ExpireTradeDataSouce = tempBondDataSource;

                            //赋值
                            this._initExpireTradeList = ExpireTradeDataSouce;

                            //组装交易员列表数据
                            this.SetOrUpdateTrdrNmList(this.ExpireTradeDataSouce);

                            // An empty result turns on the empty-state view.
                            if (this.ExpireTradeDataSouce.Count < 1)
                                this.IsNoData = true;
                        }
                        LogHelper.Debug("结束请求七天到期成交数据");
                    });
                }
                catch (Exception ex)
                {
                    // On failure the displayed rows stay as they were and IsNoData stays false;
                    // the error is shown on the UI thread.
                    LogHelper.Debug("请求七天到期成交数据报错:" + ex.Message);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "七天到期交易查询失败",new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// Returns an empty collection for a null or empty list. GetExpireTrade catches its own
        /// errors and returns null, so bad records are skipped. The outer catch logs the
        /// instruction ID of the record being handled and returns the rows built so far.
        /// </summary>
        private ObservableCollection<ExpireTradeModel> BindingExpireTradeInfo(List<SEVNDYDEALGRP> todydealGRPList)
        {
            // 绑定数据
            ObservableCollection<ExpireTradeModel> tempDataSource = new ObservableCollection<ExpireTradeModel>();
            string identify = string.Empty;
            try
            {
                if (todydealGRPList != null && todydealGRPList.Count > 0)
                {
                    foreach (SEVNDYDEALGRP todydealGRP in todydealGRPList)
                    {
                        identify = todydealGRP.BulkCmdtyTxnInsnID;
                        ExpireTradeModel dataItem = GetExpireTrade(todydealGRP);
                        if (dataItem != null)
                            tempDataSource.Add(dataItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Debug("七日到期截取开始===========>");
                LogHelper.Debug(identify + e.Message);
                LogHelper.Debug("七日到期截取结束===========>");
            }

            return tempDataSource;
        }

        /// <summary>
        /// 导出
        /// </summary>
        public void OnExportCommand()
        {
            ConfirmMessageBox.Show("七日到期导出等待后台完善再执行");
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void OnPrintingCommand()
        {
            ConfirmMessageBox.Show("七日到期打印等待后台完善再执行");
        }

        /// <summary>
        /// Gates DataRecHandlerOnMsg. While it is false, pushed messages are dropped rather than
        /// queued.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsSubscribed { get; set; }

        public void Subscribe()
        {
            // One topic per current company, read when Subscribe is called.
            string topic = "Cmdty.FndsDtl." + Environments.Instance.CurCompany.CompanyId;
            try
            {
                this._dataRecHandler = MQManager.Instance.Subscribe(new string[] { topic });
                // A null handler leaves IsSubscribed unchanged; only an exception sets it to
                // false.
                if (this._dataRecHandler != null)
                {
                    this._dataRecHandler.OnMsg += DataRecHandlerOnMsg;
                    this.IsSubscribed = true;
                    LogHelper.Debug(DateTime.Now.ToString("订阅七天到期推送消息成功") + topic);
                }
            }
            catch (Exception e)
            {
                this.IsSubscribed = false;
                LogHelper.Debug(DateTime.Now.ToString("订阅七天到期推送消息报错" + topic));
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(e, "订阅七天到期推送消息报错", new ExceptonMessageWindow());
                });
            }
        }

        private void DataRecHandlerOnMsg(string msgTraceId, string topic, string data)
        {
            // Messages that arrive while the panel is inactive are ignored.
            if (IsActive)
            {
                //订阅消息
                LogHelper.Debug(" 七天到期订阅推送:" + data);
                //过滤
                if (!string.IsNullOrWhiteSpace(data))
                {
                    // A blank payload is skipped. A payload that deserializes to null is logged
                    // and dropped.
                    SEVNDYDEALGRP mSEVNDYDEALGRP = JsonUtil.Deserialize<SEVNDYDEALGRP>(data);
                    if (mSEVNDYDEALGRP == null)
                    {
                        LogHelper.Debug(" 七天到期订阅报文解析有误." + data);
                        return;
                    }
                    this.UpdateSubscribeExpireData(mSEVNDYDEALGRP);
                }
            }
        }

        /// <summary>
        /// 订阅推送 七天到期数据的处理
        /// </summary>
        /// <param name="data"></param>
        public void UpdateSubscribeExpireData(SEVNDYDEALGRP data)
        {
            // Records lacking either ID are ignored.
            if (data.BulkCmdtyTxnInsnID == null || data.BulkCmdtyTnArID == null)
            {
                return;
            }
            lock (objlock)
            {
                // Builds the merged list from DataCopy of the unfiltered list, rather than
                // inserting into the bound collection.
                lstemp = CommonHelper.DataCopy(this._initExpireTradeList);
                // Duplicate check by instruction ID, ignoring case. For example, a push with "ab1"
                // is dropped when "AB1" is already listed, so a push never updates an existing
                // row.
                if (lstemp.Any(mo => mo.BulkCmdtyTxnInsnID.ToLower() == data.BulkCmdtyTxnInsnID.ToLower()))
                {
                    return;
                }
                ExpireTradeModel model = GetExpireTrade(data);
                // A row that fails conversion is not inserted.
                if (model == null)
                {
                    return;
                }
                // New rows go to the top.
                lstemp.Insert(0, model);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Republishes the full list, which replaces any trader filter and rebuilds the
                    // trader names.
                    this.ExpireTradeDataSouce = CommonHelper.DataCopy(lstemp);
                    this._initExpireTradeList = this.ExpireTradeDataSouce;
                    this.SetOrUpdateTrdrNmList(this.ExpireTradeDataSouce);
                });
            }
        }

        /// <summary>
        /// 将不同属性的类转成ExpireTradeModel类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ExpireTradeModel GetExpireTrade(SEVNDYDEALGRP data)
        {
            // Any exception, such as a null instruction ID, an unparsable number or a null
            // handler, is logged and yields null, which every caller treats as skip.
            try
            {
                ExpireTradeModel model = new ExpireTradeModel();
                model.BulkCmdtyTxnInsnID = data.BulkCmdtyTxnInsnID;
                // Example: a 15-character ID keeps its last 2 characters, and an ID of exactly 13
                // characters gives an empty string.
                model.BulkCmdtyTxnInsnIDDisplay = data.BulkCmdtyTxnInsnID.Length >= 13 ? data.BulkCmdtyTxnInsnID.Substring(13) : data.BulkCmdtyTxnInsnID;
                model.BulkCmdtyTnArID = data.BulkCmdtyTnArID;
                model.CmdtyARID = data.CmdtyARID;
                model.TrdrNm = data.TrdrNm;
                // Codes are turned into display names through the parameter handler; FnMkTnDrcCd
                // also keeps the raw code.
                model.ASPDTpCd = handler.GetParamNmBySrcEntIdAndVal("128472", data.ASPDTpCd);
                model.TxnPpsCd = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.TxnPpsCd, data.TxnPpsCd);
                model.FnMkTnDrcCd = data.FnMkTnDrcCd;
                model.FnMkTnDrcCdVal = handler.GetParamNmBySrcEntIdAndVal("112938", data.FnMkTnDrcCd);
                if (!string.IsNullOrWhiteSpace(data.BulkCmdtyCstMDlPrc))
                {
                    // decimal.Parse uses the current culture. Non-numeric text throws, and that
                    // drops the whole row.
                    model.BulkCmdtyCstMDlPrc = decimal.Parse(data.BulkCmdtyCstMDlPrc);
                }
                if (!string.IsNullOrWhiteSpace(data.BulkCmdtyMDlTxnNum))
                {
                    model.BulkCmdtyMDlTxnNum = decimal.Parse(data.BulkCmdtyMDlTxnNum);
                }
                if (!string.IsNullOrWhiteSpace(data.CanRvsClPstTxnNum))
                {
                    model.CanRvsClPstTxnNum = decimal.Parse(data.CanRvsClPstTxnNum);
                }
                if (!string.IsNullOrWhiteSpace(data.CstAcmMrgnFndsCst))
                {
                    model.CstAcmMrgnFndsCst = decimal.Parse(data.CstAcmMrgnFndsCst);
                }
                // Only an 8-character value is read as yyyyMMdd and rewritten as yyyy/MM/dd; all
                // other values pass through as received.
                model.TxnSrtDt = (!string.IsNullOrWhiteSpace(data.TxnSrtDt) && data.TxnSrtDt.Length == 8) ? data.TxnSrtDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : data.TxnSrtDt;
                model.PrcDt = (!string.IsNullOrWhiteSpace(data.PrcDt) && data.PrcDt.Length == 8) ? data.PrcDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : data.PrcDt;
                model.ExDat = (!string.IsNullOrWhiteSpace(data.ExDat) && data.ExDat.Length == 8) ? data.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : data.ExDat;
                if (data.CcyCd != null)
                {
                    model.CcyCd = data.CcyCd == "156" ? "CNY" : "USD";
                }
                model.Rmrk = data.Rmrk;
                model.FlrOTCIndCd = handler.GetParamNmBySrcEntIdAndVal("335756", data.FlrOTCIndCd);
                model.BIOInd = data.BIOInd;
                if (data.PdOrdTpCd != null)
                {
                    model.PdOrdTpCd = data.PdOrdTpCd == "05" ? "获利" : "止损";
                }
                return model;
            }
            catch (Exception Ex)
            {
                LogHelper.Debug("Error In UpdateSubscribeExpireData():" + Ex.Message);
                return null;
            }
        }

        /// <summary>
        /// (交易员)交易工具的初始化、更新
        /// </summary>
        /// <param name="list"></param>
        private void SetOrUpdateTrdrNmList(ObservableCollection<ExpireTradeModel> list)
        {
            // Groups keep the order of each trader's first row, so the filter list follows the row
            // order. A null trader name produces a null entry.
            var current = from item in list
                          group item by item.TrdrNm;

            this._TrdrNmList.Clear();
            // "全部" is always first, and it is the value FiltrateDataByTrdrNm treats as show-all.
            this._TrdrNmList.Add("全部");
            if (current.Count() > 0)
            {
                foreach (var g in current)
                {
                    this._TrdrNmList.Add(g.Key);
                }
            }
            //触发UpdateTrdList的事件
            this.UpdateTrdrNmList(this._TrdrNmList);
        }

        //筛选(交易员)数据
        public void FiltrateDataByTrdrNm(string selectedValue)
        {
            // A null selection changes nothing.
            if (selectedValue != null)
            {
                if (selectedValue == "全部")
                {
                    // Restores the unfiltered collection itself, not a copy.
                    this.ExpireTradeDataSouce = this._initExpireTradeList;
                }
                else
                {
                    // Builds a new collection of exact name matches. _initExpireTradeList is left
                    // intact, so a later "全部" restores every row.
                    this.ExpireTradeDataSouce = (from item in _initExpireTradeList
                                                 where item.TrdrNm == selectedValue
                                                 select item).ToObservableCollection();
                }
            }
        }

        /// <summary>
        /// 触发交易员改变的事件
        /// </summary>
        /// <param name="list"></param>
        public void UpdateTrdrNmList(ObservableCollection<string> list)
        {
            // Does nothing when no handler is attached.
            this.OnUpdateTrdrNmListEvent?.Invoke(list);
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            if (_dataRecHandler != null)
            {
                // Detaches the message handler, so later pushes no longer reach this view model.
                _dataRecHandler.OnMsg -= new MsgHandler.OnMsgDel(DataRecHandlerOnMsg);
            }
            _dataRecHandler = null;
            // handler is cleared on unload and set again on load, so converting rows in between
            // fails inside GetExpireTrade and returns null.
            handler = null;
        }
    }
}
