using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Model.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541T185;
using Allemex.Communication.VO.P8.A0551C403;
using Allemex.Communication.VO.P8.A0551C404;
using Allemex.Communication.VO.P8.A0551C470;
using Vogrp = Allemex.Communication.VO.P8.A0551C403.Vogrp;
using Allemex.Communication.VO.P8.A0551C521;
using Allemex.Communication.VO.P8.A0551C522;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// View model behind the offset dialog. It relies on base-class state such as Contract, Price,
    /// SubmitPrice, TradeHands, FiveStage and minWghtUnit, and on base hooks that it overrides to
    /// add its own text and button handling.
    /// </summary>
    public class OffsetViewModel : BaseBlockViewModel
    {
        /// <summary>
        /// Makes RequestCanTradeMaxHands call SetTradeVolume(false) only on the first nonzero
        /// maximum volume. Later responses update CanTradeMaxHands only, so a volume the user has
        /// already edited is not pushed back again.
        /// </summary>
        private bool isFirstSetTrandeHands = true;
        /// <summary>
        /// Set once by each constructor to HoldPage, SumitDetailPage or ExpirePage. OnSubmitAction
        /// uses it to choose the C404/C522 builders for holdings and the C403/C521 builders for the
        /// other two page types.
        /// </summary>
        private EnumPageType RvsClPstPageType;
        private Visibility holdPageBtnVisibility = Visibility.Collapsed;
        /// <summary>
        /// Only the holding constructor sets this to true. While it is false,
        /// RequestCanTradeMaxHands returns at once, so the deal-list and expiry dialogs keep the
        /// hands computed in their constructors.
        /// </summary>
        private bool isCanRequestA0551C470;
        /// <summary>
        /// Holds "05" when the source row's PdOrdTpCd text is "获利" and "06" for any other value.
        /// Only the C521 and C522 requests send it; C403 and C404 send a fixed "07" instead.
        /// </summary>
        private string pdOrdTpCd;
        /// <summary>
        /// Copied from the source row, not from the contract. OnSubmitAction sends the C522 or C521
        /// request when it is "1" and the C404 or C403 request otherwise.
        /// </summary>
        private string bIOInd;
        private string flrOTCIndCd;
        /// <summary>
        /// Only the deal-list constructor sets this. It is true when a contract of the same variety
        /// has a pricing day equal to the deal's SDDt and that contract's WthrStd3MARInd is "1".
        /// When it is true, ViewUnLoaded skips the unsubscribe that is keyed by the pricing date.
        /// </summary>
        private bool offsetNewContractWthrStd3MARInd;
        private ICommand submitCommand;
        private ICommand cancelCommand;
        private ICommand termValidityChangeCommand;

        /// <summary>
        /// IDs of the trades being closed. The deal-list constructor fills it with the selected
        /// deals, the expiry constructor with its single trade, and the holding constructor leaves
        /// it null. The C403 and C521 builders turn it into ArGRP or MdrLqtGRP, and its count
        /// decides RvsClPstTpCd.
        /// </summary>
        protected List<string> BulkCmdtyTnArIDList { get; set; }

        public Visibility HoldPageBtnVisibility
        {
            get { return holdPageBtnVisibility; }
            set { Set(() => HoldPageBtnVisibility, ref holdPageBtnVisibility, value); }
        }
        /// <summary>
        /// Each command is created on first access and cached, so every later read returns the same
        /// RelayCommand instance.
        /// </summary>
        public ICommand SubmitCommand => submitCommand ?? (submitCommand = new RelayCommand(OnSubmitAction));
        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
        public ICommand TermValidityChangeCommand => termValidityChangeCommand ?? (termValidityChangeCommand = new RelayCommand(OnTermValidityChangeAction));

        #region 初始化页面

        /// <summary>
        /// 初始化当前持仓平仓
        /// </summary>
        public OffsetViewModel(CurrentHoldPosition currentHoldPosition)
        {
            // Any exception thrown during setup is logged and swallowed. The dialog then opens
            // with whatever state was set before the failure.
            try
            {
                HoldPageBtnVisibility = Visibility.Visible;

                RvsClPstPageType = EnumPageType.HoldPage;

                // A PdOrdTpCd of "获利" gives "05". Any other text, including null, gives "06".
                pdOrdTpCd = currentHoldPosition.PdOrdTpCd == "获利" ? "05" : "06";
                bIOInd = currentHoldPosition.BIOInd;
                flrOTCIndCd = currentHoldPosition.FlrOTCIndCd;

                // InitInfo sets QuotationSettlementUnit and DealType from the source row's flags.
                // Once a contract is found, SetLMEContractPara overwrites QuotationSettlementUnit
                // from the contract's own BIOInd.
                InitDataSource();
                InitInfo(bIOInd, flrOTCIndCd, pdOrdTpCd);
                InitTermValidityDatasource();

                //有效期日期默认当前日期
                bool direction = currentHoldPosition.FnMkTnDrcCd == "01" ? false : true;
                // A source FnMkTnDrcCd of "01" passes false as the first argument of
                // InitDefaultData; any other code passes true. The request builders later map
                // DirectionBool true to "01" and false to "02".
                InitDefaultData(direction, false, true);
                // Hooks the static TradeParamCache.OnContractParamChange event to the handler
                // defined in the base view model.
                TradeParamCache.OnContractParamChange += TradeParamCache_OnContractParamChange;
                // Enables RequestCanTradeMaxHands for this page type only. It is set after the
                // defaults are loaded, so base calls made during InitDefaultData still find it
                // false.
                isCanRequestA0551C470 = true;

                VarietyCode = currentHoldPosition.CmdtyARVrtyID;
                VarietyName = currentHoldPosition.VrtyNm;

                //获取合约
                var contractInfoList = CmdtyCache.Instance.GetAllContractInfo();
                if (contractInfoList != null && contractInfoList.Count > 0)
                {
                    // A contract matches when its VrtyNm and ArNm joined together equal the
                    // holding's VrtyNm and ArNm joined together. For example, variety "A" with
                    // contract "B" gives the key "AB" on both sides. Only the first match is used.
                    ContractDataSource = contractInfoList.FindAll(x => x.VrtyNm + x.ArNm == currentHoldPosition.VrtyNm + currentHoldPosition.ArNm);
                    if (ContractDataSource != null && ContractDataSource.Count > 0)
                    {
                        SetContract(ContractDataSource[0], false);
                    }
                }

                // Contract stays null when the cache is empty or nothing matched. In that case the
                // user is only warned, and no subscription or message task is started.
                if (Contract != null)
                {
                    // DrtArPrcgDay is parsed with the "yyyy-MM-dd" format. The result later serves
                    // as the "02" term validity date, the floor-LME pricing date and the C522
                    // default validity date.
                    ContractLastDealDate = DateTimeExtension.ParseDateNullValue(Contract.DrtArPrcgDay, "yyyy-MM-dd");
                    ChangeContractUnit(Contract);
                    SetLMEContractPara(Contract);

                    // SetLMEContractPara has just made the LME panel visible for BIOInd "1". When
                    // FlrOTCIndCd is also "1", the panel is hidden again and submit stays disabled
                    // until five-stage side validity enables it in the price, price-type or volume
                    // handlers.
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        BIOIndVisibility = Visibility.Collapsed;
                        BtnSubmitEnabled = false;
                    }
                    else
                    {
                        BtnSubmitEnabled = true;
                    }

                    // The cast drops any fraction. For example, CanRvsClPstTxnNum "3" with
                    // minWghtUnit 5 gives 3 hands, CanTradeVolume 15, TradeVolume 15 and the text
                    // "3手@" followed by Price.
                    var canRvsClPstTxnNum = (int)CommonHelper.GetDecimalNumber(currentHoldPosition.CanRvsClPstTxnNum);
                    TradeHands = canRvsClPstTxnNum.ToString();
                    CanTradeMaxHands = canRvsClPstTxnNum;
                    CanTradeVolume = canRvsClPstTxnNum * minWghtUnit;
                    TradeVolume = canRvsClPstTxnNum * minWghtUnit;
                    HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);

                    // When the variety's parameter set has RvsClPstModTpCd "0",
                    // RvsClPstModTpCdBool becomes true. Every request builder then sends
                    // RvsClPstModTpCd as "01" instead of "02".
                    if (TradeParamCache.Instance.ContractParams != null)
                    {
                        var paramSetModel = ParamSetList.Find(p => p.VarietyCode == Contract.CmdtyARVrtyID);
                        if (paramSetModel != null)
                        {
                            RvsClPstModTpCdBool = paramSetModel.RvsClPstModTpCd == "0";
                        }
                    }

                    // For floor LME contracts, PricingDate defaults to the contract's last pricing
                    // day. The subscription's extra flag comes from the contract's WthrStd3MARInd
                    // being "1".
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        IsLmeOffSet = true;
                        PricingDate = ContractLastDealDate;
                        SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit, Contract.WthrStd3MARInd == "1");
                    }
                    else
                    {
                        SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);
                    }
                    // Started only after the subscription, so the task begins once quotes for this
                    // contract have been requested.
                    StartDealMsgDataTask();

                    // Gives the five-level quote panel the contract. Its LMELeftDataVality and
                    // LMERightDataVality values later drive the lock and submit buttons.
                    if (FiveStage != null)
                    {
                        FiveStage.Contract = Contract;
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("注意", "没有找到合约，请确认合约是否过期！");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("初始化当前持仓平仓", ex);
            }
        }

        /// <summary>
        /// 初始化成交查询平仓
        /// </summary>
        /// <param name="dealList"></param>
        public OffsetViewModel(List<TransactionDetailModel> dealList)
        {
            // Setup failures, including an empty dealList, are logged and swallowed, as in the
            // other constructors.
            try
            {
                RvsClPstPageType = EnumPageType.SumitDetailPage;

                // The first deal supplies the order-type code, flags, direction, contract key and
                // SDDt. Hands, however, are summed only over the selected deals further down.
                var currentDetailDeal = dealList[0];

                pdOrdTpCd = currentDetailDeal.PdOrdTpCd == "获利" ? "05" : "06";
                bIOInd = currentDetailDeal.BIOInd;
                flrOTCIndCd = currentDetailDeal.FlrOTCIndCd;

                InitDataSource();
                InitInfo(bIOInd, flrOTCIndCd, pdOrdTpCd);
                InitTermValidityDatasource();

                //有效期日期默认当前日期
                bool direction = currentDetailDeal.FnMkTnDrcCd == "01" ? false : true;
                InitDefaultData(direction, false, false);
                TradeParamCache.OnContractParamChange += TradeParamCache_OnContractParamChange;
                isStartJump = false;

                //获取合约
                var contractInfoList = CmdtyCache.Instance.GetAllContractInfo();
                if (contractInfoList != null && contractInfoList.Count > 0)
                {
                    // The contract is found by comparing the deal's CmdtyARID with the contract's
                    // VrtyNm and ArNm joined together. VarietyCode and VarietyName are then taken
                    // from the matched contract.
                    ContractDataSource = contractInfoList.FindAll(x => x.VrtyNm + x.ArNm == currentDetailDeal.CmdtyARID);
                    if (ContractDataSource != null && ContractDataSource.Count > 0)
                    {
                        VarietyCode = ContractDataSource[0].CmdtyARVrtyID;
                        VarietyName = ContractDataSource[0].VrtyNm;
                        // This page type passes true as SetContract's second argument, while the
                        // holding and expiry pages pass false.
                        this.SetContract(ContractDataSource[0], true);
                    }
                }

                // An early return here leaves the dialog without unit conversion, hands,
                // subscriptions or the message task.
                if (Contract == null)
                {
                    ConfirmMessageBox.Show("注意", "没有找到合约，请确认合约是否过期！");
                    return;
                }

                ContractLastDealDate = DateTimeExtension.ParseDateNullValue(Contract.DrtArPrcgDay, "yyyy-MM-dd");
                ChangeContractUnit(Contract);
                SetLMEContractPara(Contract);

                // Only rows whose IsSelected is true count. For example, selected deals with 2 and
                // 3 closable hands give 5 hands, and both BulkCmdtyTnArIDs are collected for the
                // C403 or C521 group.
                int canRvsClPstTxnNum = 0;
                BulkCmdtyTnArIDList = new List<string>();
                foreach (TransactionDetailModel deal in dealList)
                {
                    if (deal.IsSelected.Value)
                    {
                        BulkCmdtyTnArIDList.Add(deal.BulkCmdtyTnArID);
                        var num = (int)CommonHelper.GetDecimalNumber(deal.CanRvsClPstTxnNum);
                        canRvsClPstTxnNum += num;
                    }
                }

                TradeHands = canRvsClPstTxnNum.ToString();
                CanTradeMaxHands = canRvsClPstTxnNum;
                CanTradeVolume = canRvsClPstTxnNum * minWghtUnit;
                TradeVolume = canRvsClPstTxnNum * minWghtUnit;
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);

                if (TradeParamCache.Instance.ContractParams != null)
                {
                    var paramSetModel = ParamSetList.Find(p => p.VarietyCode == Contract.CmdtyARVrtyID);
                    if (paramSetModel != null)
                    {
                        RvsClPstModTpCdBool = paramSetModel.RvsClPstModTpCd == "0";
                    }
                }

                // Floor LME deals use the deal's SDDt rather than the contract's last pricing day,
                // and they pick the exchange-rate subscription from a contract listed for that
                // date.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    BIOIndVisibility = Visibility.Collapsed;
                    BtnSubmitEnabled = false;
                    IsLmeOffSet = true;

                    // Searches the whole cache for contracts of the same variety. Deal dates use
                    // "/" and contract dates use "-", so both are stripped to compare the bare
                    // yyyyMMdd digits.
                    var detailList = CmdtyCache.Instance.GetAllContractInfo().FindAll(x => x.CmdtyARVrtyID == Contract.CmdtyARVrtyID);

                    ContractInfo detailToday = null;
                    foreach (var item in detailList)
                    {
                        if (currentDetailDeal.SDDt.Replace("/", "") == item.DrtArPrcgDay.Replace("-", ""))
                        {
                            detailToday = item;
                            break;
                        }
                    }

                    // A null detailToday compares as not equal to "1", which gives false.
                    offsetNewContractWthrStd3MARInd = detailToday?.WthrStd3MARInd == "1";

                    //锁价日期
                    PricingDate = DateTimeExtension.ParseDateNullValue(currentDetailDeal.SDDt, "yyyy/MM/dd");


                    // When no listed contract has that pricing day, an A0541T185 subscription is
                    // sent for the exchange ID and the SDDt digits. A failure is only logged, and
                    // setup continues.
                    if (detailToday == null)
                    {
                        try
                        {
                            //订阅
                            var requestService = new RequestA0541T185()
                            {
                                CcyEngCd = Contract.FutrsExgARID,
                                SdDt = currentDetailDeal.SDDt.Replace("/","")
                            };
                            OrderTransactionBllService.SubscribeLmeSdDt(requestService);

                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error("调用服务A0541T185失败", ex);
                        }
                    }
                    // Contract's WthrStd3MARInd is set to "0" when there is no matching contract,
                    // or to the match's value otherwise. The C403, C521 and C522 builders later
                    // send this value.
                    Contract.WthrStd3MARInd = detailToday == null ? "0" : detailToday.WthrStd3MARInd;
                    SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit, offsetNewContractWthrStd3MARInd);
                }
                else
                {
                    BtnSubmitEnabled = true;
                    SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);
                }
                StartDealMsgDataTask();

                if (FiveStage != null)
                {
                    FiveStage.Contract = Contract;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("初始化成交查询平仓", ex);
            }
        }

        /// <summary>
        /// LME合约参数
        /// </summary>
        /// <param name="contractinfo"></param>
        private void SetLMEContractPara(ContractInfo contractinfo)
        {
            // Fills the LME-specific display fields from the contract. A null contract changes
            // nothing.
            if (contractinfo == null)
            {
                return;
            }

            if (contractinfo.BIOInd == "1")
            {
                // This panel is shown for every BIOInd "1" contract. The constructors hide it
                // again when FlrOTCIndCd is also "1".
                BIOIndVisibility = Visibility.Visible;//LME业务界面

                DealTypeVisibility = Visibility.Collapsed;

                QuotationSettlementUnit = "USD - USD";//报价结算单位

                DeadLineDisplay = contractinfo.FlrOTCIndCd == "1" ? "交割日" : "期限";

                // An empty FlrOTCIndCd is looked up as "0", so the parameter lookup always
                // receives a value.
                var flrOTCIndCdValue = string.IsNullOrEmpty(contractinfo.FlrOTCIndCd) ? "0" : contractinfo.FlrOTCIndCd;

                // On a Sunday the validity date moves to the next day and TermValidityCd becomes
                // "03", the custom option. On other days it is today, and the code is left as it
                // is.
                if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                {
                    TermValidityDate = DateTime.Now.AddDays(1);
                    TermValidityCd = "03";
                }
                else
                {
                    TermValidityDate = DateTime.Now;
                }

                FlrOTCIndCdValue = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("335756", flrOTCIndCdValue);

                // Floor contracts start with price type "04". This sets the price type directly,
                // without going through SetPriceTypeStatusCode.
                if (contractinfo.FlrOTCIndCd == "1")
                {
                    PriceTypeStatusCode = "04";
                }
            }
            else
            {
                // Non-LME contracts get a fixed CNY unit, the plain "期限" label and the "外部报价"
                // source text.
                BIOIndVisibility = Visibility.Collapsed;//隐藏LME业务界面
                DealTypeVisibility = Visibility.Visible;

                QuotationSettlementUnit = "CNY - CNY";//报价结算单位
                DeadLineDisplay = "期限";
                FlrOTCIndCdValue = "外部报价";
            }
        }

        /// <summary>
        /// 初始化七日到期平仓
        /// </summary>
        /// <param name="currentExpireTrade"></param>
        public OffsetViewModel(ExpireTradeModel currentExpireTrade)
        {
            // Setup failures are logged and swallowed, as in the other constructors.
            try
            {
                RvsClPstPageType = EnumPageType.ExpirePage;

                // An expiring trade closes exactly one trade ID, so the C403 and C521 requests
                // carry a single group entry and RvsClPstTpCd "02".
                BulkCmdtyTnArIDList = new List<string> { currentExpireTrade.BulkCmdtyTnArID };

                pdOrdTpCd = currentExpireTrade.PdOrdTpCd == "获利" ? "05" : "06";
                bIOInd = currentExpireTrade.BIOInd;
                flrOTCIndCd = currentExpireTrade.FlrOTCIndCd;

                InitDataSource();
                InitInfo(bIOInd, flrOTCIndCd, pdOrdTpCd);
                InitTermValidityDatasource();

                //有效期日期默认当前日期
                bool direction = currentExpireTrade.FnMkTnDrcCd == "01" ? false : true;
                InitDefaultData(direction, false, true);
                TradeParamCache.OnContractParamChange += TradeParamCache_OnContractParamChange;
                isStartJump = false;

                //获取合约
                var contractInfoList = CmdtyCache.Instance.GetAllContractInfo();
                // Same contract key as the deal-list page: the trade's CmdtyARID against the
                // contract's VrtyNm and ArNm joined together.
                if (contractInfoList.Count > 0)
                {
                    ContractDataSource = contractInfoList.FindAll(x => x.VrtyNm + x.ArNm == currentExpireTrade.CmdtyARID);
                    if (ContractDataSource != null && ContractDataSource.Count > 0)
                    {
                        VarietyCode = ContractDataSource[0].CmdtyARID;
                        VarietyName = ContractDataSource[0].VrtyNm;
                        SetContract(ContractDataSource[0], false);
                    }
                }

                if (Contract != null)
                {
                    ContractLastDealDate = DateTimeExtension.ParseDateNullValue(Contract.DrtArPrcgDay, "yyyy-MM-dd");
                    ChangeContractUnit(Contract);
                    SetLMEContractPara(Contract);

                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        BIOIndVisibility = Visibility.Collapsed;
                        BtnSubmitEnabled = false;
                    }
                    else
                    {
                        BtnSubmitEnabled = true;
                    }

                    var canRvsClPstTxnNum = (int)CommonHelper.GetDecimalNumber(currentExpireTrade.CanRvsClPstTxnNum);
                    TradeHands = canRvsClPstTxnNum.ToString();
                    CanTradeMaxHands = canRvsClPstTxnNum;
                    CanTradeVolume = canRvsClPstTxnNum * minWghtUnit;
                    TradeVolume = canRvsClPstTxnNum * minWghtUnit;
                    HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);

                    if (TradeParamCache.Instance.ContractParams != null)
                    {
                        var paramSetModel = ParamSetList.Find(p => p.VarietyCode == Contract.CmdtyARVrtyID);
                        if (paramSetModel != null)
                        {
                            RvsClPstModTpCdBool = paramSetModel.RvsClPstModTpCd == "0";
                        }
                    }

                    // As on the holding page, floor LME uses the contract's last pricing day as
                    // PricingDate. No date-specific subscription is made here.
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        IsLmeOffSet = true;
                        PricingDate = ContractLastDealDate;
                        SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit, Contract.WthrStd3MARInd == "1");
                    }
                    else
                    {
                        SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);
                    }
                    StartDealMsgDataTask();

                    if (FiveStage != null)
                    {
                        FiveStage.Contract = Contract;
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("注意", "没有找到合约，请确认合约是否过期！");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("初始化七日到期平仓", ex);
            }
        }

        /// <summary>
        /// 初始化信息栏
        /// </summary>
        /// <param name="bIOInd"></param>
        /// <param name="flrOTCIndCd"></param>
        /// <param name="pdOrdTpCd"></param>
        private void InitInfo(string bIOInd, string flrOTCIndCd, string pdOrdTpCd)
        {
            // Sets the header text from the source row's flags before any contract is known.
            // BIOInd "1" gets USD and "限价单"; anything else gets CNY and "限当日".
            if (bIOInd == "1")
            {
                FlrOTCIndValue = flrOTCIndCd == "1" ? "示例行报价" : "外部报价";

                QuotationSettlementUnit = "USD - USD";
                DealType = "限价单";
            }
            else
            {
                QuotationSettlementUnit = "CNY - CNY";
                DealType = "限当日";
            }
        }

        /// <summary>
        /// 初始化有效期
        /// </summary>
        private void InitTermValidityDatasource()
        {
            // The ParVal codes "01", "02" and "03" are the TermValidityCd values tested in
            // OnTermValidityChangeAction and in the C521 and C522 builders.
            TermValidityDatasource = new ObservableCollection<Param>()
            {
                new Param() { ParmNm = "当日",ParmEngNm="today",ParVal="01",SeqNo="01" },
                new Param() { ParmNm = "长期有效",ParmEngNm="all",ParVal="02",SeqNo="02" },
                new Param() { ParmNm = "自定义",ParmEngNm="defualt",ParVal="03",SeqNo="03" }
            };
        }
        #endregion

        public override void ViewUnLoaded()
        {
            // Base teardown runs first. This class's subscriptions are dropped afterwards, inside
            // their own try block.
            base.ViewUnLoaded();

            try
            {
                // Nothing is unsubscribed without a contract or a recorded exchange ID from the
                // base subscription.
                if (Contract != null && !string.IsNullOrEmpty(currentContactFutrsExgARID))
                {
                    // Mirrors the constructors' test, so floor LME contracts are released by
                    // exchange ID and the rest by exchange ID plus contract.
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        // 取消订阅行情
                        UnSubscribeMarketMsg(currentContactFutrsExgARID);
                        //取消订阅汇率
                        if (!offsetNewContractWthrStd3MARInd)
                        {
                            if (!string.IsNullOrEmpty(currentContactFutrsExgARID))
                            {
                                if (PricingDate.HasValue)
                                {
                                    UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract, PricingDate.Value.ToString("yyyyMMdd"));
                                }
                            }
                        }
                    }
                    else
                    {
                        // 取消订阅行情
                        UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        private void OnTermValidityChangeAction()
        {
            // "01" fixes the date to today and locks the picker. On a Sunday, today is refused:
            // the date is cleared, so OnSubmitAction blocks BIOInd "1" orders until another choice
            // is made.
            if (TermValidityCd == "01")
            {
                if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    ConfirmMessageBox.Show("选中的有效期不能是周日！");
                    TermValidityDate = null;
                    TermValidityIsEnabled = false;
                    TermValidityEndDate = System.DateTime.Now;
                    return;
                }
                TermValidityDate = System.DateTime.Now;
                TermValidityIsEnabled = false;
                TermValidityEndDate = System.DateTime.Now;
            }
            else if (TermValidityCd == "02")
            {
                // "02" locks both the date and the picker limit to the contract's last pricing
                // day.
                TermValidityDate = ContractLastDealDate;
                TermValidityIsEnabled = false;
                TermValidityEndDate = ContractLastDealDate;
            }
            else
            {
                // Any other code, in practice "03", unlocks the picker and caps it at the last
                // pricing day. Only on a Sunday does it push the date to tomorrow; otherwise the
                // current date is kept.
                if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    TermValidityDate = System.DateTime.Now.AddDays(1);
                }
                TermValidityIsEnabled = true;
                TermValidityEndDate = ContractLastDealDate;
            }
        }

        protected override void OnPriceManualChangeAction(TextManualChangeModel priceManualChangeInfo)
        {
            // Runs only for edits the user typed. A first edit switches the dialog from a quoted
            // price type to a manual price.
            if (priceManualChangeInfo.IsTextManualChanged)
            {
                try
                {
                    if (priceManualChangeInfo.IsTextManualFirstChanged)
                    {
                        // Clears the selected price type only when one is set, then revalidates
                        // with the reset rule set.
                        if (!string.IsNullOrWhiteSpace(PriceTypeStatusCode))
                        {
                            SetPriceTypeStatusCode(null);
                        }

                        Validate(resetPriceRuleSetName);

                        // Keeps the shown tolerance in ToleranceValue unless it is the "- -"
                        // placeholder, then shows "- -" and hides and locks the tolerance input.
                        if (!string.IsNullOrEmpty(ToleranceValueText) && ToleranceValueText != "- -")
                        {
                            ToleranceValue = ToleranceValueText;
                        }

                        SetToleranceText("- -");
                        ToleranceValueIsReadOnly = true;
                        ToleranceValueVisibility = Visibility.Collapsed;
                        TradeVolumeStatusEnabled = true;
                    }

                    // A non-negative price becomes both best prices. A negative price clears the
                    // price and both best prices, so the hands@price text shows nothing after "@".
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
                    HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);

                    // The maximum hands are recalculated only when no quoted price type is active,
                    // because a manual price drives the quantity check.
                    if (string.IsNullOrEmpty(PriceTypeStatusCode))
                    {
                        RequestCanTradeMaxHands(OffsetFlagBool);
                    }

                    if (FiveStage != null)
                    {
                        FiveStage.PriceTypeStatusCode = PriceTypeStatusCode;
                        // For floor LME contracts, each lock button follows its side's five-stage
                        // data validity. Submit follows the left side when DirectionBool is true
                        // and the right side otherwise.
                        if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                        {
                            BtnLeftLockIsEnabled = FiveStage.LMELeftDataVality;
                            BtnRightLockIsEnabled = FiveStage.LMERightDataVality;

                            if (DirectionBool)
                            {
                                BtnSubmitEnabled = BtnLeftLockIsEnabled;
                            }
                            else
                            {
                                BtnSubmitEnabled = BtnRightLockIsEnabled;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }

        protected override void SetBlockPrice(string priceTypeStatusCode)
        {
            // When a price type is chosen, the typed price is cleared and the best prices come
            // from the five-stage quote, or are emptied if none is available. The text then shows
            // SubmitPrice instead of Price.
            if (!string.IsNullOrEmpty(priceTypeStatusCode))
            {
                Price = "";
                string sell = null;
                string buy = null;
                if (GetFiveStageBestPrice(priceTypeStatusCode, out sell, out buy))
                {
                    this.bestSellPrice = sell;
                    this.bestBuyPrice = buy;
                }
                else
                {
                    this.bestSellPrice = "";
                    this.bestBuyPrice = "";
                }
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);
            }
            else
            {
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);
            }
        }

        /// <summary>
        /// 可下单平仓手数
        /// </summary>
        protected override void RequestCanTradeMaxHands(bool offsetFlagBool)
        {
            // Does nothing unless the holding page enabled it and a contract is set.
            if (isCanRequestA0551C470)
            {
                if (Contract != null)
                {
                    // When closing, a non-positive SubmitPrice, a price outside the limit range or
                    // a price that is not a multiple of the minimum change ends the request
                    // without touching the hands.
                    if (OffsetFlagBool)
                    {
                        if (CommonHelper.GetDecimalNumber(SubmitPrice) <= 0)
                        {
                            return;
                        }

                        if (!ValidPrcIn(Price) || !ValidMinPrcChangeValue())
                        {
                            return;
                        }
                    }
                    // Only a nonzero result from the base query updates anything. CanTradeMaxHands
                    // is derived from CanTradeVolume; for example, 15 divided by a minWghtUnit of
                    // 5 gives 3 hands. A zero unit gives 0 instead of dividing.
                    var maxVolume = GetTradeMaxVolume(offsetFlagBool);
                    if (maxVolume != 0)
                    {
                        try
                        {
                            if (minWghtUnit != 0)
                            {
                                CanTradeMaxHands = CanTradeVolume / minWghtUnit;
                            }
                            else
                            {
                                CanTradeMaxHands = 0;
                            }

                            // SetTradeVolume(false) runs only once, after the first successful
                            // response.
                            if (isFirstSetTrandeHands)
                            {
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
        }

        protected override void SetTradeVolume(bool isResetBestPrice = true)
        {
            base.SetTradeVolume(isResetBestPrice);
            // Runs after the base update. The LME button gating applies only when TradeHands is
            // non-empty and shorter than seven characters.
            if (!string.IsNullOrEmpty(TradeHands) && TradeHands.Length < 7)
            {
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    if (FiveStage != null)
                    {
                        BtnLeftLockIsEnabled = FiveStage.LMELeftDataVality;
                        BtnRightLockIsEnabled = FiveStage.LMERightDataVality;

                        if (DirectionBool)
                        {
                            BtnSubmitEnabled = BtnLeftLockIsEnabled;
                        }
                        else
                        {
                            BtnSubmitEnabled = BtnRightLockIsEnabled;
                        }
                    }
                }
            }
        }

        protected override void OnPriceTypeStatusAction(object control)
        {
            // The base handler applies the chosen price type first. The resulting code is then
            // pushed to FiveStage before the LME lock and submit states are read back from it.
            base.OnPriceTypeStatusAction(control);

            if (FiveStage != null)
            {
                FiveStage.PriceTypeStatusCode = PriceTypeStatusCode;
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    BtnLeftLockIsEnabled = FiveStage.LMELeftDataVality;
                    BtnRightLockIsEnabled = FiveStage.LMERightDataVality;

                    if (DirectionBool)
                    {
                        BtnSubmitEnabled = BtnLeftLockIsEnabled;
                    }
                    else
                    {
                        BtnSubmitEnabled = BtnRightLockIsEnabled;
                    }
                }
            }
        }

        private void OnSubmitAction()
        {
            // Checks run in this order: contract, non-empty positive price, price-limit range, LME
            // term date, then rule-set and minimum-change validation. Each failing check shows a
            // message and stops.
            if (Contract == null)
            {
                ConfirmMessageBox.Show("注意", "没有找到反平对应的合约！");
                return;
            }

            decimal decPrice = CommonHelper.GetDecimalNumber(SubmitPrice);

            // A SubmitPrice that is empty or that converts to zero or less is refused.
            if (string.IsNullOrEmpty(SubmitPrice) || decPrice <= 0)
            {
                ConfirmMessageBox.Show("提示", "成交价格不能为空或为负！");
                return;
            }

            if (!ValidPrcIn(SubmitPrice))
            {
                ConfirmMessageBox.Show("提示", "验证价格不在涨跌停范围内！");
                return;
            }

            // BIOInd "1" contracts need a term date that is set and not earlier than today's
            // midnight. Any time on today's date passes.
            if (Contract?.BIOInd == "1")
            {
                if (!TermValidityDate.HasValue)
                {
                    ConfirmMessageBox.Show("有效期日期不能为空！");
                    return;
                }

                if (TermValidityDate < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
                {
                    ConfirmMessageBox.Show("有效期日期不能小于今天！");
                    return;
                }
            }

            // Both the normal-order rule set and the minimum price-change rule must pass before a
            // request is built.
            if (Validate(normalOrderRuleSetName) && ValidMinPrcChangeValue())
            {
                bool result = true;

                // When confirmation is enabled, the user sees the variety, contract name, price,
                // 买平 or 卖平 and hands. Any answer other than OK cancels.
                if (isShowConfirmInfo)
                {
                    string direction = DirectionBool ? "买" : "卖";
                    string confirmMsg = string.Format("{0}{1}, {2}, {3}平, {4}手", VarietyName, Contract.ArNm, SubmitPrice, direction, TradeHands);
                    result = ConfirmMessageBox.ShowConfirm("操作确认", confirmMsg) == MessageBoxResult.OK;
                }

                if (result)
                {
                    string errorMessage = null;

                    // errorMessage is assigned before each send, so ExManager shows "下单请求失败" for
                    // exceptions raised by the builders or by ApplyOrder.
                    try
                    {
                        if (RvsClPstPageType == EnumPageType.HoldPage)
                        {
                            errorMessage = "下单请求失败";
                            // Success is judged by a non-blank BulkCmdtyTxnInsnID. Without it, no
                            // message appears and the dialog stays open.
                            if (bIOInd == "1")
                            {
                                var rsp = CreateA0551C522Request();
                                var response = OrderTransactionBllService.ApplyOrder(rsp);

                                if (!string.IsNullOrWhiteSpace(response.BulkCmdtyTxnInsnID))
                                {
                                    CommonOperator.AfterEntrustRefreshData();
                                    ConfirmMessageBox.Show("确认", "下单指令已发送");
                                    Window.DialogResult = true;
                                }
                            }
                            else
                            {
                                // For the non-"1" path, success is judged by a non-null TninsGRP,
                                // with the same refresh, message and dialog result.
                                var rsp = CreateA0551C404Request();
                                var response = OrderTransactionBllService.ApplyOrder(rsp);
                                if (response.TninsGRP != null)
                                {
                                    CommonOperator.AfterEntrustRefreshData();
                                    ConfirmMessageBox.Show("确认", "下单指令已发送");
                                    Window.DialogResult = true;
                                }
                            }
                        }
                        else if (RvsClPstPageType == EnumPageType.ExpirePage || RvsClPstPageType == EnumPageType.SumitDetailPage)
                        {
                            errorMessage = "下单请求失败";
                            // Expiry and deal-query pages send C521 or C403. Unlike the holding
                            // requests, these include the group of trade IDs.
                            if (bIOInd == "1")
                            {
                                var rsp = CreateA0551C521Request();
                                var response = OrderTransactionBllService.ApplyOrder(rsp);
                                if (!string.IsNullOrWhiteSpace(response.BulkCmdtyTxnInsnID))
                                {
                                    CommonOperator.AfterEntrustRefreshData();
                                    ConfirmMessageBox.Show("确认", "下单指令已发送");
                                    Window.DialogResult = true;
                                }
                            }
                            else
                            {
                                var rsp = CreateA0551C403Request();
                                var response = OrderTransactionBllService.ApplyOrder(rsp);
                                if (response.TninsGRP != null)
                                {
                                    CommonOperator.AfterEntrustRefreshData();
                                    ConfirmMessageBox.Show("确认", "下单指令已发送");
                                    Window.DialogResult = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, errorMessage, new ExceptonMessageWindow());
                    }
                }
            }
        }

        /// <summary>
        /// 创建七日到期，成交页面请求报文
        /// </summary>
        /// <returns></returns>
        private RequestA0551C403 CreateA0551C403Request()
        {
            // The business method code is the second item of the ";"-split contract value, and
            // SDMtdCd is the first item. The currency is fixed at "156".
            RequestA0551C403 rsp = new RequestA0551C403()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                ASPDTpCd = Contract.ASPDTpCd,
                BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetPairList(Contract.BulkCmdtyBsnSPrcMtdCd, ";")[1],

                TxnVrtyECD = Contract.TxnVrtyECD,
                TxnVrtyNm = Contract.TxnVrtyNm,
                CmdtyARVrtyID = Contract.CmdtyARVrtyID,
                CmdtyLrgClssCd = Contract.CmdtyLrgClssCd,
                VrtyNm = Contract.VrtyNm,
                CmdtyARID = Contract.CmdtyARID,
                ArNm = Contract.ArNm,
                CcyCd = "156",
                WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0'),
                WthrStd3MARInd = Contract.WthrStd3MARInd,
                FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0'),
                SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd, ";")[0],
            };

            //价格计量单位
            rsp.PrcUnCd = CommonHelper.GetPrcUnCd(rsp.CcyCd, Contract.PrcUnCd);
            //每手乘数
            rsp.PerHndNum = Contract.MinTxnWght;
            //下单交易量
            rsp.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            //锁价日期
            rsp.PrcDt = (PricingDate).ToStringEx("yyyyMMdd");
            //买卖标志
            rsp.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            //交易数量
            rsp.TxnNum = CanTradeVolume.ToString();
            //开平标志
            rsp.TxnPpsCd = OffsetFlagBool ? "29" : "39"; //29平仓/39反平
            //订单类型代码
            rsp.PdOrdTpCd = "07";
            //客户购买定单价格
            rsp.BulkCmdtyCstPdOrdPrc = SubmitPrice;
            //交易员代码
            rsp.TrdrID = Environments.Instance.CurUser.EntpOprId;
            // Trader ID and name come from the logged-in user in Environments.
            rsp.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            //委托下单日期
            rsp.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            //委托下单时间
            rsp.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            //订单有效期日期
            rsp.InsnExDat = rsp.EntrstDt;
            //成交方式
            rsp.FnMkTnModeCd = "09";//09: 场内成交
            //自动反平标志
            rsp.RvsClPstModTpCd = RvsClPstModTpCdBool ? "01" : "02";
            //可反平仓数量
            rsp.CanRvsClPstTxnNum = "0";
            //非强制平仓标志
            rsp.nfrcClsposInd = "0";

            ///<summary>
            ///反平仓或者平仓方式交易数量组合体
            ///</summary>
            List<Vogrp> contractVogrp = CreateContractVogrp(BulkCmdtyTnArIDList);
            // One group entry per trade ID. A null or single-entry group gives RvsClPstTpCd "02",
            // and two or more give "03", following the inline comment.
            rsp.ArGRP = contractVogrp;
            //反平仓类型
            rsp.RvsClPstTpCd = contractVogrp == null || contractVogrp.Count == 1 ? "02" : "03"; // 03多合约反平 02单笔合约反平
            return rsp;
        }

        /// <summary>
        /// 创建七日到期，成交页面请求报文
        /// </summary>
        /// <returns></returns>
        private RequestA0551C521 CreateA0551C521Request()
        {
            // Request for BIOInd "1" on the expiry and deal-query pages. It is in USD ("840") for
            // both trade and margin currency, and it carries the trade IDs and a validity date
            // capped at PricingDate.
            RequestA0551C521 rsp = new RequestA0551C521();
            //客户ID
            rsp.CstID = Environments.Instance.CurCompany.CompanyId;
            //客户名称
            rsp.CstNm = Environments.Instance.CurCompany.CompanyNm;
            //商品交易种类代码
            rsp.ASPDTpCd = Contract.ASPDTpCd;
            //大宗商品业务方式代码
            rsp.BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetBulkCmdtyBsnSPrcMtdCd(Contract.BulkCmdtyBsnSPrcMtdCd);
            //商品交易品种ECD
            rsp.TxnVrtyECD = Contract.TxnVrtyECD;
            //商品交易品种名称
            rsp.TxnVrtyNm = Contract.TxnVrtyNm;
            //商品交易品种ID
            rsp.CmdtyARVrtyID = Contract.CmdtyARVrtyID;
            //商品品种名称
            rsp.VrtyNm = Contract.VrtyNm;
            //大宗商品交易品种ID
            rsp.CmdtyARID = Contract.CmdtyARID;
            //交易名称
            rsp.ArNm = Contract.ArNm;
            //交易币种
            rsp.CcyCd = "840";
            //保证金结算币种代码
            rsp.ActSetAmtCcyCd = "840";
            //重量单位代码
            rsp.WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0');
            //大宗商品成交数量
            rsp.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            //每手乘数
            rsp.PerHndNum = Contract.MinTxnWght;
            //计价日期
            string prcDateStr = !PricingDate.HasValue ? System.DateTime.Now.ToString("yyyyMMdd") : PricingDate.ToStringEx("yyyyMMdd");
            // Falls back to today's date in yyyyMMdd form when PricingDate is unset.
            rsp.PrcDt = prcDateStr;
            //买卖方向代码
            rsp.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            //开平仓代码
            rsp.TxnPpsCd = OffsetFlagBool ? "29" : "39"; //29平仓/39反平
            //订单类型代码
            rsp.PdOrdTpCd = pdOrdTpCd;
            //订单有效期日期
            rsp.InsnExDat = rsp.EntrstDt;
            //是否标准3M合约标志
            rsp.WthrStd3MARInd = Contract.WthrStd3MARInd;
            //期货交易所ECD
            rsp.FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0');
            //结算方法代码
            rsp.SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd, ";")[0];
            //价格计量单位代码
            rsp.PrcUnCd = CommonHelper.GetPrcUnCd(rsp.CcyCd, Contract.PrcUnCd);
            //大宗商品成交数量
            rsp.TxnNum = CanTradeVolume.ToString();
            //客户提交订单价格
            rsp.BulkCmdtyCstPdOrdPrc = SubmitPrice;
            //记账交易员代码
            rsp.TrdrID = Environments.Instance.CurUser.EntpOprId;
            rsp.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            //委托下单日
            rsp.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            //委托下单时间
            rsp.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");


            // RvsClPstModTpCd is "01" when the variety's parameter set allows it and "02"
            // otherwise. CanRvsClPstTxnNum is always sent as "0".
            rsp.RvsClPstModTpCd = RvsClPstModTpCdBool ? "01" : "02"; //自动反平方式代码
            rsp.CanRvsClPstTxnNum = "0";
            rsp.nfrcClsposInd = "0";//非强制平仓标志
            ///<summary>
            ///反平仓或者平仓方式交易数量组合体
            ///</summary>
            List<MdrLqtGRP> contractVogrp = null;
            // Each ID becomes an MdrLqtGRP holding only the ID, with no price, unlike the Vogrp
            // entries in C403. An empty or null list leaves MdrLqtGRP null.
            if (BulkCmdtyTnArIDList != null && BulkCmdtyTnArIDList.Count > 0)
            {
                contractVogrp = new List<MdrLqtGRP>();
                foreach (string bulkCmdtyTnArID in BulkCmdtyTnArIDList)
                {
                    contractVogrp.Add(new MdrLqtGRP()
                    {
                        BulkCmdtyTnArID = bulkCmdtyTnArID
                    });
                }
            }
            rsp.MdrLqtGRP = contractVogrp;
            rsp.RvsClPstTpCd = (contractVogrp == null || contractVogrp.Count == 1) ? "02" : "03"; // 03多合约反平 02单笔合约反平

            rsp.MdrLqtRsCd = "0";//大宗商品平仓原因代码：0-正常平仓
            rsp.ExOCd = Contract.FtrsExOCd;//期货交易所

            //订单有效期日期
            rsp.InsnExDat = "999999";

            rsp.BIOInd = Contract.BIOInd;
            rsp.FlrOTCIndCd = Contract.FlrOTCIndCd;
            rsp.FlrInsnInd = "0";//限价指令-否

            // The validity date starts from TermValidityDate. "01" replaces it with the current
            // time, "03" keeps the picked date, and "02" keeps TermValidityDate, which the change
            // handler set to the last pricing day.
            DateTime? date = TermValidityDate;
            if (TermValidityCd == "01")
            {
                date = DateTime.Now;
            }
            else if (TermValidityCd == "03")
            {
                date = TermValidityDate;
            }


            //订单有效期日期
            if (date.HasValue)
            {
                // A validity date later than PricingDate is capped to PricingDate. For example, a
                // custom date three days after the pricing date is sent as the pricing date.
                if (PricingDate.HasValue)
                {
                    if (date.Value > PricingDate.Value)
                    {
                        date = PricingDate;
                    }
                }
            }
            rsp.PdOrdVldDtTm = date.Value.ToString("yyyyMMdd");//订单有效期日期
            rsp.TmzonCd = Contract.Tmzon;//时区代码
            rsp.FutrsExgARID = Contract.FutrsExgARID;//期货交易所代码
            rsp.FnMkTnModeCd = "09";//成交方式代码  01：柜台成交，02：报价成交 09：场内成交
            // Floor LME orders also carry the previous-day 3M price and the swap points from
            // GetLme3MPrcAndPointPrc, and they switch the trade mode from "09" to "02".
            if (Contract?.BIOInd == "1")
            {
                if (Contract?.FlrOTCIndCd == "1")
                {
                    string preDayQuotation = "";
                    string points = "";
                    GetLme3MPrcAndPointPrc(ref preDayQuotation, ref points);
                    rsp.EntrstSwpPtNum = points;//下单时掉期点数
                    rsp.BfrDayClsQtPrc = preDayQuotation;//上日USD 3M LME价格

                    rsp.FnMkTnModeCd = "02";//成交方式代码  02：报价成交 
                }
            }

            return rsp;
        }

        /// <summary>
        /// 创建当前持仓，成交页面请求报文
        /// </summary>
        /// <returns></returns>
        private RequestA0551C404 CreateA0551C404Request()
        {
            // Request for non-"1" holdings. It has the same fields as C403 but no trade-ID group;
            // its RvsClPstTpCd comes from RvsClPstTpCdBool instead of a group count.
            RequestA0551C404 rsp = new RequestA0551C404()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                ASPDTpCd = Contract.ASPDTpCd,
                BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetPairList(Contract.BulkCmdtyBsnSPrcMtdCd, ";")[1],

                TxnVrtyECD = Contract.TxnVrtyECD,
                TxnVrtyNm = Contract.TxnVrtyNm,
                CmdtyARVrtyID = Contract.CmdtyARVrtyID,
                CmdtyLrgClssCd = Contract.CmdtyLrgClssCd,
                VrtyNm = Contract.VrtyNm,
                CmdtyARID = Contract.CmdtyARID,
                ArNm = Contract.ArNm,
                CcyCd = "156",
                WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0'),
                WthrStd3MARInd = Contract.WthrStd3MARInd,
                FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0'),
                SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd, ";")[0],
            };

            //价格计量单位
            rsp.PrcUnCd = CommonHelper.GetPrcUnCd(rsp.CcyCd, Contract.PrcUnCd);
            //每手乘数
            rsp.PerHndNum = Contract.MinTxnWght;
            //下单交易量
            rsp.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            //锁价日期
            rsp.PrcDt = (PricingDate).ToStringEx("yyyyMMdd");
            //买卖标志
            rsp.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            //交易数量
            rsp.TxnNum = CanTradeVolume.ToString();
            //开平标志
            rsp.TxnPpsCd = OffsetFlagBool ? "29" : "39"; //29平仓/39反平
            //订单类型代码
            rsp.PdOrdTpCd = "07";
            //客户购买定单价格
            rsp.BulkCmdtyCstPdOrdPrc = SubmitPrice;
            //交易员代码
            rsp.TrdrID = Environments.Instance.CurUser.EntpOprId;
            rsp.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            //委托下单日期
            rsp.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            //委托下单时间
            rsp.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            //订单有效期日期
            rsp.InsnExDat = rsp.EntrstDt;
            //成交方式
            rsp.FnMkTnModeCd = "09";//09: 场内成交
            //自动反平标志
            rsp.RvsClPstModTpCd = RvsClPstModTpCdBool ? "01" : "02";
            // "01" when RvsClPstTpCdBool is true, otherwise "02". This flag is set in the base
            // class.
            rsp.RvsClPstTpCd = RvsClPstTpCdBool ? "01" : "02";
            rsp.CanRvsClPstTxnNum = "0";//可反平仓数量
            rsp.nfrcClsposInd = "0";//非强制平仓标志

            return rsp;
        }

        /// <summary>
        /// 当前持仓，成交页面请求报文
        /// </summary>
        /// <returns></returns>
        private RequestA0551C522 CreateA0551C522Request()
        {
            // Request for BIOInd "1" holdings. It is priced in USD ("840"), sends both PerHndNum
            // and MinTxnWght from the contract's MinTxnWght, and has no trade-ID group.
            RequestA0551C522 rsp = new RequestA0551C522();
            //客户ID
            rsp.CstID = Environments.Instance.CurCompany.CompanyId;
            //客户名称
            rsp.CstNm = Environments.Instance.CurCompany.CompanyNm;
            //商品交易种类代码
            rsp.ASPDTpCd = Contract.ASPDTpCd;
            //大宗商品业务方式代码
            rsp.BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetBulkCmdtyBsnSPrcMtdCd(Contract.BulkCmdtyBsnSPrcMtdCd);
            //商品交易品种ECD
            rsp.TxnVrtyECD = Contract.TxnVrtyECD;
            //商品交易品种名称
            rsp.TxnVrtyNm = Contract.TxnVrtyNm;
            //商品交易品种ID
            rsp.CmdtyARVrtyID = Contract.CmdtyARVrtyID;
            //商品品种名称
            rsp.VrtyNm = Contract.VrtyNm;
            //大宗商品交易品种ID
            rsp.CmdtyARID = Contract.CmdtyARID;
            //交易名称
            rsp.ArNm = Contract.ArNm;
            //重量单位代码
            rsp.WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0');

            //是否标准3M合约标志
            rsp.WthrStd3MARInd = Contract.WthrStd3MARInd;
            //期货交易所ECD
            rsp.FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0');
            //结算方法代码
            rsp.SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd, ";")[0];
            //价格计量单位代码
            rsp.CcyCd = "840";//交易币种
            // The price unit code is derived after CcyCd is set to "840", so the unit matches the
            // USD currency.
            rsp.PrcUnCd = CommonHelper.GetPrcUnCd(rsp.CcyCd, Contract.PrcUnCd);
            //每手乘数
            rsp.PerHndNum = Contract.MinTxnWght;
            //每手数量
            rsp.MinTxnWght = Contract.MinTxnWght;
            //大宗商品成交数量
            rsp.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            //计价日期
            string prcDateStr = !PricingDate.HasValue ? System.DateTime.Now.ToString("yyyyMMdd") : PricingDate.ToStringEx("yyyyMMdd");
            //锁价日期
            rsp.PrcDt = prcDateStr;
            //订单有效期日期
            DateTime? date = ContractLastDealDate;
            // Unlike C521, the validity date starts from ContractLastDealDate. "01" switches it to
            // the current time and "03" to the picked date; "02" and other codes keep the last
            // pricing day.
            if (TermValidityCd == "01")
            {
                date = DateTime.Now;
            }
            else if (TermValidityCd == "03")
            {
                date = TermValidityDate;
            }

            //买卖方向代码
            rsp.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            //大宗商品成交数量
            rsp.TxnNum = CanTradeVolume.ToString();
            //开平仓代码
            rsp.TxnPpsCd = OffsetFlagBool ? "29" : "39"; //29平仓/39反平
            //订单类型代码
            rsp.PdOrdTpCd = pdOrdTpCd;
            //客户提交订单价格
            rsp.BulkCmdtyCstPdOrdPrc = SubmitPrice;
            //记账交易员代码
            rsp.TrdrID = Environments.Instance.CurUser.EntpOprId;
            rsp.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            //委托下单日
            rsp.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            //委托下单时间
            rsp.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            //订单有效期日期
            rsp.InsnExDat = rsp.EntrstDt;

            rsp.ActSetAmtCcyCd = "840";//保证金结算币种代码
            // CcyCd is assigned "840" again here, the same value used for PrcUnCd above.
            rsp.CcyCd = "840";//交易币种
            rsp.RvsClPstModTpCd = RvsClPstModTpCdBool ? "01" : "02"; //自动反平方式代码
            rsp.RvsClPstTpCd = RvsClPstTpCdBool ? "01" : "02"; //反平仓类型
            rsp.CanRvsClPstTxnNum = "0";//可反平仓数量
            rsp.nfrcClsposInd = "0";//非强制平仓标志

            rsp.BIOInd = Contract.BIOInd;//LME报价标志
            rsp.FlrOTCIndCd = Contract.FlrOTCIndCd;//场内场外标志
            rsp.FlrInsnInd = "0";//限价指令-否

            //订单有效期日期
            if (date.HasValue)
            {
                // As in C521, a validity date after PricingDate is replaced by PricingDate before
                // it is formatted as yyyyMMdd.
                if (PricingDate.HasValue)
                {
                    if (date.Value > PricingDate.Value)
                    {
                        date = PricingDate;
                    }
                }
            }
            rsp.PdOrdVldDtTm = date.Value.ToString("yyyyMMdd");//订单有效期日期
            rsp.TmzonCd = Contract.Tmzon;//时区代码
            rsp.FutrsExgARID = Contract.FutrsExgARID;//期货交易所代码
            // The follow-up valuation model is fixed at "10".
            rsp.BulkCmdtyCstRefMDlPrc = "10";//后续估价模型
            rsp.FnMkTnModeCd = "09";//成交方式代码  01：柜台成交，02：报价成交 09：场内成交

            // Floor LME holdings add the previous-day 3M price and swap points. Unlike C521, the
            // trade mode stays "09".
            if (Contract?.BIOInd == "1")
            {
                if (Contract?.FlrOTCIndCd == "1")
                {
                    string preDayQuotation = "";
                    string points = "";
                    GetLme3MPrcAndPointPrc(ref preDayQuotation, ref points);
                    rsp.EntrstSwpPtNum = points;//下单时掉期点数
                    rsp.BfrDayClsQtPrc = preDayQuotation;//上日USD 3M LME价格
                }
            }

            return rsp;
        }

        /// <summary>
        /// 创建反平仓或者平仓方式交易数量组合体
        /// </summary>
        /// <param name="bulkCmdtyTnArIDList"></param>
        /// <returns></returns>
        private List<Vogrp> CreateContractVogrp(List<string> bulkCmdtyTnArIDList)
        {
            // Returns null for a null or empty list. Otherwise it returns one Vogrp per ID, each
            // carrying the same SubmitPrice.
            List<Vogrp> contractVogrp = null;
            if (bulkCmdtyTnArIDList != null && bulkCmdtyTnArIDList.Count > 0)
            {
                contractVogrp = new List<Vogrp>();
                foreach (string bulkCmdtyTnArID in BulkCmdtyTnArIDList)
                {
                    contractVogrp.Add(new Vogrp()
                    {
                        BulkCmdtyTnArID = bulkCmdtyTnArID,
                        BulkCmdtyCstPdOrdPrc = SubmitPrice
                    });
                }
            }
            return contractVogrp;
        }

        public void OnCancelAction()
        {
            // Closes the dialog without setting DialogResult, which differs from the successful
            // submit paths.
            Window.Close();
        }
    }
}
