/*
 * Drives the dialog that changes the price of an existing pending commodity order, given as a
 * CurrentEntrust. The constructor seeds the form from that order and finds its contract in
 * CmdtyCache by matching VrtyNm plus ArNm to the order's CmdtyArID. It then sets labels, tolerance
 * and reverse-close options, subscribes to market data and starts the deal-message task. Manual
 * price edits and five-stage best prices feed the inherited overrides, which keep bestBuyPrice,
 * bestSellPrice and HandsAndPriceText in step and query the maximum tradable hands. Submit sends
 * an A0551C523 request when the order's BIOInd is "1" and an A0551C406 request otherwise.
 * ViewUnLoaded undoes the subscriptions using the same BIOInd and FlrOTCIndCd branching that chose
 * them.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.Model.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C406;
using Allemex.Communication.VO.P8.A0551C471;
using Allemex.Communication.VO.P8.A0551C523;
using Allemex.Communication.VO.P8.A0541T185;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Common.StaticData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 改单视图模型类，class name must same as file name
    /// </summary>
    public class ChangeOrderViewModel : BaseBlockViewModel
    {
        /// <summary>
        /// Created in the constructor and used only by OnSubmitAction, for both the external and
        /// the ordinary change-order call.
        /// </summary>
        private IOffsetBllService offsetBllService;

        /// <summary>
        /// The order being changed: its fields seed the form, and its ID and original price are
        /// reused when submitting.
        /// </summary>
        private CurrentEntrust selectedCurrentEntrust;
        /// <summary>
        /// Gate read in RequestCanTradeMaxHands: while true, the first nonzero max-hands result
        /// overwrites TradeHands, and the flag is then cleared.
        /// </summary>
        private bool isFirstSetTrandeHands;
        private ICommand submitCommand;
        private ICommand cancelCommand;
        private ICommand dateInputUICommand;

        #region 属性
        /// <summary>
        /// Starts collapsed; SetLMEContractPara shows it only when the contract has BIOInd "1" and
        /// FlrOTCIndCd "1".
        /// </summary>
        private Visibility jpmProductVisibility = Visibility.Collapsed;
        public Visibility JpmProductVisibility
        {
            get
            {
                return jpmProductVisibility;
            }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when it differs
                // from the current one.
                Set(() => JpmProductVisibility, ref jpmProductVisibility, value);
            }
        }
        /// <summary>
        /// 获取改单命令
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                // Built lazily once, so every binding read gets the same command instance.
                if (submitCommand == null)
                {
                    submitCommand = new RelayCommand(OnSubmitAction);
                }
                return submitCommand;
            }
        }

        /// <summary>
        /// 获取退出改单窗口命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(OnCancelAction);
                }
                return cancelCommand;
            }
        }
        /// <summary>
        /// 定价日，用户手动输入，焦点正确变化，调用方法
        /// </summary>
        public ICommand DateInputUICommand
        {
            get
            {
                if (dateInputUICommand == null)
                {
                    // Bound to the pricing-date input; the handler checks the typed date against
                    // the exchange's business days and may clear it.
                    dateInputUICommand = new RelayCommand(OnDatChangeAction);
                }
                return dateInputUICommand;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        public ChangeOrderViewModel(CurrentEntrust currentEntrust)
        {
            offsetBllService = new OffsetBllService();
            selectedCurrentEntrust = currentEntrust;

            // Any exception thrown during setup ends here and is reported through ExManager, so
            // the dialog still opens with whatever fields were already set.
            try
            {
                //交易类型|欧式远期
                TradeStyle = "欧式远期";
                //报价结算单位|CNY-CNY
                if (currentEntrust.BIOInd == "1")
                {
                    if (currentEntrust.FlrOTCIndCd == "1")
                    {
                        FlrOTCIndValue = "银行报价";
                    }
                    else
                    {
                        FlrOTCIndValue = "外部报价";
                    }
                    QuotationSettlementUnit = "USD - USD";
                    DealType = "限价单";
                }
                else
                {
                    QuotationSettlementUnit = "CNY - CNY";
                    DealType = "限当日";
                }
                ToleranceValueVisibility = Visibility.Collapsed;
                // Registers the handler so later contract-parameter changes in TradeParamCache
                // reach this view model.
                TradeParamCache.OnContractParamChange += new ParamChangeHandler(TradeParamCache_OnContractParamChange);

                // Direction and open/close come from substring tests on the order's display text.
                // A direction containing 买 counts as buy, and any other value counts as sell.
                // Likewise, a purpose containing 开 counts as open, and any other value counts as
                // close.
                DirectionBool = currentEntrust.FnMkTnDrcCd.Contains("买");//方向，true:买/false:卖
                DirectionValue = DirectionBool ? "买入" : "卖出";//方向值
                OffsetFlagBool = currentEntrust.TxnPpsCdValue.Contains("开");
                OffsetFlagValue = OffsetFlagBool ? "开仓" : "平仓";
                // Only opening orders may change the pricing date.
                PricingDateIsEnabled = OffsetFlagBool;//为【开仓】的时候，定价日方可用
                ToleranceValueIsReadOnly = true;
                SetToleranceText("- -");

                // The form starts from the order's current price and its unsettled quantity.
                Price = currentEntrust.BulkCmdtyCstPdOrdPrc.ToString();
                TradeHands = currentEntrust.NotSetlTxnNum.ToString();

                var contractData = CmdtyCache.Instance.GetAllContractInfo();//默认合约
                if (contractData.Count > 0)
                {
                    // The key is the two names concatenated. For example, VrtyNm "X" and ArNm "Y"
                    // match CmdtyArID "XY". When nothing matches, a warning is shown and the
                    // constructor returns at once, skipping every later step including the market
                    // subscriptions.
                    ContractInfo contractinfo = contractData.FirstOrDefault(p => (p.VrtyNm + p.ArNm) == currentEntrust.CmdtyArID);
                    if (contractinfo != null)
                    {
                        SetContract(contractinfo, true);
                        VarietyCode = Contract.CmdtyARVrtyID;
                        VarietyName = Contract.VrtyNm;
                        // DrtArPrcgDay is stored as yyyy-MM-dd text and is parsed here into a
                        // nullable date.
                        ContractLastDealDate = Contract.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                    }
                    else
                    {
                        ConfirmMessageBox.Show("注意", "没有找到合约数据，请确认合约是否过期！");
                        return;
                    }
                }

                IsFirstMarketMsgRequestC470 = false;

                //根据开平仓的值设置定价日
                SetPricingDate(OffsetFlagBool);
                ChangeContractUnit(Contract);
                // Runs after the contract is chosen and overrides the visibility and
                // quotation-unit settings made earlier from the order's flags.
                SetLMEContractPara(Contract);

                // The tolerance comes from the cached parameter set whose VarietyCode equals the
                // contract's variety ID. If none matches, ToleranceValue is left untouched.
                ParamSetList = TradeParamCache.Instance.ContractParams;
                if (ParamSetList != null)
                {
                    ParamSet = ParamSetList.FirstOrDefault(p => p.VarietyCode == Contract.CmdtyARVrtyID);
                    if (ParamSet != null)
                    {
                        ToleranceValue = ParamSet.TlrncVal;
                    }

                }

                //根据开平仓标识OffsetFlagBool(true:开/false:平)确定CanOptionText="可交易/可反平",根据平仓确定是否显示
                //反平仓选项，并设置反平方式和反平策略
                if (OffsetFlagBool)
                {
                    CanOptionText = "可交易";
                }
                else
                {
                    CanOptionText = "可反平";
                    PriceTypeVisibility = Visibility.Visible;
                    RvsClPstTpCdBool = true;//反平方式|固定/持仓反平
                    RvsClPstTpValue = "持仓反平";
                    //反平策略|先进先出

                    if (ParamSet != null)
                    {
                        // A RvsClPstModTpCd of "0" means 先进先出, and any other value means 后进先出.
                        // Without a parameter set, the flag keeps its previous value.
                        RvsClPstModTpCdBool = ParamSet.RvsClPstModTpCd == "0";
                    }
                    RvsClPstModTpValue = RvsClPstModTpCdBool ? "先进先出" : "后进先出";

                }

                // For contracts with BIOInd "1" and FlrOTCIndCd "1", the price-type code is
                // emptied, so the price is treated as manually entered. In that state the
                // overrides below build the summary from Price and request the max hands.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    PriceTypeStatusCode = string.Empty;
                }

                SetTradeVolume(true);
                //设置下单按钮显示值
                SetNormalSubmitBtnContent(DirectionBool, OffsetFlagBool);

                if (Contract != null)
                {
                    ContractInfo lmeContractInfo = null;

                    //获取当前品种合约
                    List<ContractInfo> lineContracts = contractData.FindAll(x => x.CmdtyARVrtyID == Contract.CmdtyARVrtyID);

                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        if (!OffsetFlagBool)
                        {
                            foreach (ContractInfo item in lineContracts)
                            {
                                // The two dates differ only in separators: SDDt is yyyy/MM/dd and
                                // DrtArPrcgDay is yyyy-MM-dd. Stripping "/" and "-" reduces both
                                // to yyyyMMdd text that can be compared directly.
                                if (selectedCurrentEntrust.SDDt.Replace("/", "") == item.DrtArPrcgDay.Replace("-",""))
                                {
                                    lmeContractInfo = item;
                                    break;
                                }
                            }
                            PricingDate = selectedCurrentEntrust.SDDt.ParseDateNullValue("yyyy/MM/dd");
                            // If no cached contract has that settlement date, a date-specific feed
                            // is requested through A0541T185. A failure there is only logged, and
                            // the market subscription below still runs.
                            if (lmeContractInfo == null)
                            {
                                try
                                {
                                    RequestA0541T185 requestA541T185 = new RequestA0541T185
                                    {
                                        CcyEngCd = Contract.FutrsExgARID,
                                        SdDt = selectedCurrentEntrust.SDDt
                                    };
                                    OrderTransactionBllService.SubscribeLmeSdDt(requestA541T185);
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.Error("调用服务A0541T185失败", ex);
                                }
                            }
                            // The last argument is true only when the contract's WthrStd3MARInd is
                            // "1".
                            SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit, Contract.WthrStd3MARInd == "1");
                        }
                        else
                        {
                            // Same date match for opening orders; SDDt may be null here, and then
                            // nothing matches.
                            lmeContractInfo = lineContracts.FirstOrDefault(item => selectedCurrentEntrust.SDDt?.Replace("/", "") == item.DrtArPrcgDay.Replace("-", ""));
                            // Overwrites the contract's WthrStd3MARInd with that of the matched
                            // contract, or with "0" if none matched. ViewUnLoaded reads this value
                            // to decide whether a date-specific unsubscribe is needed.
                            Contract.WthrStd3MARInd = lmeContractInfo == null ? "0" : lmeContractInfo.WthrStd3MARInd;
                            SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit, lmeContractInfo?.WthrStd3MARInd == "1");
                        }
                    }
                    else
                    {
                        // Other contracts subscribe by exchange ID and price unit only.
                        SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);
                    }

                    //普通委托订阅行情
                    StartDealMsgDataTask();

                    if (this.FiveStage != null)
                    {
                        // Gives the five-stage quote panel, when present, the same contract that
                        // was subscribed.
                        this.FiveStage.Contract = this.Contract;
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "初始化改单失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Sets the labels that depend on the contract's BIOInd and FlrOTCIndCd; a null contract
        /// changes nothing. For BIOInd "1", an empty FlrOTCIndCd is looked up as "0" when fetching
        /// the display name. Any other BIOInd gets fixed CNY labels and hides the product row.
        /// </summary>
        private void SetLMEContractPara(ContractInfo contractinfo)
        {
            if (contractinfo == null)
            {
                return;
            }
            if (contractinfo.BIOInd == "1")
            {
                BIOIndVisibility = Visibility.Visible;

                DealTypeVisibility = Visibility.Collapsed; //外部伦敦tof 明确的成交方式

                QuotationSettlementUnit = "USD - USD";
                DeadLineDisplay = contractinfo.FlrOTCIndCd == "1" ? "交割日" : "期限";
                var code = string.IsNullOrEmpty(contractinfo.FlrOTCIndCd) ? "0" : contractinfo.FlrOTCIndCd;

                FlrOTCIndCdValue = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("335756", code);
                JpmProductVisibility = contractinfo.FlrOTCIndCd == "1" ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                BIOIndVisibility = Visibility.Collapsed;
                DealTypeVisibility = Visibility.Visible;
                QuotationSettlementUnit = "CNY - CNY";
                DeadLineDisplay = "期限";
                FlrOTCIndCdValue = "外部报价";
                JpmProductVisibility = Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// Mirrors the constructor's subscriptions. With both flags "1", the exchange-ID feed is
        /// dropped, plus the date feed keyed by the pricing date as yyyyMMdd when WthrStd3MARInd is
        /// not "1". Otherwise one unsubscribe with the contract suffices. Nothing is unsubscribed
        /// when the stored exchange ID is empty.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            if (Contract != null && !string.IsNullOrEmpty(currentContactFutrsExgARID))
            {
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    UnSubscribeMarketMsg(currentContactFutrsExgARID);
                    if (Contract.WthrStd3MARInd != "1" && !string.IsNullOrEmpty(currentContactFutrsExgARID))
                    {
                        if (this.PricingDate.HasValue)
                        {
                            UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract, this.PricingDate.Value.ToString("yyyyMMdd"));
                        }
                    }
                }
                else
                {
                    UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract);
                }

            }
        }

        #region 事件命令

        /// <summary>
        /// Acts only on edits the user typed. The first such edit leaves best-price mode: it clears
        /// the price-type code, shows the manual price and revalidates. It also keeps any real
        /// tolerance text (not "- -") in ToleranceValue, then hides and locks the tolerance field.
        /// </summary>
        protected override void OnPriceManualChangeAction(TextManualChangeModel priceManualChangeInfo)
        {
            if (priceManualChangeInfo.IsTextManualChanged)
            {
                try
                {
                    if (priceManualChangeInfo.IsTextManualFirstChanged)
                    {
                        if (!string.IsNullOrWhiteSpace(PriceTypeStatusCode))
                        {
                            SetPriceTypeStatusCode(null);
                            this.ManualPriceVisibility = Visibility.Visible;
                        }
                        Validate(resetPriceRuleSetName);
                        if (!string.IsNullOrEmpty(ToleranceValueText) && ToleranceValueText != "- -")
                        {
                            ToleranceValue = ToleranceValueText;
                        }
                        SetToleranceText("- -");
                        ToleranceValueIsReadOnly = true;
                        ToleranceValueVisibility = Visibility.Collapsed;
                        TradeVolumeStatusEnabled = true;
                    }
                    // A price parsing to zero or more becomes both best prices; otherwise all
                    // three are emptied. For example, TradeHands "5" and Price "3000" give the
                    // summary "5手@3000".
                    if (CommonHelper.GetDecimalNumber(Price) >= 0)
                    {
                        bestSellPrice = Price;
                        bestBuyPrice = Price;
                    }
                    else
                    {
                        Price = "";
                        bestBuyPrice = "";
                        bestSellPrice = "";
                    }
                    HandsAndPriceText = string.Format("{0}手@{1}", this.TradeHands, Price);
                    if (string.IsNullOrEmpty(PriceTypeStatusCode))
                    {
                        RequestCanTradeMaxHands(OffsetFlagBool);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }
        /// <summary>
        /// 根据五档行情最优价确认价格
        /// </summary>
        /// <param name="priceTypeStatusCode"></param>
        protected override void SetBlockPrice(string priceTypeStatusCode)
        {
            if (!string.IsNullOrEmpty(priceTypeStatusCode))
            {
                Price = "";
                string sellThreePrice, buyThreePrice;
                if (GetFiveStageBestPrice(priceTypeStatusCode, out sellThreePrice, out buyThreePrice))
                {
                    bestSellPrice = sellThreePrice;
                    bestBuyPrice = buyThreePrice;
                }
                else
                {
                    bestSellPrice = "";
                    bestBuyPrice = "";
                }
                HandsAndPriceText = string.Format("{0}手@{1}", this.TradeHands, SubmitPrice);
            }
            else
            {
                HandsAndPriceText = string.Format("{0}手@{1}", this.TradeHands, Price);
            }
        }
        /// <summary>
        /// 请求查询可交易数量并设置状态
        /// </summary>
        protected override void RequestCanTradeMaxHands(bool offsetFlagBool)
        {
            if (Contract != null)
            {
                if (OffsetFlagBool)//true:开/false:平
                {
                    if (!(CommonHelper.GetDecimalNumber(SubmitPrice) > 0 && ValidPrcIn(Price) && ValidMinPrcChangeValue()))
                    {
                        return;
                    }
                }
                if (GetTradeMaxVolume(offsetFlagBool) != 0)
                {
                    try
                    {
                        CanTradeMaxHands = CanTradeVolume / minWghtUnit;
                        if (isFirstSetTrandeHands)
                        {
                            TradeHands = CanTradeMaxHands.ToString();
                            SetTradeVolume(false);
                            isFirstSetTrandeHands = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }
            }

        }
        /// <summary>
        /// 改单操作
        /// </summary>
        public void OnSubmitAction()
        {
            if (Contract == null)
            {
                ConfirmMessageBox.Show("注意", "没有合约数据，不能下单！");
                return;
            }
            if (string.IsNullOrWhiteSpace(SubmitPrice))
            {
                ConfirmMessageBox.Show("挂单价格不能为空，请输入改单价格");
                return;
            }
            if (selectedCurrentEntrust.BulkCmdtyCstPdOrdPrc == decimal.Parse(SubmitPrice))
            {
                ConfirmMessageBox.Show("挂单价格未变，无需改单");
                return;
            }
            try
            {
                string bulkCmdtyTxnInsnID = "";
                // The order's BIOInd chooses between the external request, which carries company,
                // trader, validity date and time zone, and the shorter ordinary request.
                if (selectedCurrentEntrust.BIOInd == "1")
                {
                    RequestA0551C523 requestA0551c523 = new RequestA0551C523();
                    requestA0551c523.CstID = Environments.Instance.CurCompany.CompanyId;
                    requestA0551c523.BulkCmdtyTxnInsnID = selectedCurrentEntrust.BulkCmdtyTxnInsnID;
                    requestA0551c523.LCSCd = "171024";
                    requestA0551c523.BulkCmdtyCstPdOrdPrc = SubmitPrice;

                    DateTime? date;
                    // A validity text of 当前交易日 or one that does not parse as yyyyMMdd falls back
                    // to today; the date is sent as yyyyMMdd either way.
                    if (selectedCurrentEntrust.PdOrdVldDtTm == "当前交易日")
                    {
                        date = DateTime.Now.Date;
                    }
                    else
                    {
                        date = selectedCurrentEntrust.PdOrdVldDtTm.ParseDateNullValue("yyyyMMdd");
                        if (!date.HasValue)
                        {
                            date = DateTime.Now.Date;
                        }
                    }
                    requestA0551c523.PdOrdVldDtTm = date.ToStringEx("yyyyMMdd");
                    requestA0551c523.TrdrID = Environments.Instance.CurUser.EntpOprId;
                    requestA0551c523.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
                    requestA0551c523.TmzonCd = "+1";

                    //欧式远期,报价方式为1时发送前日收盘价和掉期点
                    if (Contract?.BIOInd == "1")
                    {
                        // When both contract flags are "1", the previous close price and the swap
                        // points are filled in by reference and added to the request.
                        if (Contract?.FlrOTCIndCd == "1")
                        {
                            string lME3MPrc = string.Empty;
                            string fenjiaduan = string.Empty;
                            GetLme3MPrcAndPointPrc(ref lME3MPrc, ref fenjiaduan);
                            requestA0551c523.EntrstSwpPtNum = fenjiaduan;
                            requestA0551c523.BfrDayClsQtPrc = lME3MPrc;
                        }
                    }
                    //改单
                    bulkCmdtyTxnInsnID = offsetBllService.ChangeOrderExternal(requestA0551c523);
                }
                else
                {
                    RequestA0551C406 reqA551C406 = new RequestA0551C406() {
                        BulkCmdtyTxnInsnID = selectedCurrentEntrust.BulkCmdtyTxnInsnID,
                        LCSCd = "171024",
                        BulkCmdtyCstPdOrdPrc = SubmitPrice,
                    };
                    bulkCmdtyTxnInsnID = offsetBllService.ChangeOrder(reqA551C406);
                }


                // The success message needs a non-empty returned ID. The dialog result is set
                // whenever either call returns without throwing; only an exception skips it.
                if (!string.IsNullOrEmpty(bulkCmdtyTxnInsnID))
                {
                    ConfirmMessageBox.Show("确认", "当前挂单改单成功");
                }
                this.Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "当前挂单页面改单操作失败", new ExceptonMessageWindow());
            }

        }
        /// <summary>
        /// 退出改单操作
        /// </summary>
        public void OnCancelAction()
        {
            // Closes the window without setting a dialog result.
            this.Window.Close();
        }
        /// <summary>
        /// 定价日焦点正确变化时根据休息日来处理输入年月日的合法性
        /// </summary>
        private void OnDatChangeAction()
        {
            // Keeps the date only when the business-day check returns "1". A "0" shows a weekend
            // or holiday warning before clearing it. Any other value, such as the "2" returned
            // after a failed lookup, clears it silently because the error was already shown.
            if (!PricingDate.HasValue)
            {
                return;
            }
            if (PricingDate != null)
            {
                string checkTime = CheckDateTimeValidity((DateTime)PricingDate);
                
                if (checkTime == "1")
                {
                    return;
                }
                else if (checkTime == "0")
                {
                    ConfirmMessageBox.Show("选中的日期不能是周末或节假日！");
                }
                PricingDate = null;
            }
        }
        /// <summary>
        /// 根据合约和日期检测是否是工作日
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string CheckDateTimeValidity(DateTime dt)
        {
            string occurValue = "0";
            try
            {
                RequestA0551C471 requestA551C471 = new RequestA0551C471
                {
                    FtrsExOCd = Contract.FtrsExOCd,
                    TxnDt = dt.ToString("yyyyMMdd")
                };

                ResponseA0551C471 responseEx = OrderTransactionBllService.InquireBussinessDay(requestA551C471);
                if (responseEx != null)
                {
                    occurValue = responseEx.WkDyInd;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查找期货通营业日失败", new ExceptonMessageWindow());
                occurValue = "2";
            }
            return occurValue;
        }
        #endregion
    }
}
