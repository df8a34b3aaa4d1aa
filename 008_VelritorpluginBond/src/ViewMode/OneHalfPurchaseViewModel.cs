/*
 * Backs the bond distribution buy window and its read-only detail view. ViewLoaded fills in any
 * missing unit and method codes, sets visibilities through InitLayout, then runs Load on a pool
 * task. Load queries bid results, confirmations, distribution elements and merge groups through
 * iFirstHalfBllService, and posts property changes to the dispatcher. In buy mode, a message-queue
 * subscription on Topic plus the issue ID patches the single FirstHalfList row as quotes arrive.
 * The static one-second DataTimer rewrites the quote-window and countdown subtitles. Save and
 * Submit validate that row with CheckSave and send it through InsertA0541H071. Merge sends IDs
 * taken from the last H073 response. Closing the window detaches the timer handler and the
 * subscription.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Velritor.Frame.CommonControl;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Allemex.MQ.Manager;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.Flow;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541H073;
using System.Diagnostics;
using System.Windows.Threading;
using Allemex.Communication.VO.P8.A0541H035;
using Allemex.Communication.VO.P8.A0541H070;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Communication.VO.P8.A0541H050;
using Allemex.Communication.VO.P8.A0541H072;
using Allemex.Communication.VO.P8.A0541H071;
using Allemex.Communication.VO.P8.A0541H074;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// The constructor's isDetail flag chooses between two modes, and most later steps branch on
    /// IsDetail. In detail mode the view only shows results. In buy mode it also loads the editable
    /// row, subscribes to pushed quotes and runs the countdown.
    /// </summary>
    public class OneHalfPurchaseViewModel : BaseViewModel
    {
        /// <summary>
        /// Load replaces this instance with a new FirstHalfBllService before its own queries. Only
        /// the H003 lookup in ViewLoaded and the H073 query in InitLayout use the instance created
        /// here.
        /// </summary>
        private IFirstHalfBllService iFirstHalfBllService = new FirstHalfBllService();
        /// <summary>
        /// Starts Hidden. InitA0541H073 sets it Visible when the H073 response has exactly three
        /// groups, and Collapsed when AutoRmndrInd is "1".
        /// </summary>
        public Visibility MergeStatus
        {
            get { return mergeStatus; }
            set { Set(() => MergeStatus, ref mergeStatus, value); }
        }
        private Visibility mergeStatus = Visibility.Hidden;
        /// <summary>
        /// Starts Hidden. It becomes Visible when H072 returns DlvInd "1" or after a successful
        /// submit.
        /// </summary>
        public Visibility SubmitStatus
        {
            get { return submitStatus; }
            set { Set(() => SubmitStatus, ref submitStatus, value); }
        }
        private Visibility submitStatus = Visibility.Hidden;
        /// <summary>
        /// The field is never initialised, so it starts as Visibility.Visible, the zero value of
        /// the enum. Load collapses it when no order record ID is found. While it stays Visible,
        /// InitA0541H073 can run and enable merging.
        /// </summary>
        public Visibility BondVisbility
        {
            get { return bondVisbility; }
            set { Set(() => BondVisbility, ref bondVisbility, value); }
        }
        public bool HalfEnable
        {
            get { return halfEnable; }
            set { Set(() => HalfEnable, ref halfEnable, value); }
        }
        public string BondCd
        {
            get { return bondCd; }
            set { Set(() => BondCd, ref bondCd, value); }
        }
        public string BondShrtNm
        {
            get { return bondShrtNm; }
            set { Set(() => BondShrtNm, ref bondShrtNm, value); }
        }
        public string BondFullNm
        {
            get { return bondFullNm; }
            set { Set(() => BondFullNm, ref bondFullNm, value); }
        }
        public string WinBidBdVal
        {
            get { return winBidBdVal; }
            set { Set(() => WinBidBdVal, ref winBidBdVal, value); }
        }
        public string HghstAccpBdMlt
        {
            get { return hghstAccpBdMlt; }
            set { Set(() => HghstAccpBdMlt, ref hghstAccpBdMlt, value); }
        }
        public string AdlFldBidMlt
        {
            get { return adlFldBidMlt; }
            set { Set(() => AdlFldBidMlt, ref adlFldBidMlt, value); }
        }
        /// <summary>
        /// Holds "亿" when txnNumUnCd is "0808" and "万" otherwise. TxnNumUnValue2 holds the same
        /// unit with "元" added. Load sets both, or InitA0541H035 sets them from the first
        /// WINBidDTL.
        /// </summary>
        public string TxnNumUnValue
        {
            get { return txnNumUnValue; }
            set
            {
                Set(() => TxnNumUnValue, ref txnNumUnValue, value);
            }
        }
        public string TxnNumUnValue2
        {
            get { return txnNumUnValue2; }
            set
            {
                Set(() => TxnNumUnValue2, ref txnNumUnValue2, value);
            }
        }
        /// <summary>
        /// Filled with every parameter under ParamKeys.DstrMtdCd. The "0" and "1" codes that
        /// CheckSave and Save compare against come from this list.
        /// </summary>
        public ObservableCollection<Param> RetailList
        {
            get { return retailList; }
            set { Set(() => RetailList, ref retailList, value); }
        }

        /// <summary>
        /// Holds two fixed entries: "0" for single path and "1" for multi path. LoadFirstHalfList,
        /// CheckSave and Save test SettlementPath against these same codes.
        /// </summary>
        public ObservableCollection<Param> SettleList
        {
            get { return settleList; }
            set { Set(() => SettleList, ref settleList, value); }
        }
        /// <summary>
        /// Mapped from BWSCGrp, while AddBidResoult is mapped from BWZJGrp. Translate then
        /// overwrites their numeric strings in place with formatted display text.
        /// </summary>
        public ObservableCollection<BidResultInfo> FirstBidResoult
        {
            get { return firstBidResoult; }
            set { Set(() => FirstBidResoult, ref firstBidResoult, value); }
        }
        public ObservableCollection<BidResultInfo> AddBidResoult
        {
            get { return addBidResoult; }
            set { Set(() => AddBidResoult, ref addBidResoult, value); }
        }
        /// <summary>
        /// Always rebuilt by LoadInfo as three rows: first round, additional round, and their sum.
        /// </summary>
        public ObservableCollection<BidInfo> BidInfoList
        {
            get { return bidInfoList; }
            set { Set(() => BidInfoList, ref bidInfoList, value); }
        }
        /// <summary>
        /// The confirmation row the user has selected. OnDetailAction reads it and does nothing
        /// while it is null.
        /// </summary>
        public ConfirmInfo ConfirmInfoItem
        {
            get { return confirmInfoItem; }
            set { Set(() => ConfirmInfoItem, ref confirmInfoItem, value); }
        }
        public ObservableCollection<ConfirmInfo> ConfirmInfoList
        {
            get { return confirmInfoList; }
            set { Set(() => ConfirmInfoList, ref confirmInfoList, value); }
        }
        /// <summary>
        /// In all shown code this holds at most one row. Editing, refresh, pushed quotes,
        /// validation and saving all work on FirstHalfList[0].
        /// </summary>
        public ObservableCollection<FirstHalfInfo> FirstHalfList
        {
            get { return firstHalfList; }
            set { Set(() => FirstHalfList, ref firstHalfList, value); }
        }
        /// <summary>
        /// Rows from the H073 groups whose DstrShowTpCd is not "3", with codes replaced by display
        /// names. Megerinfo receives the "3" group instead.
        /// </summary>
        public ObservableCollection<MegerInfo> MegerList
        {
            get { return megerList; }
            set { Set(() => MegerList, ref megerList, value); }
        }

        public MegerInfo Megerinfo
        {
            get { return megerinfo; }
            set { Set(() => Megerinfo, ref megerinfo, value); }
        }
        /// <summary>
        /// Starts true and turns false once the order is delivered, either from H072 DlvInd "1" or
        /// after a submit. Beyond the button state, it decides several things. While it is true,
        /// Load subscribes to quotes and InitA0541H070 refreshes the row. While it is false,
        /// InitA0541H073 runs, and CheckSave accepts a zero buy amount after confirmation.
        /// </summary>
        public bool SaveEnabled
        {
            get
            {
                return saveEnabled;
            }

            set
            {
                Set(() => SaveEnabled, ref saveEnabled, value);
            }
        }
        /// <summary>
        /// Cleared when the quote end time passes or when H073 reports three groups. Load then also
        /// clears RefreshEnabled and ModifyEnabled. OnSettleDetailAction opens its dialog in mode
        /// "2" while this is false.
        /// </summary>
        public bool SubmitEnabled
        {
            get
            {
                return submitEnabled;
            }

            set
            {
                Set(() => SubmitEnabled, ref submitEnabled, value);
            }
        }
        public bool RefreshEnabled
        {
            get
            {
                return refreshEnabled;
            }

            set
            {
                Set(() => RefreshEnabled, ref refreshEnabled, value);
            }
        }
        /// <summary>
        /// Starts false. InitA0541H073 enables it when the bid-result section is visible, and
        /// disables it again for a submitted zero amount or three merge groups.
        /// </summary>
        public bool MergeEnabled
        {
            get
            {
                return mergeEnabled;
            }

            set
            {
                Set(() => MergeEnabled, ref mergeEnabled, value);
            }
        }
        public bool ModifyEnabled
        {
            get
            {
                return modifyEnabled;
            }

            set
            {
                Set(() => ModifyEnabled, ref modifyEnabled, value);
            }
        }
        /// <summary>
        /// Fixed by the constructor. Load, InitLayout and LoadFirstHalfList read it to pick the
        /// detail or buy behaviour.
        /// </summary>
        public bool IsDetail
        {
            get
            {
                return isDetail;
            }

            set
            {
                Set(() => IsDetail, ref isDetail, value);
            }
        }

        public string FirstTitle
        {
            get
            {
                return firstTitle;
            }

            set
            {
                Set(() => FirstTitle, ref firstTitle, value);
            }
        }

        /// <summary>
        /// In detail mode this is "一级半分销". In buy mode SetTrenderTime overwrites it each second
        /// with the quote window, and SubTitle2 holds the countdown.
        /// </summary>
        public string SubTitle
        {
            get
            {
                return subTitle;
            }

            set
            {
                Set(() => SubTitle, ref subTitle, value);
            }
        }
        public string SubTitle2
        {
            get
            {
                return subTitle2;
            }

            set
            {
                Set(() => SubTitle2, ref subTitle2, value);
            }
        }
        /// <summary>
        /// Only set in detail mode, copied from dstrShowTpCdTemp by InitLayout. "2" selects the
        /// merged layout and a longer title. "1" makes Load stop before the distribution-element
        /// queries.
        /// </summary>
        private string DstrShowTpCd
        {
            get;
            set;
        }
        public Visibility MergeVisibility
        {
            get { return mergeVisibility; }
            set { Set(() => MergeVisibility, ref mergeVisibility, value); }
        }
        public Visibility DetailVisibility
        {
            get { return detailVisibility; }
            set { Set(() => DetailVisibility, ref detailVisibility, value); }
        }
        public Visibility NotDetailVisibility
        {
            get {  return notDetailVisibility; }
            set { Set(() => NotDetailVisibility, ref notDetailVisibility, value); }
        }
        /// <summary>
        /// NotFirstVisibility and its numbered siblings start Collapsed. InitLayout sets them per
        /// mode: the buy view shows 1 and hides 2, while detail "2" does the opposite.
        /// </summary>
        public Visibility NotFirstVisibility
        {
            get { return notFirstVisibility; }
            set { Set(() => NotFirstVisibility, ref notFirstVisibility, value); }
        }
        public Visibility NotFirstVisibility1
        {
            get { return notFirstVisibility1; }
            set { Set(() => NotFirstVisibility1, ref notFirstVisibility1, value); }
        }
        public Visibility NotFirstVisibility2
        {
            get { return notFirstVisibility2; }
            set { Set(() => NotFirstVisibility2, ref notFirstVisibility2, value); }
        }
        public MegerInfo Merge
        {
            get { return merge; }
            set { Set(() => Merge, ref merge, value); }
        }
        /// <summary>
        /// Key for every service query and part of the message-queue topic name.
        /// </summary>
        private string bondBidInvIssuInfID;
        /// <summary>
        /// Null until H070 returns it. It is passed back in later H070 queries and sent as
        /// Lvl1HlfDstrOfrRcrdID by Save.
        /// </summary>
        private string lvl1HlfDstrOfrRcrdID;
        private Visibility bondVisbility;
        private bool halfEnable;
        private string bondCd;
        private string bondShrtNm;
        private string bondFullNm;
        private string winBidBdVal;
        private string hghstAccpBdMlt;
        private string adlFldBidMlt;
        private string txnNumUnValue;
        private string txnNumUnValue2;
        private ObservableCollection<Param> retailList;
        private ObservableCollection<Param> settleList;
        private ObservableCollection<BidResultInfo> firstBidResoult;
        private ObservableCollection<BidResultInfo> addBidResoult;
        private ObservableCollection<BidInfo> bidInfoList;
        private ConfirmInfo confirmInfoItem;
        private ObservableCollection<ConfirmInfo> confirmInfoList;
        private ObservableCollection<FirstHalfInfo> firstHalfList;        
        private ObservableCollection<MegerInfo> megerList;
        private MegerInfo megerinfo;
        private bool saveEnabled = true;
        private bool submitEnabled = true;
        private bool mergeEnabled = false;
        private bool refreshEnabled = true;
        private bool modifyEnabled = true;
        private bool isDetail = false;
        private string firstTitle;
        private string subTitle;
        private string subTitle2;
        /// <summary>
        /// Subscribe and UnSubscribe both append bondBidInvIssuInfID to this prefix. The two topic
        /// strings must match for the unsubscribe to find the subscription.
        /// </summary>
        private string Topic = "Bond.Oneharf.";
        private Visibility mergeVisibility = Visibility.Collapsed;
        private Visibility detailVisibility = Visibility.Collapsed;
        private Visibility notDetailVisibility = Visibility.Collapsed;
        private Visibility notFirstVisibility = Visibility.Collapsed;
        private Visibility notFirstVisibility1 = Visibility.Collapsed;
        private Visibility notFirstVisibility2 = Visibility.Collapsed;
        private MegerInfo merge;
        /// <summary>
        /// Quote window bounds as "yyyyMMddHHmmss" strings, set from H070 or from pushed quotes.
        /// TimeCycle reads them on every tick.
        /// </summary>
        private string StDtTm;
        private string EdDtTm;
        private ICommand mergeCommand;
        private ICommand modifyCommand;
        private ICommand saveCommand;
        private ICommand refreshCommand;
        private ICommand submitCommand;
        private ICommand detailCommand;
        private ICommand settleDetailCommand;
        /// <summary>
        /// The handler returned by MQManager.Subscribe. It stays null when that call returns null,
        /// and then UnSubscribe does nothing.
        /// </summary>
        private MsgHandler msgHandler;
        /// <summary>
        /// Static, so one timer is shared by every open instance of this view model. Each instance
        /// adds and removes only its own TimeCycle. Interval, Start and Stop act on the timer for
        /// all attached handlers.
        /// </summary>
        private static DispatcherTimer DataTimer = new DispatcherTimer();
        /// <summary>
        /// str must hold at least five entries, and six in detail mode, or indexing throws. Its
        /// layout: 0 bond code, 1 short name, 2 full name, 3 unit code, 4 method code, 5 display
        /// type (detail only).
        /// </summary>
        public OneHalfPurchaseViewModel(string bondBidInvIssuInfID, string[] str, bool isDetail = false)
        {
            if (isDetail)
            {
                FlowType = FlowType.SubFlowDetail;
                SubFlowType = PageSubFlowType.OneHalfPurChaseDetail;
            }
            else
            {
                FlowType = FlowType.SubFlowControl;
                SubFlowType = PageSubFlowType.OneHalfPurchase;
            }
            this.bondBidInvIssuInfID = bondBidInvIssuInfID;
            // These values are provisional. InitA0541H035 overwrites the names, bidInvObjMtdCd and
            // txnNumUnCd when a bid-result response arrives.
            BondCd = str[0];
            BondShrtNm = str[1];
            BondFullNm = str[2];
            txnNumUnCd = str[3];
            bidInvObjMtdCd = str[4];
            if (isDetail)
            {
                dstrShowTpCdTemp = str[5];
            }
            IsDetail = isDetail;
          
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // When either code is missing, the H003 lookup fills both. A null response leaves both
            // null, and a failure is reported while layout still proceeds.
            if (string.IsNullOrEmpty(txnNumUnCd) || string.IsNullOrEmpty(bidInvObjMtdCd))
            {
                try
                {
                    ResponseA0541H003 resp = iFirstHalfBllService.SelectA0541H003(bondBidInvIssuInfID);
                    txnNumUnCd = resp?.TxnNumUnCd;
                    bidInvObjMtdCd = resp?.BidInvObjMtdCd;
                }
                catch (Exception e)
                {
                    ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
                }
            }
            // Runs synchronously on the UI thread before Load starts. InitLayout sets
            // DstrShowTpCd, which Load reads for its titles and its early return.
            InitLayout();
            IsBusy = true;
            // The service calls inside Load run on a pool thread. The continuation runs however
            // Load finishes, including by exception, so IsBusy is always cleared afterwards.
            Task t = new Task(() =>
            {
                Load();
            });
            t.ContinueWith(p =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    IsBusy = false;
                });
            });
            t.Start();
        }
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void InitLayout()
        {
            // Detail mode copies the display type from the constructor and may show the merge
            // section. Buy mode fixes the visibilities without any query.
            if (IsDetail)//详情视图
            {
                DetailVisibility = Visibility.Visible;
                DstrShowTpCd = dstrShowTpCdTemp;

                // Display type "2" shows NotFirstVisibility and NotFirstVisibility2 and hides
                // NotFirstVisibility1. This is the reverse of the buy view.
                if ("2" == DstrShowTpCd)
                {//合并交易
                    
                    NotFirstVisibility = Visibility.Visible;
                    NotFirstVisibility1 = Visibility.Collapsed;
                    NotFirstVisibility2 = Visibility.Visible;
                    
                }
                // IsMergeTrader also fills MegerList and Megerinfo as a side effect. The merge
                // section becomes visible only when a "3" group is found.
                if (IsMergeTrader())
                {
                    MergeVisibility = Visibility.Visible;
                }


            }
            else//操作视图
            {
                NotFirstVisibility2 = Visibility.Collapsed;
                NotFirstVisibility1 = Visibility.Visible;
                NotDetailVisibility = Visibility.Visible;
                NotFirstVisibility =Visibility.Visible;
            }
        }
        private bool IsMergeTrader()
        {
            // isMerge is never set to true. The only true result comes from the early return once
            // a "3" group is handled, so every other path, including a failed query, returns
            // false.
            bool isMerge = false;
            string cstId = Environments.Instance.CurCompany.CompanyId;
            string cstNm = Environments.Instance.CurCompany.CompanyNm;
            MegerList?.Clear();
            Megerinfo = null;
            try
            {
                ResponseA0541H073 resp = iFirstHalfBllService.SelectA0541H073(bondBidInvIssuInfID, cstId, cstNm);
                // The response is kept in a local variable, not the resp field, so OnMergeAction
                // cannot use this lookup.
                if (resp != null && resp.Grp?.Count > 0)
                {
                    //有合并信息(部分合并)
                    MegerList = new ObservableCollection<MegerInfo>(Mapper.Map<MegerVO, MegerInfo>(resp.Grp.Where(p => p.DstrShowTpCd != "3").ToList()));
                    foreach (MegerInfo mergeInfo in MegerList)
                    {
                        // FnMkTnVrtyCd must be derived first, because the next lines replace
                        // DstrMtdCd with its display name and the "0" test would no longer match.
                        // Unlike InitA0541H073, this keeps the raw code and leaves CostRetPct
                        // unscaled.
                        mergeInfo.FnMkTnVrtyCd = mergeInfo.DstrMtdCd == "0"? mergeInfo.FnMkTnVrtyCd: "--";
                        mergeInfo.DstrShowTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", mergeInfo.DstrShowTpCd);
                        mergeInfo.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, mergeInfo.DstrMtdCd);
                        mergeInfo.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, mergeInfo.DstrEpsRetMtdCd);
                        // Any value other than "1", including null or empty, is shown as "单路径".
                        mergeInfo.MtSlReHpnInd = mergeInfo.MtSlReHpnInd == "1" ? "多路径" : "单路径";
                        mergeInfo.TsInstCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, mergeInfo.TsInstCd);
                    }
                    // Walks the original VOs, not MegerList, translates the first "3" group in
                    // place, maps it into Megerinfo and returns at once. Any later "3" groups are
                    // ignored.
                    foreach (MegerVO temp in resp?.Grp)
                    {
                        if ("3" == temp.DstrShowTpCd)
                        {//普通分销
                            temp.FnMkTnVrtyCd = temp.DstrMtdCd == "0" ? temp.FnMkTnVrtyCd : "--";
                            temp.DstrShowTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", temp.DstrShowTpCd);
                            temp.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, temp.DstrMtdCd);
                            temp.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, temp.DstrEpsRetMtdCd);
                            temp.MtSlReHpnInd = temp.MtSlReHpnInd == "1" ? "多路径" : "单路径";
                            temp.TsInstCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, temp.TsInstCd);
                            Megerinfo = Mapper.Map<MegerVO, MegerInfo>(temp);
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
            }
            return isMerge;
        }
        #region Load

        /// <summary>
        /// The first part runs on the task thread. The final dispatcher block, including the H072,
        /// H070 and H073 queries and Subscribe, runs on the UI thread.
        /// </summary>
        private void Load()
        {
            Stopwatch stop = new Stopwatch();
            stop.Start();
            // Queued rather than run immediately, since Load starts off the UI thread. FirstTitle
            // may be replaced later by the buy-mode title posted after InitA0541H035.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (IsDetail)
                {
                    Title = "详情";
                    FirstTitle = BondCd + "债券中标结果" + ("2" == DstrShowTpCd ? "及一级半分销详情" : "");
                    SubTitle = "一级半分销";
                }
                else
                {
                    Title = "买入";
                    FirstTitle = "一级半分销买入";
                    SubTitle = "";
                }
            });
            iFirstHalfBllService = new FirstHalfBllService();
            // Returns the company's own order record ID if one exists, otherwise the ID from the
            // second query, otherwise null.
            string cstEntrstOrdrRcrdID = InitA0541H023(bondBidInvIssuInfID);
            // With no order record there are no bid results to show. The section is collapsed and
            // the unit labels come from the txnNumUnCd already known.
            if (string.IsNullOrEmpty(cstEntrstOrdrRcrdID))
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    BondVisbility = Visibility.Collapsed;
                    TxnNumUnValue = "0808" == txnNumUnCd ? "亿" : "万";
                    TxnNumUnValue2 = "0808" == txnNumUnCd ? "亿元" : "万元";
                });
            }
            else
            {
                // Both methods post their UI work to the dispatcher. Because those callbacks are
                // queued before the block below, the txnNumUnCd set by InitA0541H035 is already in
                // place when LoadFirstHalfList formats amounts.
                InitA0541H035(bondBidInvIssuInfID, cstEntrstOrdrRcrdID);
                InitA0541H050(cstEntrstOrdrRcrdID);
                if (!IsDetail)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        FirstTitle = BondCd + "债券中标结果及一级半分销买入";
                    });
                }
            }
            // Builds the two selection lists and then, on the UI thread, loads the editable row
            // and any live updates.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                RetailList = new ObservableCollection<Param>();
                RetailList.AddRange(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.DstrMtdCd));
                SettleList = new ObservableCollection<Param>();
                SettleList.Add(new Param() { ParVal = "0", ParmNm = "单路径" });
                SettleList.Add(new Param() { ParVal = "1", ParmNm = "多路径" });
                // Detail view with display type "1" stops here. No distribution elements, timer,
                // subscription or Closing hook are set up, so there is nothing for Window_Closing
                // to release.
                if (IsDetail && DstrShowTpCd == "1")
                {
                    return;
                }
                // H072 must run first. It creates FirstHalfList and sets SaveEnabled from DlvInd,
                // and both are read by InitA0541H070, the Subscribe check and InitA0541H073.
                InitA0541H072(bondBidInvIssuInfID);
                if (!IsDetail)
                {
                    // In buy mode, H070 merges the latest quote into the row and starts the
                    // countdown. Quote pushes are only subscribed while the order is still
                    // unsubmitted.
                    InitA0541H070(bondBidInvIssuInfID);
                    if (SaveEnabled)
                    {
                        Subscribe();
                    }
                }
                // Merge groups are only queried for an already submitted order whose bid-result
                // section is shown.
                if (BondVisbility == Visibility.Visible && !SaveEnabled)
                {
                    InitA0541H073();
                }
                // SubmitEnabled may already be false here, either from three merge groups in
                // InitA0541H073 or from an earlier timer tick. In that case refresh and edit are
                // locked too.
                if (!SubmitEnabled)
                {
                    RefreshEnabled = false;
                    ModifyEnabled = false;
                }
                stop.Stop();
                LogHelper.Info("FirstHalfWindow View Load Time:" + stop.ElapsedMilliseconds);
                // Attached on every run of this block. Window_Closing is what detaches the timer
                // handler and the subscription.
                Window.Closing += Window_Closing;
            });
        }

        /// <summary>
        /// Detaches this instance from the shared timer and the message queue. The timer itself
        /// keeps running for other instances.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataTimer.Tick -= TimeCycle;
            UnSubscribe();
        }

        /// <summary>
        /// Public so it can be attached to DataTimer.Tick. Each tick recomputes both subtitles from
        /// StDtTm and EdDtTm.
        /// </summary>
        public void TimeCycle(object sender, EventArgs e)
        {
            SetTrenderTime(StDtTm, EdDtTm);
        }
        /// <summary>
        /// Both strings must match "yyyyMMddHHmmss" exactly, surrounding whitespace aside. If
        /// either fails to parse, nothing changes, including the end-time check.
        /// </summary>
        private void SetTrenderTime(string stDtTm, string edDtTm)
        {
            DateTime stDate;
            DateTime edDate;
            if (DateTime.TryParseExact(stDtTm, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out stDate)
                     && DateTime.TryParseExact(edDtTm, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out edDate))
            {
                string time;
                // On the same day, the date is shown once with a time range, e.g. "<day>
                // 09:30:00-15:00:00". Otherwise both full timestamps are shown.
                if (stDate.Date == edDate.Date)
                {
                    time = string.Format("报价有效时间{0} {1}-{2}，距离停止接收报价：", stDate.Date.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture), stDate.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), edDate.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    time = string.Format("报价有效时间{0}-{1}，距离停止接收报价：", stDate.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), edDate.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                }
               
                TimeSpan speed = edDate - TimeUtil.GetCurrentTime();
                // Zero or negative parts are omitted. For 1 day, 0 hours, 5 minutes and 0 seconds
                // left this gives "剩余1天5分". Once past the end, every part is negative and only
                // "剩余" remains.
                string dis = string.Format("剩余{0}{1}{2}{3}", (speed.Days > 0 ? speed.Days + "天" : ""), (speed.Hours > 0 ? speed.Hours + "小时" : ""), (speed.Minutes > 0 ? speed.Minutes + "分" : ""), (speed.Seconds > 0 ? speed.Seconds + "秒" : ""));
                SubTitle = time;
                SubTitle2 = dis;
                // Once past the end time, submitting is disabled and this instance stops handling
                // the shared timer's ticks.
                if (TimeUtil.GetCurrentTime() > edDate)
                {
                    SubmitEnabled = false;
                    DataTimer.Tick -= TimeCycle;
                }
            }
        }
        /// <summary>
        /// 债券机构交易员一级半分市场数据查询
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        private void InitA0541H070(string bondBidInvIssuInfID)
        {
            string cstId = Environments.Instance.CurCompany.CompanyId;
            string cstNm = Environments.Instance.CurCompany.CompanyNm;
            // Called only in buy mode, on the UI thread. If the query throws, the error is shown,
            // response stays null, and neither the row nor the countdown is touched.
            ResponseA0541H070 response = null;
            try
            {
                response = iFirstHalfBllService.SelectA0541H070("1", bondBidInvIssuInfID, lvl1HlfDstrOfrRcrdID);
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
            }
            // While unsaved, LoadFirstHalfList2 merges the quote into the row and stores the
            // record ID. After delivery, only the ID is kept, so the submitted values stay as
            // loaded.
            if (response != null)
            {
                if (SaveEnabled)
                {
                    //刷新
                    LoadFirstHalfList2(response);
                }
                else
                {
                    lvl1HlfDstrOfrRcrdID = response.Lvl1HlfDstrOfrRcrdID;
                }
                // The countdown starts only when both bounds are present. Otherwise the subtitles
                // keep whatever Load set.
                if (!string.IsNullOrEmpty(response.StDtTm) && !string.IsNullOrEmpty(response.EdDtTm))
                {
                    StDtTm = response.StDtTm;
                    EdDtTm = response.EdDtTm;
                    // Attaches this instance's Tick handler once. DataTimer is static and shared;
                    // the handler is removed when the window closes.
                    DataTimer.Tick -= TimeCycle;
                    DataTimer.Tick += new EventHandler(TimeCycle);
                    // Setting the interval on the shared timer applies to every instance's
                    // handler.
                    DataTimer.Interval = new TimeSpan(0, 0, 0, 1);
                    DataTimer.Start();
                }
            }
        }
        /// <summary>
        /// A0541H023分销意愿汇总查询
        /// </summary>
        private string InitA0541H023(string bondBidInvIssuInfID)
        {
            // Runs on the Load task thread, so a failure is reported through the dispatcher and
            // the method returns null.
            string cstEntrstOrdrRcrdID = null;
            try
            {
                // The second argument selects the lookup: "0" finds the company's own order. If
                // that gives no ID, "1" is tried with the same issue and company.
                ResponseA0541H023 response = iFirstHalfBllService.SelectA0541H023("", "0", bondBidInvIssuInfID, Environments.Instance.CurCompany.CompanyId);
                if (response != null && !string.IsNullOrEmpty(response.CstEntrstOrdrRcrdId))
                {
                    //当前机构自己的委托
                    cstEntrstOrdrRcrdID = response.CstEntrstOrdrRcrdId;
                }
                else
                {
                    ResponseA0541H023 response2 = iFirstHalfBllService.SelectA0541H023("", "1", bondBidInvIssuInfID, Environments.Instance.CurCompany.CompanyId);
                    if (response2 != null && !string.IsNullOrEmpty(response2.CstEntrstOrdrRcrdId))
                    {
                        cstEntrstOrdrRcrdID = response2.CstEntrstOrdrRcrdId;
                    }
                }

            }
            catch (Exception e)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
                });
            }
            return cstEntrstOrdrRcrdID;
        }
        /// <summary>
        /// 初始化一级半分销-分销要素（包含债券承销情况：含可分销量）
        /// </summary>
        private void InitA0541H072(string bondBidInvIssuInfID)
        {
            // Runs on the UI thread. If the query fails, FirstHalfList is left as it was, null on
            // first load. The later H070, H073 and save steps then have no row to work on.
            string cstId = Environments.Instance.CurCompany.CompanyId;
            string cstNm = Environments.Instance.CurCompany.CompanyNm;
            ResponseA0541H072 response = null;
            try
            {
                response = iFirstHalfBllService.SelectA0541H072(bondBidInvIssuInfID, cstId, cstNm);

            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
            }
            if (response != null)
            {
                LoadFirstHalfList(response);
            }
        }
        /// <summary>
        /// 可合并交易列表查询
        /// </summary>
        private void InitA0541H073()
        {
            // MergeEnabled is decided before the query. It is enabled when the bid section is
            // visible, then cleared for a submitted zero buy amount such as "0".
            if (BondVisbility == Visibility.Visible)
            {
                MergeEnabled = true;
            }
            if (FirstHalfList?.Count > 0)
            {
                decimal buyNum;
                if (decimal.TryParse(FirstHalfList[0].BuyAmount, out buyNum))
                {
                    if (!SaveEnabled && decimal.Zero == buyNum)
                    {
                        MergeEnabled = false;
                    }
                }
            }
            // resp is cleared first so that a failed query leaves it null. OnMergeAction checks
            // for that before inserting.
            resp = null;
            MegerList?.Clear();
            Megerinfo = null;

            try
            {
                string cstId = Environments.Instance.CurCompany.CompanyId;
                string cstNm = Environments.Instance.CurCompany.CompanyNm;
                resp = iFirstHalfBllService.SelectA0541H073(bondBidInvIssuInfID, cstId, cstNm);
                // With AutoRmndrInd "1", RmndrCntDsc is kept in mergeText. OnMergeAction then only
                // shows that text. The MergeVisibility collapsed here is set back to Visible below
                // if Grp has rows.
                if (resp?.AutoRmndrInd == "1")//存在自动拆分剩余量
                {
                    mergeText = resp.RmndrCntDsc;
                    MergeStatus = Visibility.Collapsed;
                    MergeVisibility = Visibility.Collapsed;
                }
                else
                {
                    mergeText = "";
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "可合并交易列表查询失败", new ExceptonMessageWindow());
            }
            if (resp != null && resp.Grp?.Count > 0)
            {//有合并信息
                MergeVisibility = Visibility.Visible;

                // Exactly three groups locks submit, modify and merge and shows MergeStatus. Any
                // other non-zero count leaves those settings as they were.
                if (resp.Grp.Count == 3)//全部合并
                {
                    MergeStatus = Visibility.Visible;
                    SubmitEnabled = false;
                    ModifyEnabled = false;
                    MergeEnabled = false;
                }
                MegerList = new ObservableCollection<MegerInfo>(Mapper.Map<MegerVO, MegerInfo>(resp.Grp.Where(p => p.DstrShowTpCd != "3").ToList()));
                foreach (MegerInfo mergeInfo in MegerList)
                {
                    // FnMkTnVrtyCd is derived from the raw DstrMtdCd before that field is replaced
                    // by its display name. An empty MtSlReHpnInd stays empty.
                    mergeInfo.FnMkTnVrtyCd = mergeInfo.DstrMtdCd == "0" ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, mergeInfo.FnMkTnVrtyCd) : "--";
                    mergeInfo.DstrShowTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", mergeInfo.DstrShowTpCd);
                    mergeInfo.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, mergeInfo.DstrMtdCd);
                    mergeInfo.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, mergeInfo.DstrEpsRetMtdCd);
                    if (!string.IsNullOrEmpty(mergeInfo.MtSlReHpnInd))
                    {
                        mergeInfo.MtSlReHpnInd = mergeInfo.MtSlReHpnInd == "1" ? "多路径" : "单路径";
                    }
                   
                    mergeInfo.TsInstCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, mergeInfo.TsInstCd);
                    decimal temp;
                    // Rates are scaled for display. For example "0.0125" becomes 1.2500 because
                    // decimal keeps the scale, so the string is "1.2500". Unparsable text is left
                    // as is.
                    if (decimal.TryParse(mergeInfo.CostRetPct, out temp))
                    {
                        mergeInfo.CostRetPct = (temp * 100).ToString();
                    }
                }
                // There is no break, so if several groups have display type "3", Megerinfo ends up
                // holding the last one.
                foreach (MegerVO temp in resp?.Grp)
                {
                    if ("3" == temp.DstrShowTpCd)
                    {//普通分销
                        temp.FnMkTnVrtyCd = temp.DstrMtdCd == "0" ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, temp.FnMkTnVrtyCd) : "--";
                        temp.DstrShowTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", temp.DstrShowTpCd);
                        temp.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, temp.DstrMtdCd);
                        temp.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, temp.DstrEpsRetMtdCd);
                        if (!string.IsNullOrEmpty(temp.MtSlReHpnInd))
                        {
                            temp.MtSlReHpnInd = temp.MtSlReHpnInd == "1" ? "多路径" : "单路径";
                        }
                        temp.TsInstCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, temp.TsInstCd);
                        decimal temp1;
                        if (decimal.TryParse(temp.CostRetPct, out temp1))
                        {
                            temp.CostRetPct = (temp1 * 100).ToString();
                        }
                        Megerinfo = Mapper.Map<MegerVO, MegerInfo>(temp);
                    }
                }

            }

        }

        /// <summary>
        /// 加载一级半分销要素分销要素(可分销额，分销方式、手续费返还方式、资金费率、清算速度、结算路径、全价(报价)，净价买入成交价格，占款天数，持仓成本)
        /// </summary>
        /// <param name="response"></param>
        private void LoadFirstHalfList(ResponseA0541H072 response)
        {
            // Always replaces FirstHalfList with one new row built from the H072 response. Codes
            // are kept, with display names in separate fields.
            FirstHalfList = new ObservableCollection<FirstHalfInfo>();
            FirstHalfInfo firstHalfinfo = new FirstHalfInfo();
            decimal? decResult = StringExtension.ToNullableDecimal(response.SrpsNum);
            // With "0808", SrpsNum is divided by 10000, e.g. "25000000" gives 2500 shown as
            // "2,500.0000" with current-culture grouping. A missing or unparsable value shows "0".
            firstHalfinfo.LastAmount = "0808" == txnNumUnCd ? decResult.HasValue ? (decResult.Value / 10000).ToString("N4") : "0" : decResult.HasValue ? decResult.Value.ToString("N4") : "0";
            decimal? cost = StringExtension.ToNullableDecimal(response.CostRetPct);
            // Stored as a percentage figure, e.g. "0.015" becomes "1.5000". Text that doesn't
            // parse is copied through.
            firstHalfinfo.CostRetPct = cost.HasValue ? (cost.Value * 100).ToString("N4") : response.CostRetPct;
            firstHalfinfo.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, response.DstrEpsRetMtdCd);
            firstHalfinfo.FullPrc = response.FullPrc;
            firstHalfinfo.TsInstCd = response.TsInstCd;
            firstHalfinfo.TsInstShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, response.TsInstCd);
            firstHalfinfo.DstrMtdCd = response.DstrMtdCd;
            firstHalfinfo.SettlementPath = response.MtSlReHpnInd;
            decimal? val = StringExtension.ToNullableDecimal(response.BuyNum);
            // With "0808" the amount is divided by 10000 without formatting, e.g. "50000" gives
            // "5". Save multiplies it back to "50000". A missing value leaves it empty.
            firstHalfinfo.BuyAmount = "0808" == txnNumUnCd ? val.HasValue ? (val.Value / 10000).ToString() : "" : val.HasValue ? val.Value.ToString() : "";
            firstHalfinfo.OpntClrAcInfID = response.OpntClrAcInfID;
            firstHalfinfo.OpntTsAccInfID = response.OpntTsAccInfID;
            firstHalfinfo.InsnFullPrc = response.InsnFullPrc;
            firstHalfinfo.InsnNetPrc = response.InsnNetPrc;
            firstHalfinfo.FnMkTnVrtyCd = response.FnMkTnVrtyCd;
            firstHalfinfo.CapitalCost = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, response.FnMkTnVrtyCd);
            // The capital cost name is shown only when DstrMtdCd is "0". Every other method shows
            // "--".
            firstHalfinfo.CapitalCostShow = response.DstrMtdCd == "0" ? firstHalfinfo.CapitalCost : "--";
            FirstHalfList.Add(firstHalfinfo);
            //从1按钮为保存的，从2进来的是提交或者保存的
            if (string.IsNullOrEmpty(response.DlvInd))
            {
                // The row starts editable only when DlvInd is empty. OnModifyAction can toggle it
                // afterwards.
                firstHalfinfo.IsEnabled = true;
            }
            // DlvInd "1" marks the order as delivered. SaveEnabled then turns false before Load
            // decides on H070, Subscribe and H073.
            if (response.DlvInd == "1")
            {
                SaveEnabled = false;
                RefreshEnabled = false;
                SubmitStatus = Visibility.Visible;
            }
            // In detail mode DstrMtdCd is replaced by its display name, so later comparisons with
            // "0" or "1" on this row no longer match.
            if (IsDetail)
            {
                firstHalfinfo.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, response.DstrMtdCd);
                firstHalfinfo.CapitalCostShow = response.DstrMtdCd == "0" ? firstHalfinfo.CapitalCost : "--";
                if (!string.IsNullOrEmpty(firstHalfinfo.SettlementPath))
                {
                    // Path "0" collapses Visi1 and shows Visi2, path "1" does the opposite, and
                    // then the code is replaced by its label. Any other non-empty code shows both
                    // parts and is labelled "多路径".
                    firstHalfinfo.Visi1 = firstHalfinfo.SettlementPath == "0" ? Visibility.Collapsed : Visibility.Visible;
                    firstHalfinfo.Visi2 = firstHalfinfo.SettlementPath == "1" ? Visibility.Collapsed : Visibility.Visible;
                    firstHalfinfo.SettlementPath = firstHalfinfo.SettlementPath == "0" ? "单路径" : "多路径";
                }
            }

        }
        private void LoadFirstHalfList2(ResponseA0541H070 response)
        {
            // The record ID is always taken from the response. Row 0 is reused, or created if the
            // list is empty.
            lvl1HlfDstrOfrRcrdID = response.Lvl1HlfDstrOfrRcrdID;
            FirstHalfInfo firstHalfinfo = null;
            if (FirstHalfList!=null&&FirstHalfList.Count>0)
            {
                firstHalfinfo = FirstHalfList[0];
            }else
            {
                FirstHalfList = new ObservableCollection<FirstHalfInfo>();
                firstHalfinfo = new FirstHalfInfo();
                FirstHalfList.Add(firstHalfinfo);
            }
            // Only non-empty response fields overwrite the row, so blank fields in a refresh keep
            // the earlier values.
            if (!string.IsNullOrEmpty(response.TsInstCd))
            {
                firstHalfinfo.TsInstCd = response.TsInstCd;
                firstHalfinfo.TsInstShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, response.TsInstCd);
            } 
            if (!string.IsNullOrEmpty(response.CostRetPct))
            {
                decimal? cost = StringExtension.ToNullableDecimal(response.CostRetPct);
                firstHalfinfo.CostRetPct = cost.HasValue ? (cost.Value * 100).ToString("N4") : response.CostRetPct;
            } 
            if (!string.IsNullOrEmpty(response.DstrEpsRetMtdCd))
            {
                firstHalfinfo.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, response.DstrEpsRetMtdCd);
            }
            if (!string.IsNullOrEmpty(response.SrpsNum))
            {
                decimal? decResult = StringExtension.ToNullableDecimal(response.SrpsNum);
                firstHalfinfo.LastAmount = "0808" == txnNumUnCd ? decResult.HasValue ? (decResult.Value / 10000).ToString("N4") : "0" : decResult.HasValue ? decResult.Value.ToString("N4") : "0";
            } 
            if (!string.IsNullOrEmpty(response.FullPrc))
            {
                firstHalfinfo.FullPrc = response.FullPrc;
            } 
            if (!string.IsNullOrEmpty(response.FnMkTnVrtyCd))
            {
                firstHalfinfo.FnMkTnVrtyCd = response.FnMkTnVrtyCd;
                firstHalfinfo.CapitalCost = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, response.FnMkTnVrtyCd);
                // Uses the row's existing DstrMtdCd, since H070 carries no distribution method.
                firstHalfinfo.CapitalCostShow = firstHalfinfo.DstrMtdCd == "0" ? firstHalfinfo.CapitalCost : "--";
            }

        }
        /// <summary>
        /// 加载债券中标结果
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        /// <param name="cstEntrstOrdrRcrdID"></param>
        private void InitA0541H035(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdID)
        {
            // Called on the Load task thread. The response is applied inside one dispatcher
            // callback, and a failure leaves response null so that callback does nothing.
            ResponseA0541H035 response = null;
            try
            {
                response = iFirstHalfBllService.SelectA0541H035(bondBidInvIssuInfID, cstEntrstOrdrRcrdID);
            }
            catch (Exception e)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
                });
            }

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (response != null)
                {
                    BondCd = response.BondCd;
                    BondShrtNm = response.BondShrtNm;
                    BondFullNm = response.BondFullNm;
                    // bidInvObjMtdCd is replaced before TranslateBdValue and Translate read it.
                    // "1" selects the price format, and any other value the percentage format.
                    bidInvObjMtdCd = response.BidInvObjMtdCd;

                    // Only the first WINBidDTL entry is used. Its TxnNumUnCd replaces the unit
                    // code for every later conversion, including Save.
                    if (response.WINBidDTL != null && response.WINBidDTL.Count > 0)
                    {
                        WINBidDTL temp = response.WINBidDTL.First();
                        txnNumUnCd = temp.TxnNumUnCd;
                        TxnNumUnValue = "0808" == txnNumUnCd ? "亿" : "万";
                        TxnNumUnValue2 = "0808" == txnNumUnCd ? "亿元" : "万元";
                        // Formats the winning value with the method code just stored. Multipliers
                        // are reformatted to N4 by StringExtension.
                        TranslateBdValue(temp.WinBidBdVal);
                        HghstAccpBdMlt = StringExtension.ToNumberStrFormat(temp.HghstAccpBdMlt, "N4");
                        AdlFldBidMlt = StringExtension.ToNumberStrFormat(temp.AdlFldBidMlt, "N4");
                        LoadInfo(temp);
                    }
                    if (response?.BWSCGrp?.Count > 0)//首场中标结果
                    {
                        FirstBidResoult = new ObservableCollection<BidResultInfo>(Mapper.Map<BWSCVo, BidResultInfo>(response.BWSCGrp));
                    }
                    if (response?.BWZJGrp?.Count > 0)//追加场
                    {
                        AddBidResoult = new ObservableCollection<BidResultInfo>(Mapper.Map<BWZJVo, BidResultInfo>(response.BWZJGrp));
                    }

                    // Must run after both result lists and txnNumUnCd are set. It runs once per
                    // freshly mapped list, because it overwrites the strings it parses.
                    Translate();
                }
            });

        }
        private void LoadInfo(WINBidDTL po)
        {
            // Quantities are shown in 万 or 亿 units. The divisor unit / 10000 is 1 normally and
            // 10000 under "0808". The amount fields are not divided.
            BidInfoList = new ObservableCollection<BidInfo>();
            double unit = 10000;
            if (txnNumUnCd == "0808")
            {
                unit = 100000000;
            }
            BidInfo firstItem = new BidInfo();
            firstItem.BidPlace = "首场";
            // For example, with "0808" an IssuTotWinBidNum of "30000" becomes 3. Without it, the
            // value stays 30000.
            firstItem.PlsuBidNum = (po.BondInvtBsnPlsuBidNum).ToDouble() / (unit / 10000);
            firstItem.WinBidNum = (po.IssuTotWinBidNum).ToDouble() / (unit / 10000);
            firstItem.BsnPlsuPyMAmt = (po.BondInvtBsnPlsuPyMAmt).ToDouble();
            firstItem.Unit = unit;
            BidInfoList.Add(firstItem);

            BidInfo addItem = new BidInfo();
            addItem.BidPlace = "追加场";
            addItem.PlsuBidNum = (po.BondInvtBsnPAIuBidNum).ToDouble() / (unit / 10000);
            addItem.WinBidNum = (po.AddtIssuTotWinBidNum).ToDouble() / (unit / 10000);
            addItem.BsnPlsuPyMAmt = (po.BondInvtBsnPmAIPyMAmt).ToDouble();
            addItem.Unit = unit;
            BidInfoList.Add(addItem);

            // The total row adds the two rows after their division, so it uses the same unit.
            BidInfo sumItem = new BidInfo();
            sumItem.BidPlace = "合计";
            sumItem.PlsuBidNum = firstItem.PlsuBidNum + addItem.PlsuBidNum;
            sumItem.WinBidNum = firstItem.WinBidNum + addItem.WinBidNum;
            sumItem.BsnPlsuPyMAmt = firstItem.BsnPlsuPyMAmt + addItem.BsnPlsuPyMAmt;
            sumItem.Unit = unit;
            BidInfoList.Add(sumItem);
        }

        private void Translate()
        {
            // Divisor for actual winning quantities: 10000 under "0808", otherwise 1.
            decimal deWin = decimal.One;
            if ("0808" == txnNumUnCd)
            {
                deWin = 10000;
            }

            if (FirstBidResoult != null)
            {
                foreach (var item in FirstBidResoult)
                {
                    // A payment amount that fails to parse becomes 0, shown as "0.0000", rather
                    // than being kept as text.
                    decimal temp = 0;
                    decimal.TryParse(item.BdPyMAmt, out temp);
                    item.BdPyMAmt = temp.ToString("N4");
                    temp = 0;
                    decimal.TryParse(item.BdActWinBidNum, out temp);
                    item.BdActWinBidNum = (temp / deWin).ToString("N4");
                    // With bidInvObjMtdCd "1" values are prices with "元/百元". Otherwise P4
                    // multiplies by 100, so 0.0325 shows as 3.2500 with a culture-specific percent
                    // sign.
                    if (decimal.TryParse(item.BidBdVal, out temp))
                    {
                        if (bidInvObjMtdCd == "1")
                        {
                            item.BidBdVal = temp.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            item.BidBdVal = temp.ToString("P4");
                        }
                    }
                    if (decimal.TryParse(item.WinBidBdVal, out temp))
                    {
                        if (bidInvObjMtdCd == "1")
                        {
                            item.WinBidBdVal = temp.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            item.WinBidBdVal = temp.ToString("P4");
                        }
                    }
                    if (decimal.TryParse(item.BdEpcPtRate, out temp))
                    {
                        item.BdEpcPtRate = temp.ToString("P4");
                    }
                    if (decimal.TryParse(item.WinBidBdPrc, out temp))
                    {
                        item.WinBidBdPrc = temp.ToString("N4") + "元/百元";
                    }
                    if (decimal.TryParse(item.BdPyMAmt, out temp))
                    {
                        item.BdPyMAmt = temp.ToString("N4");
                    }
                }
            }
            // Applies the same formatting to the additional-round results, including the same unit
            // divisor.
            if (AddBidResoult != null)
            {
                foreach (var item in AddBidResoult)
                {
                    decimal temp = 0;
                    decimal.TryParse(item.BdPyMAmt, out temp);
                    item.BdPyMAmt = temp.ToString("N4");
                    temp = 0;
                    decimal.TryParse(item.BdActWinBidNum, out temp);
                    item.BdActWinBidNum = (temp / deWin).ToString("N4");
                    if (decimal.TryParse(item.BidBdVal, out temp))
                    {
                        if (bidInvObjMtdCd == "1")
                        {
                            item.BidBdVal = temp.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            item.BidBdVal = temp.ToString("P4");
                        }
                    }
                    if (decimal.TryParse(item.WinBidBdVal, out temp))
                    {
                        if (bidInvObjMtdCd == "1")
                        {
                            item.WinBidBdVal = temp.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            item.WinBidBdVal = temp.ToString("P4");
                        }
                    }
                    if (decimal.TryParse(item.BdEpcPtRate, out temp))
                    {
                        item.BdEpcPtRate = temp.ToString("P4");
                    }
                    if (decimal.TryParse(item.WinBidBdPrc, out temp))
                    {
                        item.WinBidBdPrc = temp.ToString("N4") + "元/百元";
                    }
                    if (decimal.TryParse(item.BdPyMAmt, out temp))
                    {
                        item.BdPyMAmt = temp.ToString("N4");
                    }
                }
            }
        }
        private void TranslateBdValue(string str)
        {
            decimal temp;
            // Text that doesn't parse leaves WinBidBdVal as it was, which is null on first load.
            if (decimal.TryParse(str, out temp))
            {
                if ("1" == bidInvObjMtdCd)
                {
                    WinBidBdVal = temp.ToString("N4") + "元/百元";
                }
                else//收益率
                {
                    WinBidBdVal = temp.ToString("P4");
                }
            }
        }

        /// <summary>
        /// 初始化债券分销确认信息
        /// </summary>
        /// <param name="cstEntrstOrdrRcrdID"></param>
        private void InitA0541H050(string cstEntrstOrdrRcrdID)
        {
            // Called on the Load task thread. ConfirmInfoList is replaced only when DstrInfo has
            // rows; otherwise the previous list, null at first, is kept.
            ResponseA0541H050 response = null;
            try
            {
                response = iFirstHalfBllService.SelectA0541H050(cstEntrstOrdrRcrdID);

            }
            catch (Exception e)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(e, "查询失败", new ExceptonMessageWindow());
                });
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (response?.DstrInfo?.Count > 0)
                {
                    ConfirmInfoList = new ObservableCollection<ConfirmInfo>();
                    //首场
                    List<DstrInfo> OneHalf = response.DstrInfo.Where(a => a.SpltInd == "0").ToList();
                    // SpltInd "0" rows go in first and, because LoadConfirmInfo stops after one
                    // row when first is true, at most one appears. Every "1" row follows.
                    LoadConfirmInfo(true, OneHalf);
                    //追加场
                    List<DstrInfo> deal = response.DstrInfo.Where(a => a.SpltInd == "1").ToList();
                    LoadConfirmInfo(false, deal);
                }
            });
        }
        /// <summary>
        /// 载入确认信息
        /// </summary>
        /// <param name="first"></param>
        /// <param name="list"></param>
        private void LoadConfirmInfo(bool first, List<DstrInfo> list)
        {
            // ConfirmInfoList must already exist. SN counts from 1 across both calls, so
            // additional-round rows continue the first round's numbering.
            if (list?.Count > 0)
            {
                foreach (DstrInfo temp in list)
                {
                    // MtSlReHpnInd maps "0" to single path, any other non-empty code to multi
                    // path, and empty to null. A missing capital cost name shows "- -". CptlCtRt
                    // is ×100 in N4, or empty when unparsable.
                    ConfirmInfo confirmInfo = new ConfirmInfo()
                    {
                        SN = (ConfirmInfoList.Count + 1).ToString(),
                        DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, temp.DstrMtdCd),
                        OrdrTotWinBidNum = StringExtension.ToNullableMillion(temp.OrdrTotWinBidNum)?.ToString("N4"),
                        TsInstCd = temp.TsInstCd,
                        TsInstValue = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, temp.TsInstCd),
                        MtSlReHpnInd = !string.IsNullOrEmpty(temp.MtSlReHpnInd) ? ((temp.MtSlReHpnInd == "0" ? "单路径" : "多路径")) : null,
                        FnMkTnVrtyCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, temp.FnMkTnVrtyCd) ?? "- -",
                        CptlCtRt = StringExtension.ToNullableDecimal(temp.CptlCtRt) != null ? ((decimal)StringExtension.ToNullableDecimal(temp.CptlCtRt) * 100).ToString("N4") : "",
                        BuyFullPrc = Trans11(temp.BuyFullPrc),
                        BuyNetPrc = Trans11(temp.BuyNetPrc),
                        OpntClrAcInfID = temp.OpntClrAcInfID,
                        OpntTsAccInfID = temp.OpntTsAccInfID,

                    };
                    ConfirmInfoList.Add(confirmInfo);
                    if (first)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rounds a value with more than 11 decimals to N11, which also inserts group separators.
        /// Shorter values and text that doesn't parse pass through unchanged. A null argument
        /// is returned as null.
        /// </summary>
        public string Trans11(string str)
        {
            var value = str;
            // Counts digits after the first dot. For example "1.123456789012345" has 15, so it
            // becomes "1.12345678901".
            if (str != null && str.Contains(".") && str.Substring(str.IndexOf(".") + 1, str.Length - str.IndexOf(".") - 1).Length > 11)
            {
                decimal result;
                if (decimal.TryParse(str, out result))
                {
                    value = result.ToString("N11");
                }
            }
            return value;
        }
        #endregion
        #region 命令
        public ICommand MergeCommand
        {
            get
            {
                // Each command is created on first access and cached. None has a CanExecute
                // predicate, so each handler does its own checks.
                return mergeCommand ?? (mergeCommand = new RelayCommand(OnMergeAction));
            }
        }
        public ICommand ModifyCommand
        {
            get
            {
                return modifyCommand ?? (modifyCommand = new RelayCommand(OnModifyAction));
            }
        }
        public ICommand SaveCommand
        {
            get
            {
                return saveCommand ?? (saveCommand = new RelayCommand(OnSaveAction));
            }
        }
        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new RelayCommand(OnRefreshAction));
            }
        }
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new RelayCommand(OnSubmitAction));
            }
        }
        /// <summary>
        /// 详细信息
        /// </summary>
        public ICommand DetailCommand
        {
            get
            {
                return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction));
            }
        }
        /// <summary>
        /// 结算路径查看详情
        /// </summary>
        public ICommand SettleDetailCommand
        {
            get
            {
                return settleDetailCommand ?? (settleDetailCommand = new RelayCommand(OnSettleDetailAction));
            }
        }
        private void OnDetailAction()
        {
            // Opens the path dialog for the selected confirmation in mode "2", the mode
            // OnSettleDetailAction uses when the row cannot be edited. Nothing is read back.
            if (ConfirmInfoItem != null)
            {
                SingleClearPathConfirmWindow window = new SingleClearPathConfirmWindow();
                SingleClearPathConfirmViewMode vm = new SingleClearPathConfirmViewMode(ConfirmInfoItem.TsInstCd, ConfirmInfoItem.OpntClrAcInfID, ConfirmInfoItem.OpntTsAccInfID, "2");
                window.DataContext = vm;
                window.ShowDialog();
            }
        }
        private void OnSettleDetailAction()
        {
            if (FirstHalfList != null && FirstHalfList[0] != null)
            {
                FirstHalfInfo firstHalfSettelPath = FirstHalfList[0];
                SingleClearPathConfirmWindow window = new SingleClearPathConfirmWindow();
                // Mode "0" is passed only when the row is editable and submitting is still
                // allowed. Otherwise the mode is "2".
                SingleClearPathConfirmViewMode vm = new SingleClearPathConfirmViewMode(firstHalfSettelPath?.TsInstCd, firstHalfSettelPath?.OpntClrAcInfID, firstHalfSettelPath?.OpntTsAccInfID, firstHalfSettelPath.IsEnabled && SubmitEnabled ? "0" : "2");
                window.DataContext = vm;
                bool? resultParam=window.ShowDialog();
                // Only a true dialog result copies back the account IDs. CheckSave requires both
                // IDs for path "0", and Save sends them.
                if (resultParam==true)
                {
                    firstHalfSettelPath.OpntClrAcInfID = vm.OpntClrAcInfID;
                    firstHalfSettelPath.OpntTsAccInfID = vm.OpntTsAccInfID;
                }
            }
        }
        /// <summary>
        /// Set by InitA0541H073. When non-empty, OnMergeAction shows it and merges nothing.
        /// </summary>
        private string mergeText;
        /// <summary>
        /// Unit code from the constructor, H003 or the first WINBidDTL. "0808" switches every
        /// amount between ×10000 and ÷10000 and selects the 亿 labels.
        /// </summary>
        private string txnNumUnCd;
        /// <summary>
        /// "1" selects price formatting in Translate and TranslateBdValue. Any other value,
        /// including null, selects percentages.
        /// </summary>
        private string bidInvObjMtdCd;
        private string dstrShowTpCdTemp;

        /// <summary>
        /// The last H073 response, or null after a failed query. It is the only source of the three
        /// IDs sent by OnMergeAction.
        /// </summary>
        private Allemex.Communication.VO.P8.A0541H073.ResponseA0541H073 resp;

        private void OnMergeAction()
        {
            // Order of checks: the remainder text blocks the merge, then the user must confirm,
            // then resp must exist. The early returns skip the reload at the end.
            if (!string.IsNullOrEmpty(mergeText))
            {
                ConfirmMessageBox.Show(mergeText);
                return;
            }
            try
            {
                if (ConfirmMessageBox.ShowConfirm("一级半分销合并", "合并后不可以修改，请确认是否合并") != MessageBoxResult.OK)
                {
                    return;
                }
                if (resp == null)
                {
                    ConfirmMessageBox.Show("获取合并信息失败，请重新打开界面");
                    return;
                }
                // All three IDs come from the last H073 response, not from the selected merge row.
                iFirstHalfBllService.InsertA0541H074(resp.CstEntrstOrdrRcrdID, resp.CstEntrstDstrDlRcrdID, resp.Lvl1HlfDstrOrdrRcrdID);
                ConfirmMessageBox.Show("合并成功");
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "交易合并失败", new ExceptonMessageWindow());
            }
            // Reached after success or after a caught failure, so the merge list and the button
            // states reflect the server state.
            InitA0541H073();
        }
        private void OnSaveAction()
        {
            Save(false);
        }
        private void OnModifyAction()
        {
            // Flips the editable flag on the single row. It does not check ModifyEnabled itself.
            if (FirstHalfList != null && FirstHalfList[0] != null)
            {
                FirstHalfInfo temp = FirstHalfList[0];
                temp.IsEnabled = !temp.IsEnabled;
            }
        }
        private void OnRefreshAction()
        {

            ResponseA0541H070 response = null;
            try
            {
                // Same query as in InitA0541H070 but without touching the timer. Only non-empty
                // fields change the row.
                response = iFirstHalfBllService.SelectA0541H070("1", bondBidInvIssuInfID, lvl1HlfDstrOfrRcrdID);
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "报价获取失败", new ExceptonMessageWindow());
            }
            if (response != null)
            {
                LoadFirstHalfList2(response);
            }
        }
        private void OnSubmitAction()
        {
            Save(true);
        }
        private void Save(bool v)
        {
            // v true means submit and false means save. Validation runs first, and only a submit
            // asks for a second confirmation.
            if (!CheckSave())
            {
                return;
            }
            if (v)
            {
                if (ConfirmMessageBox.ShowConfirm("一级半分销买入", "尊敬的用户,交易即将达成,请再次核对交易要素") != MessageBoxResult.OK)
                {
                    return;
                }
            }
            if (FirstHalfList != null && FirstHalfList.Count > 0)
            {
                FirstHalfInfo temp = FirstHalfList[0];
                try
                {
                    RequestA0541H071 req = new RequestA0541H071();
                    req.CstID = Environments.Instance.CurCompany.CompanyId;
                    req.CstNm = Environments.Instance.CurCompany.CompanyNm;
                    req.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;

                    // DlvInd "1" marks delivery. LoadFirstHalfList later reads the same flag to
                    // lock the view on reopen.
                    req.DlvInd = v ? "1" : "0";
                    req.BondBidInvIssuInfID = bondBidInvIssuInfID;
                    req.Lvl1HlfDstrOfrRcrdID = lvl1HlfDstrOfrRcrdID;
                    req.CstCtcPsnNm = Environments.Instance.CurUser.EntpOprNm;
                    req.CstCtcPsnMblPhNo = Environments.Instance.CurUser.MoveTelNo;
                    req.OvrlsttnTrckNo = "";
                    req.DstrMtdCd = temp.DstrMtdCd;
                    // Converts back from 亿 under "0808", e.g. "5" becomes "50000". Otherwise the
                    // entered text is sent unchanged.
                    req.BuyNum = ("0808" == txnNumUnCd ? ((temp.BuyAmount.ToDouble()) * 10000).ToString() : temp.BuyAmount);
                    req.MtSlReHpnInd = temp.SettlementPath;
                    req.OpntClrAcInfID = temp.OpntClrAcInfID;
                    req.OpntTsAccInfID = temp.OpntTsAccInfID;
                    // Method "0" sends no path or account fields.
                    if (temp.DstrMtdCd == "0")
                    {
                        req.OpntClrAcInfID = null;
                        req.OpntTsAccInfID = null;
                        req.MtSlReHpnInd = null;
                    }
                    else if (temp.DstrMtdCd == "1" && temp.SettlementPath == "1")
                    {
                        // Method "1" with multi path keeps the path code but drops both account
                        // IDs.
                        req.OpntClrAcInfID = null;
                        req.OpntTsAccInfID = null;
                    }
                    // Under "0808" it multiplies by 10000. Otherwise it strips grouping, e.g.
                    // "2,500.0000" becomes "2500.0000".
                    req.SrpsNum = ("0808" == txnNumUnCd ? ((temp.LastAmount.ToDouble()) * 10000).ToString() : temp.LastAmount.Replace(",", ""));
                    req.CostRetPct = temp.CostRetPct;
                    // The row holds the display name, so it is turned back into its code by a name
                    // lookup.
                    req.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamVarBySrcEntIdAndNm(ParamKeys.DstrEpsRetMtdCd, temp.DstrEpsRetMtdCd);
                    req.TsInstCd = temp.TsInstCd;
                    // The capital cost code is sent only with method "0", matching the "--" shown
                    // otherwise.
                    req.FnMkTnVrtyCd = temp.DstrMtdCd == "0" ? temp.FnMkTnVrtyCd : null;
                    req.FullPrc = temp.FullPrc;
                    // The subscription is dropped before the request. If the insert throws, the
                    // catch subscribes again so live quotes resume.
                    if (v)
                    {
                        //停止消息接收(提交才)
                        UnSubscribe();
                    }
                    iFirstHalfBllService.InsertA0541H071(req);

                    // After a submit succeeds, save and refresh are locked and the merge list is
                    // reloaded when the bid section is shown, which may enable Merge.
                    if (v)
                    {
                        SaveEnabled = false;
                        RefreshEnabled = false;
                        SubmitStatus = Visibility.Visible;
                        if (BondVisbility == Visibility.Visible)
                        {
                            InitA0541H073();
                        }
                        ConfirmMessageBox.Show("提交成功");
                    }
                    else
                    {
                        ConfirmMessageBox.Show("保存成功");
                    }
                }
                catch (Exception e)
                {
                    if (v)
                    {
                        //失败继续消息接收(提交才)
                        Subscribe();
                    }
                    ExManager.ProcessException(e, "保存失败", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// 保存提交前校验
        /// </summary>
        /// <returns></returns>
        private bool CheckSave()
        {
            // Returns true only when the buy amount parses, passes the unit checks and the
            // distribution method's path rules hold. Each specific failure shows its own message.
            // Anything that falls through shows the generic message.
            bool bResult = false;
            if (FirstHalfList != null && FirstHalfList.Count > 0)
            {
                FirstHalfInfo temp = FirstHalfList[0];
                if (!string.IsNullOrEmpty(temp.BuyAmount))
                {
                    decimal buyNumTemp = 0; 
                    decimal bidNum=0;
                    // If LastAmount does not parse, all the size checks below are skipped and only
                    // the method and path rules apply.
                    if (decimal.TryParse(temp.BuyAmount, out buyNumTemp))
                    {
                        if (decimal.TryParse(temp.LastAmount, out bidNum))
                        {
                            // Under "0808" the minimum step is 0.0001. For example 0.00015 fails
                            // because its remainder is 0.00005, and any negative value hits the
                            // minimum message.
                            if ("0808" == txnNumUnCd)            
                            {
                                if (buyNumTemp < 0.0001M)
                                {
                                    // Zero is allowed only after delivery, when SaveEnabled is
                                    // false, and only if the user confirms the cancellation
                                    // prompt. Declining returns false without the generic message.
                                    if (buyNumTemp == decimal.Zero && !SaveEnabled)
                                    {
                                        if (ConfirmMessageBox.ShowConfirm("一级半分销买入", "可分销量修改为0相当于此笔订单已撤销。") != MessageBoxResult.OK)
                                        {
                                            return bResult;
                                        }
                                    }
                                    else
                                    {
                                        ConfirmMessageBox.Show("分销买入量不能小于0.0001亿");
                                        return bResult;
                                    }
                                }
                                else if (buyNumTemp % 0.0001M != decimal.Zero)
                                {
                                    // Amounts with a remainder after dividing by 0.0001 are
                                    // rejected.
                                    ConfirmMessageBox.Show("分销买入量必须是0.0001的倍数");
                                    return bResult;
                                }
                            }
                            else
                            {
                                // In the other unit the minimum is 1 and only whole numbers pass.
                                // For example 2.5 fails the integer check.
                                if (buyNumTemp < decimal.One)
                                {
                                    if (buyNumTemp == decimal.Zero && !SaveEnabled)
                                    {
                                        if (ConfirmMessageBox.ShowConfirm("一级半分销买入", "可分销量修改为0相当于此笔订单已撤销。") != MessageBoxResult.OK)
                                        {
                                            return bResult;
                                        }
                                    }
                                    else
                                    {
                                        ConfirmMessageBox.Show("分销买入量不能小于1万");
                                        return bResult;
                                    }
                                }
                                else if (buyNumTemp % decimal.One != decimal.Zero)
                                {
                                    ConfirmMessageBox.Show("分销买入量必须是整数倍");
                                    return bResult;
                                }
                            }
                        }
                        
                        // Method "1" needs a path. Path "0" also needs both account IDs, and any
                        // other path passes. Method "0" passes. Any other method fails.
                        if (temp.DstrMtdCd == "1")
                        {
                            if (!string.IsNullOrEmpty(temp.SettlementPath))
                            {
                                if (temp.SettlementPath == "0")
                                {
                                    if (!string.IsNullOrEmpty(temp.OpntClrAcInfID) && !string.IsNullOrEmpty(temp.OpntTsAccInfID))
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        }
                        else if (temp.DstrMtdCd == "0")
                        {
                            return true;
                        }
                    }
                }
            }
            ConfirmMessageBox.Show("请填写正确、完整的一级半分销要素");
            return bResult;
        }
        #endregion

        #region publicMethod	
        private void Subscribe()
        {
            // The topic is Topic plus the issue ID. Calling this again replaces msgHandler with
            // the new handler.
            msgHandler = MQManager.Instance.Subscribe(new string[] { Topic + bondBidInvIssuInfID });
            if (msgHandler != null)
            {
                msgHandler.OnMsg += MsgHandler_OnMsg;
            }
        }
        private void UnSubscribe()
        {
            // Uses the same topic string and handler as Subscribe. With no handler it does
            // nothing.
            if (msgHandler != null)
            {
                msgHandler.OnMsg -= MsgHandler_OnMsg;
                MQManager.Instance.UnSubscribe(new string[] { Topic + bondBidInvIssuInfID }, msgHandler);
            }
        }
        private void MsgHandler_OnMsg(string id, string topic, string msg)
        {
            // Blank messages are ignored. The JSON is parsed on the calling thread and the row is
            // updated on the UI thread, and a parse failure is only logged.
            if (string.IsNullOrWhiteSpace(msg))
            {
                return;
            }
            try
            {
                H070 po = JsonConvert.DeserializeObject<H070>(msg);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (po != null)
                    {
                        LoadFirstHalfList3(po);
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        private void LoadFirstHalfList3(H070 response)
        {
            // Does nothing until a row exists. Like LoadFirstHalfList2, only non-empty fields
            // overwrite it, but the record ID is left alone.
            if (FirstHalfList != null && FirstHalfList.Count > 0)
            {
                FirstHalfInfo firstHalfinfo = FirstHalfList[0];
                if (!string.IsNullOrEmpty(response.tsInstCd))
                {
                    firstHalfinfo.TsInstCd = response.tsInstCd;
                    firstHalfinfo.TsInstShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, response.tsInstCd);
                }
                if (!string.IsNullOrEmpty(response.costRetPct))
                {
                    decimal? cost = StringExtension.ToNullableDecimal(response.costRetPct);
                    firstHalfinfo.CostRetPct = cost.HasValue ? (cost.Value * 100).ToString("N4") : response.costRetPct;
                }
                if (!string.IsNullOrEmpty(response.dstrEpsRetMtdCd))
                {
                    firstHalfinfo.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, response.dstrEpsRetMtdCd);
                }
                if (!string.IsNullOrEmpty(response.srpsNum))
                {
                    decimal? decResult = StringExtension.ToNullableDecimal(response.srpsNum);
                    firstHalfinfo.LastAmount = "0808" == txnNumUnCd ? decResult.HasValue ? (decResult.Value / 10000).ToString("N4") : "0" : decResult.HasValue ? decResult.Value.ToString("N4") : "0";
                }
                if (!string.IsNullOrEmpty(response.fullPrc))
                {
                    firstHalfinfo.FullPrc = response.fullPrc;
                }
                if (!string.IsNullOrEmpty(response.fnMkTnVrtyCd))
                {
                    firstHalfinfo.FnMkTnVrtyCd = response.fnMkTnVrtyCd;
                    firstHalfinfo.CapitalCost = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, response.fnMkTnVrtyCd);
                    firstHalfinfo.CapitalCostShow = firstHalfinfo.DstrMtdCd == "0" ? firstHalfinfo.CapitalCost : "--";
                }
                // New quote bounds replace StDtTm and EdDtTm only when both are present and at
                // least one differs.
                if (!string.IsNullOrEmpty(response.edDtTm) && !string.IsNullOrEmpty(response.stDtTm))
                {
                    if (EdDtTm != response.edDtTm || StDtTm != response.stDtTm)
                    {
                        EdDtTm = response.edDtTm;
                        StDtTm = response.stDtTm;
                        // Re-attaching restores the countdown even after the end-time check
                        // removed this handler. SubmitEnabled is not set back. Stop and Start
                        // restart the one-second interval.
                        DataTimer.Tick -= TimeCycle;
                        DataTimer.Tick += TimeCycle;
                        DataTimer.Stop();
                        DataTimer.Start();
                    }
                }
            }

        }
        #endregion
    }
}
