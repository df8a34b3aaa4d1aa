/*
 * Drives a confirmation screen that shows a rate trade's terms and risk warning, then submits the
 * trade once submission is allowed. SetItemParam receives the trade and calls InitData, which
 * fills the bindable display properties, passes a RiskWarningModel by ref to
 * RateTradeBiz.GetTradeRiskWarningStr, hands that model to the page for rendering and, when the
 * call returns true, starts a five-second countdown on TipTimer that ends by setting IsCanSubmit.
 * The submit command dispatches on TxnPpsCd to one of four handlers that share one sequence: find
 * the user's limit group, fetch approval info, call the matching RateTradeBiz operation, report
 * the trade ID and send a message to close the related panels. ViewLoaded subscribes to theme
 * changes and attaches the timer handler, and ViewUnLoaded drops the theme subscription and,
 * depending on OrignFlowType, may ask for the new-trade panel to close.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0541ET62;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using Allemex.Core.Skin;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Holds one RateTradeInfoModel at a time in CurTradeInfo, and every display property and
    /// submit handler reads from it. SetItemParam must therefore have run with a trade before the
    /// submit command fires, or the switch on CurTradeInfo.TxnPpsCd throws a
    /// NullReferenceException.
    /// </summary>
    public class RateNewTradeRiskWarningViewModel : Allemex.Common.UIFrame.TabPanel.BasePanelItemViewModel
    {
        /// <summary>
        /// Business-layer object created once in the constructor; the risk check, approval lookup
        /// and all four submit operations go through it.
        /// </summary>
        RateTradeBiz RateTradeBiz;
        CurrencyInfoModel CurCurrencyInfo;

        #region 私有列表
        ObservableCollection<CashFlowModel> CashFlowLst;
        #endregion

        #region 页面控件
        /// <summary>
        /// The concrete page passed to the constructor. InitData and the theme handler set its risk
        /// model and call its redraw method directly rather than going through binding.
        /// </summary>
        View.RateNewTradeRiskWarningPage WarningPage;
        #endregion

        #region 界面显示数据
        /// <summary>
        /// Backing fields for the bindable properties below. Each setter uses MvvmLight's Set,
        /// which stores the value and raises PropertyChanged when it differs from the old one.
        /// </summary>
        RateTradeInfoModel CurTradeInfo;
        string tradeTypeStr;
        bool isNewTrade;
        bool isPartReverse;
        string costDrcCdStr;
        string nmlPnpCcyStr;
        string epnsAmt;
        bool epnsAmtOverZero;
        string dlayDys;
        string reverseAmt;
        string prdNumBegin;
        string prdNumEnd;
        string entpOprNmStr;
        string entrstStDtStr;
        string tradeTitleStr;
        /// <summary>
        /// Reset to false by InitData and after every successful submit; nothing in this class ever
        /// sets it to true.
        /// </summary>
        bool isCheckReadedWarning;
        string watningTitle;
        bool isDebug;
        /// <summary>
        /// Becomes true only at the end of the countdown in Timer_Tick. InitData and every
        /// successful submit set it back to false.
        /// </summary>
        bool isCanSubmit;
        RateTradeDetailNewViewModel detailVM;
        bool isReverseAmt;
        /// <summary>
        /// Seconds left in the countdown. InitData resets it to 5, and each tick lowers it by one.
        /// </summary>
        int tipSecond;
        string tipSecondDisplay;
        #endregion

        /// <summary>
        /// Only a RateTradeInfoModel triggers InitData. A null or a different type still reaches
        /// the base call but leaves the current trade and all display state unchanged.
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            if ((parameter != null) && (parameter is RateTradeInfoModel))
            {
                CurTradeInfo = (RateTradeInfoModel)parameter;
                InitData();
            }
        }

        ParamHandler handler = ParamHandler.Instance;
        /// <summary>
        /// Ticks once per second (1000 ms). It is started only from InitData and stopped in
        /// InitData and Timer_Tick.
        /// </summary>
        System.Timers.Timer TipTimer = new System.Timers.Timer(1000);

        /// <summary>
        /// The argument is cast to the page type, so any other object throws an
        /// InvalidCastException here.
        /// </summary>
        public RateNewTradeRiskWarningViewModel(object warningPage)
        {
            RateTradeBiz = new RateTradeBiz();
            CurCurrencyInfo = new CurrencyInfoModel();
            CashFlowLst = new ObservableCollection<CashFlowModel>();
            WarningPage = (View.RateNewTradeRiskWarningPage)warningPage;
        }

        /// <summary>
        /// Subscribes to theme changes, which ViewUnLoaded later undoes, and attaches the countdown
        /// handler. Until this has run, ticks from a timer that InitData already started change
        /// nothing on screen.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            ThemeManager.Instance.ThemeChangeEvent += new ThemeManager.ThemeChange(ThemeChangeEventHander);
            SetTimer();
        }

        /// <summary>
        /// Rebuilds the warning rich text under the new theme from the risk model the page already
        /// holds.
        /// </summary>
        private void ThemeChangeEventHander()
        {
            WarningPage.ShowWarningRichText();
        }

        /// <summary>
        /// Closes both submit gates, rebuilds DetailVM from the trade, sets the labels for the
        /// TxnPpsCd, copies terms from the first EpsInsnGRP entry and then runs the risk check. It
        /// runs again for each new trade passed to SetItemParam.
        /// </summary>
        private void InitData()
        {
            IsCanSubmit = false;
            IsCheckReadedWarning = false;
            DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            // A TxnPpsCd outside these four codes matches no case. The labels and the IsNewTrade,
            // IsPartReverse and IsReverseAmt flags then keep the values they had before.
            switch (CurTradeInfo.TxnPpsCd)
            {
                case "29":
                    TradeTypeStr = "新建交易：";
                    TradeTitleStr = "利率互换交易条款：";
                    IsNewTrade = true;
                    IsPartReverse = false;
                    break;
                case "05":
                    TradeTypeStr = "部分反平：";
                    TradeTitleStr = "剩余交易条款如下：";
                    IsNewTrade = false;
                    IsPartReverse = true;
                    // IsReverseAmt is set only in this case. A non-empty ReverseAmt such as "100"
                    // gives true, while null or "" gives false.
                    if (!string.IsNullOrEmpty(CurTradeInfo.ReverseAmt))
                    {
                        IsReverseAmt = true;
                    }
                    else
                    {
                        IsReverseAmt = false;
                    }
                    break;
                case "14":
                    TradeTypeStr = "修改交易：";
                    TradeTitleStr = "修改后交易条款如下：";
                    IsNewTrade = false;
                    IsPartReverse = false;
                    break;
                case "06":
                    TradeTypeStr = "全部反平交易：";
                    TradeTitleStr = "利率互换交易条款：";
                    IsNewTrade = true;
                    IsPartReverse = false;
                    break;
            }
            EntpOprNmStr = CurTradeInfo.AprvPsnNm;
            EntrstStDtStr = CurTradeInfo.EntrstStDt;
            // Only the first EpsInsnGRP entry is read, so the trade must carry at least one;
            // otherwise indexing throws before the risk check runs. The currency and direction
            // codes are turned into display names through ParamHandler lookups keyed by the two
            // parameter IDs.
            NmlPnpCcyStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", CurTradeInfo.EpsInsnGRP[0].CostCcyCd);
            CostDrcCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", CurTradeInfo.EpsInsnGRP[0].CostDrcCd);
            string epnsAmt = CurTradeInfo.EpsInsnGRP[0].EpnsAmt;
            EpnsAmt = epnsAmt;
            // Zero counts as not negative, so "0" gives true and "-12.5" gives false. The string
            // is converted with decimal.Zero passed as the second argument to Object2Decimal.
            EpnsAmtOverZero = epnsAmt.Object2Decimal(decimal.Zero) < decimal.Zero ? false : true;
            DlayDys = CurTradeInfo.EpsInsnGRP[0].DlayDys;
            ReverseAmt = CurTradeInfo.ReverseAmt;
            PrdNumBegin = CurTradeInfo.PrdNumBegin;
            PrdNumEnd = CurTradeInfo.PrdNumEnd;

            // Stops a countdown left from an earlier trade before TipSecond is reset, so old ticks
            // do not run into this trade's countdown.
            TipTimer.Stop();
            RiskWarningModel riskModel = new RiskWarningModel();
            // The business call fills the ref model, and its bool result decides whether
            // submission can open at all. When it returns false, no countdown starts and
            // IsCanSubmit stays false until InitData runs again.
            IsCanSubmit = RateTradeBiz.GetTradeRiskWarningStr(CurTradeInfo, ref riskModel);
            // The gate opens only through the timer. TipSecond starts at 5 and shows "(5S)", each
            // tick shows one less, and the fifth tick reaches 0, clears the text and sets
            // IsCanSubmit, about five seconds after the check.
            if (IsCanSubmit)
            {
                TipSecond = 5;
                TipSecondDisplay = "(" + tipSecond + "S)";
                TipTimer.Start();
                IsCanSubmit = false;
            }

            // The page receives this trade's warning model before the redraw call, and a later
            // theme change redraws from the same model.
            WarningPage.RiskWarningMdl = riskModel;
            WarningPage.ShowWarningRichText();
        }

        public string TradeTypeStr
        {
            get { return tradeTypeStr; }
            set { Set(() => TradeTypeStr, ref tradeTypeStr, value); }
        }

        public bool IsNewTrade
        {
            get { return isNewTrade; }
            set { Set(() => IsNewTrade, ref isNewTrade, value); }
        }

        public bool IsPartReverse
        {
            get { return isPartReverse; }
            set { Set(() => IsPartReverse, ref isPartReverse, value); }
        }

        public string CostDrcCdStr
        {
            get { return costDrcCdStr; }
            set { Set(() => CostDrcCdStr, ref costDrcCdStr, value); }
        }

        public string NmlPnpCcyStr
        {
            get { return nmlPnpCcyStr; }
            set { Set(() => NmlPnpCcyStr, ref nmlPnpCcyStr, value); }
        }

        public string EpnsAmt
        {
            get { return epnsAmt; }
            set { Set(() => EpnsAmt, ref epnsAmt, value); }
        }

        public bool EpnsAmtOverZero
        {
            get { return epnsAmtOverZero; }
            set { Set(() => EpnsAmtOverZero, ref epnsAmtOverZero, value); }
        }

        public string DlayDys
        {
            get { return dlayDys; }
            set { Set(() => DlayDys, ref dlayDys, value); }
        }

        public string ReverseAmt
        {
            get { return reverseAmt; }
            set { Set(() => ReverseAmt, ref reverseAmt, value); }
        }

        public string PrdNumBegin
        {
            get { return prdNumBegin; }
            set { Set(() => PrdNumBegin, ref prdNumBegin, value); }
        }

        public string PrdNumEnd
        {
            get { return prdNumEnd; }
            set { Set(() => PrdNumEnd, ref prdNumEnd, value); }
        }

        public string EntpOprNmStr
        {
            get { return entpOprNmStr; }
            set { Set(() => EntpOprNmStr, ref entpOprNmStr, value); }
        }

        public string EntrstStDtStr
        {
            get { return entrstStDtStr; }
            set { Set(() => EntrstStDtStr, ref entrstStDtStr, value); }
        }

        public string TradeTitleStr
        {
            get { return tradeTitleStr; }
            set { Set(() => TradeTitleStr, ref tradeTitleStr, value); }
        }

        public bool IsCheckReadedWarning
        {
            get { return isCheckReadedWarning; }
            set { Set(() => IsCheckReadedWarning, ref isCheckReadedWarning, value);  }
        }

        public string WatningTitle
        {
            get { return watningTitle; }
            set { Set(() => WatningTitle, ref watningTitle, value); }
        }

        public bool IsDebug
        {
            get { return isDebug; }
            set { Set(() => IsDebug, ref isDebug, value); }
        }

        public bool IsCanSubmit
        {
            get { return isCanSubmit; }
            set { Set(() => IsCanSubmit, ref isCanSubmit, value); }
        }

        public RateTradeDetailNewViewModel DetailVM
        {
            get { return detailVM; }
            set { Set(() => DetailVM, ref detailVM, value); }
        }

        public bool IsReverseAmt
        {
            get { return isReverseAmt; }
            set { Set(() => IsReverseAmt, ref isReverseAmt, value); }
        }

        public int TipSecond
        {
            get { return tipSecond; }
            set { Set(() => TipSecond, ref tipSecond, value); }
        }

        public string TipSecondDisplay
        {
            get { return tipSecondDisplay; }
            set { Set(() => TipSecondDisplay, ref tipSecondDisplay, value); }
        }

        /// <summary>
        /// Created on first read and then cached. RelayCommand is built without a can-execute
        /// predicate, so the command itself does not check IsCanSubmit or IsCheckReadedWarning.
        /// </summary>
        private System.Windows.Input.ICommand createNewRateTradeCommand;
        public System.Windows.Input.ICommand CreateNewRateTradeCommand
        {
            get
            {
                return createNewRateTradeCommand ?? (createNewRateTradeCommand = new RelayCommand(OnCreateNewRateTradeAction));
            }
        }
        /// <summary>
        /// Dispatches on the same four TxnPpsCd codes as InitData, and an unknown code does
        /// nothing. The four handlers run the same sequence and differ only in the RateTradeBiz
        /// method that produces the trade ID.
        /// </summary>
        private void OnCreateNewRateTradeAction()
        {
            switch (CurTradeInfo.TxnPpsCd)
            {
                case "29":
                    CreateNewRateTrade();
                    break;
                case "06":
                    FullReverse();
                    break;
                case "14":
                    TradeModify();
                    break;
                case "05":
                    PartReverse();
                    break;
            }
        }

        /// <summary>
        /// Handles code "29" through RateTradeBiz.CreateNewTrade. Any exception from the lookup,
        /// mapping, business calls or messaging is caught and passed to ExManager with a failure
        /// caption, so none escapes the command.
        /// </summary>
        private void CreateNewRateTrade()
        {
            try
            {
                // Permission check: the limit groups for the two IDs are searched for the first
                // entry whose OprRlID is "1001". With no such entry, the no-entry-permission
                // message is shown and nothing is submitted.
                Allemex.Common.Cache.Model.Limit limitMdl = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").FirstOrDefault(n => n.OprRlID == "1001");
                if (limitMdl != null)
                {
                    // The cached limit is mapped to the LIMITGRP type that GetApprovalInfo takes.
                    // The approval lookup is sized by the trade's notional currency code and by
                    // BOPNmlPnAmt converted to double.
                    LIMITGRP limitGrp = Mapper.Map<Allemex.Common.Cache.Model.Limit, LIMITGRP>(limitMdl);
                    List<AprvInfGRP> aprvInfo = new List<AprvInfGRP>();
                    if (RateTradeBiz.GetApprovalInfo(limitGrp, CurTradeInfo.NmlPnpCcyCd, CurTradeInfo.BOPNmlPnAmt.Object2Double(), ref aprvInfo))
                    {
                        // The approval info is stored on the trade before CreateNewTrade so the
                        // submitted model carries it. The message step below reads it back from
                        // the trade.
                        CurTradeInfo.AprvInfGRP = aprvInfo;
                        string tradeId = RateTradeBiz.CreateNewTrade(CurTradeInfo);
                        // A null or empty ID ends the action with no message. The gates keep their
                        // values and no close message is sent, so the panels stay open.
                        if (string.IsNullOrEmpty(tradeId))
                        {
                            return;
                        }
                        CurTradeInfo.FnMktInsnID = tradeId;
                        string strMsg = "";
                        // With no approval entries, the branch message is used. Otherwise only the
                        // first entry is read: "1003" appends NextAprvPsnNm, "1002" gives the
                        // review-post text, and any other value leaves strMsg empty, so the
                        // success box has no body text.
                        if (CurTradeInfo.AprvInfGRP != null && CurTradeInfo.AprvInfGRP.Count > 0)
                        {
                            if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1003.ToString())
                            {
                                strMsg = "委托发起成功，已提交至下一审批人：" + CurTradeInfo.AprvInfGRP[0].NextAprvPsnNm;
                            }
                            else if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1002.ToString())
                            {
                                //已提交至复核岗
                                strMsg = "委托发起成功，已提交至复核岗";
                            }
                        }
                        else
                        {
                            strMsg = "委托发起成功，已提交至分行";
                        }

                        // The success box carries the new trade ID as its only labelled entry.
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("交易编号", CurTradeInfo.FnMktInsnID);
                        ConfirmMessageBox.ShowAttach("委托发起成功", strMsg, dic);

                        // Both gates close before the close request. The message on
                        // ClosePanelMsgToken then names RateRiskWarning as origin and asks for
                        // both the RateRiskWarning and RateNewTrade flows to close.
                        IsCanSubmit = false;
                        IsCheckReadedWarning = false;
                        ClosePanelMsgDefinition closePanelMsg = new ClosePanelMsgDefinition();
                        closePanelMsg.OrignFlowType = FlowType.RateRiskWarning;
                        closePanelMsg.FlowTypeList = new List<FlowType>() { FlowType.RateRiskWarning, FlowType.RateNewTrade };
                        MessengerInstance.Send<ClosePanelMsgDefinition>(closePanelMsg, ApplicationContext.Instance.ClosePanelMsgToken);
                    }
                    else
                    {
                        ConfirmMessageBox.Show("发起委托失败，未返回审批信息！");
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("发起委托失败，当前用户没有录入权限！");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "发起委托失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Handles code "06". It uses the same permission, approval, message and close sequence as
        /// CreateNewRateTrade, with RateTradeBiz.TradeFullReverse producing the trade ID.
        /// </summary>
        private void FullReverse()
        {
            try
            {
                Allemex.Common.Cache.Model.Limit limitMdl = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").FirstOrDefault(n => n.OprRlID == "1001");
                if (limitMdl != null)
                {
                    LIMITGRP limitGrp = Mapper.Map<Allemex.Common.Cache.Model.Limit, LIMITGRP>(limitMdl);
                    List<AprvInfGRP> aprvInfo = new List<AprvInfGRP>();
                    // The approval lookup again uses the notional currency code and BOPNmlPnAmt.
                    if (RateTradeBiz.GetApprovalInfo(limitGrp, CurTradeInfo.NmlPnpCcyCd, CurTradeInfo.BOPNmlPnAmt.Object2Double(), ref aprvInfo))
                    {
                        CurTradeInfo.AprvInfGRP = aprvInfo;
                        string tradeId = RateTradeBiz.TradeFullReverse(CurTradeInfo);
                        // A null or empty ID returns with no message and leaves the panels open,
                        // as for a new trade.
                        if (string.IsNullOrEmpty(tradeId))
                        {
                            return;
                        }
                        CurTradeInfo.FnMktInsnID = tradeId;
                        string strMsg = "";
                        if (CurTradeInfo.AprvInfGRP != null && CurTradeInfo.AprvInfGRP.Count > 0)
                        {
                            if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1003.ToString())
                            {
                                strMsg = "委托发起成功，已提交至下一审批人：" + CurTradeInfo.AprvInfGRP[0].NextAprvPsnNm;
                            }
                            else if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1002.ToString())
                            {
                                //已提交至复核岗
                                strMsg = "委托发起成功，已提交至复核岗";
                            }
                        }
                        else
                        {
                            strMsg = "委托发起成功，已提交至分行";
                        }

                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("交易编号", CurTradeInfo.FnMktInsnID);
                        ConfirmMessageBox.ShowAttach("委托发起成功", strMsg, dic);
                        IsCanSubmit = false;
                        IsCheckReadedWarning = false;
                        // Closes the same two flows, RateRiskWarning and RateNewTrade, that a
                        // new-trade submit closes.
                        ClosePanelMsgDefinition closePanelMsg = new ClosePanelMsgDefinition();
                        closePanelMsg.OrignFlowType = FlowType.RateRiskWarning;
                        closePanelMsg.FlowTypeList = new List<FlowType>() { FlowType.RateRiskWarning, FlowType.RateNewTrade };
                        MessengerInstance.Send<ClosePanelMsgDefinition>(closePanelMsg, ApplicationContext.Instance.ClosePanelMsgToken);
                    }
                    else
                    {
                        ConfirmMessageBox.Show("发起委托失败，未返回审批信息！");
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("发起委托失败，当前用户没有录入权限！");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "发起委托失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Handles code "14". It uses the same sequence as CreateNewRateTrade, with
        /// RateTradeBiz.TradeModify producing the trade ID.
        /// </summary>
        private void TradeModify()
        {
            try
            {
                Allemex.Common.Cache.Model.Limit limitMdl = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").FirstOrDefault(n => n.OprRlID == "1001");
                if (limitMdl != null)
                {
                    LIMITGRP limitGrp = Mapper.Map<Allemex.Common.Cache.Model.Limit, LIMITGRP>(limitMdl);
                    List<AprvInfGRP> aprvInfo = new List<AprvInfGRP>();
                    if (RateTradeBiz.GetApprovalInfo(limitGrp, CurTradeInfo.NmlPnpCcyCd, CurTradeInfo.BOPNmlPnAmt.Object2Double(), ref aprvInfo))
                    {
                        CurTradeInfo.AprvInfGRP = aprvInfo;
                        // The modified trade is submitted with the approval info set just above. A
                        // null or empty ID again ends the action with no message.
                        string tradeId = RateTradeBiz.TradeModify(CurTradeInfo);
                        if (string.IsNullOrEmpty(tradeId))
                        {
                            return;
                        }
                        CurTradeInfo.FnMktInsnID = tradeId;
                        string strMsg = "";
                        if (CurTradeInfo.AprvInfGRP != null && CurTradeInfo.AprvInfGRP.Count > 0)
                        {
                            if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1003.ToString())
                            {
                                strMsg = "委托发起成功，已提交至下一审批人：" + CurTradeInfo.AprvInfGRP[0].NextAprvPsnNm;
                            }
                            else if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1002.ToString())
                            {
                                //已提交至复核岗
                                strMsg = "委托发起成功，已提交至复核岗";
                            }
                        }
                        else
                        {
                            strMsg = "委托发起成功，已提交至分行";
                        }

                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("交易编号", CurTradeInfo.FnMktInsnID);
                        ConfirmMessageBox.ShowAttach("委托发起成功", strMsg, dic);
                        IsCanSubmit = false;
                        IsCheckReadedWarning = false;
                        // The close request lists RateNewTrade as well, with RateRiskWarning as
                        // origin.
                        ClosePanelMsgDefinition closePanelMsg = new ClosePanelMsgDefinition();
                        closePanelMsg.OrignFlowType = FlowType.RateRiskWarning;
                        closePanelMsg.FlowTypeList = new List<FlowType>() { FlowType.RateRiskWarning, FlowType.RateNewTrade };
                        MessengerInstance.Send<ClosePanelMsgDefinition>(closePanelMsg, ApplicationContext.Instance.ClosePanelMsgToken);
                    }
                    else
                    {
                        ConfirmMessageBox.Show("发起委托失败，未返回审批信息！");
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("发起委托失败，当前用户没有录入权限！");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "发起委托失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Handles code "05". It uses the same sequence as CreateNewRateTrade, with
        /// RateTradeBiz.TradePartReverse producing the trade ID.
        /// </summary>
        private void PartReverse()
        {
            try
            {
                Allemex.Common.Cache.Model.Limit limitMdl = EmpowerCache.Instance.GetLimitGrp("20012001,20012002").FirstOrDefault(n => n.OprRlID == "1001");
                if (limitMdl != null)
                {
                    LIMITGRP limitGrp = Mapper.Map<Allemex.Common.Cache.Model.Limit, LIMITGRP>(limitMdl);
                    List<AprvInfGRP> aprvInfo = new List<AprvInfGRP>();
                    // As in the other three handlers, the approval lookup uses BOPNmlPnAmt
                    // together with the notional currency code.
                    if (RateTradeBiz.GetApprovalInfo(limitGrp, CurTradeInfo.NmlPnpCcyCd, CurTradeInfo.BOPNmlPnAmt.Object2Double(), ref aprvInfo))
                    {
                        CurTradeInfo.AprvInfGRP = aprvInfo;
                        // The partial-reverse submit receives the trade with its approval info
                        // attached. A null or empty ID returns with no message.
                        string tradeId = RateTradeBiz.TradePartReverse(CurTradeInfo);
                        if (string.IsNullOrEmpty(tradeId))
                        {
                            return;
                        }
                        CurTradeInfo.FnMktInsnID = tradeId;
                        string strMsg = "";
                        if (CurTradeInfo.AprvInfGRP != null && CurTradeInfo.AprvInfGRP.Count > 0)
                        {
                            if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1003.ToString())
                            {
                                strMsg = "委托发起成功，已提交至下一审批人：" + CurTradeInfo.AprvInfGRP[0].NextAprvPsnNm;
                            }
                            else if (CurTradeInfo.AprvInfGRP[0].NxtStepPcsgPsnPID == 1002.ToString())
                            {
                                //已提交至复核岗
                                strMsg = "委托发起成功，已提交至复核岗";
                            }
                        }
                        else
                        {
                            strMsg = "委托发起成功，已提交至分行";
                        }

                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("交易编号", CurTradeInfo.FnMktInsnID);
                        ConfirmMessageBox.ShowAttach("委托发起成功", strMsg, dic);
                        IsCanSubmit = false;
                        IsCheckReadedWarning = false;
                        ClosePanelMsgDefinition closePanelMsg = new ClosePanelMsgDefinition();
                        closePanelMsg.OrignFlowType = FlowType.RateRiskWarning;
                        closePanelMsg.FlowTypeList = new List<FlowType>() { FlowType.RateRiskWarning, FlowType.RateNewTrade };
                        MessengerInstance.Send<ClosePanelMsgDefinition>(closePanelMsg, ApplicationContext.Instance.ClosePanelMsgToken);
                    }
                    else
                    {
                        ConfirmMessageBox.Show("发起委托失败，未返回审批信息！");
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("发起委托失败，当前用户没有录入权限！");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "发起委托失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Undoes only the theme subscription from ViewLoaded. The timer handler stays attached,
        /// and SetTimer removes it before adding it again when the view loads next.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            ThemeManager.Instance.ThemeChangeEvent -= ThemeChangeEventHander;
            // When this screen was opened from a flow other than Rate or RateRiskWarning, unloading it also
            // asks for the first new-trade step to be closed, unless that step is itself the
            // origin.
            if (OrignFlowType != Allemex.Common.UIFrame.Flow.FlowType.Rate && OrignFlowType != FlowType.RateRiskWarning)
            {
                List<FlowType> lstType = new List<FlowType>() { FlowType.RateNewTrade };
                // Removing the origin empties the list when OrignFlowType is RateNewTrade,
                // and then no close message is sent.
                lstType.Remove(OrignFlowType);
                if (lstType.Count > 0)
                {
                    ClosePanelMsgDefinition closePanelMsg = new ClosePanelMsgDefinition();
                    closePanelMsg.OrignFlowType = FlowType.RateRiskWarning;
                    closePanelMsg.FlowTypeList = lstType;
                    MessengerInstance.Send<ClosePanelMsgDefinition>(closePanelMsg, ApplicationContext.Instance.ClosePanelMsgToken);
                }
            }
        }

        /// <summary>
        /// Removing before adding keeps exactly one Timer_Tick subscription however many times
        /// ViewLoaded runs. A -= on a handler that is not yet attached does nothing.
        /// </summary>
        private void SetTimer()
        {
            TipTimer.Elapsed -= Timer_Tick;
            TipTimer.Elapsed += Timer_Tick;
        }

        /// <summary>
        /// Decrements before testing, so starting from 5 the fifth tick reaches 0. Only then is the
        /// timer stopped, the countdown text cleared and submission enabled. The test is for
        /// exactly 0, so it depends on InitData starting TipSecond at a positive value, as the 5
        /// there does.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            TipSecond -=1;
            TipSecondDisplay = "(" + tipSecond + "S)";
            if (tipSecond == 0)
            {
                TipTimer.Stop();
                TipSecondDisplay = String.Empty;
                IsCanSubmit = true;
            }
        }
    }
}
