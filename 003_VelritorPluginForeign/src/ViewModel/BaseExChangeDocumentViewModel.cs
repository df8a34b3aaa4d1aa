/*
 * Drives a currency-exchange entry page that hosts either foreign-exchange (Type 1) or settlement
 * (Type 2) child view models, one per unit type. A unit-type switch or an incoming jump parameter
 * selects the child at index 0, 1 or 2. UnitTypeChange then copies that child's pair, delivery
 * code, balance, direction and accounts into shared fields. Those fields feed three consumers: the
 * quotation block refreshed through RefreshMakingPara, the chart controls built by FindTabControl,
 * and the discount query built by CreatRequestE556. Quote messages from the block are repriced
 * with the discount in SetDisCountPrice and pushed back into the current child. Background queries
 * marshal their results to the UI thread before touching any of this state.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.TradingView;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Communication.VO.P8.A0551E556;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551E653;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Velritor.Plugin.Foreign.ViewModel.BaseExChangeCtrViewModel;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Subclasses are expected to fill ForeignTransactionCtrVMList or SettlementOrderCtrVMList, and
    /// may override SetDirection; the rest of the workflow lives here.
    /// </summary>
    public class BaseExChangeDocumentViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Selects which child list is used: 1 reads ForeignTransactionCtrVMList and 2 reads
        /// SettlementOrderCtrVMList. Any other value leaves the current child unchanged in
        /// UnitTypeChange, but GetFnMkTnTpCd still treats it as the foreign-exchange case.
        /// </summary>
        public int Type
        {
            get { return type; }
            set { Set(() => this.Type, ref type, value); }
        }
        /// <summary>
        /// 市价权限
        /// </summary>
        public bool MarkerPricePower
        {
            // The three permission flags are read only by UnitTypeChange. There a missing flag
            // shows a message, but the unit is still switched and its child still selected.
            get { return markerpricepower; }
            set
            {
                Set(() => MarkerPricePower, ref markerpricepower, value);
            }
        }
        /// <summary>
        /// 锁价权限
        /// </summary>
        public bool LockPricePower
        {
            get { return lockpricepower; }
            set
            {
                Set(() => LockPricePower, ref lockpricepower, value);
            }
        }
        /// <summary>
        /// 批发权限
        /// </summary>
        public bool OrderPricePower
        {
            get { return orderpricepower; }
            set
            {
                Set(() => OrderPricePower, ref orderpricepower, value);
            }
        }
        //外汇与结售汇言
        public string UnitType
        {
            // UnitTypeChange maps "01", "10" and "06" to child indices 0, 1 and 2. Any other code
            // falls back to index 0 with no permission check.
            get { return unitType; }
            set { Set(() => UnitType, ref unitType, value); }
        }
        //货币对
        public string CurrencyPair
        {
            get { return currencypair; }
            set
            {
                // The field is assigned directly rather than through Set, so no property-change
                // notification is raised. ChangeCurrencyPair runs first, while the old accounts
                // are still held. The account and balance reset that follows makes
                // CreatRequestE556 return null until a caller supplies new accounts and a balance.
                if (currencypair != value)
                {
                    currencypair = value;
                    ChangeCurrencyPair();
                    account1 = null;
                    account2 = null;
                    balanceFrom = "01";
                    accountBalance = "";
                }
            }
        }
        /// <summary>
        /// These chart controls stay null until FindTabControl runs on ViewLoaded, which is why
        /// every handler that uses them checks for null first.
        /// </summary>
        private Velritor.Frame.CommonControl.TradingView.ChartChangeControl chartChange;
        private Velritor.Frame.CommonControl.TradingView.TickOhlcControl tick;
        private Velritor.Frame.CommonControl.TradingView.StudiesControl studies;
        private Velritor.Frame.CommonControl.TradingView.TradingViewControl tVControl;
        /// <summary>
        /// Pair last pushed to the chart. FindTabControl and ChangeSymbol set it, and
        /// ChartChange_RadioButtonClick reads it when switching resolution.
        /// </summary>
        private string symbol;
        IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        ILargeQuotaSelectBllService largerSerive = new LargeQuotaSelectBllService();
        IAuthenticityQuotaBllService authenticityQuotaBllService = new AuthenticityQuotaBllService();
        IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        /// <summary>
        /// Records which account the current accountBalance came from, "1" or "2". CreatRequestE556
        /// uses it to decide which amount field of the discount request gets the balance.
        /// </summary>
        string balanceFrom = "01";
        /// <summary>
        /// Loaded once per instance. SetCcyPairDstlDes matches ParVal against dstlTxnDdlnCd to find
        /// the English name shown in CcyPairDstDes and passed to the time-sharing chart.
        /// </summary>
        List<Param> dstlTxnDdlnCdList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
        string dstlTxnDdlnCd;
        string dstlTxnDdDes = string.Empty;
        string accountBalance;
        /// <summary>
        /// Trade direction, "01" or "02". It is copied from the current child or from operate "3",
        /// sent in the discount request, and used in SetDiscountPriceForCtrVM to pick which price
        /// becomes PrefMtdPrice.
        /// </summary>
        protected string ccyDirection;
        /// <summary>
        /// Pairs available for the current unit type. UnitTypeChange refreshes it;
        /// SetExRtPlsMnNuPcTpCd and AuthenticityViewSkip search it by pair name or currency.
        /// </summary>
        List<CCYPAIRVo> currencyPairList = new List<CCYPAIRVo>();
        private AccGroup account1, account2;
        /// <summary>
        /// Set by QuickLockViewSkip and cleared by ViewModel_QuickTradeSubmissonEvnet. While it is
        /// true, switching to unit "06" keeps TemplateEnable false.
        /// </summary>
        private bool isQuickSkip = false;
        /// <summary>
        /// prefMtdCd and selDiscount are reset and refilled on every ReadE556Discount call, and
        /// SetDisCountPrice reads both.
        /// </summary>
        protected string prefMtdCd;
        /// <summary>
        /// Decimal places of the pair's rate. ReadE556Discount uses it both to scale discount
        /// points into a price and to round that price.
        /// </summary>
        private int exRtPlsMnNuPcTpCd;
        protected decimal selDiscount = 0;        
        private int type;
        private bool markerpricepower;
        private bool lockpricepower;
        private bool orderpricepower;     
        /// <summary>
        /// Most recent quote from the block. It is replaced by an empty message whenever the pair,
        /// delivery code or unit changes, so a quote for the previous contract is not repriced
        /// after accounts or balances change.
        /// </summary>
        private QLPRQM lastMqData = new QLPRQM();

        string unitType = "01";
        private string currencypair;
        private ForeignExchangTransactionCtrViewModel curForeignTransactionCtrVM;
        public ForeignExchangTransactionCtrViewModel CurForeignTransactionCtrVM
        {
            get { return curForeignTransactionCtrVM; }
            set
            {
                Set(() => CurForeignTransactionCtrVM, ref curForeignTransactionCtrVM, value);
            }
        }
        /// <summary>
        /// Indexed by unit type: 0 for "01", 1 for "10", 2 for "06". It must hold at least three
        /// entries before any unit switch or jump reads it.
        /// </summary>
        protected List<ForeignExchangTransactionCtrViewModel> ForeignTransactionCtrVMList { get; set; }
        private SettlementExchangeOrderCtrViewModel curSettlementOrderCtrVM;
        public SettlementExchangeOrderCtrViewModel CurSettlementOrderCtrVM
        {
            get { return curSettlementOrderCtrVM; }
            set
            {
                Set(() => CurSettlementOrderCtrVM, ref curSettlementOrderCtrVM, value);
            }
        }
        /// <summary>
        /// 模板可用
        /// </summary>
        private bool templateEnable = true;

        public bool TemplateEnable
        {
            get { return templateEnable; }
            set { Set(() => TemplateEnable, ref templateEnable, value); }
        }
        protected List<SettlementExchangeOrderCtrViewModel> SettlementOrderCtrVMList { get; set; }
        /// <summary>
        /// Hosts the quotation block. AddNewMakingBlock creates it once and gives it a new
        /// QuotationBlockViewModel on each load.
        /// </summary>
        private QuotationBlockControl blockControl;

        public QuotationBlockControl BlockControl
        {
            get { return blockControl; }
            set { Set(() => BlockControl, ref blockControl, value); }
        }
        private string ccyPairDstDes = "--/--(TOD)";

        /// <summary>
        /// Label such as "USD/CNY(TOD)", rebuilt by SetCcyPairDstlDes whenever the pair or delivery
        /// code changes.
        /// </summary>
        public string CcyPairDstDes
        {
            get { return ccyPairDstDes; }
            set { Set(() => CcyPairDstDes, ref ccyPairDstDes, value); }
        }
        #region command
        private ICommand switchUnitTypeCommand;
        public ICommand SwitchUnitTypeCommand
        {
            get
            {
                // The command parameter is the new unit type code, passed straight to
                // OnSwitchUnitTypeAction.
                return this.switchUnitTypeCommand ?? (this.switchUnitTypeCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(OnSwitchUnitTypeAction));
            }
        }
        private ICommand openTemplateCommand;
        public ICommand OpenTemplateCommand
        {
            get
            {
                // Delegates to the settlement child that is currently selected, so it relies on
                // CurSettlementOrderCtrVM having been set.
                return this.openTemplateCommand ?? (this.openTemplateCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnOpenTemplate));
            }
        }
        #endregion

        #region OnOpenTemplate
        private void OnOpenTemplate()
        {
            CurSettlementOrderCtrVM.OnOpenTemplate();
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Only Type and the four service instances are set here. The child lists, the chart and
        /// the block are all set up later.
        /// </summary>
        public BaseExChangeDocumentViewModel(int type)
        {
            Type = type;
            largerSerive = new LargeQuotaSelectBllService();
            authenticityQuotaBllService = new AuthenticityQuotaBllService();
            iQuickLockPriceBllService = new QuickLockPriceBllService();
            iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        } 
        #endregion
        #region ViewLoaded
        /// <summary>
        /// When a jump parameter has already been applied, SetItemParam's paths have run
        /// UnitTypeChange themselves, so it is repeated here only when IsItemParamLoaded is false.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (!IsItemParamLoaded)
            {
                UnitTypeChange();
            }
            FindTabControl();

            AddNewMakingBlock();
        }
        #endregion
        public override void ViewUnLoaded()
        {
            // The outer and inner try blocks both only log, so a failure while closing the chart
            // or detaching handlers never escapes the unload.
            base.ViewUnLoaded();
            try
            {
                // Closes the chart control created by FindTabControl, if there is one.
                CloseBrowser();
                try
                {
                    if (SettlementOrderCtrVMList != null)
                    {
                        foreach (var item in SettlementOrderCtrVMList)
                        {
                            if (item != null)
                            {
                                // These are the handlers the children raise for pair, delivery,
                                // balance, direction and account changes. Each one is detached per
                                // non-null item.
                                item.CurrencyPairChangeEvent -= BaseExParaTranfer;
                                item.AccountChangeEvent -= AccountChange;
                            }
                        }
                    }
                    if (ForeignTransactionCtrVMList != null)
                    {
                        foreach (var item in ForeignTransactionCtrVMList)
                        {
                            if (item != null)
                            {
                                item.CurrencyPairChangeEvent -= BaseExParaTranfer;
                                item.AccountChangeEvent -= AccountChange;
                            }
                        }
                    }
                    if (BlockControl != null)
                    {
                        // The block's view model is told it is unloaded and its quote handler is
                        // removed, so quotes stop reaching SetDisCountPrice.
                        var blockControlViewModel = BlockControl.DataContext as QuotationBlockViewModel;
                        if (blockControlViewModel != null)
                        {
                            blockControlViewModel.ViewUnLoaded();
                            blockControlViewModel.MsgEntityEventTranfer -= BlockCtrlVm_MsgEntityEventTranfer;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        #region OnSwitchUnitTypeAction  tabItem的单元类型切换   UnitTypeChange
        /// <summary>
        /// tabItem的单元类型切换
        /// </summary>
        /// <param name="type"></param>
        private void OnSwitchUnitTypeAction(string type)
        {
            UnitType = type;
            // Templates are disabled only for the lock unit "06" while a quick-lock jump has not
            // yet been submitted. Every other switch re-enables them.
            TemplateEnable = !(type == "06" && isQuickSkip);
           
            UnitTypeChange();
        }

        /// <summary>
        /// Reloads currencyPairList for the new unit before the child's pair is assigned, so the
        /// CurrencyPair setter's precision lookup searches the right list. Example: UnitType "10"
        /// picks index 1 and checks OrderPricePower.
        /// </summary>
        private void UnitTypeChange()
        {
            var SelectedIndex = 0;
            if (UnitType == "01")
            {
                SelectedIndex = 0;
                if (!MarkerPricePower)//权限
                {
                    ConfirmMessageBox.Show("没有市价交易录入权限，无法制单提交");
                }
            }
            else if (UnitType == "10")
            {
                SelectedIndex = 1;
                if (!OrderPricePower)
                {
                    ConfirmMessageBox.Show("没有订单交易录入权限，无法制单提交");
                }
            }
            else if (UnitType == "06")
            {
                SelectedIndex = 2;
                if (!LockPricePower)
                {
                    ConfirmMessageBox.Show("没有锁价交易录入权限，无法制单提交");
                }
            }
            // Refreshed before the child's pair is copied below, because the CurrencyPair setter
            // reads this list in SetExRtPlsMnNuPcTpCd.
            currencyPairList = PairCache.Instance.GetListCCYPAIR("", UnitType, "");
            if (Type == 1)
            {
                CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[SelectedIndex];
                // Assigning a different pair clears account1, account2 and the balance in the
                // setter. The lines below then refill them from the child, so this order must be
                // kept.
                CurrencyPair = CurForeignTransactionCtrVM.CurrencyPair;
                dstlTxnDdlnCd = CurForeignTransactionCtrVM.DstlTxnDdlnCd;
                accountBalance = CurForeignTransactionCtrVM.AccountBalance1;
                // Balance defaults to the first account. A non-empty second balance overrides it
                // and sets the marker to "2".
                balanceFrom = "1";
                if (!string.IsNullOrEmpty(CurForeignTransactionCtrVM.AccountBalance2))
                {
                    balanceFrom = "2";
                    accountBalance = CurForeignTransactionCtrVM.AccountBalance2;
                }
                ccyDirection = CurForeignTransactionCtrVM.FnMkTnDrcCd;
                if (CurForeignTransactionCtrVM.AccGroup1 != null)
                {
                    account1 = CurForeignTransactionCtrVM.AccGroup1;
                }
                if (CurForeignTransactionCtrVM.AccGroup2 != null)
                {
                    account2 = CurForeignTransactionCtrVM.AccGroup2;
                }
            }
            else if (Type == 2)
            {
                // Same copy as the Type 1 branch, using the settlement child at the same index.
                CurSettlementOrderCtrVM = SettlementOrderCtrVMList[SelectedIndex];
                CurrencyPair = CurSettlementOrderCtrVM.CurrencyPair;
                dstlTxnDdlnCd = CurSettlementOrderCtrVM.DstlTxnDdlnCd;
                accountBalance = CurSettlementOrderCtrVM.AccountBalance1;
                balanceFrom = "1";
                if (!string.IsNullOrEmpty(CurSettlementOrderCtrVM.AccountBalance2))
                {
                    balanceFrom = "2";
                    accountBalance = CurSettlementOrderCtrVM.AccountBalance2;
                }
                ccyDirection = CurSettlementOrderCtrVM.FnMkTnDrcCd;
                if (CurSettlementOrderCtrVM.AccGroup1 != null)
                {
                    account1 = CurSettlementOrderCtrVM.AccGroup1;
                }
                if (CurSettlementOrderCtrVM.AccGroup2 != null)
                {
                    account2 = CurSettlementOrderCtrVM.AccGroup2;
                }
                // SetDirection is called explicitly here, because the CurrencyPair setter only
                // reaches it when the pair actually changed.
                if (!string.IsNullOrEmpty(CurrencyPair))
                {
                    SetDirection();
                }
            }
            // Always runs, even for a Type that matched neither branch. It re-syncs the label, the
            // discount and the quotation block with the fields set above.
            UnitTypeEffectBlock();
        }

        private void UnitTypeEffectBlock()
        {
            // Discards the last quote so nothing from the previous contract is repriced, then
            // reloads the discount and refreshes the block. A block failure is only logged.
            lastMqData = new QLPRQM();
            SetCcyPairDstlDes();
            // Needs the accounts, balance and direction copied by UnitTypeChange. Otherwise
            // CreatRequestE556 returns null and the discount stays 0.
            ReadE556Discount();
            if (BlockControl != null)
            {
                var blockControlViewModel = BlockControl.DataContext as QuotationBlockViewModel;
                if (blockControlViewModel != null)
                {
                    try
                    {
                        blockControlViewModel.RefreshMakingPara(CurrencyPair, dstlTxnDdlnCd);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 外汇/结售汇跳转
        /// </summary>
        /// <param name="parameter">跳转参数,字符串“1|2|3”，1|2  分别是货币对、交割类型、交易方向,第三个参数可空，如果有客户购买方向，那么取值为：01、02；如果是CNY/USD则有参数3；字符串“4465665,1”，前面是单号，后面是来自的类型，0大额额度，1真实性额度，2快捷锁价</param>
        public override void SetItemParam(object parameter)
        {
            // A "|" is checked before ",", so a string containing both is treated as a block jump.
            // A comma string whose flag is not 0, 1 or 2 does nothing.
            base.SetItemParam(parameter);
            string para = parameter.ToString();
            if (!string.IsNullOrEmpty(para))
            {
                if (para.Contains("|"))
                {
                    OverViewBlockSkip(para);
                }
                else if (para.Contains(","))
                {
                    // Example: "4465665,1" gives refID "4465665" and flag "1", so
                    // AuthenticityViewSkip runs.
                    string[] tempArr = para.Split(',');
                    string refID = tempArr[0];//对应的实时报价的报价ID
                    string flag = tempArr[1];
                    if (flag == "0")
                    {
                        LargerViewSkip(refID);
                    }
                    else if (flag == "1")
                    {
                        AuthenticityViewSkip(refID);
                    }
                    else if (flag == "2")
                    {
                        QuickLockViewSkip(refID);
                    }
                }
            }
        }

        #region 视图跳转
        //从概览块Block点击OverViewBlockSkip
        private void OverViewBlockSkip(string para)
        {
            // Expects at least three segments: pair, delivery code, direction. Example:
            // "USD/CNY|39|01" clears child 0 and fills it with those values.
            string[] tempArr = para.Split('|');
            TemplateEnable = true;
            UnitType = "01";

            //外汇和结售汇业务界面存在时，把参数赋到里面，“外汇/结售汇”业务跳转进的，当前单元的交易类型就一个即市价，录入内容一致，表格一致，服务一致，兑换币种一致。
            //获取主界面的tab 传入货币对 交割方式 方向
            if (Type == 1)
            {
                // The jump always lands on unit "01", so child 0 is filled. UnitTypeChange below
                // then picks that same child and copies its values back.
                CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[0];
                CurForeignTransactionCtrVM.ClearPage();
                CurForeignTransactionCtrVM.FnMkTnDrcCd = tempArr[2];
                CurForeignTransactionCtrVM.CurrencyPair = tempArr[0];
                CurForeignTransactionCtrVM.DstlTxnDdlnCd = tempArr[1];
                // The settlement date comes from the cache for the pair and delivery code and is
                // parsed as yyyyMMdd.
                string setlDttm = BusinessDateCache.Instance.GetSetlDt(tempArr[0], tempArr[1]);
                CurForeignTransactionCtrVM.SetlDt = setlDttm.ToNullableDateTime("yyyyMMdd");
            }
            else if (Type == 2)
            {
                CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
                CurSettlementOrderCtrVM.ClearPageEx();
                CurSettlementOrderCtrVM.FnMkTnDrcCd = tempArr[2];
                CurSettlementOrderCtrVM.CurrencyPair = tempArr[0];
                CurSettlementOrderCtrVM.DstlTxnDdlnCd = tempArr[1];
                string setlDttm = BusinessDateCache.Instance.GetSetlDt(tempArr[0], tempArr[1]);
                CurSettlementOrderCtrVM.SetlDt = setlDttm.ToNullableDateTime("yyyyMMdd");
            }
            // Applies the values just written, refreshing the shared fields, label, discount and
            // block.
            UnitTypeChange();
        }

        /// <summary>
        /// 大额额度业务跳转
        /// </summary>
        /// <param name="para">客户Id</param>
        private void LargerViewSkip(string para)//RefID
        {
            // IsBusy is set before the query starts. Every UI callback below clears it, whether
            // the query succeeded or failed.
            TemplateEnable = true;
            IsBusy = true;
            UnitType = "01";

            // The query runs off the UI thread, so every change to view-model state is marshalled
            // back through DispatcherHelper.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                ResponseA0551E653 response = new ResponseA0551E653();
                try
                {
                    RequestA0551E653 request = new RequestA0551E653();
                    request.FrCltFnMkTnARID = para;
                    response = largerSerive.SelectSingle(request);

                    // UnitTypeChange runs even when the response is null, so the page still
                    // settles on unit "01".
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (response != null)
                        {
                            if (Type == 1)
                            {
                                CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[0];
                                CurForeignTransactionCtrVM.ClearPage();
                                CurForeignTransactionCtrVM.FnMkTnDrcCd = response.FnMkTnDrcCd;
                                CurForeignTransactionCtrVM.CurrencyPair = response.CcyPairEngShtNm;
                                //赋值账户
                                CurForeignTransactionCtrVM.CurrencyAccount1 = response.FrCltFxTnDslCcy1AccNo;
                                CurForeignTransactionCtrVM.CurrencyAccount2 = response.FrCltFxTnDslCcy2AccNo;
                            }
                            else if (Type == 2)
                            {
                                CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
                                CurSettlementOrderCtrVM.ClearPageEx();

                                CurSettlementOrderCtrVM.ItemCategory = response.FrCltFxTnFndsCharCd;
                                CurSettlementOrderCtrVM.FnMkTnDrcCd = response.FnMktBsnTpCd;
                                CurSettlementOrderCtrVM.CurrencyPair = response.CcyPairEngShtNm;
                                //赋值账户
                                if (response.CcyPairEngShtNm.ToUpper().StartsWith("CNY"))
                                {
                                    // For pairs starting with CNY the two account numbers from the
                                    // response are swapped before they go into the settlement
                                    // child.
                                    CurSettlementOrderCtrVM.CurrencyAccount1 = response.FrCltFxTnDslCcy2AccNo;
                                    CurSettlementOrderCtrVM.CurrencyAccount2 = response.FrCltFxTnDslCcy1AccNo; ;
                                }
                                else
                                {
                                    CurSettlementOrderCtrVM.CurrencyAccount1 = response.FrCltFxTnDslCcy1AccNo;
                                    CurSettlementOrderCtrVM.CurrencyAccount2 = response.FrCltFxTnDslCcy2AccNo;
                                }
                            }
                        }
                        UnitTypeChange();
                        IsBusy = false;
                    });

                }
                catch (Exception ex)
                {
                    // On failure the page is still moved to unit "01" and the error is shown, so
                    // it is not left busy.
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
        /// 从真实性额度视图块Block点击AuthenticityViewSkip
        /// </summary>
        /// <param name="para">大额额度业务Id</param>
        private void AuthenticityViewSkip(string para)
        {
            // Only Type 2 uses the response. For Type 1 the call still ends by switching to unit
            // "01".
            TemplateEnable = true;
            IsBusy = true;
            UnitType = "01";

            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                RequestA0551E568 request = new RequestA0551E568();
                try
                {
                    request.CstID = Environments.Instance.CurCompany.CompanyId;
                    request.FxTnRsrvtnBsnID = para;

                    FxtnAthLmtMgt response = authenticityQuotaBllService.GetApplyInfo(request);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (response != null)
                        {
                            string ccy = response.FrCltFxTnDocCcyCd;
                            // The list may be empty if no unit switch has happened yet, so it is
                            // loaded for the current unit on demand.
                            if (currencyPairList == null || currencyPairList.Count == 0)
                            {
                                currencyPairList = PairCache.Instance.GetListCCYPAIR("", UnitType, "");
                            }
                            // Picks the first cached pair that contains CNY and has the document
                            // currency on either side. Example: currency "USD" with "USD/CNY"
                            // cached gives "USD/CNY".
                            var tempResult = currencyPairList.Where(n => (n.CmdtyCcyCd.Equals(ccy) || n.ValCcyCd.Equals(ccy)) && n.CcyPairEngShtNm.Contains("CNY"));
                            string tempPair = string.Empty;
                            if (tempResult != null && tempResult.Count() > 0)
                            {
                                tempPair = tempResult.FirstOrDefault().CcyPairEngShtNm;
                            }
                            // When no matching pair is found the child is left unchanged and only
                            // UnitTypeChange runs.
                            if (Type == 2)
                            {
                                if (!string.IsNullOrEmpty(tempPair))
                                {
                                    CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
                                    CurSettlementOrderCtrVM.OnAuthenticitySkipPara(response, tempPair);
                                }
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
                        //获取数据失败
                        ExManager.ProcessException(ex, "真实性额度详情查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// 从快捷锁价视图块Block点击QuickLockViewSkip
        /// </summary>
        /// <param name="para">流水ID</param>
        private void QuickLockViewSkip(string para)
        {
            // Moves the page to the lock unit "06" (child index 2) and blocks templates until
            // ViewModel_QuickTradeSubmissonEvnet clears the flag.
            IsBusy = true;
            UnitType = "06";
            TemplateEnable = false;
            isQuickSkip = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    RequestA0551E497 request = new RequestA0551E497();
                    request.ShrctTnArID = para;
                    request.RcrdIdr = ""; //快捷锁价参数
                    request.TxnJrnlId = ""; //询价流水
                    var quickLockPriceData = iQuickLockPriceBllService.QueryInputData(request);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (quickLockPriceData != null)
                        {
                            if (Type == 2)
                            {
                                // Index 2 matches the SelectedIndex that UnitTypeChange derives
                                // from "06", so the same child is read back afterwards.
                                CurSettlementOrderCtrVM = SettlementOrderCtrVMList[2];
                                CurSettlementOrderCtrVM.ClearPageEx();
                                CurSettlementOrderCtrVM.OnQuickSkiPara(quickLockPriceData);
                                // The child raises this event after submission, which re-enables
                                // templates and ends the quick-lock jump.
                                CurSettlementOrderCtrVM.QuickTradeSubmissonEvnet += ViewModel_QuickTradeSubmissonEvnet;
                            }
                            else
                            {
                                CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[2];
                                CurForeignTransactionCtrVM.ClearPage();
                                CurForeignTransactionCtrVM.OnQuickSkiPara(quickLockPriceData);
                                CurForeignTransactionCtrVM.QuickTradeSubmissonEvnet += ViewModel_QuickTradeSubmissonEvnet;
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
                        //获取数据失败
                        ExManager.ProcessException(ex, "A0551E497快捷锁价数据查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// Clears the quick-lock jump state so later switches to "06" allow templates again.
        /// </summary>
        protected void ViewModel_QuickTradeSubmissonEvnet()
        {
            TemplateEnable = true;
            isQuickSkip = false;
        }
        #endregion

        #region ChangeCurrencyPair 货币对改变   SetExRtPlsMnNuPcTpCd
        /// <summary>
        /// An empty pair changes nothing. Otherwise the chart, the direction and the rate precision
        /// follow the new pair, in that order.
        /// </summary>
        private void ChangeCurrencyPair()
        {
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                //交易币种改变后，key线图也随之改变
                ChangeSymbol(CurrencyPair);
                //买方向的获取
                SetDirection();
                SetExRtPlsMnNuPcTpCd();
            }
        }

        /// <summary>
        /// 获取汇率小数点位数  小数点为0时返回1
        /// </summary>
        private void SetExRtPlsMnNuPcTpCd()
        {
            try
            {
                // Reset first, so a pair missing from currencyPairList leaves a precision of 0.
                exRtPlsMnNuPcTpCd = 0;
                if (currencyPairList != null && currencyPairList.Count > 0)
                {
                    CCYPAIRVo tempcy = currencyPairList.FirstOrDefault(a => a.CcyPairEngShtNm == CurrencyPair);
                    if (tempcy != null)
                    {
                        // Zeros become spaces and are trimmed off. Example: "05" gives "5", so the
                        // precision is 5 - 1 = 4. A result of 0 or less is clamped to 0.
                        string num = tempcy.ExRtPlsMnNuPcTpCd.Replace('0', ' ').Trim();
                        exRtPlsMnNuPcTpCd = Allemex.Core.Extension.DataConvert.Object2Int(num, 1)-1;
                        if (exRtPlsMnNuPcTpCd <= 0)
                        {
                            //位数为0时也可报价
                            exRtPlsMnNuPcTpCd = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }

        }
        #endregion
        /// <summary>
        /// B交易子视图子控件BaseExParaTranf()
        /// ccyPair  --- 由 币种 传递到 交易视图
        /// dstlTxnDdlnCd --- 由 交割方式 传递到 交易视图
        /// balance     --- 由 账户余额 传递到 交易视图
        /// FnMkTnDrcCd  --- 方向 存储过程中没有 方向 所以无效
        /// </summary>
        /// <param name="str">需要传递的 值</param>
        /// <param name="operate">标记</param>
        protected void BaseExParaTranfer(string str, string operate)
        {
            // Empty values are ignored except for the balance operations "2" and "4", where an
            // empty string can clear the balance.
            if (string.IsNullOrEmpty(str) && operate != "2" && operate != "4")
            {
                return;
            }
            // Operation "0" sets the pair and "1" sets the delivery code. Both then reset the last
            // quote and refresh the label and block, except for delivery code "99", which returns
            // before the refresh.
            if (operate == "0" || operate == "1")
            {
                if (operate == "0")
                {
                    CurrencyPair = str;
                }
                else if (operate == "1")
                {
                    dstlTxnDdlnCd = str;
                    if (str == "99")
                    {
                        return;
                    }
                }
                //这两个操作选项需要刷新批发
                //产品没说清楚，改了合约之后Block还在，需要刷新一下Block
                lastMqData = new QLPRQM();
                SetCcyPairDstlDes();
                if (BlockControl != null)
                {
                    var blockControlViewModel = BlockControl.DataContext as QuotationBlockViewModel;
                    if (blockControlViewModel != null)
                    {
                        blockControlViewModel.RefreshMakingPara(CurrencyPair, dstlTxnDdlnCd);
                    }
                }
            }
            else if (operate == "2")
            {
                // A balance from account 1 is taken when non-empty, or when no non-empty balance
                // from account 2 is held. So an empty value here never wipes account 2's balance.
                if (!string.IsNullOrEmpty(str) || !(balanceFrom == "2" && !string.IsNullOrEmpty(accountBalance)))
                {
                    balanceFrom = "1";
                    accountBalance = str;
                }
            }
            else if (operate == "3")
            {
                ccyDirection = str;
                SetDirection();
            }
            else if (operate == "4")
            {
                // Mirror of operation "2": an empty balance from account 2 does not overwrite a
                // non-empty one already held from account 1.
                if (!string.IsNullOrEmpty(str) || !(balanceFrom == "1" && !string.IsNullOrEmpty(accountBalance)))
                {
                    balanceFrom = "2";
                    accountBalance = str;
                }
            }

            // Every operation except "1" reloads the discount, and reprices the last quote when
            // its refOfrInd is "0".
            if (operate != "1") //货币对，价格类型为3不可用操作
            {
                ReadE556Discount();
                if (lastMqData != null && lastMqData.refOfrInd == "0")
                {
                    SetDisCountPrice(lastMqData);
                }
            }

        }
        /// <summary>
        /// 交易账户改变
        /// </summary>
        /// <param name="accGroup"></param>
        /// <param name="whichAccount"></param>
        protected void AccountChange(AccGroup accGroup, string whichAccount)
        {
            // Values of whichAccount other than "1" or "2" change no account but still reload the
            // discount.
            if (whichAccount == "1")
            {
                account1 = accGroup;
            }
            else if (whichAccount == "2")
            {
                account2 = accGroup;
            }
            // The discount request depends on both accounts, so it is rebuilt here and the last
            // quote repriced with the new result.
            ReadE556Discount();
            if (lastMqData != null && lastMqData.refOfrInd == "0")
            {
                SetDisCountPrice(lastMqData);
            }
        }

        /// <summary>
        /// 添加新的概览Block
        /// </summary>
        private void AddNewMakingBlock()
        {
            // The control is reused across loads, but each load gives it a new view model
            // subscribed to quote messages.
            if (BlockControl == null)
            {
                BlockControl = new QuotationBlockControl();
            }

            var blockControlVM = new QuotationBlockViewModel("2", UnitType, "01");
            blockControlVM.MsgEntityEventTranfer += BlockCtrlVm_MsgEntityEventTranfer;
            BlockControl.DataContext = blockControlVM;

            // With no pair yet, the block is left unparameterised until UnitTypeEffectBlock or
            // BaseExParaTranfer calls RefreshMakingPara.
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                blockControlVM.RefreshMakingPara(CurrencyPair, dstlTxnDdlnCd);
            }
            SetCcyPairDstlDes();
        }

        private void SetCcyPairDstlDes()
        {
            // An empty delivery code is replaced with "39" and kept in the field, so later
            // requests and the block see it too.
            if (string.IsNullOrEmpty(dstlTxnDdlnCd))
            {
                dstlTxnDdlnCd = "39"; //TOD  默认值
            }
            var temp = dstlTxnDdlnCdList.FirstOrDefault(a => a.ParVal == dstlTxnDdlnCd);
            // A code missing from the parameter list is labelled "TOD". Example: pair empty gives
            // "--/--(TOD)".
            dstlTxnDdDes = temp != null ? temp.ParmEngNm : "TOD";
            var tempCcyPair = !string.IsNullOrEmpty(CurrencyPair) ? CurrencyPair : "--/--";
            CcyPairDstDes = tempCcyPair + "(" + dstlTxnDdDes + ")";
        }

        private void BlockCtrlVm_MsgEntityEventTranfer(QLPRQM msgEntity)
        {
            if (msgEntity != null)
            {
                //===============MQ========   refOfrInd  (01)锁价未成交禁止报价 ,0批发未成交可报价

                lastMqData = msgEntity;
                // Stored first so that later account or balance changes can reprice it through
                // SetDisCountPrice.
                SetDisCountPrice(msgEntity);
            }
        }
        /// <summary>
        /// 批发报价，计算传递价
        /// </summary>
        /// <param name="vo"></param>
        private void SetDisCountPrice(QLPRQM vo)
        {
            // Method "03" adds the discount to the bid and subtracts it from the offer. Example:
            // bid 6.5 with discount 0.0025 gives 6.5025.
            try
            {
                string priceSell = "";//客户出售价
                string priceBuy = "";//客户购买价

                // prefMtdCd and selDiscount must already be loaded by ReadE556Discount. Otherwise
                // the else branch passes the raw rates through.
                if (prefMtdCd == "03")
                {
                    //点差优惠，报价减去抹点
                    priceBuy = ((decimal)Allemex.Core.Extension.DataConvert.Object2Double(vo.bidRateOfCcy) + selDiscount).ToString();
                    priceSell = ((decimal)Allemex.Core.Extension.DataConvert.Object2Double(vo.ofrRateOfCcy) - selDiscount).ToString();
                }
                else if (prefMtdCd == "04") ////P0115 价差批发    买卖不能同时报价   buyPrc  sellPrc
                {
                    //价差优惠 
                    if (vo.sellPrc == null || vo.buyPrc == null)
                    {
                        // Method "04" needs both buyPrc and sellPrc. If either is null, the raw
                        // bid and offer rates are used with no discount.
                        priceBuy = vo.bidRateOfCcy.ToString();
                        priceSell = vo.ofrRateOfCcy.ToString();
                    }
                    else
                    {
                        priceBuy = ((decimal)Allemex.Core.Extension.DataConvert.Object2Double(vo.buyPrc) - selDiscount).ToString();//报价减去抹点   buyPrc  sellPrc
                        priceSell = ((decimal)Allemex.Core.Extension.DataConvert.Object2Double(vo.sellPrc) + selDiscount).ToString();
                    }
                }
                else
                {
                    //原价出售
                    priceBuy = vo.bidRateOfCcy.ToString();
                    priceSell = vo.ofrRateOfCcy.ToString();
                }
                // Any conversion failure is only logged, leaving the child's prices as they were.
                SetDiscountPriceForCtrVM(priceBuy, priceSell);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }

        }
        /// <summary>
        /// 行市加点
        /// </summary>
        /// <param name="priceBuy"></param>
        /// <param name="priceSell"></param>
        private void SetDiscountPriceForCtrVM(string priceSell, string priceBuy)
        {
            // Nothing is pushed unless both prices are non-empty.
            if (!string.IsNullOrEmpty(priceSell) && !string.IsNullOrEmpty(priceBuy))
            {
                // Each price is cut to 8 characters without rounding. Example: "6.502512345"
                // becomes "6.502512".
                if (priceSell.Length > 8)
                {
                    priceSell = priceSell.Remove(8, priceSell.Length - 8);
                }
                if (priceBuy.Length > 8)
                {
                    priceBuy = priceBuy.Remove(8, priceBuy.Length - 8);
                }
                // Settlement uses the stored ccyDirection, while foreign exchange reads the
                // direction from its current child. A direction other than "01" or "02" leaves
                // PrefMtdPrice unchanged.
                if (Type == 2)
                {
                    CurSettlementOrderCtrVM.MgMsgData(priceSell, priceBuy);

                    if (ccyDirection == "01")//买入---卖出
                    {
                        CurSettlementOrderCtrVM.PrefMtdPrice = priceBuy;
                    }
                    else if (ccyDirection == "02")//卖出---买入
                    {
                        CurSettlementOrderCtrVM.PrefMtdPrice = priceSell;
                    }
                }
                else
                {
                    CurForeignTransactionCtrVM.MgMsgData(priceSell, priceBuy);
                    if (CurForeignTransactionCtrVM.FnMkTnDrcCd == "01") //卖出买入
                    {
                        CurForeignTransactionCtrVM.PrefMtdPrice = priceBuy;
                    }
                    else if (CurForeignTransactionCtrVM.FnMkTnDrcCd == "02")//买出卖入
                    {
                        CurForeignTransactionCtrVM.PrefMtdPrice = priceSell;
                    }
                }
            }
        }

        private void ReadE556Discount()
        {//读取服务的优惠方式，和优惠点差
            // Reset before the query, so any early null request or failure leaves no discount and
            // an empty method.
            selDiscount = 0;
            prefMtdCd = "";
            try
            {
                var request = CreatRequestE556();
                if (request != null)
                {
                    var result = iQuickLockPriceControlBllService.GetQuickLockPriceDisCountPoints(request);
                    if (result != null)
                    {
                        prefMtdCd = result.PrefMtdCd;
                        string strPoints = result.PrfrPntNum;
                        if (!string.IsNullOrEmpty(prefMtdCd) && !string.IsNullOrEmpty(strPoints))
                        {
                            int points = Allemex.Core.Extension.DataConvert.Object2Int(strPoints);
                            //将优惠点数换算为价格点数。(如果遇到小数，则四舍五入)
                            decimal temp = (decimal)Math.Pow(10, exRtPlsMnNuPcTpCd);
                            // Example: 25 points at 4 decimal places gives 25 / 10000 = 0.0025,
                            // rounded to 4 places.
                            selDiscount = Math.Round(points / temp, exRtPlsMnNuPcTpCd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, a failure opens an exception window rather than only
                // logging.
                ExManager.ProcessException(ex, "A0551E556服务查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Returns null, and so skips the query, when the pair, account 1's region code, the
        /// balance, the direction or either account is missing.
        /// </summary>
        private RequestA0551E556 CreatRequestE556()
        {
            RequestA0551E556 request = new RequestA0551E556();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                return null;
            }
            request.CcyPairEngShtNm = CurrencyPair;

            if (account1 == null || string.IsNullOrEmpty(account1.OrgInstRgonCd))
            {
                return null;
            }
            request.OrgInstRgonCd = account1.OrgInstRgonCd;//交易账户的机构区域代码 

            bool ccyPairIncludeCNY = !string.IsNullOrEmpty(CurrencyPair) && (CurrencyPair.StartsWith("CNY") || CurrencyPair.StartsWith("CNH"));
            if (string.IsNullOrEmpty(accountBalance))
            {
                return null;
            }
            //削去末尾多余的0
            var balance = Convert.ToDouble(accountBalance).ToString();
            // For pairs starting with CNY or CNH, balance source "2" fills the first-currency
            // amount. For other pairs, source "1" does.
            if (ccyPairIncludeCNY)
            {
                if (balanceFrom == "2")
                {
                    request.FrCltFxTnCcy1Amt = balance;//话费账户为第二个
                }
                else
                {
                    request.FrCltFxTnCcy2Amt = balance;//话费账户为第一个
                }
            }
            else
            {
                if (balanceFrom == "1")
                {
                    request.FrCltFxTnCcy1Amt = balance;
                }
                else
                {
                    request.FrCltFxTnCcy2Amt = balance;
                }
            }

            if (string.IsNullOrEmpty(ccyDirection))
            {
                return null;
            }
            request.FnMkTnDrcCd = ccyDirection;

            // The cash/exchange codes are taken from opposite accounts depending on whether the
            // pair starts with CNY or CNH.
            if (account1 != null && account2 != null)
            {
                if (ccyPairIncludeCNY)
                {
                    request.FxBySlDepCshExCd = account1.CshExCd;//买出  1-钞买 2-汇买
                    request.FxBySlDrwCshExCd = account2.CshExCd;//卖入  1-钞卖 2-汇卖        
                }
                else
                {
                    request.FxBySlDepCshExCd = account2.CshExCd;//买出  01-钞买 02-汇买
                    request.FxBySlDrwCshExCd = account1.CshExCd;//卖入  01-钞卖 02-汇卖
                }
            }
            else
            {
                //没有交易账户且没有挂单
                return null;
            }

            // Both codes are fixed "01" values, and only the transaction type code varies with
            // Type.
            request.FrCltFxTnPDTpCd = "01";

            request.FXPrcDetrModCd = "01";

            request.FnMkTnTpCd = GetFnMkTnTpCd();

            return request;
        }

        /// <summary>
        /// Any Type other than 2 gets the foreign-exchange code. The same value filters the chart's
        /// symbol list in FindTabControl.
        /// </summary>
        private string GetFnMkTnTpCd()
        {
            //外汇填00000999，结售汇填00000998
            if (Type != 2)
            {
                return "00000999";
            }
            else
            {
                return "00000998";
            }
        }

        /// <summary>
        /// Does nothing here. Subclasses can override it to derive direction-dependent state, and
        /// it is called whenever the pair or direction changes.
        /// </summary>
        protected virtual void SetDirection()
        {
        }

        #region 关闭浏览器
        /// <summary>
        /// Safe to call before FindTabControl, because tVControl is null until then.
        /// </summary>
        private void CloseBrowser()
        {
            if (tVControl != null)
            {
                tVControl.Close();
            }
        }
        #endregion

        #region 布局K型图
        /// <summary>
        /// The locals shadow the fields while the controls are built, and are copied to the fields
        /// at the end. If it returns early, the fields keep their old values.
        /// </summary>
        private void FindTabControl()
        {
            Velritor.Frame.CommonControl.TradingView.ChartChangeControl chartChange;
            Velritor.Frame.CommonControl.TradingView.TickOhlcControl tick;
            Velritor.Frame.CommonControl.TradingView.StudiesControl studies;

            //TradingViewGrd
            Grid tickGrid = Page.FindName("TradingViewGrd") as Grid;
            string fnMkTnTpCd = GetFnMkTnTpCd();
            var curpair = CurrencyPair;
            // Symbols come from all pairs of this page's transaction type, not only the current
            // unit's pairs.
            List<Symbol> symbolList1 = SymbolConvertHelper.ConverToSymbol(PairCache.Instance.GetListCCYPAIR(fnMkTnTpCd, "", ""));
            // The current pair is kept only if it appears in the symbol list. Otherwise the first
            // symbol is charted.
            if (string.IsNullOrEmpty(curpair))
            {
                if (symbolList1 != null && symbolList1.Count > 0)
                {
                    curpair = symbolList1[0].symbol;
                }
            }
            else
            {
                //每次显示数据要求能够传递
                var tempResult = symbolList1.Where(n => n.symbol.Equals(curpair)).ToList();
                if (tempResult == null || tempResult.Count() == 0)
                {
                    curpair = symbolList1[0].symbol;
                }
            }
            // With no usable pair, a message is shown and no chart controls are created.
            if (string.IsNullOrEmpty(curpair))
            {
                ConfirmMessageBox.Show("提示", "货币对数据加载异常。请等待。");
                return;
            }

            // Its enabled event is what later turns on the chart-type and studies controls.
            tVControl = new TradingViewControl(curpair, symbolList1, TradingEnum.Symbol);
            tVControl.enabled += TVControl_Enabled;

            Grid.SetRow(tVControl, 0);
            tVControl.Name = "TradingView";
            tickGrid.Children.Add(tVControl);

            // The TradingViewGrd grid gets the chart in row 0 and studies in row 1. ChartGrd gets
            // the tick panel in row 0 and the chart switcher in row 2.
            studies = new StudiesControl();
            Grid.SetRow(studies, 1);
            tickGrid.Children.Add(studies);
            studies.ButtonClick += Studies_ButtonClick;
            //ChartGrd
            Grid chartGird = Page.FindName("ChartGrd") as Grid;

            chartChange = new ChartChangeControl();
            Grid.SetRow(chartChange, 2);
            chartGird.Children.Add(chartChange);
            chartChange.ComboBoxClick += ChartChange_ComboBoxClick;
            chartChange.RadioButtonClick += ChartChange_RadioButtonClick;

            tick = new TickOhlcControl();
            tick.ChangeSymbol(curpair, "SPOT");
            Grid.SetRow(tick, 0);
            chartGird.Children.Add(tick);

            // Publishing the fields lets the click handlers and ChangeSymbol reach these controls.
            this.chartChange = chartChange;
            this.tick = tick;
            this.studies = studies;
            this.symbol = curpair;
        }

        /// <summary>
        /// Runs when the chart signals it is ready. It enables whichever of the two helper controls
        /// exist.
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
        /// The "分时" tag opens the time-sharing chart with the current delivery label. Any other tag
        /// is a resolution, and f forces chart type 1.
        /// </summary>
        void ChartChange_RadioButtonClick(string e, bool f)
        {
            try
            {
                if (tVControl != null)
                {
                    if (symbol != null)
                    {
                        if (e == "分时")//分时
                        {
                            tVControl.TimeSharingChart(symbol, dstlTxnDdDes);
                        }
                        else
                        {
                            tVControl.ChangeResolution(symbol, e, "SPOT");
                            if (f)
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
        /// e must be an integer string, since int.Parse throws otherwise.
        /// </summary>
        void ChartChange_ComboBoxClick(object sender, string e)
        {
            if (tVControl != null)
            {
                tVControl.SetChartType(int.Parse(e));
            }
        }

        /// <summary>
        /// Passes the selected study name straight to the chart.
        /// </summary>
        void Studies_ButtonClick(object sender, string e)
        {
            if (tVControl != null)
            {
                tVControl.SetStudy(e);
            }
        }

        #region 切换货币对
        /// <summary>
        /// The symbol is stored even before the chart exists. Otherwise the chart is reset to
        /// resolution "1" with chart type 1, and the switcher and tick panel follow.
        /// </summary>
        public void ChangeSymbol(string symbol)
        {
            try
            {
                this.symbol = symbol;
                if (tVControl != null)
                {
                    tVControl.ChangeResolution(symbol, "1", "SPOT");
                    tVControl.SetChartType(1);
                }
                if (chartChange != null)
                {
                    chartChange.RefeashOneMinute();
                }
                if (tick != null)
                {
                    tick.ChangeSymbol(symbol, "SPOT");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "K线切换货币对报错", true);
            }
        }
        #endregion
        #endregion
    }
}
