/*
 * Backs a swap trading page for one application record: it builds a live-price request, keeps two
 * child view models (one per pricing type, keyed "01" and "06"), queries account, balance, margin
 * and credit-limit data, and drives a chart area and a quotation block. SetItemParam must run
 * first, because nearly every other method reads param, and OnSwitchUnitType(true) must run before
 * QueryA0551EA14 because that query reads CurrentVM. Children report pair or term picks back
 * through BlockCtrlInfo2PageEvent, and a static RefreshPageEvent triggers a reload of the record
 * into every child. Shared state includes param, dic, CurrentVM, CurrencyPair, dstlTxnDdlnCd and
 * dicAcc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E779;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PF18;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.TradingView;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SwapTradingDocumentViewModel : SwapTradingBaseViewModel
    {
        #region ***私有字段***
        /// <summary>
        /// Set by SetItemParam and replaced by GetParamTask when a reload finds exactly one
        /// matching record.
        /// </summary>
        private FxTnClTxnAplyMgtVO param;//接收参数
        /// <summary>
        /// Built once by InitA0551PF18; the same instance is handed to both child view models, so
        /// they share one request object.
        /// </summary>
        public RequestA0551PF18 requsetA0551PF18;//实时价格查询请求
        /// <summary>
        /// The child whose timer is running; OnSwitchUnitType stops every child's timer and then
        /// starts only this one.
        /// </summary>
        private SwapTradingDocumentControlViewModel currentVM;
        private bool markerPriceIsEnabled;
        private bool lockPriceIsEnabled;

        /// <summary>
        /// 以客户户加保存（key：账户）
        /// </summary>
        private Dictionary<string, SetlAccGroup> dicAcc = new Dictionary<string, SetlAccGroup>();
        /// <summary>
        /// Child view models keyed by their UnitType, which is "01" or "06" after
        /// OnSwitchUnitType(true) fills it.
        /// </summary>
        private Dictionary<string, SwapTradingDocumentControlViewModel> dic = new Dictionary<string, SwapTradingDocumentControlViewModel>();
        /// <summary>
        /// Cache for GetSwapCcyPairs; it is filled only while empty, so a non-empty result is
        /// reused for the life of this instance.
        /// </summary>
        private List<CCYPAIRVo> listCcyPair = new List<CCYPAIRVo>();
        /// <summary>
        /// Standard terms for the current pair, used to map a term picked in a child to a supported
        /// term code.
        /// </summary>
        private List<Param> termList = new List<Param>();
        private ICommand avlLmtCommand;
        private ICommand refreshCurrencyBalanceCommand;
        private ICommand refreshMarginCommand;
        /// <summary>
        /// Closes the chart control when one exists; the control stays in its grid.
        /// </summary>
        private void CloseBrowser()
        {
            if (tVControl != null)
                tVControl.Close();
        }

        #region K线
        /// <summary>
        /// Picks the chart symbol and builds the chart area. If CurrencyPair is empty, the first
        /// converted symbol is used. If CurrencyPair is not among the symbols, the first symbol is
        /// used as well. For example, "EUR/USD" with symbols ["AUD/USD","USD/JPY"] gives "AUD/USD".
        /// With no usable pair it shows a message and adds nothing.
        /// </summary>
        private void FindTabControl(string termCn)
        {
            Grid tradVi = Page.FindName("TradingViewGrd") as Grid;//工具栏组控件加载
            string pair = CurrencyPair;

            List<Symbol> symbols = SymbolConvertHelper.ConverToSymbol(GetSwapCcyPairs());


            if (string.IsNullOrEmpty(pair))
            {
                if (symbols != null && symbols.Count > 0)
                {
                    pair = symbols[0].symbol;
                }
            }
            else
            {
                //非空就查询。
                var plxlist = symbols.Where(n => n.symbol.Equals(pair)).ToList();
                if (plxlist == null || plxlist.Count == 0)
                {
                    pair = symbols.Count > 0 ? symbols[0].symbol : null;
                }
            }

            if (string.IsNullOrEmpty(pair))
            {
                ConfirmMessageBox.Show("提示", "货币对数据加载异常。请等待。");
                return;
            }
            // The chart goes in row 0 and the study toolbar in row 1 of TradingViewGrd. The
            // chart-type selector goes in row 2 and the tick display in row 0 of ChartGrd.
            tVControl = new TradingViewControl(pair, termCn, symbols, TradingEnum.Symbol);
            // The selector and study toolbar are enabled only when the chart raises its enabled
            // event.
            tVControl.enabled += TVControl_Enabled;
            Grid.SetRow(tVControl, 0);
            tVControl.Name = "TradingView";
            tradVi.Children.Add(tVControl);

            //工具栏组控件加载
            studies = new StudiesControl();
            Grid.SetRow(studies, 1);
            tradVi.Children.Add(studies);
            studies.ButtonClick += Studies_ButtonClick;


            Grid charGrd = Page.FindName("ChartGrd") as Grid;
            //右侧的加载
            chartChange = new ChartChangeControl();
            Grid.SetRow(chartChange, 2);
            charGrd.Children.Add(chartChange);
            chartChange.ComboBoxClick += ChartChange_ComboBoxClick;
            chartChange.RadioButtonClick += ChartChange_RadioButtonClick;

            tick = new TickOhlcControl();
            Grid.SetRow(tick, 0);
            charGrd.Children.Add(tick);


            // Remembers the chosen pair so that chart-type and resolution changes apply to it.
            this.symbol = pair;
        }

        /// <summary>
        /// Runs when the chart raises its enabled event; each control is null-checked because it
        /// may not have been created yet.
        /// </summary>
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
        /// 交易页面切分时图
        /// </summary>
        /// <param name="e"></param>
        private void ChartChange_RadioButtonClick(string e, bool isInit)
        {
            //锁价窗口 默认分时图
            try
            {
                // Does nothing until FindTabControl or ChangeSymbol has set both the chart and the
                // symbol. The current term description is passed along with the symbol.
                if (tVControl != null && symbol != null)
                {
                    if (e == "分时")
                        tVControl.TimeSharingChart(symbol, dstlTxnDdDes);
                    else
                    {
                        // Any other label is passed through as the resolution. Only the initial
                        // selection also forces chart type 1.
                        tVControl.ChangeResolution(symbol, e, dstlTxnDdDes);
                        if (isInit)
                        {
                            tVControl.SetChartType(1);//默认显示为折线图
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
        /// 修改折线图 蜡烛图 条形图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartChange_ComboBoxClick(object sender, string e)
        {
            if (tVControl != null)
            {
                // The selector sends the chart type as a numeric string; a non-numeric value makes
                // Int32.Parse throw, and this handler does not catch it.
                tVControl.SetChartType(Int32.Parse(e));
            }
        }
        #endregion

        #endregion

        #region ***属性***
        /// <summary>
        /// Changing this property leads PropertyChangedEx to call OnSwitchUnitType, which swaps
        /// CurrentVM to the child with the same key.
        /// </summary>
        public string UnitType { get => unitType; set => Set(nameof(UnitType), ref unitType, value); }

        public SwapTradingDocumentControlViewModel CurrentVM
        {
            get => currentVM;
            set => Set(nameof(CurrentVM), ref currentVM, value);
        }

        public bool MarkerPriceIsEnabled { get => markerPriceIsEnabled; set => Set(nameof(MarkerPriceIsEnabled), ref markerPriceIsEnabled, value); }
        public bool LockPriceIsEnabled { get => lockPriceIsEnabled; set => Set(nameof(LockPriceIsEnabled), ref lockPriceIsEnabled, value); }
        /// <summary>
        /// Commands are created on first access and then reused.
        /// </summary>
        public ICommand AvlLmtCommand => avlLmtCommand ?? (avlLmtCommand = new RelayCommand(OnAvlLmtAction));
        public ICommand RefreshCurrencyBalanceCommand => refreshCurrencyBalanceCommand ?? (refreshCurrencyBalanceCommand = new RelayCommand<string>(OnRefreshCurrencyBalanceAction));
        public ICommand RefreshMarginCommand => refreshMarginCommand ?? (refreshMarginCommand = new RelayCommand<SwapTradingDocumentControlViewModel.MrgnInfModel>(OnRefreshMarginAction));
        #endregion

        /// <summary>
        /// Each flag is true when the group info cache holds the given PDID. MarkerPriceIsEnabled
        /// becomes SubmitIsEnabled of child "01", LockPriceIsEnabled that of child "06", and
        /// together they pick the initial child.
        /// </summary>
        public SwapTradingDocumentViewModel()
        {
            //品种控制
            this.MarkerPriceIsEnabled = Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo()
                .Exists(a => a.PDID == "30011009");
            this.LockPriceIsEnabled = Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo()
                .Exists(a => a.PDID == "30011010");
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The event is static, so the publisher holds a reference to this instance until
            // ViewUnLoaded removes the handler.
            SwapTradingDocumentControlViewModel.RefreshPageEvent += RefreshPage;
        }

        /// <summary>
        /// Tears down in order: unsubscribe the static refresh event, stop the active timer, close
        /// the chart, then detach and unload every child. Errors in the chart or child teardown are
        /// only logged.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();

            SwapTradingDocumentControlViewModel.RefreshPageEvent -= RefreshPage;
            if (CurrentVM?.timer != null)
            {
                CurrentVM.timer.Stop();
            }
            try
            {
                CloseBrowser();
                if (dic != null)
                {
                    foreach (var item in dic.Values)
                    {
                        if (item != null)
                        {
                            item.BlockCtrlInfo2PageEvent -= BlockCtrlInfo2Page;
                            //关闭动态报价控件的线程
                            if (BlockControl != null)
                            {
                                (BlockControl.DataContext as SwapTradingQuotationBlockViewModel)?.ViewUnLoaded();
                            }
                            item.ViewUnLoaded();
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
        /// Base handling runs first; a UnitType change then rebuilds nothing, it only switches the
        /// active child.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            base.PropertyChangedEx(propertyName);
            if (propertyName == nameof(UnitType))
            {
                OnSwitchUnitType();
            }
        }

        /// <summary>
        /// 接收参数
        /// 去查询掉期交易详情
        /// </summary>
        /// <param name="parameter"></param>
        public override void SetItemParam(object parameter)
        {
            // A parameter of any other type leaves param null.
            param = parameter as FxTnClTxnAplyMgtVO;

            // Must precede OnSwitchUnitType(true), which copies requsetA0551PF18 into the new
            // children.
            InitA0551PF18();//实时价格查询请求

            OnSwitchUnitType(true);

            // The call returns at its first await, so the account lookup and balance refreshes
            // finish later while the following lines run.
            QueryA0551EA14(null);//查询币种账号信息
            QueryA0551E779();
            // CurrencyPair is set only after the children and the quotation-block refresh in
            // OnSwitchUnitType, so that first pass shows "--/--".
            this.CurrencyPair = this.param.CcyPairEngShtNm;
            #region 业务期限处理
            try
            {
                //获取品种期限
                termList = CcyPairTermCache.Instance.GetStantardTerm(CurrencyPair);
            }
            catch (Exception ex)
            {
                // On failure termList keeps its previous contents.
                ExManager.ProcessException(ex, $"货币对[{CurrencyPair}]期限查询失败", new ExceptonMessageWindow());
            }
            #endregion

            try
            {
                // Closes any chart from an earlier call before FindTabControl builds a new one.
                CloseBrowser();
                if (dic != null)
                {
                    foreach (var item in dic.Values)
                    {
                        if (item != null)
                        {
                            item.BlockCtrlInfo2PageEvent -= BlockCtrlInfo2Page;
                            //关闭动态报价控件的线程
                            if (BlockControl != null)
                            {
                                (BlockControl.DataContext as SwapTradingQuotationBlockViewModel)?.ViewUnLoaded();
                            }
                        }
                    }
                }
                // The chart starts with the "1D" term.
                FindTabControl("1D");
                // By this point SetCcyPairDstlDes, called through OnSwitchUnitType, has normally
                // already defaulted dstlTxnDdlnCd.
                AddNewBlock();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 重新拿系统配置的参数
        /// </summary>
        /// <param name="frCltFxTnAplyID"></param>
        private void GetParamTask(string frCltFxTnAplyID)
        {
            try
            {
                var query = new RequestA0551E565();
                query.PdID = "00001003,00001004";
                query.TxnPpsCd = "29";
                query.FrCltFxTnAplyID = frCltFxTnAplyID;
                ResponseMsgBodyComb resmsg = null;
                var _parama = swapTradingBllService.QueryA0551E565(query, 1, 20, ref resmsg);
                if (_parama != null && _parama.Count == 1)
                {
                    this.param = _parama[0];
                }
                else
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ConfirmMessageBox.Show(string.Format("掉期申请记录[{0}]查询失败", frCltFxTnAplyID));
                    });
                }
            }
            catch (Exception ex)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, string.Format("掉期申请记录[{0}]查询失败", frCltFxTnAplyID), new ExceptonMessageWindow());
                });
            }
        }

        /// <summary>
        /// Runs on the thread pool. It stops the active timer, reloads param, and pushes it into
        /// every child and re-initializes each one. Only then does it restart the active timer, so
        /// no poll runs against a half-updated child.
        /// </summary>
        private async void RefreshPage()
        {
            await Task.Run(() =>
            {
                IsBusy = true;
                CurrentVM.timer.Stop();
                GetParamTask(param.FrCltFxTnAplyID);//重新拿系统配置的参数

                foreach (var item in dic.Values)//循环初始掉期的参数
                {
                    item.Param = param;
                    item.Init();
                }

                CurrentVM.timer.Start();
                IsBusy = false;
            });
        }
        /// <summary>
        /// 切换参考价类型
        /// </summary>
        private void OnSwitchUnitType(bool isInit = false)
        {
            try
            {
                if (isInit)
                {
                    if (dic?.Count > 0)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.BlockCtrlInfo2PageEvent -= BlockCtrlInfo2Page;
                            item.ViewUnLoaded();
                        }
                    }
                    // Old children are detached and unloaded first, so they stop raising
                    // BlockCtrlInfo2PageEvent into this page.
                    dic.Clear();
                    var tmp1 = new SwapTradingDocumentControlViewModel();
                    tmp1.Param = param;
                    tmp1.requsetA0551PF18 = requsetA0551PF18;
                    tmp1.UnitType = "01";
                    tmp1.SubmitIsEnabled = MarkerPriceIsEnabled;
                    tmp1.ViewLoaded();
                    tmp1.BlockCtrlInfo2PageEvent += BlockCtrlInfo2Page;
                    dic.Add(tmp1.UnitType, tmp1);

                    var tmp2 = new SwapTradingDocumentControlViewModel();
                    tmp2.Param = param;
                    tmp2.requsetA0551PF18 = requsetA0551PF18;
                    tmp2.UnitType = "06";
                    tmp2.SubmitIsEnabled = LockPriceIsEnabled;
                    tmp2.ViewLoaded();
                    tmp2.BlockCtrlInfo2PageEvent += BlockCtrlInfo2Page;
                    dic.Add(tmp2.UnitType, tmp2);
                }

                // When only the lock-price permission is held, the backing field is set directly
                // instead of UnitType, bypassing the UnitType setter.
                if (isInit && !MarkerPriceIsEnabled && LockPriceIsEnabled)
                {
                    unitType = "06";
                }

                foreach (var item in dic.Values)
                {
                    // Every child learns the selected type and is stopped; only CurrentVM is
                    // restarted below.
                    item.CurrentUnitType = UnitType;
                    item.timer.Stop();
                }

                // Example: MarkerPriceIsEnabled false and LockPriceIsEnabled true gives dic["06"].
                // Any other initial combination gives dic["01"].
                CurrentVM = isInit
                    ? (!MarkerPriceIsEnabled && LockPriceIsEnabled ? dic["06"] : dic["01"])
                    : dic[UnitType];

                CurrentVM.timer.Start();
                RefreshAllMargin();
                if (!isInit)
                {
                    // On a switch the chart is re-pointed at the current pair. During init
                    // FindTabControl does this later instead.
                    ChangeCurrencyPairAction();
                }
                UnitTypeEffectBlock();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, $"初始化失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 查询币种账号信息
        /// </summary>
        /// <param name="account">币种账号信息</param>
        private async void QueryA0551EA14(string account)
        {
            try
            {
                var request = new RequestA0551EA14();
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.FnMkTnTpCd = param.PdID;
                if (param.PdID == "00001003")//即期
                {
                    request.EnqrInd = "0";
                    request.FrCltFxTnFndsCharCd = param.FrCltFxTnDlFndsCharCd;
                    request.FrCltFxTnNEFndsCharCd = param.FrCltFxTnNEFndsCharCd;
                }
                else if (param.PdID == "00001004")//远期
                {
                    request.EnqrInd = "1";
                }
                request.FnMktBsnTpCd = param.FnMktBsnTpCd;
                request.FXPrcDetrModCd = CurrentVM.UnitType;
                dicAcc.Clear();

                await Task.Run(() =>
                {
                    TaskA0551EA14(request, param.CmdtyCcyCd);
                    TaskA0551EA14(request, param.ValCcyCd);
                });
                //查询后刷新余额
                OnRefreshCurrencyBalanceAction(param.FrCltFxTnCcy1AccNo);
                OnRefreshCurrencyBalanceAction(param.FrCltFxTnCcy2AccNo);
                OnRefreshCurrencyBalanceAction(param.FrCltFxTnDslCcy1AccNo);
                OnRefreshCurrencyBalanceAction(param.FrCltFxTnDslCcy2AccNo);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "币种账号信息查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Copies the template into a new request per currency, so the template itself never gets a
        /// CcyCd. Accounts are merged into dicAcc by ACCID with the first one kept. For example, a
        /// first reply with A1 and a second with A1 and A2 leaves one A1 (from the first reply)
        /// plus A2. A service failure is reported and adds nothing.
        /// </summary>
        private void TaskA0551EA14(RequestA0551EA14 request, string ccycd)
        {
            try
            {
                var req = new RequestA0551EA14();
                req.CstID = request.CstID;
                req.EnqrInd = request.EnqrInd;
                req.FnMkTnTpCd = request.FnMkTnTpCd;
                req.FnMktBsnTpCd = request.FnMktBsnTpCd;
                req.FrCltFxTnFndsCharCd = request.FrCltFxTnFndsCharCd;
                req.FrCltFxTnNEFndsCharCd = request.FrCltFxTnNEFndsCharCd;
                req.FXPrcDetrModCd = request.FXPrcDetrModCd;
                req.CcyCd = ccycd;
                ResponseA0551EA14 response = null;
                try
                {
                    response = foreignExChangeBllService.LoadA0551EA14(req);
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "币种账号信息查询失败", new ExceptonMessageWindow());
                    });
                }
                if (response != null && response.AccGroup != null && response.AccGroup.Count > 0)
                {
                    foreach (var item in response.AccGroup)
                    {
                        if (dicAcc == null || !dicAcc.ContainsKey(item.ACCID))
                        {
                            dicAcc.Add(item.ACCID, item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "币种账号信息查询失败", new ExceptonMessageWindow());
                });
            }
        }

        /// <summary>
        /// 异步查询授信额度
        /// </summary>
        private void QueryA0551E779()
        {
            Task.Run(() =>
            {
                try
                {
                    var query = new RequestA0551E779
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        ASPDECD = param.PdID,
                        FnMktCstCLCd = "01",
                        PDCLCd = "A"
                    };
                    ResponseA0551E779 response = null;
                    try
                    {
                        response = swapTradingBllService.QueryA0551E779(query);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "授信额度查询失败", new ExceptonMessageWindow());
                        });
                    }
                    if (response != null)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.MyProperty3 = response.AvlLmt;//账面可用额度
                            item.FnMktAvlLmtCcyCd = response.CcyCd;//可用额度币种代码
                        }
                    }
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "授信额度查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        private void OnAvlLmtAction()
        {
            QueryA0551E779();
        }

        /// <summary>
        /// Refreshes one account balance. Accounts not in dicAcc are skipped. A null account makes
        /// ContainsKey throw ArgumentNullException, which the outer catch reports. The balance is
        /// written only when the reply has a non-empty DepAcBa.
        /// </summary>
        private async void OnRefreshCurrencyBalanceAction(string account)
        {
            try
            {
                if (!dicAcc.ContainsKey(account))
                {
                    return;
                }

                var requset = new RequestE0181S421();
                requset.CstAccNo = dicAcc[account].ACCID;
                requset.CcyCd = dicAcc[account].CcyCd;
                requset.CshExCd = dicAcc[account].CshExCd;
                ResponseE0181S421 response = null;
                await Task.Run(() =>
                {
                    try
                    {
                        response = foreignExChangeBllService.RefreshCurrencyBalance(requset);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "余额查询失败", new ExceptonMessageWindow());
                        });
                    }
                });
                // The account is matched against each of CurrentVM's four account numbers. On a
                // match, the value goes into that field on every child, so both pricing types show
                // the same balance. A DepAcBa that Convert.ToDecimal cannot parse throws and is
                // reported by the outer catch.
                if (response != null && !string.IsNullOrEmpty(response.DepAcBa))
                {
                    if (account == CurrentVM.FrCltFxTnCcy1AccNo)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.FrCltFxTnCcy1AccNoBalance = Convert.ToDecimal(response.DepAcBa);
                        }
                    }
                    if (account == CurrentVM.FrCltFxTnCcy2AccNo)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.FrCltFxTnCcy2AccNoBalance = Convert.ToDecimal(response.DepAcBa);
                        }
                    }
                    if (account == CurrentVM.FrCltFxTnDslCcy1AccNo)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.FrCltFxTnDslCcy1AccNoBalance = Convert.ToDecimal(response.DepAcBa);
                        }
                    }
                    if (account == CurrentVM.FrCltFxTnDslCcy2AccNo)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.FrCltFxTnDslCcy2AccNoBalance = Convert.ToDecimal(response.DepAcBa);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "余额查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Refreshes one margin row from the same balance service. The row's sequence number is
        /// sent as text when present and null otherwise. Available and book balances are parsed to
        /// nullable decimals after the await.
        /// </summary>
        private async void OnRefreshMarginAction(SwapTradingDocumentControlViewModel.MrgnInfModel mrgnInfItem)
        {
            try
            {
                if (mrgnInfItem == null)
                {
                    return;
                }

                var requset = new RequestE0181S421();
                requset.CstAccNo = mrgnInfItem.AccID;
                requset.CcyCd = mrgnInfItem.CcyCd;
                requset.CshExCd = mrgnInfItem.MrgnCshExStCd;

                string tempSign = null;
                if (mrgnInfItem.DepDepSeqNo.HasValue)
                {
                    tempSign = mrgnInfItem.DepDepSeqNo.Value.ToString();
                }
                if (string.IsNullOrWhiteSpace(tempSign))
                {
                    tempSign = null;
                }

                requset.TrmDepSeqNo = tempSign;
                ResponseE0181S421 response = null;
                await Task.Run(() =>
                {
                    try
                    {
                        response = foreignExChangeBllService.RefreshCurrencyBalance(requset);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "保证金余额查询失败", new ExceptonMessageWindow());
                        });
                    }
                });
                if (response != null)
                {
                    mrgnInfItem.AvlBal = StringExtension.ToNullableDecimal(response.AvlBal);
                    mrgnInfItem.AcBa = StringExtension.ToNullableDecimal(response.DepAcBa);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "保证金余额查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Refreshes every margin row of CurrentVM only, on one worker task. A failing row is
        /// reported and the loop continues with the next one. IsBusy stays true until the whole
        /// loop ends.
        /// </summary>
        private async void RefreshAllMargin()
        {
            IsBusy = true;
            await Task.Run(() =>
            {
                // Rows are built exactly as in OnRefreshMarginAction; null rows are skipped.
                foreach (var item in CurrentVM.MrgnInf)
                {
                    try
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        var requset = new RequestE0181S421();
                        requset.CstAccNo = item.AccID;
                        requset.CcyCd = item.CcyCd;
                        requset.CshExCd = item.MrgnCshExStCd;

                        string tempSign = null;
                        if (item.DepDepSeqNo.HasValue)
                        {
                            tempSign = item.DepDepSeqNo.Value.ToString();
                        }
                        if (string.IsNullOrWhiteSpace(tempSign))
                        {
                            tempSign = null;
                        }

                        requset.TrmDepSeqNo = tempSign;
                        var response = foreignExChangeBllService.RefreshCurrencyBalance(requset);
                        if (response != null)
                        {
                            item.AvlBal = StringExtension.ToNullableDecimal(response.AvlBal);
                            item.AcBa = StringExtension.ToNullableDecimal(response.DepAcBa);
                        }
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "保证金余额查询失败", new ExceptonMessageWindow());
                        });
                    }
                }
            });
            IsBusy = false;
        }

        /// <summary>
        /// Builds the shared live-price request with a single entry numbered 1. The entry carries
        /// the pair and direction from param and fixed codes for product type and pricing mode. A
        /// null param is caught and reported, leaving a partly built request.
        /// </summary>
        private void InitA0551PF18()
        {
            int sn = 1;
            try
            {
                requsetA0551PF18 = new RequestA0551PF18 { FwdOptIGroup = new List<FwdOptIVO>() };
                requsetA0551PF18.HdlInsID = SignCache.Instance.GetHdlInsID();
                requsetA0551PF18.lgcIdr = "1";
                requsetA0551PF18.FwdOptIGroup.Add(new FwdOptIVO());
                requsetA0551PF18.FwdOptIGroup[0].DsplSN = sn++;//序号从1开始顺序递增

                requsetA0551PF18.FwdOptIGroup[0].CcyPairEngShtNm = param.CcyPairEngShtNm;//货币对简称（如：EUR/USD）
                requsetA0551PF18.FwdOptIGroup[0].FrCltFxTnPDTpCd = "03";//掉期类型（传常量03）

                requsetA0551PF18.FwdOptIGroup[0].FxPrcDetrModCd = "02";
                requsetA0551PF18.FwdOptIGroup[0].FnMkTnDrcCd = param.FnMkTnDrcCd;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "实时价格查询失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// Handles picks reported by a child. With operate "0", str is the new pair. With operate
        /// "1", str is a term code, and "99" stops here; any other term is mapped through termList.
        /// Empty str is ignored. Any other operate value changes nothing but still refreshes the
        /// description and chart.
        /// </summary>
        protected void BlockCtrlInfo2Page(string str, string operate)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            if (operate == "0")
            {
                CurrencyPair = str;
            }
            else if (operate == "1")
            {
                if (str == "99")
                {
                    //不支持自定义期限。
                    return;
                }
                dstlTxnDdlnCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(str, termList);
            }
            // The description must be recomputed before the chart call, because
            // ChangeCurrencyPairAction passes dstlTxnDdDes as the term.
            SetCcyPairDstlDes();
            ChangeCurrencyPairAction();

            // Clears the cached quote so the next incoming quote is not compared with one from the
            // old pair or term.
            lastMqData = new QLPRQM();
            if (BlockControl != null)
            {
                var blockViewModel = BlockControl.DataContext as SwapTradingQuotationBlockViewModel;
                if (blockViewModel != null)
                {
                    // The block is re-parameterized only when pair or term actually differs from
                    // what it already shows.
                    if (dstlTxnDdlnCd != blockViewModel.DstlTxnDdlnCd || CurrencyPair != blockViewModel.CurrencyPair)
                    {
                        blockViewModel.RefreshMakingPara(CurrencyPair, dstlTxnDdlnCd);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike BlockCtrlInfo2Page, this always re-parameterizes the block, and a failure there
        /// is only logged.
        /// </summary>
        private void UnitTypeEffectBlock()//切换市场 报价类型 修改
        {
            lastMqData = new QLPRQM();
            SetCcyPairDstlDes();
            if (BlockControl != null)
            {
                var blockViewModel = BlockControl.DataContext as SwapTradingQuotationBlockViewModel;
                if (blockViewModel != null)
                {
                    try
                    {
                        blockViewModel.RefreshMakingPara(CurrencyPair, dstlTxnDdlnCd);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }
            }

        }

        /// <summary>
        /// 货币对切换响应
        /// </summary>
        private void ChangeCurrencyPairAction()
        {
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                ChangeSymbol(CurrencyPair, dstlTxnDdDes);
            }
        }

        #region 币种对描述
        //期限参数表
        private List<Param> dstlTxnDdlnCdList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);
        /// <summary>
        /// 货币对列表
        /// </summary>
        private List<CCYPAIRVo> currencyPairList = new List<CCYPAIRVo>();
        /// <summary>
        /// 缓存上次接收数据，报价方向未切换，直接返回上次接收数据
        /// </summary>
        private QLPRQM lastMqData = new QLPRQM();
        /// <summary>
        /// Initial text shown before any pair or term is known.
        /// </summary>
        private string ccyPairDstDes = "--/--(1D)";

        private string unitType = "01";//定价类型
        private string dstlTxnDdDes = string.Empty;//期限描述
        /// <summary>
        /// 选择的货币对
        /// </summary>
        public string CurrencyPair;
        /// <summary>
        /// Null until a term is chosen; SetCcyPairDstlDes replaces an empty value with "36" and
        /// keeps it.
        /// </summary>
        private string dstlTxnDdlnCd;

        private QuotationBlockControl blockControl;

        public QuotationBlockControl BlockControl
        {
            get => blockControl;
            set => Set(() => BlockControl, ref blockControl, value);
        }
        /// <summary>
        /// 货币对带 期限显示文字
        /// </summary>
        public string CcyPairDstDes
        {
            get => ccyPairDstDes;
            set => Set(() => CcyPairDstDes, ref ccyPairDstDes, value);
        }
        /// <summary>
        /// 设置货币对期限描述
        /// </summary>
        private void SetCcyPairDstlDes()
        {
            if (string.IsNullOrEmpty(dstlTxnDdlnCd))//期限代码值
            {
                dstlTxnDdlnCd = "36";//默认值
            }
            //期限的描述（ParmNm：值的描述）
            var find = dstlTxnDdlnCdList.FirstOrDefault(a => a.ParVal == dstlTxnDdlnCd);
            dstlTxnDdDes = find != null ? find.ParmNm : "1D";



            string ccyPair = !string.IsNullOrEmpty(CurrencyPair) ? CurrencyPair : "--/--";
            CcyPairDstDes = ccyPair + "(" + dstlTxnDdDes + ")";

        }

        #endregion



        #region 界面分时动画
        private TradingViewControl tVControl = null;

        private string symbol = null;//交易的货币对
        private ChartChangeControl chartChange = null;
        /// <summary>
        /// 报价滚动的 鼠标覆盖需要展示线图形状
        /// </summary>
        private TickOhlcControl tick = null;
        private StudiesControl studies = null;

        /// <summary>
        /// 货币对切换通知分时
        /// </summary>
        /// <param name="symbol">货币对</param>
        /// <param name="term">期限</param>
        public void ChangeSymbol(string symbol, string term)
        {
            try
            {
                this.symbol = symbol;
                if (tVControl != null)
                {
                    tVControl.ChangeResolution(symbol, "1", term);//分时
                    tVControl.SetChartType(1);//默认折线图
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

        #region studies指标
        /// <summary>
        /// Forwards the study picked in the toolbar to the chart, if one exists.
        /// </summary>
        private void Studies_ButtonClick(object sender, string e)
        {
            if (tVControl != null)
            {
                tVControl.SetStudy(e);
            }
        }
        #endregion

        #endregion

        #region 报价BLOCK切换
        /// <summary>
        /// Reuses an existing block control but always gives it a new view model. That view model
        /// is built from the current UnitType and the swap pair list. It gets the pair and term
        /// only when a pair is already known. The header text is then recomputed.
        /// </summary>
        private void AddNewBlock()
        {
            if (BlockControl == null)
            {
                BlockControl = new QuotationBlockControl();
            }
            var quotationverticalViewModel = new SwapTradingQuotationBlockViewModel("2", UnitType, GetSwapCcyPairs(), "02");
            BlockControl.DataContext = quotationverticalViewModel;
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                quotationverticalViewModel.RefreshMakingPara(CurrencyPair, dstlTxnDdlnCd);
            }
            SetCcyPairDstlDes();
        }

        /// <summary>
        /// 获取掉期货币对
        /// </summary>
        /// <returns></returns>
        private List<CCYPAIRVo> GetSwapCcyPairs()
        {
            try
            {
                if (listCcyPair == null || listCcyPair.Count == 0)
                {
                    var temListCcyPair = PairCache.Instance.GetListCCYPAIR("", "", "");
                    var query = temListCcyPair?.Where(x => (x.FnMkTnTpCd == "00001003" || x.FnMkTnTpCd == "00001004")
                        && (x.FXPrcDetrModCd == "01" || x.FXPrcDetrModCd == "06")).ToList();
                    if (query != null)
                    {
                        listCcyPair = query.GroupBy(x => x.CcyPairEngShtNm)
                            .Select(x => x.FirstOrDefault()).OrderBy(x => x.CcyPairEngShtNm).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取货币对失败", new ExceptonMessageWindow());
            }

            return listCcyPair;
        }
        #endregion
    }
}
