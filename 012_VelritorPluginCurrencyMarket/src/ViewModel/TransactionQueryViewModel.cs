/*
 * Drives a paged search of historical trade orders. ViewLoaded fills the trader, term-variety and
 * trade-type lists, then runs a first search. SearchAction sets CurrentPageSize to 1 and calls
 * SetOrderData. SetOrderData builds the conditions from the filter properties on the UI thread,
 * queries capitalOfferBusiness on a pool task, then posts the page info and rows back through
 * DispatcherHelper. Base-class paging re-enters SetOrderData. ResetAction only clears the filters,
 * and ExportAction sends the same conditions to the server for a report file.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.CurrencyMarket.Bll.Business;
using Velritor.Plugin.CurrencyMarket.Bll.Interface;
using Velritor.Plugin.CurrencyMarket.Common;
using Velritor.Plugin.CurrencyMarket.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Velritor.Plugin.CurrencyMarket.ViewModel
{
    /// <summary>
    /// 资金报价历史成交订单查询
    /// </summary>
    public class TransactionQueryViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Created in the constructor and used both on the UI thread (ViewLoaded, export) and from
        /// the background query task.
        /// </summary>
        private ICapitalOfferBusiness capitalOfferBusiness;
        /// <summary>
        /// 每页条数
        /// </summary>
        int perPageSize = 15;

        #region Command命令
        private ICommand searchCommand;
        public ICommand SearchCommand
        {
            // Each command is created on first get and cached. None has a CanExecute check, so
            // RelayCommand always reports it as executable.
            get { return searchCommand ?? (searchCommand = new RelayCommand(SearchAction)); }
        }

        private ICommand resetCommand;
        public ICommand ResetCommand
        {
            get { return resetCommand ?? (resetCommand = new RelayCommand(ResetAction)); }
        }

        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get { return exportCommand ?? (exportCommand = new RelayCommand(ExportAction)); }
        }
        #endregion

        #region 属性
        /// <summary>
        /// The date filters are nullable, and GetConditions sends null for an unset date and
        /// yyyyMMdd text otherwise.
        /// </summary>
        DateTime? strtValDt;
        /// <summary>
        /// 起息开始日期
        /// </summary>
        public DateTime? StrtValDt
        {
            get { return strtValDt; }
            set { Set(() => StrtValDt, ref strtValDt, value); }
        }

        DateTime? endValDt;
        /// <summary>
        /// 起息结束日期
        /// </summary>
        public DateTime? EndValDt
        {
            get { return endValDt; }
            set { Set(() => EndValDt, ref endValDt, value); }
        }

        DateTime? strtExDat;
        /// <summary>
        /// 到期开始日期
        /// </summary>
        public DateTime? StrtExDat
        {
            get { return strtExDat; }
            set { Set(() => StrtExDat, ref strtExDat, value); }
        }

        DateTime? endExDat;
        /// <summary>
        /// 到期结束日期
        /// </summary>
        public DateTime? EndExDat
        {
            get { return endExDat; }
            set { Set(() => EndExDat, ref endExDat, value); }
        }

        /// <summary>
        /// The remaining-day bounds stay as raw text and pass into the conditions unchanged.
        /// </summary>
        string rmanDysLwrLmtVal;
        /// <summary>
        /// 剩余天数下限
        /// </summary>
        public string RmanDysLwrLmtVal
        {
            get { return rmanDysLwrLmtVal; }
            set { Set(() => RmanDysLwrLmtVal, ref rmanDysLwrLmtVal, value); }
        }

        string rmanDysUpLmVal;
        /// <summary>
        /// 剩余天数上限
        /// </summary>
        public string RmanDysUpLmVal
        {
            get { return rmanDysUpLmVal; }
            set { Set(() => RmanDysUpLmVal, ref rmanDysUpLmVal, value); }
        }

        /// <summary>
        /// The lists are replaced as a whole in ViewLoaded, and Set raises change notification only
        /// on replacement, not on edits to a list's contents.
        /// </summary>
        List<Param> traders = new List<Param>();
        /// <summary>
        /// 本方交易员列表
        /// </summary>
        public List<Param> Traders
        {
            get { return traders; }
            set { Set(() => Traders, ref traders, value); }
        }

        Param selectedTrader;
        /// <summary>
        /// 选中的本方交易员
        /// </summary>
        public Param SelectedTrader
        {
            get { return selectedTrader; }
            set { Set(() => SelectedTrader, ref selectedTrader, value); }
        }

        List<Param> fnMkTnVrtyList = new List<Param>();
        /// <summary>
        /// 期限品种列表
        /// </summary>
        public List<Param> FnMkTnVrtyList
        {
            get { return fnMkTnVrtyList; }
            set { Set(() => FnMkTnVrtyList, ref fnMkTnVrtyList, value); }
        }

        Param selectedFnMkTnVrty;
        /// <summary>
        /// 选中的期限品种
        /// </summary>
        public Param SelectedFnMkTnVrty
        {
            get { return selectedFnMkTnVrty; }
            set { Set(() => SelectedFnMkTnVrty, ref selectedFnMkTnVrty, value); }
        }

        List<Param> tradeTypes = new List<Param>();
        /// <summary>
        /// 成交类型(交易方向)列表
        /// </summary>
        public List<Param> TradeTypes
        {
            get { return tradeTypes; }
            set { Set(() => TradeTypes, ref tradeTypes, value); }
        }

        Param selectedTradeType;
        /// <summary>
        /// 选中的成交类型
        /// </summary>
        public Param SelectedTradeType
        {
            get { return selectedTradeType; }
            set { Set(() => SelectedTradeType, ref selectedTradeType, value); }
        }

        /// <summary>
        /// SetOrderData clears this collection and then assigns a new one when results arrive, so
        /// bindings must follow the property rather than the first instance.
        /// </summary>
        ObservableCollection<OrderListModel> orderListItems = new ObservableCollection<OrderListModel>();
        /// <summary>
        /// 历史成交订单列表项
        /// </summary>
        public ObservableCollection<OrderListModel> OrderListItems
        {
            get { return orderListItems; }
            set { Set(() => OrderListItems, ref orderListItems, value); }
        }
        #endregion

        public TransactionQueryViewModel()
        {
            capitalOfferBusiness = new CapitalOfferBusiness();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            try
            {
                // Trade types come from ParamHandler and the other two lists from
                // capitalOfferBusiness. All three load on the UI thread before the first search.
                TradeTypes = ParamHandler.Instance.GetParamBySrcEntId("112938");
                ResponseMsgBodyComb pageParam = null;
                // Only the first page of up to 200 traders is loaded, and pageParam is passed
                // because the call needs a ref output.
                Traders = capitalOfferBusiness.GetTraders(1, 200, ref pageParam);
                FnMkTnVrtyList = capitalOfferBusiness.GetFnMkTnVrtyList(FnMkTnVrtyInfo.Instance.FndsTxnDnMtdCd);
            }
            catch (Exception ex)
            {
                // A failure here only shows an error. The search below still runs, with whichever
                // lists were already set.
                ExManager.ProcessException(ex, BaseSetting.MM0004, new ExceptonMessageWindow());
            }
            SearchAction();
        }

        /// <summary>
        /// 翻页
        /// </summary>
        protected override void OnCurrentPageAction(int currentPage)
        {
            // Re-runs the query for the page held in CurrentPageSize with the filters as they are
            // now, so filter edits made since the last search also apply.
            SetOrderData();
        }

        private void SearchAction()
        {
            SafeLoadOperation(() =>
            {
                // Returns to page 1 so that a new search does not start on a page the new filters
                // may not reach. The query itself runs outside this wrapper.
                CurrentPageSize = 1;
            });
            SetOrderData();
        }

        private void ResetAction()
        {
            // Clears filters only, so the grid keeps its rows until the next search.
            StrtValDt = null;
            EndValDt = null;
            StrtExDat = null;
            EndExDat = null;
            RmanDysLwrLmtVal = null;
            RmanDysUpLmVal = null;
            SelectedTrader = null;
            SelectedFnMkTnVrty = null;
            SelectedTradeType = null;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        private QueryHistoryOrdConditions GetConditions()
        {
            QueryHistoryOrdConditions conditions = new QueryHistoryOrdConditions()
            {
                StrtValDt = StrtValDt?.ToString("yyyyMMdd"),
                EndValDt = EndValDt?.ToString("yyyyMMdd"),
                StrtExDat = StrtExDat?.ToString("yyyyMMdd"),
                EndExDat = EndExDat?.ToString("yyyyMMdd"),
                RmanDysLwrLmtVal = RmanDysLwrLmtVal,
                RmanDysUpLmVal = RmanDysUpLmVal
            };
            if (SelectedTrader != null)
            {
                // Each selection becomes a one-element group, and with nothing selected that group
                // stays unset. The trader id comes from ParmNm and the name from ParmEngNm.
                conditions.TRDRGRP = new List<TrdrGrp>() { new TrdrGrp() { TrdrID = SelectedTrader.ParmNm, TrdrNm = SelectedTrader.ParmEngNm } };
            }
            if (SelectedFnMkTnVrty != null)
            {
                conditions.VRTYGRP = new List<VrtyGrp>() { new VrtyGrp() { FnMkTnVrtyCd = SelectedFnMkTnVrty.ParVal } };
            }
            if (SelectedTradeType != null)
            {
                conditions.DRCGRP = new List<DrcGrp>() { new DrcGrp() { FnMkTnDrcCd = SelectedTradeType.ParVal } };
            }
            return conditions;
        }

        /// <summary>
        /// 后台查询历史成交订单，结果回到UI线程展示
        /// </summary>
        private void SetOrderData()
        {
            // Runs on the UI thread. The grid is cleared and the conditions are built before the
            // task starts, so the background code never reads the filter properties.
            IsNodata = false;
            OrderListItems.Clear();
            QueryHistoryOrdConditions conditions = GetConditions();
            // QueryAction would only log an exception, so this body catches everything itself in
            // order to show the user an error.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    ResponseMsgBodyComb pageParam = null;
                    // The call fills pageParam, which is then handed to SetPageInfo on the UI
                    // thread.
                    var repModel = capitalOfferBusiness.GetHistoryOrders(conditions, CurrentPageSize, perPageSize, ref pageParam);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(pageParam);
                        // A null or empty result leaves the collection cleared and sets IsNodata,
                        // which was reset to false at the start.
                        if (repModel != null && repModel.Count > 0)
                        {
                            OrderListItems = new ObservableCollection<OrderListModel>(repModel);
                        }
                        else
                        {
                            IsNodata = true;
                        }
                    });
                }
                catch (Exception ex)
                {
                    // On failure, the grid stays empty and the error dialog is shown on the UI
                    // thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsNodata = true;
                        ExManager.ProcessException(ex, BaseSetting.MM0004, new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// 导出明细：服务端按当前条件生成报表，取回文件Id后下载到所选路径
        /// </summary>
        private void ExportAction()
        {
            try
            {
                // Runs on the UI thread and uses the filters as they are now, not those of the
                // last search.
                string fileId = capitalOfferBusiness.GetFileId(GetConditions());
                // A blank file id means no report was produced, so the user is told and no save
                // dialog opens.
                if (string.IsNullOrWhiteSpace(fileId))
                {
                    ConfirmMessageBox.Show(BaseSetting.MM0002);
                    return;
                }
                string file = SaveFileHelper.SaveFileDialog(BaseSetting.FILE_NAME, BaseSetting.FILE_TYPE);
                // Cancelling the save dialog ends the export without a message.
                if (string.IsNullOrEmpty(file))
                {
                    return;
                }
                // The boolean from DownloadReport picks the success or failure message.
                ConfirmMessageBox.Show(capitalOfferBusiness.DownloadReport(fileId, file) ? BaseSetting.MM0001 : BaseSetting.MM0003);
            }
            catch (Exception ex)
            {
                // Exceptions from any step above, including the download, end here.
                ExManager.ProcessException(ex, BaseSetting.MM0003, new ExceptonMessageWindow());
            }
        }
    }
}
