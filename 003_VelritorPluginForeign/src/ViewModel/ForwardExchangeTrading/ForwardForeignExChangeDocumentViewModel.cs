/*
 * Runs a forward foreign-exchange trading panel that holds three trading sub-view-models and keeps
 * a chart area and a quotation block in step with whichever one is current. The sub-models are
 * market price ("01"), order ("10") and lock price ("06"). The constructor builds the three, and
 * permission codes from SignCache decide which of them may submit. SetItemParam routes a menu
 * parameter to one of three jump paths, each of which loads data into a sub-model and then calls
 * UnitTypeChange. Sub-models report pair and term edits back through CtrlModel2Page, which
 * rewrites the shared fields currencyPair and dstlTxnDdlnCd and then refreshes the caption, chart
 * and block. ViewLoaded must run once Page exists, because FindTabControl looks up named grids on
 * it and creates the chart controls that ChangeSymbol later drives.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.TradingView;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Communication.VO.P8.A0551E653;
using Allemex.Communication.VO.P8.A0551EA21;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Communication.VO.P1.P1030C005;

namespace Velritor.Plugin.Foreign.ViewModel.ForwardExchangeTrading
{
    public class ForwardForeignExChangeDocumentViewModel : BasePanelItemViewModel
    {
        private ICodeBllService codeBllService = new CodeBllService();
        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        /// <summary>
        /// Used only by LargerViewSkip to fetch the single large-quota record named in the menu
        /// parameter.
        /// </summary>
        private ILargeQuotaSelectBllService largerSerive = new LargeQuotaSelectBllService();
        private IAuthenticityQuotaBllService authenticityQuotaBllService = new AuthenticityQuotaBllService();

        /// <summary>
        /// Used only by QuickLockViewSkip to fetch the input data for a quick lock-price trade.
        /// </summary>
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();

        /// <summary>
        /// Passed as the first argument to every PairCache.GetListCCYPAIR call here, so the pair
        /// list and the chart symbols are drawn from the same category.
        /// </summary>
        private readonly string _fnMkTnTpCd = "00001001";

        /* 控件属性 */
        #region
        private ChartChangeControl chartChange = null;

        /// <summary>
        /// The chart controls stay null until FindTabControl creates them in ViewLoaded, so every
        /// handler below checks them before use.
        /// </summary>
        private TickOhlcControl tick = null;

        private StudiesControl studies = null;

        private TradingViewControl tVControl = null;

        /// <summary>
        /// The symbol last sent to the chart. FindTabControl and ChangeSymbol set it, and
        /// ChartChange_RadioButtonClick reads it.
        /// </summary>
        private string symbol = null;

        /// <summary>
        /// 交易期限
        /// </summary>
        private string dstlTxnDdlnCd;

        /// <summary>
        /// Term text shown in the caption and passed to the chart. SetCcyPairDstlDes recomputes it
        /// from dstlTxnDdlnCdList and falls back to "1D" when the code has no match.
        /// </summary>
        private string dstlTxnDdDes = "1D";

        /// <summary>
        /// True from a quick-lock jump until the quick trade is submitted. While it is true,
        /// switching to type "06" keeps TemplateEnable false.
        /// </summary>
        private bool isQuickSkip = false;

        /// <summary>
        /// 所有交易类型的货币对集合
        /// </summary>
        private List<CCYPAIRVo> currencyPairList = new List<CCYPAIRVo>();

        /// <summary>
        /// Set to true in the constructor when the market/order permission code is present.
        /// ViewLoaded reads it with LockPricePower to choose the default trade type.
        /// </summary>
        public bool MarkerPricePower
        {
            get { return markerpricepower; }
            set
            {
                this.Set(() => MarkerPricePower, ref markerpricepower, value);
            }
        }
        private bool markerpricepower;

        public bool LockPricePower
        {
            get { return lockPricePower; }
            set
            {
                this.Set(() => LockPricePower, ref lockPricePower, value);
            }
        }
        private bool lockPricePower;

        public bool OrderPricePower
        {
            get { return orderPricePower; }
            set
            {
                this.Set(() => OrderPricePower, ref orderPricePower, value);
            }
        }
        private bool orderPricePower;

        /// <summary>
        /// 货币对
        /// </summary>
        private string currencyPair;

        /// <summary>
        /// 交易类型 TxnTpCd 交易类型 00-全部，01-市价，10-委托，06-锁价
        /// </summary>
        public string UnitType
        {
            get { return unitType; }
            set { this.Set(() => UnitType, ref unitType, value); }
        }
        /// <summary>
        /// Starts as "01", so the first UnitTypeChange selects the market-price sub-model unless
        /// ViewLoaded switches this to "06".
        /// </summary>
        private string unitType = "01";

        public bool TemplateEnable
        {
            get { return templateEnable; }
            set
            {
                this.Set(() => TemplateEnable, ref templateEnable, value);
            }
        }
        /// <summary>
        /// Turned false only by QuickLockViewSkip. It is restored by the quick-trade submission
        /// event, or by any type switch other than "06" while a quick skip is pending.
        /// </summary>
        private bool templateEnable = true;
        #endregion



        #region
        /// <summary>
        /// 交易控件页面ViewModel 列表
        /// </summary>
        protected List<ForwardForeignExchangTransactionCtrViewModel> ForeignTransactionCtrVMList { get; set; }


        /// <summary>
        /// 当前交易控件页面ViewModel
        /// </summary>
        public ForwardForeignExchangTransactionCtrViewModel CurForeignTransactionCtrVM
        {
            get
            {
                return curForeignTransactionCtrVM;
            }
            set
            {
                this.Set(() => CurForeignTransactionCtrVM, ref curForeignTransactionCtrVM, value);
            }
        }
        private ForwardForeignExchangTransactionCtrViewModel curForeignTransactionCtrVM;

        public QuotationBlockControl BlockControl
        {
            get { return blockControl; }
            set { Set(() => BlockControl, ref blockControl, value); }
        }
        private QuotationBlockControl blockControl;

        /// <summary>
        /// 货币对及交易期限描述  eg:AED/CNY(1D)
        /// </summary>
        public string CcyPairDstDes
        {
            get { return ccyPairDstDes; }
            set { Set(() => CcyPairDstDes, ref ccyPairDstDes, value); }
        }
        /// <summary>
        /// Placeholder caption shown until SetCcyPairDstlDes runs.
        /// </summary>
        private string ccyPairDstDes = "--/--(1D)";

        /// <summary>
        /// 最后一次报价数据
        /// </summary>
        private QLPRQM lastMqData = new QLPRQM();

        /// <summary>
        /// 交易期限List
        /// </summary>
        private List<Param> dstlTxnDdlnCdList = new List<Param>();
        #endregion

        #region cmd
        /// <summary>
        /// 切换交易类型
        /// </summary>
        public ICommand SwitchUnitTypeCommand
        {
            get
            {
                // Created once, on first access. The command parameter is the trade type code
                // string.
                return switchUnitTypeCommand ?? (switchUnitTypeCommand =
                    new RelayCommand<string>(OnSwitchUnitTypeAction));
            }
        }
        private ICommand switchUnitTypeCommand;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ForwardForeignExChangeDocumentViewModel()
        {

            // Full term parameter list. ViewLoaded later removes the entries whose ParVal is "39",
            // "40" or "00" before it is used.
            dstlTxnDdlnCdList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);
            // Must run before the permission checks below, because they index into the list this
            // call fills.
            LoadForeignTransactionCtrVMFactory();
            // Indices 0 and 1 are the market and order sub-models, in the order
            // LoadForeignTransactionCtrVMFactory adds them. One permission code enables both of
            // them.
            if (Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo().Exists(p => p.PDID == "30011007"))
            {
                ForeignTransactionCtrVMList[0].SubmissionIsEnabled = true;
                ForeignTransactionCtrVMList[1].SubmissionIsEnabled = true;
                this.MarkerPricePower = true;
                this.OrderPricePower = true;
            }
            if (Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo().Exists(p => p.PDID == "30011008"))
            {
                ForeignTransactionCtrVMList[2].SubmissionIsEnabled = true;
                this.LockPricePower = true;
            }
            this.CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[0];
        }

        /// <summary>
        /// 初始化交易页面
        /// </summary>
        private void LoadForeignTransactionCtrVMFactory()
        {
            //交易控件
            ForeignTransactionCtrVMList = new List<ForwardForeignExchangTransactionCtrViewModel>();
            // Each sub-model gets a tab definition and a fixed UnitType, is loaded, and is
            // subscribed to CtrlModel2PageEvent. The Add order fixes indices 0, 1 and 2, which
            // UnitTypeChange maps from "01", "10" and "06".
            ForwardForeignExchangTransactionCtrViewModel marketPricetModel = new ForwardForeignExchangTransactionCtrViewModel();
            marketPricetModel.SetTabDefinition(FlowType.ForWardForeignExChangeTrading, "MarketPriceTrading");
            marketPricetModel.UnitType = "01";
            marketPricetModel.ViewLoaded();
            marketPricetModel.CtrlModel2PageEvent += new ForwardForeignExchangTransactionCtrViewModel.CtrlModel2PageDelegate(CtrlModel2Page);
            ForeignTransactionCtrVMList.Add(marketPricetModel);

            ForwardForeignExchangTransactionCtrViewModel orderModel = new ForwardForeignExchangTransactionCtrViewModel();
            orderModel.SetTabDefinition(FlowType.ForWardForeignExChangeTrading, "OrderTrading");
            orderModel.UnitType = "10";
            orderModel.ViewLoaded();
            orderModel.CtrlModel2PageEvent += new ForwardForeignExchangTransactionCtrViewModel.CtrlModel2PageDelegate(CtrlModel2Page);
            ForeignTransactionCtrVMList.Add(orderModel);

            ForwardForeignExchangTransactionCtrViewModel lockPriceModel = new ForwardForeignExchangTransactionCtrViewModel();
            lockPriceModel.SetTabDefinition(FlowType.ForWardForeignExChangeTrading, "LockPriceTrading");
            lockPriceModel.UnitType = "06";
            lockPriceModel.ViewLoaded();
            lockPriceModel.CtrlModel2PageEvent += new ForwardForeignExchangTransactionCtrViewModel.CtrlModel2PageDelegate(CtrlModel2Page);
            ForeignTransactionCtrVMList.Add(lockPriceModel);

           
        }

        /// <summary>
        /// 菜单按钮传参
        /// </summary>
        /// <param name="parameter"></param>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            string param = parameter.ToString();
            if (string.IsNullOrEmpty(param))
            {
                return;
            }
            // A "|" is checked first, so a string that has both separators takes the overview
            // path. With a comma, the first part is a record id and the second a block type: "0"
            // opens a large-quota jump and "2" a quick-lock jump. Other codes do nothing; for
            // example "A1,2" calls QuickLockViewSkip("A1").
            if (param.Contains("|"))
            {
                this.OverViewBlockSkip(param);
            }
            else if (param.Contains(","))
            {
                string[] strArray = param.Split(',');
                string sFnMkTnARID = strArray[0];
                string nFxCntprtyBlckTpCd = strArray[1];
                if (nFxCntprtyBlckTpCd == "0")
                {
                    this.LargerViewSkip(sFnMkTnARID);
                }
                else if (nFxCntprtyBlckTpCd == "2")
                {
                    this.QuickLockViewSkip(sFnMkTnARID);
                }
            }
        }

        //全景图跳转事件
        private void OverViewBlockSkip(string para)
        {
            IsBusy = true;
            UnitType = "01";
            TemplateEnable = true;
            // Split always returns at least one element, so the text before the first "|" becomes
            // the currency pair.
            string[] strArrayEntrance = para.Split('|');
            if (strArrayEntrance != null && strArrayEntrance.Count() > 0)
            {
                currencyPair = strArrayEntrance[0];
            }
            CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[0];
            // The whole unsplit parameter is handed to the market-price sub-model to parse.
            CurForeignTransactionCtrVM.LoadedBlockSkipParam(para);
            IsBusy = false;
            // UnitTypeChange then copies the pair back from the current sub-model, so the value
            // set above survives only if the sub-model agrees.
            UnitTypeChange();
        }

        //大额跳转事件
        private void LargerViewSkip(string para)
        {
            TemplateEnable = true;
            IsBusy = true;
            // UnitType is set before the query so that, on either outcome, UnitTypeChange lands on
            // index 0.
            UnitType = "01";
            // The query runs on a background task and every UI change is marshalled back with
            // DispatcherHelper. Both the success and failure branches call UnitTypeChange and
            // clear IsBusy, so the busy state ends either way.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                ResponseA0551E653 response = new ResponseA0551E653();
                try
                {
                    RequestA0551E653 request = new RequestA0551E653();
                    request.FrCltFnMkTnARID = para;
                    response = this.largerSerive.SelectSingle(request);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // A null response loads nothing, but the panel is still switched to the
                        // market-price sub-model.
                        if (response != null)
                        {
                            CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[0];
                            CurForeignTransactionCtrVM.LoadedLargerSkipParam(response);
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

        //快捷锁价跳转事件
        private void QuickLockViewSkip(string para)
        {
            IsBusy = true;
            UnitType = "06";
            // The template stays disabled until ViewModel_QuickTradeSubmissonEvnet fires, or until
            // a type switch other than "06" re-enables it.
            TemplateEnable = false;
            isQuickSkip = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                #region // 查询快捷锁价参数
                try
                {
                    var request = new RequestA0551E497();
                    request.ShrctTnArID = para;
                    // Only the shortcut id is meaningful here; the record and journal identifiers
                    // are sent empty.
                    request.RcrdIdr = "";
                    request.RcrdIdr = "";
                    request.TxnJrnlId = "";

                    var quickLockPriceData = iQuickLockPriceBllService.QueryInputData(request);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (quickLockPriceData != null)
                        {
                            CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[2];
                            // The lock-price page is cleared before loading, so fields from an
                            // earlier trade do not mix with the quick-lock data.
                            CurForeignTransactionCtrVM.ClearPage();
                            CurForeignTransactionCtrVM.LoadedQuickSkipParam(quickLockPriceData);
                            // Subscribing here ties the template re-enable to this specific jump's
                            // submission.
                            CurForeignTransactionCtrVM.QuickTradeSubmissonEvnet += ViewModel_QuickTradeSubmissonEvnet;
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
                #endregion
            });
        }

        /// <summary>
        /// 控件页面数据回传
        /// </summary>
        /// <param name="str"></param>
        protected void CtrlModel2Page(string str, string operate)
        {
            // Empty text is ignored. Operate "0" carries a currency pair and "1" a term code; any
            // other operate value changes no field but still refreshes everything below.
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            if (operate == "0")
            {
                //货币对
                currencyPair = str;
            }
            else if (operate == "1")
            {
                //交易期限
                dstlTxnDdlnCd = str;
            }
            // A new pair or term makes the cached quote meaningless, so it is reset before
            // redisplay.
            lastMqData = new QLPRQM();//重置报价信息
            SetCcyPairDstlDes();
            // SetCcyPairDstlDes runs first because ChangeCurrencyPairAction sends the freshly
            // computed dstlTxnDdDes to the chart.
            ChangeCurrencyPairAction();//获取分钟线数据
            if (BlockControl != null)
            {
                var viewModel = (BlockControl.DataContext as QuotationBlockViewModel);
                if (viewModel != null)
                {
                    viewModel.RefreshMakingPara(currencyPair, dstlTxnDdlnCd);
                }
            }
        }

        /// <summary>
        /// 请求折线图数据
        /// </summary>
        private void ChangeCurrencyPairAction()
        {
            // The chart is changed only when both the pair and the term code are known. It
            // receives the term description, not the code.
            if (!string.IsNullOrEmpty(currencyPair) && !string.IsNullOrEmpty(dstlTxnDdlnCd))
            {
                ChangeSymbol(currencyPair, dstlTxnDdDes);
            }
        }

        /// <summary>
        /// 快捷提交交易后恢复模板可用，交易类型可切换
        /// </summary>
        private void ViewModel_QuickTradeSubmissonEvnet()
        {
            TemplateEnable = true;
            isQuickSkip = false;
        }


        #region 业务逻辑
        /// <summary>
        /// 切换交易类型
        /// </summary>
        /// <param name="type"></param>
        private void OnSwitchUnitTypeAction(string type)
        {
            // For example, type "06" with a pending quick skip gives false, and any other case
            // gives true. UnitTypeChange reads the UnitType property, not type, to pick the
            // sub-model.
            TemplateEnable = !(type == "06" && isQuickSkip);

            UnitTypeChange();
        }

        /// <summary>
        /// 获取下拉列表
        /// </summary>
        /// <returns></returns>
        public List<CCYPAIRVo> GetPairList()
        {
            // Filters pairs by the current unitType field. The list is refetched on every
            // UnitTypeChange.
            return PairCache.Instance.GetListCCYPAIR(_fnMkTnTpCd, unitType,"");
        }
        #endregion   

        /// <summary>
        /// 改变交易类型时，页面默认的交易类型值及报价模块也会更新
        /// </summary>
        private void UnitTypeChange()
        {
            // Maps the type code to a sub-model index. Any unrecognised code falls back to index
            // 0, the market-price page.
            int index = 0;
            if (UnitType == "01")
            {
                index = 0;
            }
            else if (UnitType == "10")
            {
                index = 1;
            }
            else if (UnitType == "06")
            {
                index = 2;
            }
            currencyPairList = GetPairList();
            // All timers are closed and only the current sub-model's timer is reopened, so just
            // the visible page keeps refreshing its currency data.
            foreach (var model in ForeignTransactionCtrVMList)
            {
                model?.CloseCurrencyTimer();
            }
            if (CurForeignTransactionCtrVM != ForeignTransactionCtrVMList[index])
            {
                CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[index];
            }
            CurForeignTransactionCtrVM.OpenCurrencyTimer();
            // After a switch the current sub-model is the source of the pair and term, and these
            // shared fields are overwritten from it.
            if (currencyPair != CurForeignTransactionCtrVM.CurrencyPair)
            {
                currencyPair = CurForeignTransactionCtrVM.CurrencyPair;
            }
            if (dstlTxnDdlnCd != CurForeignTransactionCtrVM.BlockProximalTermCd)
            {
                dstlTxnDdlnCd = CurForeignTransactionCtrVM.BlockProximalTermCd;
            }
            // This must precede ChangeCurrencyPairAction, because it recomputes dstlTxnDdDes,
            // which the chart call then uses.
            UnitTypeEffectBlock();
            ChangeCurrencyPairAction();//获取分钟线数据

        }

        /// <summary>
        /// 交易类型切换期限改变
        /// </summary>
        private void UnitTypeEffectBlock()
        {
            lastMqData = new QLPRQM();//重置报价信息
            SetCcyPairDstlDes();
            if (BlockControl != null)
            {
                var viewModel = (BlockControl.DataContext as QuotationBlockViewModel);
                if (viewModel != null)
                {
                    // A failure in the block refresh is only logged, so a type switch still
                    // completes.
                    try
                    {
                        viewModel.RefreshMakingPara(currencyPair, dstlTxnDdlnCd);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error(e);
                    }
                }
            }
        }

        private void SetCcyPairDstlDes()
        {
            // An empty term becomes "36" and is written back into the field, so later block
            // refreshes also receive "36".
            if (string.IsNullOrEmpty(dstlTxnDdlnCd))
            {
                dstlTxnDdlnCd = "36";
            }
            // For example, pair "AED/CNY" with a code whose parameter name is "1D" gives
            // "AED/CNY(1D)". An unmatched code shows "(1D)", and an empty pair shows "--/--".
            var dstlTxnDdItem = dstlTxnDdlnCdList.FirstOrDefault(a => a.ParVal == dstlTxnDdlnCd);
            dstlTxnDdDes = dstlTxnDdItem != null ? dstlTxnDdItem.ParmNm : "1D";
            string ccyPairDesc = string.IsNullOrEmpty(currencyPair) ? "--/--" : currencyPair;
            CcyPairDstDes = ccyPairDesc + "(" + dstlTxnDdDes + ")";
        }

        #region BaseViewInterface
        /// <summary>
        /// View Loaded
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (ForeignTransactionCtrVMList != null)
            {
                foreach (ForwardForeignExchangTransactionCtrViewModel vModel in ForeignTransactionCtrVMList)
                {
                    if (vModel != null)
                    {
                        // Removing before adding keeps exactly one subscription per sub-model
                        // across repeated loads. It also restores the subscriptions that
                        // ViewUnLoaded removed.
                        vModel.CtrlModel2PageEvent -= CtrlModel2Page;
                        vModel.CtrlModel2PageEvent += CtrlModel2Page;
                    }
                }
            }
            // After the first load this finds nothing more to remove.
            dstlTxnDdlnCdList.RemoveAll(n => n.ParVal == "39" || n.ParVal == "40" || n.ParVal == "00");
            if (!IsItemParamLoaded)
            {
                // The default switches to lock price only when the market permission is absent and
                // the lock permission is present. Otherwise it stays "01".
                if (!this.MarkerPricePower && this.LockPricePower)
                {
                    UnitType = "06";
                }
                UnitTypeChange();
            }
            // The chart is built before the quotation block. Both use the pair and term that
            // UnitTypeChange has just settled.
            FindTabControl();
            AddNewMakingBlock();
        }
        /// <summary>
        /// ViewUnLoaded
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            try
            {
                // Closes the chart connection first, then detaches the sub-model handlers. Any
                // exception in either step is logged, not rethrown.
                CloseBrowser();
                if (ForeignTransactionCtrVMList != null)
                {
                    foreach (ForwardForeignExchangTransactionCtrViewModel vModel in ForeignTransactionCtrVMList)
                    {
                        if (vModel != null)
                        {
                            vModel.CtrlModel2PageEvent -= CtrlModel2Page;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        private void CloseBrowser()
        {
            if (tVControl != null)
            {
                tVControl.Close();
            }
        }

        /// <summary>
        /// 找到所有的内部控件，对其进行操作
        /// </summary>
        private void FindTabControl()
        {
            Grid gridTV = Page.FindName("TradingViewGrd") as Grid;
            string pair = currencyPair;
            // Picks the chart pair: the current pair if the cached symbol list contains it,
            // otherwise the first listed symbol.
            var listPair = SymbolConvertHelper.ConverToSymbol(PairCache.Instance.GetListCCYPAIR(_fnMkTnTpCd, "", ""));
            if (string.IsNullOrEmpty(pair))
            {
                if (listPair != null && listPair.Count > 0)
                {
                    pair = listPair[0].symbol;
                }
            }
            else
            {
                List<Symbol> temp = listPair.Where(n => n.symbol.Equals(pair)).ToList();
                if (temp == null || temp.Count == 0)
                {
                    pair = listPair[0].symbol;
                }
            }
            // If no pair is found, no chart controls are created. They stay null, and the null
            // checks in the handlers skip all chart updates.
            if (string.IsNullOrEmpty(pair))
            {
                ConfirmMessageBox.Show("提示", "货币对数据加载异常。请等待。");
                return;
            }
            // The chart and the tick control below both get the same pair and term description, so
            // the two views start in step.
            tVControl = new TradingViewControl(pair, dstlTxnDdDes, listPair, TradingEnum.Symbol);
            tVControl.enabled += TVControl_Enabled;
            Grid.SetRow(tVControl, 0);
            tVControl.Name = "TradingView";
            gridTV.Children.Add(tVControl);
            studies = new StudiesControl();
            Grid.SetRow(studies, 1);
            gridTV.Children.Add(studies);
            studies.ButtonClick += Studies_ButtonClick;

            Grid gridChart = Page.FindName("ChartGrd") as Grid;
            chartChange = new ChartChangeControl();
            Grid.SetRow(chartChange, 2);
            gridChart.Children.Add(chartChange);
            chartChange.ComboBoxClick += ChartChange_ComboBoxClick;
            chartChange.RadioButtonClick += ChartChange_RadioButtonClick;

            tick = new TickOhlcControl();
            tick.ChangeSymbol(pair, dstlTxnDdDes);
            Grid.SetRow(tick, 0);
            gridChart.Children.Add(tick);
            // Remembered so the resolution handler can redraw the same symbol.
            symbol = pair;
        }
        #endregion

        /// <summary>
        /// 断连后重新连接通知
        /// </summary>
        private void TVControl_Enabled()
        {
            // Called when the chart control raises enabled; it turns the chart selector and
            // studies controls back on.
            if (chartChange != null)
            {
                chartChange.Enabled();
            }
            if (studies != null)
            {
                studies.Enabled();
            }

        }

        private void ChartChange_RadioButtonClick(string e, bool isClear)
        {
            try
            {
                if (tVControl != null && symbol != null)
                {
                    // "分时" selects the time-sharing chart. Any other text is passed to the chart
                    // as a resolution, and isClear then resets the chart type to 1.
                    if (e == "分时")
                    {
                        tVControl.TimeSharingChart(symbol, dstlTxnDdDes);
                    }
                    else
                    {
                        tVControl.ChangeResolution(symbol, e, dstlTxnDdDes);
                        if (isClear)
                        {
                            tVControl.SetChartType(1);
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
        /// 切换后展示的K线指标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartChange_ComboBoxClick(object sender, string e)
        {
            if (tVControl != null)
            {
                // The combo box text is parsed as the integer chart type.
                tVControl.SetChartType(int.Parse(e));
            }
        }

        /// <summary>
        /// 切换后的K线指标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Studies_ButtonClick(object sender, string e)
        {
            if (tVControl != null)
            {
                tVControl.SetStudy(e);
            }
        }

        /// <summary>
        /// 切换货币对
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="term"></param>
        public void ChangeSymbol(string symbol, string term)
        {
            try
            {
                // Stored even when no chart exists, so later resolution changes use the new
                // symbol.
                this.symbol = symbol;
                if (tVControl != null)
                {
                    // A symbol change resets the chart to resolution "1" and chart type 1.
                    // RefeashOneMinute below brings the selector control into line with that.
                    tVControl.ChangeResolution(symbol, "1", term);
                    tVControl.SetChartType(1);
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

        private void AddNewMakingBlock()
        {
            // The block control is reused across loads but gets a new view model each time, built
            // with the UnitType current at load.
            if (BlockControl == null)
            {
                BlockControl = new QuotationBlockControl();
            }
            var vModel = new QuotationBlockViewModel("2",UnitType,"02");
            BlockControl.DataContext = vModel;
            if (!string.IsNullOrEmpty(currencyPair))
            {
                // Skipped when no pair is known. In that case the block is refreshed later through
                // CtrlModel2Page or UnitTypeEffectBlock.
                vModel.RefreshMakingPara(currencyPair, dstlTxnDdlnCd);
            }
            SetCcyPairDstlDes();
        }
    }
}
