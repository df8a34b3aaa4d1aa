/*
 * Shows a paged list of trading messages for the current user and lets them be marked read on the
 * server. RefreshPart builds a request from the user, the configured topic and an optional filter
 * key, and runs it on a background query task. It then updates the paging info and replaces
 * TradingMsgDataSource on the UI thread. ViewLoaded loads with no filter, a filter change restarts
 * at page 1, and paging reuses the stored filter key. Marking read calls the service first, and
 * only then sets IsReaded on the loaded rows.
 */
using Velritor.Frame.Bll.Interface;
using Velritor.Frame.Bll.Services;
using Velritor.Frame.Helper;
using Velritor.Frame.Model;
using Allemex.Communication.VO.P8.A0541ET32;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Allemex.Common.Env;
using System.Windows.Input;
using Allemex.Common.UIFrame;
using System.Linq;

namespace Velritor.Frame.ViewModel
{
    public class TradingMsgAlertViewModel : Allemex.Common.UIFrame.TabPanel.BasePanelItemViewModel
    {
        #region 成员变量
        /// <summary>
        /// Rows requested per page; RefreshPart passes it beside CurrentPageSize to the history
        /// query.
        /// </summary>
        private int _pageSize = 30;
        private IMainFrameBllService _MainFrameBllService;
        private bool _isReadAllEnable = true;
        /// <summary>
        /// Each completed load replaces this collection as a whole and never edits it in place; the
        /// read commands only change flags on the rows it holds.
        /// </summary>
        private ObservableCollection<TradingMessageModel> _TradingMsgDataSource = null;
        private ICommand _readAllCommand;
        private ICommand _readMsgCommand;
        private ICommand _msgFilterCommand;
        /// <summary>
        /// The filter key last chosen, which paging keeps sending.
        /// </summary>
        private string _filterKey;
        #endregion

        #region 属性
        /// <summary>
        /// False while the chosen filter key is "ALL", true for any other key and before any filter
        /// is chosen.
        /// </summary>
        public bool IsReadAllEnable
        {
            get { return _isReadAllEnable; }
            set {  Set(() => IsReadAllEnable, ref _isReadAllEnable, value); }
        }
        public ObservableCollection<TradingMessageModel> TradingMsgDataSource
        {
            get { return _TradingMsgDataSource; }
            set { Set(() => TradingMsgDataSource, ref _TradingMsgDataSource, value); }
        }
        public ICommand ReadAllCommand
        {
            get
            {
                return _readAllCommand ?? (_readAllCommand = new RelayCommand(ProcessReadAll));
            }
        }
        public ICommand ReadMsgCommand
        {
            get
            {
                // Created on first access and then cached, so the view always binds the same
                // command; its parameter is the row the user acted on.
                return _readMsgCommand ?? (_readMsgCommand = new RelayCommand<TradingMessageModel>(ProcessReadMsg));
            }
        }
        public ICommand MsgFilterCommand
        {
            get
            {
                return _msgFilterCommand ?? (_msgFilterCommand = new RelayCommand<string>(ProcessMsgFilter));
            }
        }
        #endregion

        #region 构造函数
        public TradingMsgAlertViewModel()
        {
            this._MainFrameBllService = new MainFrameBllService();
        }
        #endregion

        #region 重载方法
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The first load sends a null filter key, whatever _filterKey holds.
            this.RefreshPart();
            
        }
        /// <summary>
        /// RefreshPart reads the page to fetch from CurrentPageSize rather than from currentPage,
        /// and the filter from _filterKey, so paging stays within the chosen filter.
        /// </summary>
        protected override void OnCurrentPageAction(int currentPage)
        {
            RefreshPart(_filterKey);
        }
        #endregion

        #region 命令函数
        private void ProcessReadAll()
        {
            if (TradingMsgDataSource != null && TradingMsgDataSource.Count > 0)
            {
                // Takes a snapshot of the unread rows now loaded, so only the current page is
                // marked, and the later ForEach runs over a separate list.
                List<TradingMessageModel> unreadDataSource = TradingMsgDataSource.Where(p => !p.IsReaded).ToList();
                try
                {
                    if (null != unreadDataSource && unreadDataSource.Count > 0)
                    {
                        // All serial numbers go to the service in one call; local flags are set
                        // only after it returns, so if it throws, no row changes and the error is
                        // shown.
                        _MainFrameBllService.MarkTradingMsgStatus(unreadDataSource.Select(p => p.Sn).ToList());
                        unreadDataSource.ForEach(p => p.IsReaded = true);
                    }

                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "重置为已读异常,请查日志", true);
                }
            }
        }
        private void ProcessReadMsg(TradingMessageModel msg)
        {
            // A null row or one already read makes no service call.
            if (null != msg && !msg.IsReaded)
            {
                _MainFrameBllService.MarkTradingMsgStatus(msg.Sn);
                msg.IsReaded = true;
            }
        }
        private void ProcessMsgFilter(string filterKey)
        {
            // For example, the key "ALL" disables read-all, and any other key enables it.
            this.IsReadAllEnable = filterKey != "ALL";
            _filterKey = filterKey;

            // Going back to page 1 before querying means a new filter never opens mid-list; the
            // guard skips a property change when already on page 1.
            if (CurrentPageSize != 1)
            {
                CurrentPageSize = 1;
            }
            RefreshPart(filterKey);
        }
        #endregion

        #region 实现方法
        /// <summary>
        /// Loads one page of messages on a background query task and applies the result on the UI
        /// thread. A null filterKey is sent unchanged as SwtcCdVal; ViewLoaded passes null and
        /// paging passes the filter key last chosen.
        /// </summary>
        private void RefreshPart(string filterKey = null)
        {
            // Set on the calling thread before the task starts, and cleared only on the UI thread
            // in either the success or the failure branch.
            IsBusy = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    string empeIDAndName = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
                    string topicName = ApplicationContext.Instance.TradingMessageTopic;
                    List<TopicNameVO> topicNameGrp = new List<TopicNameVO>() { new TopicNameVO() { TopicName = topicName } };

                    RequestA0541ET32 req = new RequestA0541ET32()
                    {
                        EmpeIdLandNm = empeIDAndName,
                        SwtcCdVal = filterKey,
                        TopicNameGrp = topicNameGrp
                    };
                    // The service fills this through ref, and SetPageInfo then uses it for the
                    // pager.
                    Allemex.Communication.Msg.ResponseMsgBodyComb msgBdyComb = null;
                    var msgData = this._MainFrameBllService.RetriveTradingMsgHistory(req, CurrentPageSize, _pageSize, ref msgBdyComb);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {

                        // Runs on the UI thread because it changes bound properties; the page info
                        // is applied before the rows.
                        this.SetPageInfo(msgBdyComb);
                        TradingMsgDataSource = AlertMsgHelper.DealEdaMsgData(msgData);
                        IsBusy = false;
                    });
                }
                catch (Exception ex)
                {
                    // On any failure the list keeps its previous rows, the busy flag is cleared
                    // and the error is reported.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        ExManager.ProcessException(ex, "Server 连接异常,请查Log", true);
                    });
                }


            });
        }
        #endregion
    }
}
