/*
 * Drives a forward settlement and sale order page. It holds three order-control view models, one
 * per unit type ("01", "10", "06"), and keeps the chart controls, the quotation block and the
 * pair/term label in step with the active control's currency pair and term code. SetItemParam
 * routes a pipe- or comma-formatted parameter to a jump handler. Most handlers query a service on
 * a background task and marshal the result back to the UI thread, and every handler ends in
 * UnitTypeChange. ViewLoaded then builds the chart and the quotation block. While the page is
 * open, the order controls push pair or term changes back through BlockCtrlInfo2PageEvent, and
 * ViewUnLoaded closes the chart and detaches those handlers.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.TradingView;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551E653;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ForwardSettlementExChangePageViewModel : BasePanelItemViewModel
    {
        private Velritor.Plugin.Foreign.Bll.Service.ICodeBllService codeBllService = new Velritor.Plugin.Foreign.Bll.Service.CodeBllService();

        private Velritor.Plugin.Foreign.Bll.Service.IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();

        private Frame.CommonControl.TradingView.ChartChangeControl chartChange;

        private TickOhlcControl tick;

        private Frame.CommonControl.TradingView.StudiesControl studies;

        private Frame.CommonControl.TradingView.TradingViewControl tVControl;

        /// <summary>
        /// Last pair handed to the chart; the resolution radio-button handler reuses it, and does
        /// nothing while it is null.
        /// </summary>
        private string symbol;

        /// <summary>
        /// A plain field, so assigning it raises no PropertyChanged; the visible label is rebuilt
        /// through SetCcyPairDstlDes instead.
        /// </summary>
        public string CurrencyPair;

        private ILargeQuotaSelectBllService largerSerive = new LargeQuotaSelectBllService();

        private IAuthenticityQuotaBllService authenticityQuotaBllService = new AuthenticityQuotaBllService();

        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();

        /// <summary>
        /// Term codes for the forward key, read once at construction; ViewLoaded strips codes 39,
        /// 40 and 00 from it before SetCcyPairDstlDes searches it.
        /// </summary>
        private List<Param> dstlTxnDdlnCdList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);

        /// <summary>
        /// Term description passed to the chart and tick controls; "1D" is the fallback when no
        /// parameter matches the current term code.
        /// </summary>
        private string dstlTxnDdDes = "1D";

        private List<CCYPAIRVo> currencyPairList = new List<CCYPAIRVo>();

        /// <summary>
        /// Set by a quick-lock jump and cleared when the current control raises
        /// QuickTradeSubmitEvnet; while set, selecting unit type "06" keeps the template disabled.
        /// </summary>
        private bool isQuickSkip;

        /// <summary>
        /// Replaced with a fresh instance whenever the pair, term or unit type changes.
        /// </summary>
        private QLPRQM lastMqData = new QLPRQM();

        private bool markerPricePower;

        public bool MarkerPricePower
        {
            get { return markerPricePower; }
            set { Set(() => MarkerPricePower, ref markerPricePower, value); }
        }

        private bool lockPricePower;

        public bool LockPricePower
        {
            get { return lockPricePower; }
            set { Set(() => LockPricePower, ref lockPricePower, value); }
        }

        private bool orderPricePower;

        public bool OrderPricePower
        {
            get { return orderPricePower; }
            set { Set(() => OrderPricePower, ref orderPricePower, value); }
        }

        /// <summary>
        /// Default "01" makes UnitTypeChange select control index 0.
        /// </summary>
        private string unitType = "01";

        /// <summary>
        /// Order matters: index 0 is unit type "01", 1 is "10" and 2 is "06"; UnitTypeChange, the
        /// constructor's permission checks and the jump handlers all index into it by position.
        /// </summary>
        private List<ForwardSettlementExChangeCtrlViewModel> SettlementOrderCtrVMList { get; set; }

        public string UnitType
        {
            get { return unitType; }
            set { Set(() => UnitType, ref unitType, value); }
        }

        private bool templateEnable = true;

        public bool TemplateEnable
        {
            get { return templateEnable; }
            set { Set(() => TemplateEnable, ref templateEnable, value); }
        }

        /// <summary>
        /// The list must exist before the permission checks, because they index into it directly.
        /// PDID 30011005 in the group info turns on the market and order flags and submission on
        /// controls 0 and 1. PDID 30011006 turns on the lock flag and submission on control 2.
        /// </summary>
        public ForwardSettlementExChangePageViewModel()
        {
            LoadSettlementOrderCtrVMFactory();
            if (SignCache.Instance.GetFXGRPInfo().Exists(a => (a.PDID == "30011005")))
            {
                MarkerPricePower = true;
                OrderPricePower = true;
                SettlementOrderCtrVMList[0].SubmissionIsEnabled = true;
                SettlementOrderCtrVMList[1].SubmissionIsEnabled = true;
            }

            if (SignCache.Instance.GetFXGRPInfo().Exists(a => (a.PDID == "30011006")))
            {
                LockPricePower = true;
                SettlementOrderCtrVMList[2].SubmissionIsEnabled = true;
            }
        }

        /// <summary>
        /// The three controls share flow and sub-flow and differ only in UnitType. Each is loaded
        /// before it is subscribed, and all report to the same BlockCtrlInfo2Page handler.
        /// </summary>
        private void LoadSettlementOrderCtrVMFactory()
        {
            SettlementOrderCtrVMList = new List<ForwardSettlementExChangeCtrlViewModel>();
            var viewModel_1 = new ForwardSettlementExChangeCtrlViewModel()
            {
                FlowType = FlowType.ForWardSettlementAndSale,
                SubFlowType = "LockPriceTrading",
                UnitType = "01"
            };
            viewModel_1.ViewLoaded();
            viewModel_1.BlockCtrlInfo2PageEvent += BlockCtrlInfo2Page;
            SettlementOrderCtrVMList.Add(viewModel_1);

            var viewModel_0 = new ForwardSettlementExChangeCtrlViewModel()
            {
                FlowType = FlowType.ForWardSettlementAndSale,
                SubFlowType = "LockPriceTrading",
                UnitType = "10"
            };
            viewModel_0.ViewLoaded();
            viewModel_0.BlockCtrlInfo2PageEvent += BlockCtrlInfo2Page;
            SettlementOrderCtrVMList.Add(viewModel_0);

            var viewModel_2 = new ForwardSettlementExChangeCtrlViewModel()
            {
                FlowType = FlowType.ForWardSettlementAndSale,
                SubFlowType = "LockPriceTrading",
                UnitType = "06"
            };
            viewModel_2.ViewLoaded();
            viewModel_2.BlockCtrlInfo2PageEvent += BlockCtrlInfo2Page;
            SettlementOrderCtrVMList.Add(viewModel_2);
        }

        /// <summary>
        /// The pipe test runs first, so a parameter containing both '|' and ',' goes to
        /// OverViewBlockSkip. The comma form is "quotaId,type": "Q1,2" calls
        /// QuickLockViewSkip("Q1"), while a type other than 0, 1 or 2, or an empty string, changes
        /// nothing here.
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            var parameterStr = parameter.ToString();

            if (!string.IsNullOrEmpty(parameterStr))
            {
                if (parameterStr.Contains("|"))
                {
                    OverViewBlockSkip(parameterStr);
                    return;
                }
                else if (parameterStr.Contains(","))//从额度跳转过来
                {
                    // The string is known to contain a comma, so Split yields at least two parts
                    // and strs[1] exists.
                    var strs = parameterStr.Split(',');
                    string quotaId = strs[0];
                    string type = strs[1];
                    if (type == "0")//大额
                    {
                        LargerViewSkip(quotaId);
                    }
                    else if (type == "1")//真实性
                    {
                        AuthenticityViewSkip(quotaId);
                    }
                    else if (type == "2")//快捷
                    {
                        QuickLockViewSkip(quotaId);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// 概览界面forwardblockskip
        /// </summary>
        private void OverViewBlockSkip(string param)
        {
            // Runs synchronously with no service call. The first pipe segment becomes the pair,
            // and the whole string goes to control 0. UnitTypeChange runs on both success and
            // failure, so the page always ends on unit type "01".
            IsBusy = true;
            this.UnitType = "01";
            this.TemplateEnable = true;
            try
            {
                var strs = param.Split('|');
                CurrencyPair = strs[0];
                CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
                CurSettlementOrderCtrVM.LoadedBlockSkipParam(param);
                UnitTypeChange();
                IsBusy = false;
            }
            catch (Exception ex)
            {
                UnitTypeChange();
                IsBusy = false;
                ExManager.ProcessException(ex, "概览跳转结售汇制单失败", new ExceptonMessageWindow());
            }
        }

        #region 额度跳转

        /// <summary>
        /// UnitType is set to "01" before the query, so the closing UnitTypeChange selects control
        /// 0. The query runs on a background task, and all property and control updates are posted
        /// back to the UI thread.
        /// </summary>
        private void LargerViewSkip(string param)
        {
            IsBusy = true;
            UnitType = "01";
            this.TemplateEnable = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(
              () =>
              {
                  var result = new ResponseA0551E653();
                  try
                  {
                      var request = new RequestA0551E653() { FrCltFnMkTnARID = param };
                      result = largerSerive.SelectSingle(request);

                      DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          // A null result skips loading the control, and UnitTypeChange then
                          // reuses whatever pair control 0 already had.
                          if (result != null)
                          {
                              CurrencyPair = result.CcyPairEngShtNm;
                              CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
                              CurSettlementOrderCtrVM.LoadedLargerSkipParam(result);
                          }
                          UnitTypeChange();
                          IsBusy = false;
                      });
                  }
                  catch (Exception ex)
                  {
                      DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          UnitTypeChange();
                          IsBusy = false;
                          ExManager.ProcessException(ex, "大额额度明细查询失败", true);
                      });
                  }
              });
        }

        /// <summary>
        /// Same pattern as the large-quota jump, but the page pair is not assigned here.
        /// UnitTypeChange copies it afterwards from control 0 once that control has loaded the
        /// chosen pair.
        /// </summary>
        private void AuthenticityViewSkip(string param)
        {
            IsBusy = true;
            UnitType = "01";
            this.TemplateEnable = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(
              () =>
              {
                  RequestA0551E568 ra0551e568 = new RequestA0551E568();
                  try
                  {
                      ra0551e568.CstID = Environments.Instance.CurCompany.CompanyId;
                      ra0551e568.FxTnRsrvtnBsnID = param;
                      var result = authenticityQuotaBllService.GetApplyInfo(ra0551e568);
                      DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          if (result != null)
                          {
                              var ccy = result.FrCltFxTnDocCcyCd;//使用申请额度的ccy，CNY-XXX货币对与CCY-CNY相同,都用ccy-CNY
                              currencyPairList = PairCache.Instance.GetListCCYPAIR("", UnitType, "");
                              // Chooses the first "01" pair whose commodity or value currency
                              // equals the applied currency and whose name contains CNY. For
                              // example, currency USD matches a pair listing USD on either side
                              // together with CNY.
                              var temp = currencyPairList.Where(n => (n.CmdtyCcyCd.Equals(ccy) || n.ValCcyCd.Equals(ccy)) && n.CcyPairEngShtNm.Contains("CNY"));
                              string cp = string.Empty;
                              if (temp != null && temp.Count() > 0)
                              {
                                  cp = temp.FirstOrDefault().CcyPairEngShtNm;
                              }
                              // With no matching pair, control 0 is left unloaded and the page
                              // simply refreshes for unit type "01".
                              if (!string.IsNullOrEmpty(cp))
                              {
                                  CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
                                  CurSettlementOrderCtrVM.LoadAuthenticitySkipParam(result, cp);
                              }
                          }
                          UnitTypeChange();
                          IsBusy = false;
                      });
                  }
                  catch (Exception ex)
                  {
                      DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          UnitTypeChange();
                          IsBusy = false;
                          ExManager.ProcessException(ex, "真实性额度详情查询失败", new ExceptonMessageWindow());
                      });
                  }
              });
        }
        #endregion

        #region 快捷跳转报价

        /// <summary>
        /// 快捷跳转报价
        /// </summary>
        private void QuickLockViewSkip(string param)
        {
            // Unit type "06" makes UnitTypeChange pick control 2. The template stays disabled and
            // isQuickSkip stays set until that control reports a submitted quick trade.
            IsBusy = true;
            UnitType = "06";
            this.TemplateEnable = false;
            this.isQuickSkip = true;

            TaskQueryFactory.Instance.CreateTask().QueryAction(
              () =>
              {
                  try
                  {
                      var request = new Allemex.Communication.VO.P8.A0551E497.RequestA0551E497();
                      request.ShrctTnArID = param;
                      request.RcrdIdr = "";
                      request.TxnJrnlId = "";
                      Allemex.Communication.VO.P8.A0551E497.ResponseA0551E497 quickLockPriceData = iQuickLockPriceBllService.QueryInputData(request);

                      DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          if (quickLockPriceData != null)
                          {
                              CurrencyPair = quickLockPriceData.CcyPairEngShtNm;
                              CurSettlementOrderCtrVM = SettlementOrderCtrVMList[2];
                              CurSettlementOrderCtrVM.LoadedQuickSkipParam(quickLockPriceData);
                              // The handler is attached only after a successful load. It is what
                              // re-enables the template and clears isQuickSkip.
                              CurSettlementOrderCtrVM.QuickTradeSubmitEvnet += ViewModel_QuickTradeSubmissonEvnet;
                          }
                          UnitTypeChange();
                          IsBusy = false;
                      });
                  }
                  catch (Exception ex)
                  {
                      DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          UnitTypeChange();
                          IsBusy = false;
                          ExManager.ProcessException(ex, "A0551E497快捷锁价数据查询失败", new ExceptonMessageWindow());
                      });
                  }
              });
        }

        #endregion

        #region 改变货币对
        /// <summary>
        /// operate "0" carries a pair and "1" a term code; any other value changes neither but
        /// still refreshes the chart and label. An empty string is ignored entirely.
        /// </summary>
        protected void BlockCtrlInfo2Page(string str, string operate)
        {
            if (string.IsNullOrEmpty(str))
            { return; }
            if (operate == "0")
            {
                CurrencyPair = str;
            }
            else if (operate == "1")
            {
                DstlTxnDdlnCd = str;
            }
            // The chart receives the description the DstlTxnDdlnCd setter just looked up.
            // SetCcyPairDstlDes then re-derives it from the filtered list for the label.
            ChangeCurrencyPairAction();// 货币对改变，修改Tv、概览报价
            lastMqData = new QLPRQM();
            SetCcyPairDstlDes();

            if (this.BlockForwardControl != null)
            {
                QuotationBlockViewModel viewModel = this.BlockForwardControl.DataContext as QuotationBlockViewModel;
                if (viewModel != null)
                {
                    // The quote block is refreshed only when its pair or term differs from the
                    // page's, which avoids reloading identical parameters.
                    if (this.DstlTxnDdlnCd != viewModel.DstlTxnDdlnCd || CurrencyPair != viewModel.CurrencyPair)
                    { viewModel.RefreshMakingPara(CurrencyPair, DstlTxnDdlnCd); }
                }
            }
        }

        /// <summary>
        /// 改变货币对
        /// </summary>
        private void ChangeCurrencyPairAction()
        {
            // Both pair and term are required. If either is empty, the chart keeps its previous
            // symbol.
            if (!string.IsNullOrEmpty(CurrencyPair) && !string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                ChangeSymbol(CurrencyPair, dstlTxnDdDes);
            }
        }
        #endregion

        #region 快捷跳转报价

        private void ViewModel_QuickTradeSubmissonEvnet()
        {
            this.TemplateEnable = true;
            this.isQuickSkip = false;
        }
        #endregion

        #region action

        /// <summary>
        /// Command handler whose argument is the unit type. Switching to "10" re-enables the
        /// template even mid quick-jump, but switching back to "06" disables it again while
        /// isQuickSkip is still set.
        /// </summary>
        private void OnSwitchUnitTypeAction(string type)
        {
            UnitType = type;
            TemplateEnable = !(type == "06" && isQuickSkip);
            UnitTypeChange();
        }

        /// <summary>
        /// An unknown unit type leaves ctrIndex at 0, so control 0 is used. The outgoing control's
        /// timer is closed before the incoming one is opened. The page's pair and term are then
        /// taken from the incoming control, which is the source of truth after a switch.
        /// </summary>
        private void UnitTypeChange()
        {
            int ctrIndex = 0;
            switch (UnitType)
            {
                case "01":
                    ctrIndex = 0;
                    break;

                case "10":
                    ctrIndex = 1;
                    break;

                case "06":
                    ctrIndex = 2;
                    break;

                default:
                    break;
            }
            // The pair list is filtered by the new unit type.
            currencyPairList = PairCache.Instance.GetListCCYPAIR("", UnitType, "");
            CurSettlementOrderCtrVM?.CloseCurrencyTimer();
            CurSettlementOrderCtrVM = SettlementOrderCtrVMList[ctrIndex];
            if (CurrencyPair != CurSettlementOrderCtrVM.CurrencyPair)
            {
                CurrencyPair = CurSettlementOrderCtrVM.CurrencyPair;
            }
            CurSettlementOrderCtrVM.OpenCurrencyTimer();
            if (this.DstlTxnDdlnCd != CurSettlementOrderCtrVM.BlockProximalTermCd)
            {
                DstlTxnDdlnCd = CurSettlementOrderCtrVM.BlockProximalTermCd;
            }
            ChangeCurrencyPairAction();// 货币对改变，修改Tv、概览报价
            UnitTypeEffectBlock();
        }

        /// <summary>
        /// 交易类型改变，影响货币对及报价
        /// </summary>
        private void UnitTypeEffectBlock()
        {
            // Unlike BlockCtrlInfo2Page, this always refreshes the quote block without comparing
            // values. Refresh errors are logged rather than shown to the user.
            lastMqData = new QLPRQM();
            SetCcyPairDstlDes();
            if (this.BlockForwardControl != null)
            {
                QuotationBlockViewModel viewModel = this.BlockForwardControl.DataContext as QuotationBlockViewModel;
                if (viewModel != null)
                {
                    try
                    {
                        viewModel.RefreshMakingPara(CurrencyPair, DstlTxnDdlnCd);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }
            }
        }

        #endregion action

        /// <summary>
        /// An empty term code defaults to "36" through the property setter. The label is
        /// "pair(description)": a pair P whose code matches description D gives "P(D)", and no pair
        /// with no match gives "--/--(1D)". Codes removed in ViewLoaded never match here, so they
        /// show "1D".
        /// </summary>
        private void SetCcyPairDstlDes()
        {
            if (string.IsNullOrEmpty(DstlTxnDdlnCd))
            {
                DstlTxnDdlnCd = "36";
            }
            var param = dstlTxnDdlnCdList.FirstOrDefault(a => a.ParVal == DstlTxnDdlnCd);
            dstlTxnDdDes = param != null ? param.ParmNm : "1D";
            var ccypair = !string.IsNullOrEmpty(CurrencyPair) ? CurrencyPair : "--/--";
            CcyPairDstDes = ccypair + "(" + dstlTxnDdDes + ")";
        }

        /// <summary>
        /// Jump handlers already ran UnitTypeChange, so the default selection only happens when no
        /// item parameter was loaded. A user holding lock power without market power starts on unit
        /// type "06". The chart and quote block are built afterwards, so they see the selected
        /// pair.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // This runs on every load; a repeat call finds nothing left to remove.
            dstlTxnDdlnCdList.RemoveAll(n => (n.ParVal == "39" || n.ParVal == "40" || n.ParVal == "00"));
            if (!IsItemParamLoaded)
            {
                //没有锁价和市价的权限
                if (!MarkerPricePower && LockPricePower)
                {
                    UnitType = "06";
                }
                UnitTypeChange();
            }
            FindTabControl();
            AddNewBlock();
        }

        /// <summary>
        /// Exceptions are logged so unloading never throws out of the view. Detaching the handlers
        /// stops closed controls from calling back into this page.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            try
            {
                CloseBrowser();
                if (SettlementOrderCtrVMList != null)
                {
                    foreach (var item in SettlementOrderCtrVMList)
                    {
                        if (item != null)
                        {
                            item.BlockCtrlInfo2PageEvent -= BlockCtrlInfo2Page;
                            if (this.BlockForwardControl != null)
                            {
                                (this.BlockForwardControl.DataContext as QuotationBlockViewModel)?.ViewUnLoaded();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        #region K线

        private void CloseBrowser()
        {
            if (tVControl != null)
            {
                tVControl.Close();
            }
        }

        /// <summary>
        /// The chart needs a valid symbol. When the current pair is empty or not in the "00001000"
        /// pair list, it falls back to the first listed symbol. If that list is empty, the pair
        /// becomes empty and the "pair data" message is shown instead of a chart.
        /// </summary>
        private void FindTabControl()
        {
            // FindName needs the page's named grids to exist, so this runs from ViewLoaded and not
            // from the constructor.
            Grid tradingViewGrd = this.Page.FindName("TradingViewGrd") as Grid;
            string pair = CurrencyPair;
            var term = dstlTxnDdDes;
            List<Symbol> temp = SymbolConvertHelper.ConverToSymbol(PairCache.Instance.GetListCCYPAIR("00001000", "", ""));
            if (string.IsNullOrEmpty(pair))
            {
                if (temp != null && temp.Count > 0)
                {
                    pair = temp[0].symbol;
                }
            }
            else
            {
                var tempLis = temp.Where(n => (n.symbol.Equals(pair))).ToList();
                if (tempLis == null || tempLis.Count == 0)
                {
                    pair = temp.Count > 0 ? temp[0].symbol : null;
                }
            }

            if (string.IsNullOrEmpty(pair))
            {
                ConfirmMessageBox.Show("提示", "货币对数据加载异常。请等待。");
                return;
            }
            // The chart goes in row 0 and the studies bar in row 1 of TradingViewGrd. The
            // chart-switch control goes in row 2 and the tick panel in row 0 of ChartGrd. The
            // chart's enabled event turns on the switch and studies controls.
            tVControl = new Frame.CommonControl.TradingView.TradingViewControl(pair, term, temp, TradingEnum.Symbol);
            tVControl.enabled += TVControl_Enabled;
            Grid.SetRow(tVControl, 0);
            tVControl.Name = "TradingView";
            tradingViewGrd.Children.Add(tVControl);

            studies = new StudiesControl();
            Grid.SetRow(studies, 1);
            tradingViewGrd.Children.Add(studies);
            studies.ButtonClick += Studies_ButtonClick;

            Grid chartGrd = this.Page.FindName("ChartGrd") as Grid;
            chartChange = new Frame.CommonControl.TradingView.ChartChangeControl();
            Grid.SetRow(chartChange, 2);
            chartGrd.Children.Add(chartChange);
            chartChange.ComboBoxClick += ChartChange_ComboBoxClick;
            chartChange.RadioButtonClick += ChartChange_RadioButtonClick;

            tick = new TickOhlcControl();
            tick.ChangeSymbol(pair, term);
            Grid.SetRow(tick, 0);
            chartGrd.Children.Add(tick);
            // Records the pair actually charted, which may be the fallback rather than
            // CurrencyPair.
            symbol = pair;
        }

        private void TVControl_Enabled()
        {
            if (chartChange != null)
            {
                chartChange.Enabled();
            }
            if (studies != null)
            {
                studies.Enabled();
            }
        }

        /// <summary>
        /// The 分时 label requests the time-sharing chart; any other label is passed through as a
        /// resolution. flag additionally forces chart type 1, matching what ChangeSymbol sets.
        /// </summary>
        private void ChartChange_RadioButtonClick(string e, bool flag)
        {
            try
            {
                if (tVControl != null)
                {
                    if (symbol != null)
                    {
                        if (e == "分时")
                        {
                            tVControl.TimeSharingChart(symbol, dstlTxnDdDes);
                        }
                        else
                        {
                            tVControl.ChangeResolution(symbol, e, dstlTxnDdDes);
                            if (flag)
                            {
                                tVControl.SetChartType(1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "K线切换分时报错", true);
            }
        }

        /// <summary>
        /// e must be numeric text, because int.Parse throws on anything else and this handler does
        /// not catch it.
        /// </summary>
        private void ChartChange_ComboBoxClick(object sender, string e)
        {
            if (tVControl != null)
            {
                tVControl.SetChartType(int.Parse(e));
            }
        }

        private void Studies_ButtonClick(object sender, string e)
        {
            if (tVControl != null)
            {
                tVControl.SetStudy(e);
            }
        }

        /// <summary>
        /// Resets the chart to resolution "1" with chart type 1, resets the chart switch to one
        /// minute and updates the tick panel. Before FindTabControl has run the controls are null,
        /// so only the stored symbol changes.
        /// </summary>
        public void ChangeSymbol(string symbol, string term)
        {
            try
            {
                this.symbol = symbol;
                if (tVControl != null)
                {
                    tVControl.ChangeResolution(symbol, "1", term);
                    tVControl.SetChartType(1);//分时
                }

                if (chartChange != null)
                {
                    chartChange.RefeashOneMinute();
                }

                if (tick != null)
                {
                    tick.ChangeSymbol(symbol, term);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "K线切换货币对报错", true);
            }
        }

        #endregion K线

        #region 报价

        /// <summary>
        /// An existing control is kept, but it always receives a new view model built from the
        /// current unit type. The pair is pushed only if one is known, and SetCcyPairDstlDes also
        /// defaults an empty term to "36".
        /// </summary>
        private void AddNewBlock()
        {
            if (this.BlockForwardControl == null)
            {
                this.BlockForwardControl = new Plugin.Foreign.View.QuotationBlockControl();
            }
            var viewModel = new QuotationBlockViewModel("2", UnitType, "02");//默认即期结售汇板块
            this.BlockForwardControl.DataContext = viewModel;
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                viewModel.RefreshMakingPara(CurrencyPair, DstlTxnDdlnCd);
            }
            SetCcyPairDstlDes();
        }

        #endregion 报价

        #region 模板

        /// <summary>
        /// Bound label text in the form "pair(term)", rebuilt by SetCcyPairDstlDes.
        /// </summary>
        public string CcyPairDstDes
        {
            get { return ccyPairDstDes; }
            set { Set(() => CcyPairDstDes, ref ccyPairDstDes, value); }
        }

        /// <summary>
        /// Null until the first UnitTypeChange or jump handler assigns one of the three list
        /// entries.
        /// </summary>
        public ForwardSettlementExChangeCtrlViewModel CurSettlementOrderCtrVM
        {
            get { return curSettlementOrderCtrVM; }
            set { Set(() => CurSettlementOrderCtrVM, ref curSettlementOrderCtrVM, value); }
        }

        public Velritor.Plugin.Foreign.View.QuotationBlockControl BlockForwardControl
        {
            get { return blockForwardControl; }
            set { Set(() => BlockForwardControl, ref blockForwardControl, value); }
        }

        private ForwardSettlementExChangeCtrlViewModel curSettlementOrderCtrVM;
        private ICommand switchUnitTypeCommand;
        public ICommand SwitchUnitTypeCommand
        {
            // Created lazily on first access; the string argument is the unit type passed to
            // OnSwitchUnitTypeAction.
            get { return switchUnitTypeCommand ?? (switchUnitTypeCommand = new RelayCommand<string>(OnSwitchUnitTypeAction)); }
        }

        private Velritor.Plugin.Foreign.View.QuotationBlockControl blockForwardControl;
        /// <summary>
        /// The initial text matches SetCcyPairDstlDes's output for no pair and an unmatched term.
        /// </summary>
        private string ccyPairDstDes = "--/--(1D)";
        private string dstlTxnDdlnCd;
        private ICommand openTemplateCommand;

        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set
            {
                Set(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);
                // The name is looked up through ParamHandler by key and code, not through
                // dstlTxnDdlnCdList, and it overwrites the chart description on every assignment,
                // including the "36" default.
                this.dstlTxnDdDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
            }
        }

        public ICommand OpenTemplateCommand
        {
            get { return openTemplateCommand ?? (openTemplateCommand = new RelayCommand(OnOpenTemplate)); }
        }

        private void OnOpenTemplate()
        {
            // Forwards to the active order control, so it depends on CurSettlementOrderCtrVM
            // having been assigned.
            this.CurSettlementOrderCtrVM.OnOpenTemplateAction();
        }

        #endregion 模板
    }
}
