/*
 * Drives one order entry block. It holds the five-slot buy and sell price ladder, tolerance texts
 * and tradable quantities, and it reacts to changes of variety, contract, direction, offset, price
 * type and manual price. Variety and contract changes first unsubscribe the previous market feed,
 * then reload contract units, dates and settings and subscribe again; market-maker LME contracts
 * (BIOInd and FlrOTCIndCd both "1") take a separate path that also asks the business-day service
 * for dates. Orders go through OnConfirmAction, which validates and may ask for confirmation, then
 * OrderConfirmAction, which picks one of four request builders by BIOInd and offset. The block can
 * also be detached into its own window and restored.
 */
using Velritor.Frame.Common;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Model.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Communication.VO.P8.A0551C404;
using Allemex.Communication.VO.P8.A0551C470;
using Allemex.Communication.VO.P8.A0551C471;
using Allemex.Communication.VO.P8.A0551C520;
using Allemex.Communication.VO.P8.A0551C522;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 报价窗口ViewModel
    /// </summary> 
    public partial class BlockOrderViewmodel : BaseBlockViewModel
    {
        #region 窗口属性定义
        /// <summary>
        /// 独立窗口。用于处理多品种同屏报价
        /// </summary>
        IndependentOrderViewModel indenpendentOrderWindowViewModel = null;

        /// <summary>
        /// Owner of detached windows; SaveMainwindow sets it, and it stays null until then.
        /// </summary>
        Window mainWindow = null;

        /// <summary>
        /// 当前选中的挂单
        /// </summary>
        private CurrentEntrust selectedCurrentEntrust = null;

        /// <summary>
        /// 合约数据
        /// </summary>
        private List<ContractInfo> contractAllList = new List<ContractInfo>();

        /// <summary>
        /// 窗口模式。true:正常模式；false：快速模式
        /// </summary>
        private bool isNormal = true;

        /// <summary>
        /// 是否是复制窗口
        /// </summary>
        private bool isCopyWindow = false;

        /// <summary>
        /// 币种
        /// </summary>
        private string currency = "CNY";

        /// <summary>
        /// 价格类型下拉窗口是否打开
        /// </summary>
        private bool isPriceTypeOpen = false;

        /// <summary>
        /// Settlement currency label; SetLMEContractPara sets "CNY" only when BIOInd is "0" and
        /// "USD" otherwise.
        /// </summary>
        public string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                Set(() => Currency, ref currency, value);
            }
        }

        /// <summary>
        /// 价格类型下拉窗口是否打开
        /// </summary>
        public bool IsPriceTypeOpen
        {
            get { return isPriceTypeOpen; }
            set { Set(() => IsPriceTypeOpen, ref isPriceTypeOpen, value); }
        }

        /// <summary>
        /// 卖出的开平属性
        /// </summary>
        private string offsetFlagSell;
        /// <summary>
        /// Set by SetOffsetFlagContent; both sides always show the same open or close text.
        /// </summary>
        public string OffsetFlagSell
        {
            get { return offsetFlagSell; }
            set { Set(() => OffsetFlagSell, ref offsetFlagSell, value); }
        }

        /// <summary>
        /// 买入的开平属性
        /// </summary>
        private string offsetFlagBuy;
        public string OffsetFlagBuy
        {
            get { return offsetFlagBuy; }
            set { Set(() => OffsetFlagBuy, ref offsetFlagBuy, value); }
        }

        /// <summary>
        /// 可买吨数
        /// </summary>
        private string canBuyHands;
        /// <summary>
        /// Quick-mode tradable hands for the buy side, filled from the C470 response by
        /// SetQuickCanTradeMaxHands and cleared by SetLMEContractPara and by failed quick checks;
        /// CanSellHands is its sell-side twin.
        /// </summary>
        public string CanBuyHands
        {
            get { return canBuyHands; }
            set { Set(() => CanBuyHands, ref canBuyHands, value); }
        }

        /// <summary>
        /// 可卖吨数
        /// </summary>
        private string canSellHands;
        public string CanSellHands
        {
            get { return canSellHands; }
            set { Set(() => CanSellHands, ref canSellHands, value); }
        }

        /// <summary>
        /// 卖0
        /// </summary>
        private string sellVolume;
        /// <summary>
        /// Set in this class only by ResetCanMaxTrade: "0" in manual price mode, empty otherwise.
        /// </summary>
        public string SellVolume
        {
            get { return sellVolume; }
            set { Set(() => SellVolume, ref sellVolume, value); }
        }

        /// <summary>
        /// 卖一
        /// </summary>
        private string sellPrice;
        /// <summary>
        /// SellPrice, SellPrice21, SellPrice22, SellPrice23 and SellPrice3 hold slots 0 to 4 of the
        /// sell ladder list built in SetQuickBlockDataDisplay; the buy properties mirror them.
        /// </summary>
        public string SellPrice
        {
            get { return sellPrice; }
            set { Set(() => SellPrice, ref sellPrice, value); }
        }

        /// <summary> 
        ///  卖二
        /// </summary>
        private string sellPrice21;
        public string SellPrice21
        {
            get { return sellPrice21; }
            set { Set(() => SellPrice21, ref sellPrice21, value); }
        }

        /// <summary> 
        ///  卖二2
        /// </summary>
        private string sellPrice22;
        public string SellPrice22
        {
            get { return sellPrice22; }
            set { Set(() => SellPrice22, ref sellPrice22, value); }
        }

        /// <summary> 
        ///  卖二3
        /// </summary>
        private string sellPrice23;
        public string SellPrice23
        {
            get { return sellPrice23; }
            set { Set(() => SellPrice23, ref sellPrice23, value); }
        }

        /// <summary> 
        ///  卖3
        /// </summary>
        private string sellPrice3;
        public string SellPrice3
        {
            get { return sellPrice3; }
            set { Set(() => SellPrice3, ref sellPrice3, value); }
        }

        /// <summary>
        /// 买0
        /// </summary>
        private string buyVolume;
        public string BuyVolume
        {
            get { return buyVolume; }
            set { Set(() => BuyVolume, ref buyVolume, value); }
        }

        /// <summary>
        /// 买一
        /// </summary>
        private string buyPrice;
        public string BuyPrice
        {
            get { return buyPrice; }
            set { Set(() => BuyPrice, ref buyPrice, value); }
        }

        /// <summary>
        /// 买二
        /// </summary>
        private string buyPrice21;
        public string BuyPrice21
        {
            get { return buyPrice21; }
            set { Set(() => BuyPrice21, ref buyPrice21, value); }
        }

        /// <summary>
        /// 买二2
        /// </summary>
        private string buyPrice22;
        public string BuyPrice22
        {
            get { return buyPrice22; }
            set { Set(() => BuyPrice22, ref buyPrice22, value); }
        }

        /// <summary>
        /// 买二3
        /// </summary>
        private string buyPrice23;
        public string BuyPrice23
        {
            get { return buyPrice23; }
            set { Set(() => BuyPrice23, ref buyPrice23, value); }
        }

        /// <summary>
        /// 买三
        /// </summary>
        private string buyPrice3;
        public string BuyPrice3
        {
            get { return buyPrice3; }
            set { Set(() => BuyPrice3, ref buyPrice3, value); }
        }

        /// <summary>
        /// 卖一容忍价值显示
        /// </summary>
        private string toleranceValueSell;
        /// <summary>
        /// Formatted by SetTolerancePrice with a minus sign, e.g. ToleranceValue "3" gives "-3";
        /// the buy side gets "+3".
        /// </summary>
        public string ToleranceValueSell
        {
            get { return toleranceValueSell; }
            set { Set(() => ToleranceValueSell, ref toleranceValueSell, value); }
        }

        /// <summary>
        /// 买一容忍价值显示
        /// </summary>
        private string toleranceValueBuy;
        public string ToleranceValueBuy
        {
            get { return toleranceValueBuy; }
            set { Set(() => ToleranceValueBuy, ref toleranceValueBuy, value); }
        }

        /// <summary>
        /// 手数类型下拉数据
        /// </summary>
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> handsTypeDataSource;
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> HandsTypeDataSource
        {
            get { return handsTypeDataSource; }
            set { Set(() => HandsTypeDataSource, ref handsTypeDataSource, value); }
        }

        /// <summary>
        /// CanExecute of ContractChangeCommand; it reports canContractChangeCmdExecute, so the
        /// command is enabled exactly when that flag is set.
        /// </summary>
        private bool CanContractChangeExecute()
        {
            return canContractChangeCmdExecute;
        }

        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> flrOTCIndCdDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        /// <summary>
        /// 市场数据
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> FlrOTCIndCdDataSource
        {
            get { return flrOTCIndCdDataSource; }
            set { Set(() => FlrOTCIndCdDataSource, ref flrOTCIndCdDataSource, value); }
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set { Set(() => Remark, ref remark, value); }
        }

        /// <summary>
        /// 获利止损类型下拉数据
        /// </summary>
        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> pdOrdTpDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> PdOrdTpDataSource
        {
            get { return pdOrdTpDataSource; }
            set { Set(() => PdOrdTpDataSource, ref pdOrdTpDataSource, value); }
        }

        /// <summary>
        /// LME3M价格 
        /// </summary>
        private string selLME3Mdt;
        public string SelLME3Mdt
        {
            get { return selLME3Mdt; }
            set { Set(() => SelLME3Mdt, ref selLME3Mdt, value); }
        }

        /// <summary>
        /// 收盘时间
        /// </summary>
        private string closingTime;
        public string ClosingTime
        {
            get { return closingTime; }
            set { Set(() => ClosingTime, ref closingTime, value); }
        }



        #endregion


        #region 窗口Command定义
        private ICommand contractChangeCommand;
        public ICommand ContractChangeCommand
        {
            get
            {
                // Each command in this region is created on first access and cached in its backing
                // field.
                return contractChangeCommand ?? (contractChangeCommand = new RelayCommand(OnContractChangeAction, CanContractChangeExecute));
            }
        }

        private ICommand varietyCodeChangeCommand;
        public ICommand VarietyCodeChangeCommand
        {
            get
            {
                return varietyCodeChangeCommand ?? (varietyCodeChangeCommand = new RelayCommand(OnVarietyCodeChangeAction));
            }
        }

        private ICommand termValidityChangeCommand;
        public ICommand TermValidityChangeCommand
        {
            get
            {
                return termValidityChangeCommand ?? (termValidityChangeCommand = new RelayCommand(OnTermValidityChangeAction));
            }
        }

        private ICommand directionBoolCommand;
        public ICommand DirectionBoolCommand
        {
            get
            {
                return directionBoolCommand ?? (directionBoolCommand = new RelayCommand(OnDirectionBoolSwitchAction));
            }
        }

        private ICommand offsetFlagSwitchCommand;
        public ICommand OffsetFlagSwitchCommand
        {
            get
            {
                return offsetFlagSwitchCommand ?? (offsetFlagSwitchCommand = new RelayCommand(OnOffsetFlagSwitchAction));
            }
        }

        private ICommand switchAutoPriceTypeCommand;
        public ICommand SwitchAutoPriceTypeCommand
        {
            get
            {
                return switchAutoPriceTypeCommand ?? (switchAutoPriceTypeCommand = new RelayCommand(OnSwitchAutoPriceTypeAction));
            }
        }

        private ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction));
            }
        }

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                // The close, restore and show-window commands receive the block's control as their
                // parameter.
                return closeCommand ?? (closeCommand = new RelayCommand<object>(BlockCtrlCloseAction));
            }
        }

        private ICommand orderControlRestoredCommand;
        public ICommand OrderControlRestoredCommand
        {
            get
            {
                return orderControlRestoredCommand ?? (orderControlRestoredCommand = new RelayCommand<object>(BlockCtrlRestoredAction));
            }
        }


        private ICommand _btnShowOrderWindowCommand;
        public ICommand BtnShowOrderWindowCommand
        {
            get
            {
                return _btnShowOrderWindowCommand ?? (_btnShowOrderWindowCommand = new RelayCommand<object>(BlockCtrlShowWindowAction));
            }
        }

        private ICommand sellOrderCommand;
        public ICommand SellOrderCommand
        {
            get
            {
                return sellOrderCommand ?? (sellOrderCommand = new RelayCommand(OnSellOrderAction));
            }
        }

        private ICommand buyOrderCommand;
        public ICommand BuyOrderCommand
        {
            get
            {
                return buyOrderCommand ?? (buyOrderCommand = new RelayCommand(OnBuyOrderAction));
            }
        }

        private ICommand dateInputUICommand;
        public ICommand DateInputUICommand
        {
            get
            {
                return dateInputUICommand ?? (dateInputUICommand = new RelayCommand(OnDatChangeAction));
            }
        }

        private ICommand termValidityChagedCommand;
        public ICommand TermValidityChagedCommand
        {
            get { return termValidityChagedCommand ?? (termValidityChagedCommand = new RelayCommand(OnTermValidityChagedAction)); }
        }

        /// <summary>
        /// 有效期change事件
        /// </summary>
        private void OnTermValidityChagedAction()
        {
            // For BIOInd "1" contracts a validity date on a Sunday is rejected with a message and
            // cleared; Saturday is not checked here.
            if (TermValidityDate != null)
            {
                if (Contract?.BIOInd == "1")
                {
                    if (TermValidityDate.Value.DayOfWeek == DayOfWeek.Sunday)
                    {
                        ConfirmMessageBox.Show("有效期不能为周日！");
                        TermValidityDate = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the business-day service for a day derived from txnDt and the offset wkDyUDFDys.
        /// Callers pass "2" counted from today or "-2" counted from the pricing date and read
        /// ThsDtSwhOprgDay. Returns null after showing the error when the call throws.
        /// </summary>
        private ResponseA0551C471 CheckBusinessDate(string txnDt, string wkDyUDFDys)
        {
            try
            {
                // Uses the current contract's exchange code, so a contract must be selected.
                RequestA0551C471 request = new RequestA0551C471()
                {
                    FtrsExOCd = Contract.FtrsExOCd,
                    TxnDt = txnDt,//当前系统时间
                    WkDyUDFDys = wkDyUDFDys//交易日提前天数，前两天，pricingdate减2
                };
                return OrderTransactionBllService.InquireBussinessDay(request);
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "查找期货通营业日失败", new ExceptonMessageWindow());
                return null;
            }
        }

        /// <summary>
        /// 检查定价日期是否合理不能是周末或者节假日
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string CheckDateTimeValidity(DateTime dt)
        {
            // Returns the business-day indicator for dt: the service's WkDyInd, "0" when the
            // response is null, and "2" when the call throws. OnDatChangeAction treats only "0" as
            // a non-business day, while CheckDtValidity accepts only "1".
            string wkDyInd = "0";//查找期货通营业日
            try
            {
                RequestA0551C471 request = new RequestA0551C471()
                {
                    FtrsExOCd = Contract.FtrsExOCd,
                    TxnDt = dt.ToString("yyyyMMdd"),
                };
                ResponseA0551C471 response = OrderTransactionBllService.InquireBussinessDay(request);
                if (response != null)
                {
                    wkDyInd = response.WkDyInd;//是否营业日
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "查找期货通营业日失败", new ExceptonMessageWindow());//错误信息提示
                // A separate code for a failed lookup lets OnDatChangeAction keep the date instead
                // of clearing it.
                wkDyInd = "2";
            }
            return wkDyInd;
        }

        /// <summary>
        /// 有效期变化事件
        /// 只有选择"自定义"的时候明细修改
        /// </summary>
        private void OnTermValidityChangeAction()
        {
            // Same-day validity sets today and locks the picker. On a Sunday the date is cleared
            // instead, with a warning.
            if (TermValidityCd == "01")//当日
            {
                if(DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                {
                    ConfirmMessageBox.Show("选中的有效期不能是周日！");
                    TermValidityDate = null;
                    TermValidityIsEnabled = false;
                    TermValidityEndDate = DateTime.Now;
                    return;
                }
                // DateTime.Now keeps the time of day; the request builders format only yyyyMMdd,
                // and OnConfirmAction's comparison with today at midnight still passes.
                TermValidityDate = DateTime.Now;
                TermValidityIsEnabled = false;
                TermValidityEndDate = DateTime.Now;
            }
            else if(TermValidityCd == "02")//长期
            {
                // Long-term validity runs to the LME last dealing date for market-maker contracts
                // when one is known, otherwise to the contract's last dealing date, and the picker
                // is locked. This branch and the custom one read Contract directly, so a contract
                // must be selected.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd=="1" && LmeLastDealDate != null)
                {
                    TermValidityDate = LmeLastDealDate;
                    TermValidityEndDate = LmeLastDealDate;
                }
                else
                {
                    TermValidityDate = ContractLastDealDate;
                    TermValidityEndDate = ContractLastDealDate;
                }
                TermValidityIsEnabled = false;
            }
            else//自定义
            {
                // Custom validity unlocks the picker. Market-maker contracts start at the LME last
                // dealing date as both value and limit; others keep the current value, move it to
                // tomorrow when today is Sunday, and cap the picker at the contract's last dealing
                // date.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    TermValidityDate = LmeLastDealDate;
                    TermValidityEndDate = LmeLastDealDate;
                }
                else
                {
                    if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                    {
                        TermValidityDate = DateTime.Now.AddDays(1);
                    }
                    TermValidityEndDate = ContractLastDealDate;
                }
                TermValidityIsEnabled = true;
            }
        }

        /// <summary>
        /// 定价日期变化事件
        /// </summary>
        private void OnDatChangeAction()
        {
            // An empty pricing date needs no check.
            if (PricingDate == null)
                return;
            if (PricingDate != null)
            {
                // The date is cleared only when the service reports "0"; after a failed lookup
                // ("2") the user's choice is kept.
                if (CheckDateTimeValidity(PricingDate.Value) == "0")//不是营业日
                {
                    ConfirmMessageBox.Show("选中的日期不能是周末或节假日！");
                    PricingDate = null;
                }
            }
        }

        /// <summary>
        /// 非三月LME合约初始化定价日期
        /// </summary>
        private void SetNot3MLmeNewPricingDate()
        {
            //当前系统日期
            LmeLastDealDate = DateTime.Now.Date;
            //计算LME最后一个交易日
            ResponseA0551C471 response = CheckBusinessDate(DateTime.Now.ToString("yyyyMMdd"), "2");
            // Sets the pricing date for non-three-month LME contracts. LmeLastDealDate is reset to
            // today and the service is asked for the business day two days from today; without a
            // response, two calendar days from today are used, e.g. a Thursday gives Saturday.
            if (response != null)
            {
                // The service date arrives as yyyyMMdd.
                PricingDate = response.ThsDtSwhOprgDay.ParseDateNullValue("yyyyMMdd");
            }
            else
            {
                PricingDate = DateTime.Now.AddDays(2).Date;
            }
            // The contract whose DrtArPrcgDay equals that pricing date is then selected; if none
            // matches, Contract stays as it was.
            ContractInfo matchedContract = null;
            // ContractDataSource is rebuilt from the cache for the current variety when it has not
            // been filled yet.
            if (ContractDataSource == null)
            {
                List<ContractInfo> categorys = CmdtyCache.Instance.GetAllContractInfo();
                //下拉列表
                ContractDataSource = categorys.FindAll(delegate (ContractInfo x) { return x.CmdtyARVrtyID == Contract.CmdtyARVrtyID; });
            }

            foreach (ContractInfo item in ContractDataSource)
            {
                DateTime? deliveryDay = item.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                if (deliveryDay != null)
                {
                    // Exact DateTime equality, so both values must carry the same time part to
                    // match.
                    if (PricingDate.Value == deliveryDay.Value)
                    {
                        matchedContract = item;
                        break;
                    }
                }
            }
            if (matchedContract != null)
                SetContract(matchedContract, false);
            else
                return;
        }

        /// <summary>
        /// 合约变化事件
        /// </summary>
        private void OnContractChangeAction()
        {
            // Clears the old contract's tradable quantities before switching.
            ResetCanMaxTrade(false);
            // curContractInfo and currentContactFutrsExgARID describe the feed subscribed before
            // the switch. Non-three-month market-maker feeds are dropped with the current pricing
            // date, three-month ones are not unsubscribed here, and other contracts are dropped by
            // exchange contract ID. This runs before SetPricingDate, so the old date is still
            // used.
            if (curContractInfo != null && curContractInfo.BIOInd == "1" && curContractInfo.FlrOTCIndCd == "1")
            {
                if (curContractInfo.WthrStd3MARInd == "0" && !string.IsNullOrEmpty(currentContactFutrsExgARID))
                {
                    if (PricingDate != null)
                    {
                        UnSubscribeMarketMsg(currentContactFutrsExgARID, curContractInfo, PricingDate.Value.ToString("yyyyMMdd"));//LME合约非“三月”取消行情订阅
                    }
                }
            }
            else if (!string.IsNullOrEmpty(currentContactFutrsExgARID))
            {
                UnSubscribeMarketMsg(currentContactFutrsExgARID, curContractInfo);//取消原来行情的订阅
            }
            // Copy windows do not write contract changes back to local storage.
            if (!isCopyWindow)
                StoreLocalBlockInfo("2");
            if (Contract != null)
            {
                try
                {
                    ContractLastDealDate = Contract.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                    // Market-maker contracts always recompute the pricing date as if opening.
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        SetPricingDate(true);
                    }
                    ChangeContractUnit(Contract);
                    SetLMEContractPara(Contract);//LME合约参数设置
                    // Tolerance and trade volume are recomputed for the new contract's units.
                    SetTolerancePrice();
                    SetTradeVolume(false);
                    //定价方式不是系统定价(做市商订阅渠道)
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        //限制挂牌日期，如果不是三月合约就存储行情不订阅
                        if (Contract.WthrStd3MARInd == "0")//系统配置不是三月合约
                        {
                            // Non-three-month market-maker contracts subscribe right away;
                            // three-month ones only record the new contract in curContractInfo.
                            SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);//订阅新合约的行情
                        }
                        else
                        {
                            curContractInfo = Contract;
                        }
                    }
                    else
                    {
                        SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error("改变合约信息报错", e);
                }
                // Marks the next C470 request as the first for this contract;
                // SetQuickCanTradeMaxHands clears the flag after its call.
                IsFirstMarketMsgRequestC470 = true;
            }
            // Prices and the ladder of the old contract are cleared so that none of them is
            // carried over to the new one.
            Price = "";
            bestBuyPrice = "";
            bestSellPrice = "";
            SetQuickBlockNullDisplay(string.IsNullOrWhiteSpace(PriceTypeStatusCode));
            HandsAndPriceText = "";
            SeCtrlHeightBySetContract();
        }

        /// <summary>
        /// Derives TradeVolume and the ladder's order volume from TradeHands, then refreshes the
        /// displayed price.
        /// </summary>
        protected override void SetTradeVolume(bool isResetBestPrice)
        {
            // Hand text must be non-empty and shorter than seven characters, so "999999" is
            // accepted while "1000000" resets hands, volume and order volume.
            if (!string.IsNullOrEmpty(TradeHands) && TradeHands.Length < 7)
            {
                // 交易量(Trade Volume) = 交易手数(Trade Hands) * 每手吨数(Min Transaction Weight)
                int handNumber = (int)CommonHelper.GetDecimalNumber(TradeHands);
                // Example: TradeHands "12" with minWghtUnit 25 gives TradeVolume 300 and
                // FiveStage.OrderVolume 12. Contract is read just below, so one must be selected.
                TradeVolume = handNumber * minWghtUnit;
                // The order volume uses the same hand count parsed by GetDecimalNumber above.
                FiveStage.OrderVolume = handNumber;
                if ((Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1"))
                {
                    // For market-maker contracts each lock button is enabled only when locking is
                    // allowed and FiveStage reports that side's data as valid.
                    BtnLeftLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMELeftDataVality : BtnLockIsEnabled;
                    BtnRightLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMERightDataVality : BtnLockIsEnabled;
                }
            }
            else
            {
                TradeVolume = 0L;
                FiveStage.OrderVolume = 0;
                TradeHands = "";
            }
            if (isResetBestPrice)
            {
                FiveStage.ResetBestPrice();
            }
            // With a price type code the price is re-derived from the ladder; in manual mode only
            // the hands-and-price text is refreshed.
            if (!string.IsNullOrEmpty(PriceTypeStatusCode))
            {
                SetBlockPrice(PriceTypeStatusCode);
            }
            else
            {
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);
            }
        }

        /// <summary>
        /// Refreshes CanTradeVolume and CanTradeMaxHands: normal mode asks GetTradeMaxVolume, quick
        /// mode asks the C470 service for both sides.
        /// </summary>
        protected override void RequestCanTradeMaxHands(bool offsetFlagBool)
        {
            if (Contract != null)
            {
                if (isNormal)
                {
                    if (offsetFlagBool)
                    {
                        // Opening in normal mode needs a positive submit price that passes the
                        // limit and tick checks; otherwise the previous values are kept.
                        if (CommonHelper.GetDecimalNumber(SubmitPrice) <= 0 || !ValidPrcIn(Price) || !ValidMinPrcChangeValue())
                            return;
                    }
                    CanTradeVolume = GetTradeMaxVolume(offsetFlagBool);//可成交量(可反平)                    
                                                                       // 可成交最大手数(Can Trade Max Hands) = 可成交量(Can Trade Volume) / 每手吨数(MinTransactionWeight)  
                    if (minWghtUnit != 0)
                    {
                        // Example: CanTradeVolume 100 with minWghtUnit 25 gives 4 hands; a zero
                        // unit gives 0 instead of dividing.
                        CanTradeMaxHands = CanTradeVolume / minWghtUnit;
                    }
                    else
                    {
                        CanTradeMaxHands = 0L;
                    }
                }
                else
                {
                    if (offsetFlagBool)
                    {
                        // Opening in quick mode needs non-negative best prices and a valid Price;
                        // otherwise both sides and the totals are cleared.
                        if (!(CommonHelper.GetDecimalNumber(bestBuyPrice) >= 0 && CommonHelper.GetDecimalNumber(bestSellPrice) >= 0) || !ValidPrcIn(Price) || !ValidMinPrcChangeValue())
                        {
                            CanSellHands = "";
                            CanBuyHands = "";
                            CanTradeMaxHands = 0L;
                            CanTradeVolume = 0L;
                            return;
                        }
                    }
                    // Prices follow the OffsetFlagBool property: opening sends the best buy and
                    // best sell prices, closing sends "0" for both.
                    string orderPrice = OffsetFlagBool ? bestBuyPrice : "0";
                    string interestPrice = OffsetFlagBool ? bestSellPrice : "0";
                    SetQuickCanTradeMaxHands(orderPrice, interestPrice);//可成交量(可反平)                     
                }
            }
        }

        /// <summary>
        /// 设置快速报价成交量
        /// </summary>
        /// <param name="bulkCmdtyCstPdOrdBuyPrc">减仓买入价格</param>
        /// <param name="bulkCmdtyCstPdOrdSelPrc">减仓卖出价格</param>
        private void SetQuickCanTradeMaxHands(string bulkCmdtyCstPdOrdBuyPrc, string bulkCmdtyCstPdOrdSelPrc)
        {
            // Asks the C470 service for the tradable quantity of both sides at once and decides
            // which side's figure becomes the maximum.
            try
            {
                RequestA0551C470 requestC470 = CreateEntityRequestC470();
                // The overall direction is left blank; each price group carries its own direction,
                // "01" with the buy price and "02" with the sell price.
                requestC470.FnMkTnDrcCd = "";
                requestC470.PrcGRP = new List<Vogrp>()
                {
                    new Vogrp()
                    {
                        BulkCmdtyCstPdOrdPrc=bulkCmdtyCstPdOrdBuyPrc,
                        FnMkTnDrcCd="01",
                    },
                    new Vogrp()
                    {
                        BulkCmdtyCstPdOrdPrc=bulkCmdtyCstPdOrdSelPrc,
                        FnMkTnDrcCd="02"
                    }
                };
                ResponseA0551C470 responseC470 = OrderTransactionBllService.CalCanTradeVolume(requestC470);
                IsFirstMarketMsgRequestC470 = false;
                // -1 marks a side with no figure in the response, so it can be told apart from a
                // reported zero.
                long sellHands = -1;
                long buyHands = -1;
                long sellNum = 0;
                long buyNum = 0;
                //卖
                if (!string.IsNullOrEmpty(responseC470.SellNum))
                {
                    sellNum = responseC470.SellNum.Tolong();
                    // Example: SellNum "250" with minWghtUnit 25 gives 10 sell hands.
                    sellHands = sellNum / minWghtUnit;
                    CanSellHands = sellHands.ToString();
                }
                else
                {
                    CanSellHands = "0";
                }
                //买
                if (!string.IsNullOrEmpty(responseC470.BuyNum))
                {
                    buyNum = responseC470.BuyNum.Tolong();
                    buyHands = buyNum / minWghtUnit;
                    CanBuyHands = buyHands.ToString();
                }
                else
                {
                    CanBuyHands = "0";
                }
                //设置最大可成交手数和量
                if (sellHands > 0 && buyHands <= 0)
                {
                    CanTradeMaxHands = sellHands;
                    CanTradeVolume = sellNum;
                    TradeVolumeStatusEnabled = true;
                }
                else if (sellHands <= 0 && buyHands > 0)
                {
                    CanTradeMaxHands = buyHands;
                    CanTradeVolume = buyNum;
                    TradeVolumeStatusEnabled = true;
                }
                else if (sellHands == buyHands && sellHands >= 0)
                {
                    CanTradeMaxHands = buyHands;
                    CanTradeVolume = buyNum;
                    TradeVolumeStatusEnabled = true;
                }
                else
                {
                    TradeVolumeStatusEnabled = false;
                    SetTradeVolumeStatusCode();
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null response, zeroes all figures and disables the
                // hands box; the error is logged at info level.
                CanSellHands = "0";
                CanBuyHands = "0";
                CanTradeMaxHands = 0L;
                CanTradeVolume = 0L;
                TradeVolumeStatusEnabled = false;
                SetTradeVolumeStatusCode();
                Allemex.Core.Logger.LogHelper.Info(string.Format(" 请求可反平量/可成交量(买卖):{0}", e.ToString()));
            }
        }

        protected override void SetTolerancePrice()
        {
            // The base logic runs first, so the signed texts and FiveStage get the updated
            // ToleranceValue.
            base.SetTolerancePrice();
            ToleranceValueSell = string.Format("-{0}", ToleranceValue);
            ToleranceValueBuy = string.Format("+{0}", ToleranceValue);
            if (FiveStage != null)
            {
                FiveStage.ToleranceValue = ToleranceValue;
            }
        }

        /// <summary>
        /// 买卖方向切换事件
        /// </summary>
        private void OnDirectionBoolSwitchAction()
        {
            // Button text, tolerance sign and tradable quantity all depend on direction, so they
            // are refreshed together.
            SetNormalSubmitBtnContent(DirectionBool, OffsetFlagBool);
            SetTolerancePrice();
            RequestCanTradeMaxHands(OffsetFlagBool);

            string orderPriceStr = "";
            // The summary uses the best price of the new side rather than SubmitPrice, e.g. buying
            // 3 hands at best buy "100" shows "3手@100".
            if (DirectionBool)
                orderPriceStr = bestBuyPrice;
            else
                orderPriceStr = bestSellPrice;
            HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, orderPriceStr);
        }

        /// <summary>
        /// 开平方向切换事件
        /// </summary>
        private void OnOffsetFlagSwitchAction()
        {
            // The flag is read once and reused for every step below.
            bool offsetF = OffsetFlagBool;
            SetOffsetFlagContent(offsetF);
            ReSetPricingDateIsEnabled();
            SetPricingDate(offsetF);
            SetNormalSubmitBtnContent(DirectionBool, offsetF);
            // In quick mode, opening locks the hands box and closing unlocks it.
            if (!isNormal)
            {
                if (offsetF)
                {
                    //持仓外开平，指定外开平设置成交量不可编辑
                    TradeVolumeStatusEnabled = false;
                    SetTradeVolumeStatusCode();
                }
                else
                {
                    TradeVolumeStatusEnabled = true;
                }
            }

            // Runs last, after the offset text, pricing date and button text have been updated.
            RequestCanTradeMaxHands(offsetF);
        }

        protected override void SetOffsetFlagContent(bool offsetFlag)
        {
            base.SetOffsetFlagContent(offsetFlag);
            // Both sides show 开 when opening and 平 when closing.
            OffsetFlagSell = offsetFlag ? "开" : "平";
            OffsetFlagBuy = offsetFlag ? "开" : "平";
        }

        /// <summary>
        /// 品种代码变化事件
        /// </summary>
        private void OnVarietyCodeChangeAction()
        {
            // The previous feed is unsubscribed only when a contract and a subscribed exchange
            // contract ID exist.
            if (Contract != null && !string.IsNullOrEmpty(currentContactFutrsExgARID))
            {
                //定价方式不是系统定价(做市商订阅渠道)
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    // Market-maker contracts drop the plain subscription unconditionally, and
                    // non-three-month ones also drop the date-specific subscription using the
                    // current pricing date.
                    UnSubscribeMarketMsg(currentContactFutrsExgARID);//LME不需要做市校验，强制取消行情订阅
                    if ((Contract.WthrStd3MARInd != "1") && !string.IsNullOrEmpty(currentContactFutrsExgARID))//判断之前是否订阅了合约行情
                    {
                        if (PricingDate != null)
                        {
                            UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract, PricingDate.Value.ToString("yyyyMMdd"));//LME合约非“三月”取消行情订阅
                        }
                    }
                }
                else//直接退订   
                {
                    UnSubscribeMarketMsg(currentContactFutrsExgARID, Contract);//取消原来行情的订阅
                }
            }
            // Contracts are reloaded for the newly chosen VarietyCode.
            List<ContractInfo> contractList = (CmdtyCache.Instance.GetAllContractInfo());
            if (contractList.Count > 0)
            {
                ContractDataSource = contractList.FindAll(delegate (ContractInfo x) { return x.CmdtyARVrtyID == VarietyCode; });

                if (ContractDataSource != null && ContractDataSource.Count > 0)
                {
                    ContractInfo cInfo = null;
                    //处理定价方式为做市商报价的优先级，取做市商的合约显示
                    if (ContractDataSource[0]?.BIOInd == "1" && ContractDataSource[0]?.FlrOTCIndCd == "1")
                    {
                        // Market-maker varieties prefer their first three-month contract and fall
                        // back to the first in the list; other varieties always take the first
                        // contract.
                        cInfo = ContractDataSource.FirstOrDefault(x => x.WthrStd3MARInd == "1") ?? ContractDataSource[0];
                    }
                    else
                    {
                        cInfo = ContractDataSource[0];
                    }
                    SetContract(cInfo, false);
                    VarietyName = cInfo.VrtyNm;
                }
            }
            // Copy windows do not write the change back to local storage.
            if (!isCopyWindow)
                StoreLocalBlockInfo("2");
            ResetCanMaxTrade(false);
            // InitDefaultData runs after the new contract is chosen and before that contract's
            // dates and settings are recomputed.
            InitDefaultData();
            ReSetPricingDateIsEnabled();
            SetQuickBlockNullDisplay();
            try
            {
                if (Contract != null)
                {
                    //合约单位转换
                    ChangeContractUnit(Contract);
                    ContractLastDealDate = Contract.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                    SetLMEContractPara(Contract);//LME合约参数设置                   
                }
                // Runs even without a contract; the subscribe call below reads Contract, and a
                // failure there is caught and logged.
                SetPricingDate(OffsetFlagBool);
                // Applies the new variety's hand default, tolerance and confirm setting.
                SetTradeValue();//合约关联参数值
                // 订阅消息
                SubscribeMarketMsg(Contract.FutrsExgARID, MinPrcChangeUnit);
            }
            catch (Exception e)
            {
                LogHelper.Error("改变品种信息报错", e);
            }
        }

        /// <summary>
        /// 设置LME最后交易日
        /// </summary>
        private void SetLmeLastDealDate()
        {
            // LmeLastDealDate starts as now. With a pricing date it becomes the business day the
            // service derives two days back from it, and the validity fields are refreshed. A null
            // response keeps now; an unparsable date leaves it null and skips the refresh.
            LmeLastDealDate = DateTime.Now;
            if (PricingDate != null)
            {
                ResponseA0551C471 response = CheckBusinessDate(PricingDate.Value.ToString("yyyyMMdd"), "-2");
                if (response != null)
                {
                    LmeLastDealDate = response.ThsDtSwhOprgDay.ParseDateNullValue("yyyyMMdd");
                }
                if (LmeLastDealDate != null)
                {
                    OnTermValidityChangeAction();
                }
            }
        }

        /// <summary>
        /// LME合约设置ISBIO定价方式相关信息
        /// </summary>
        private void SetLMEContractPara(ContractInfo contractinfo)
        {
            // Switches the block between the BIOInd "1" layout (USD units, LME panel) and the
            // domestic layout (CNY units), sets the validity defaults and hands the contract to
            // FiveStage.
            if (contractinfo != null)
            {
                if (contractinfo.BIOInd == "1")
                {
                    BIOIndVisibility = Visibility.Visible;
                    DealTypeVisibility = Visibility.Collapsed;
                    QuotationSettlementUnit = "USD - USD";

                    // Market-maker contracts compute the LME last dealing date; others default
                    // validity to today, or to tomorrow with a custom code when today is Sunday.
                    if (contractinfo.FlrOTCIndCd == "1")
                    {
                        SetLmeLastDealDate();
                    }
                    else
                    {
                        if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                        {
                            TermValidityDate = DateTime.Now.AddDays(1);
                            TermValidityCd = "03";
                        }
                        else
                        {
                            TermValidityDate = DateTime.Now;
                        }
                    }
                    // An empty market code counts as "0" for the name lookup, the LME panel and
                    // the deadline label.
                    string flrOTCIndCd = string.IsNullOrEmpty(contractinfo.FlrOTCIndCd) ? "0" : contractinfo.FlrOTCIndCd;
                    FlrOTCIndCdValue = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("335756", flrOTCIndCd);
                    LmeVisibility = (flrOTCIndCd == "1") ? Visibility.Visible : Visibility.Collapsed;
                    DeadLineDisplay = (flrOTCIndCd == "1") ? "交割日" : "期限";
                    // Normal windows force price type "04" and leave manual price mode; copy
                    // windows keep the price taken from the copied order.
                    if (contractinfo.FlrOTCIndCd == "1" && !isCopyWindow)//LME价格类型显示
                    {
                        PriceTypeStatusCode = "04";
                        ManualPriceVisibility = Visibility.Collapsed;
                        IsPriceManualChanged = false;
                    }
                }
                else
                {
                    BIOIndVisibility = Visibility.Collapsed;
                    DealTypeVisibility = Visibility.Visible;
                    QuotationSettlementUnit = "CNY - CNY";
                    DeadLineDisplay = "期限";
                    FlrOTCIndCdValue = "外部报价";
                    LmeVisibility = Visibility.Collapsed;
                }

                // These steps read the Contract property, not the contractinfo argument.
                if (Contract.BIOInd == "1")
                {
                    OnTermValidityChangeAction();
                }

                // Only BIOInd "0" gives CNY; "1" or any other value, including empty, gives USD.
                Currency = Contract.BIOInd == "0" ? "CNY" : "USD";

                if (FiveStage != null)
                {
                    FiveStage.Contract = Contract;
                }
                // Tradable hands of the previous contract are cleared.
                CanSellHands = "";
                CanBuyHands = "";
            }
        }

        /// <summary>
        /// 重置可成交量和手数
        /// </summary>
        private void ResetCanMaxTrade(bool isManualPrice)
        {
            // Manual price mode shows "0" for the side volumes and automatic mode shows nothing;
            // both totals reset to zero.
            if (isManualPrice)
            {
                SellVolume = "0";
                BuyVolume = "0";
            }
            else
            {
                SellVolume = "";
                BuyVolume = "";
            }
            CanTradeVolume = 0L;
            CanTradeMaxHands = 0L;
        }

        /// <summary>
        /// True when no pricing date is set or the service marks it as a business day ("1"); "0"
        /// and a failed lookup ("2") both give false.
        /// </summary>
        private bool CheckDtValidity()
        {
            if (PricingDate != null)
            {
                if (CheckDateTimeValidity(PricingDate.Value) != "1")//定价日期非营业日
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// 确认下单
        /// </summary>
        public void OnConfirmAction()
        {
            // SubmitPrice must be non-empty and positive, so "0" or "-5" is rejected.
            decimal subPrc = CommonHelper.GetDecimalNumber(SubmitPrice);

            if (string.IsNullOrEmpty(SubmitPrice) || subPrc <= 0)
            {
                ConfirmMessageBox.Show("成交价格不能为空或为负！");
                return;
            }
            // The price must also lie within the range checked by ValidPrcIn.
            if (!ValidPrcIn(SubmitPrice))
            {
                ConfirmMessageBox.Show("验证价格不在涨跌停范围内！");
                return;
            }
            // BIOInd "1" orders need a validity date of today or later; the check compares with
            // today at midnight, so a value set from DateTime.Now today passes.
            if (Contract?.BIOInd == "1")
            {
                if (TermValidityDate == null)
                {
                    ConfirmMessageBox.Show("有效期日期不能为空！");
                    return;
                }
                DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                if (TermValidityDate < today)
                {
                    ConfirmMessageBox.Show("有效期日期不能小于今天！");
                    return;
                }
            }
            // Runs the normal-order rule set, including the maximum-hands rule, and the tick-size
            // check before anything is sent.
            if (Validate(normalOrderRuleSetName) && ValidMinPrcChangeValue())
            {
                // Submission runs under normalLockObject, so concurrent callers build and send one
                // order at a time.
                lock (normalLockObject)//快速下单多次点击会出现多次提交
                {
                    // isShowConfirmInfo comes from the shared confirm setting applied by
                    // SetTradeValue; when it is off the order is sent without a dialog.
                    if (isShowConfirmInfo)
                    {
                        // Every branch below shows the same summary from GetShowString("0"). The
                        // result starts as Cancel, so in automatic price mode a contract whose
                        // BIOInd is neither "0" nor "1" sends nothing.
                        MessageBoxResult result = MessageBoxResult.Cancel;
                        if (ManualPriceVisibility == Visibility.Visible)//是LME手工价
                        {
                            result = ConfirmMessageBox.ShowConfirm("操作确认", GetShowString("0"));
                        }
                        else//非LME或者非手工价
                        {
                            if (Contract.BIOInd == "0")//国内合同
                            {
                                result = ConfirmMessageBox.ShowConfirm("操作确认", GetShowString("0"));
                            }
                            else if (Contract.BIOInd == "1")
                            {
                                string priceTypeFlg = "0";
                                result = ConfirmMessageBox.ShowConfirm("操作确认", GetShowString(priceTypeFlg));
                            }
                        }
                        if (result == MessageBoxResult.OK)//判断是否下单
                        {
                            OrderConfirmAction();
                        }
                    }
                    else
                    {
                        OrderConfirmAction();
                    }
                }
            }
        }
        /// <summary>
        /// 获取下单显示前端确认字符
        /// </summary>
        /// <returns></returns>
        private string GetShowString(string typestr)
        {
            // Codes "1" and "2" return fixed warnings; any other code returns the order summary.
            string confirmstr = string.Empty;
            if (typestr == "1")//瞬时成交类型
            {
                confirmstr = "当前价格下单将会立即成交，是否确定要下单？";
            }
            else if (typestr == "2")//优于市场价格类型
            {
                confirmstr = "当前价格优于市场价格，是否确定要下单？";
            }
            else
            {
                string tbnm = DirectionBool ? "买" : "卖";
                string ocnm = OffsetFlagBool ? "开" : "平";
                // Example: variety "A", contract "B", price "100", buy, open and 3 hands give
                // "AB,100,买开,3手".
                confirmstr = string.Format("{0}{1},{2},{3}{4},{5}手", VarietyName, Contract.ArNm, SubmitPrice, tbnm, ocnm, TradeHands);
            }
            return confirmstr;
        }

        /// <summary>
        /// 下单请求
        /// </summary>
        private void OrderConfirmAction()
        {
            // The request is chosen by BIOInd and offset: "0" uses C402 to open and C404 to close,
            // "1" uses C520 to open and C522 to close. Closing is sent only when RvsClPstTpCdBool
            // is true; otherwise nothing is sent.
            if (Contract == null)
            {
                return;
            }
            try
            {
                // Records whether a request went out, which decides whether a copy window closes
                // with success.
                bool sent = false;
                if (Contract.BIOInd == "0")
                {
                    if (OffsetFlagBool)
                    {
                        RequestA0551C402 request = CreateA0551C402Request();
                        var response = OrderTransactionBllService.ApplyOrder(request);
                        // The domestic paths report the order as sent before looking at the
                        // response.
                        ConfirmMessageBox.Show("确认", "下单指令已发送");
                        sent = true;
                        // A returned instruction ID refreshes the shared order data, and normal
                        // windows also refresh their tradable quantity.
                        if (response.BulkCmdtyTxnInsnID != null)
                        {
                            CommonOperator.AfterEntrustRefreshData();
                            if (!isCopyWindow)
                                RequestCanTradeMaxHands(OffsetFlagBool);
                        }
                    }
                    else
                    {
                        if (RvsClPstTpCdBool)//持仓反平
                        {
                            RequestA0551C404 requestout = CreateA0551C404Request();
                            var response = OrderTransactionBllService.ApplyOrder(requestout);
                            ConfirmMessageBox.Show("确认", "下单指令已发送");
                            sent = true;
                            if (response.TninsGRP != null)
                            {
                                CommonOperator.AfterEntrustRefreshData();
                                if (!isCopyWindow)
                                    RequestCanTradeMaxHands(OffsetFlagBool);
                            }
                        }
                    }
                }
                else if (Contract.BIOInd == "1")
                {
                    if (OffsetFlagBool)
                    {
                        RequestA0551C520 request = CreateA0551C520Request();
                        ResponseA0551C520 response = OrderTransactionBllService.ApplyOrder(request);
                        // The BIOInd "1" paths report success only for a non-null response.
                        if (response != null)
                        {
                            ConfirmMessageBox.Show("确认", "下单指令已发送");
                            sent = true;
                            if (response.BulkCmdtyTxnInsnID != null)
                            {
                                if (!isCopyWindow)
                                    RequestCanTradeMaxHands(OffsetFlagBool);
                                CommonOperator.AfterEntrustRefreshData();
                            }
                        }
                    }
                    else
                    {
                        if (RvsClPstTpCdBool)//持仓反平
                        {
                            RequestA0551C522 request = CreateA0551C522Request();
                            ResponseA0551C522 response = OrderTransactionBllService.ApplyOrder(request);
                            if (response != null)
                            {
                                ConfirmMessageBox.Show("确认", "下单指令已发送");
                                sent = true;
                                if (response.BulkCmdtyTxnInsnID != null)
                                {
                                    if (!isCopyWindow)
                                        RequestCanTradeMaxHands(OffsetFlagBool);
                                    CommonOperator.AfterEntrustRefreshData();
                                }
                            }
                        }
                    }
                }
                //如果是复制挂单的，指定下单成功
                if (isCopyWindow && sent)
                {
                    // A copy window reports success to its caller through DialogResult only when
                    // an order was sent; otherwise it stays open.
                    this.Window.DialogResult = true;
                }
            }
            catch (Exception e)
            {

                // The error title is picked from the offset flag: open or reverse-close.
                string actionName = OffsetFlagBool ? "开仓下单请求失败" : "持仓反平下单请求失败";
                ExManager.ProcessException(e, actionName, new ExceptonMessageWindow());

            }
        }

        /// <summary>
        /// 生成外部开平下单请求体
        /// </summary>
        /// <returns></returns>
        private RequestA0551C402 CreateA0551C402Request()
        {
            // Domestic open request: company and contract fields first, then quantities, prices
            // and timestamps.
            RequestA0551C402 request = new RequestA0551C402()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                ASPDTpCd = Contract.ASPDTpCd,
                BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetPairList(Contract.BulkCmdtyBsnSPrcMtdCd)[1],
                TxnVrtyECD = Contract.TxnVrtyECD,
                TxnVrtyNm = Contract.TxnVrtyNm,
                CmdtyARVrtyID = Contract.CmdtyARVrtyID,
                CmdtyLrgClssCd = Contract.CmdtyLrgClssCd,
                VrtyNm = Contract.VrtyNm,
                CmdtyARID = Contract.CmdtyARID,
                ArNm = Contract.ArNm,
                CcyCd = "156",
                ActSetAmtCcyCd = "156",
                WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0'),
                WthrStd3MARInd = Contract.WthrStd3MARInd,
                FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0'),
                SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd)[0],
            };
            // PrcUnCd is derived from the currency code, so CcyCd must already be set by the
            // initializer.
            request.PrcUnCd = CommonHelper.GetPrcUnCd(request.CcyCd, Contract.PrcUnCd);
            request.PerHndNum = Contract.MinTxnWght;
            // BulkCmdtyEtrsTxNum carries the volume (hands times weight per hand) while PerHndNum
            // carries the weight of one hand, e.g. 3 hands of 5 give "15".
            request.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            request.PrcDt = PricingDate.ToStringEx("yyyyMMdd");//定价日期
            request.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            // TxnNum carries the last tradable volume computed by RequestCanTradeMaxHands.
            request.TxnNum = CanTradeVolume.ToString();//C470查询可成交量返回
            // This builder is reached only with OffsetFlagBool true, so it always sends "29".
            request.TxnPpsCd = OffsetFlagBool ? "29" : "39";
            request.PdOrdTpCd = "07"; //委托类型(市价单07,限价单00)
            request.BulkCmdtyCstPdOrdPrc = SubmitPrice;//报价/成交价
            request.TrdrID = Environments.Instance.CurUser.EntpOprId;
            request.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            // Entrust date and time come from TimeUtil, and the execution date equals the entrust
            // date.
            request.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            request.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            request.InsnExDat = request.EntrstDt;
            request.FnMkTnModeCd = "09";
            request.HdgMtdCd = "07";
            return request;
        }

        /// <summary>
        /// 生成持仓反平下单请求体
        /// </summary>
        /// <returns></returns>
        private RequestA0551C404 CreateA0551C404Request()
        {
            // Domestic reverse-close request: the same base fields as C402 plus the reverse-close
            // mode and type.
            RequestA0551C404 request = new RequestA0551C404()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                ASPDTpCd = Contract.ASPDTpCd,
                BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetPairList(Contract.BulkCmdtyBsnSPrcMtdCd)[1],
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
                SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd)[0],
            };
            request.PrcUnCd = CommonHelper.GetPrcUnCd(request.CcyCd, Contract.PrcUnCd);
            request.PerHndNum = Contract.MinTxnWght;
            request.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            request.PrcDt = PricingDate.ToStringEx("yyyyMMdd");//定价日期
            request.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            request.TxnNum = CanTradeVolume.ToString();//C470查询可成交量返回
            // Reached only with OffsetFlagBool false, so this is always "39".
            request.TxnPpsCd = OffsetFlagBool ? "29" : "39";
            request.PdOrdTpCd = "07"; //委托类型(市价单07,限价单00)
            request.BulkCmdtyCstPdOrdPrc = SubmitPrice;//报价/成交价
            request.TrdrID = Environments.Instance.CurUser.EntpOprId;
            request.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            request.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            request.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            request.InsnExDat = request.EntrstDt;
            request.FnMkTnModeCd = "09";
            // The mode comes from the flag set by the variety settings or the copy defaults;
            // RvsClPstTpCdBool is always true when this builder runs, so RvsClPstTpCd is "01".
            request.RvsClPstModTpCd = RvsClPstModTpCdBool ? "01" : "02";
            request.RvsClPstTpCd = RvsClPstTpCdBool ? "01" : "02";
            request.CanRvsClPstTxnNum = "0";
            request.nfrcClsposInd = "0";//持仓反平必传 "0"；

            return request;
        }

        /// <summary>
        /// 生成外部开平下单(LME做市商包价方式)请求体
        /// </summary>
        /// <returns></returns>
        private RequestA0551C520 CreateA0551C520Request()
        {
            // LME open request, filled property by property.
            RequestA0551C520 request = new RequestA0551C520();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.ASPDTpCd = Contract.ASPDTpCd;
            // The method code goes through GetBulkCmdtyBsnSPrcMtdCd here, not the pair-list lookup
            // the domestic builders use.
            request.BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetBulkCmdtyBsnSPrcMtdCd(Contract.BulkCmdtyBsnSPrcMtdCd);
            request.TxnVrtyECD = Contract.TxnVrtyECD;
            request.TxnVrtyNm = Contract.TxnVrtyNm;
            request.CmdtyARVrtyID = Contract.CmdtyARVrtyID;
            request.CmdtyLrgClssCd = Contract.CmdtyLrgClssCd;
            request.VrtyNm = Contract.VrtyNm;
            request.CmdtyARID = Contract.CmdtyARID;
            request.ArNm = Contract.ArNm;
            request.CcyCd = "840";
            request.ActSetAmtCcyCd = "840";//结算币种
            request.WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0');
            request.WthrStd3MARInd = Contract.WthrStd3MARInd;
            request.FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0');
            request.SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd)[0];
            request.PrcUnCd = CommonHelper.GetPrcUnCd(request.CcyCd, Contract.PrcUnCd);
            request.PerHndNum = Contract.MinTxnWght;
            request.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            request.PrcDt = PricingDate.ToStringEx("yyyyMMdd");//定价日期
            request.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            request.TxnNum = CanTradeVolume.ToString();//C470查询可成交量返回
            request.TxnPpsCd = OffsetFlagBool ? "29" : "39";
            request.PdOrdTpCd = "07"; //委托类型(市价单07,限价单00)
            request.BulkCmdtyCstPdOrdPrc = SubmitPrice;//报价成交价
            request.TrdrID = Environments.Instance.CurUser.EntpOprId;
            request.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            request.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            request.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            request.InsnExDat = request.EntrstDt;
            request.HdgMtdCd = "07";
            request.BIOInd = Contract.BIOInd;//IS BIO的敞口
            request.FlrOTCIndCd = Contract.FlrOTCIndCd;//做市商
            request.FlrInsnInd = "0";//做市

            // Validity date: normal mode uses now for code "01" and TermValidityDate otherwise,
            // then caps it at the pricing date; quick mode always uses now.
            DateTime? pdOrdVldDtTm = TermValidityDate;
            if (isNormal)
            {
                if (TermValidityCd == "01")//当日
                {
                    pdOrdVldDtTm = DateTime.Now;
                }
                else if (TermValidityCd == "03")//自定义
                {
                    pdOrdVldDtTm = TermValidityDate;
                }
                //有效期大于交易日的时间直接，用交易日时间
                if (pdOrdVldDtTm != null && PricingDate != null)
                {
                    // Example: validity on a Friday with the pricing date on the Wednesday before
                    // gives the Wednesday.
                    if (pdOrdVldDtTm.Value > PricingDate.Value)
                    {
                        pdOrdVldDtTm = PricingDate;
                    }
                }
            }
            else
            {
                pdOrdVldDtTm = DateTime.Now;
            }
            // Reached through OnConfirmAction, which rejects a missing TermValidityDate for BIOInd
            // "1", so every branch above leaves a value here.
            request.PdOrdVldDtTm = pdOrdVldDtTm.Value.ToString("yyyyMMdd");//委托有效日期
            request.TmzonCd = Contract.Tmzon;
            request.FutrsExgARID = Contract.FutrsExgARID;
            request.Rmrk = Remark;//备注
            request.BulkCmdtyCstRefMDlPrc = "10";
            request.FnMkTnModeCd = "09";
            // Market-maker contracts add the three-month price and swap points from
            // GetLme3MPrcAndPointPrc, and quick mode switches the mode code to "02".
            if (Contract?.BIOInd == "1")
            {
                if (Contract?.FlrOTCIndCd == "1")
                {
                    if (!isNormal)//快速
                    {
                        request.FnMkTnModeCd = "02";//指定报价
                    }
                    string lm3mPrc = "";
                    string swapPntPrc = "";
                    GetLme3MPrcAndPointPrc(ref lm3mPrc, ref swapPntPrc);
                    request.EntrstSwpPtNum = swapPntPrc;
                    request.BfrDayClsQtPrc = lm3mPrc;
                }
            }
            return request;
        }

        /// <summary>
        /// 生成持仓反平下单请求体
        /// </summary>
        /// <returns></returns>
        private RequestA0551C522 CreateA0551C522Request()
        {
            // LME reverse-close request: the C520 structure plus the reverse-close fields and
            // MinTxnWght.
            RequestA0551C522 request = new RequestA0551C522();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.ASPDTpCd = Contract.ASPDTpCd;
            request.BulkCmdtyBsnSPrcMtdCd = CommonHelper.GetBulkCmdtyBsnSPrcMtdCd(Contract.BulkCmdtyBsnSPrcMtdCd);
            request.TxnVrtyECD = Contract.TxnVrtyECD;
            request.TxnVrtyNm = Contract.TxnVrtyNm;
            request.CmdtyARVrtyID = Contract.CmdtyARVrtyID;
            request.VrtyNm = Contract.VrtyNm;
            request.CmdtyARID = Contract.CmdtyARID;
            request.ArNm = Contract.ArNm;
            request.WghtUnCd = Contract.WghtUnCd.PadLeft(4, '0');
            request.WthrStd3MARInd = Contract.WthrStd3MARInd;
            request.FtrsExOCd = Contract.FtrsExOCd.PadLeft(2, '0');
            request.SDMtdCd = CommonHelper.GetPairList(Contract.SDMtdCd)[0];

            // CcyCd is set before the price unit lookup, as in the other three builders.
            request.CcyCd = "840";
            request.PrcUnCd = CommonHelper.GetPrcUnCd(request.CcyCd, Contract.PrcUnCd);
            request.PerHndNum = Contract.MinTxnWght;
            request.MinTxnWght = Contract.MinTxnWght;
            request.BulkCmdtyEtrsTxNum = TradeVolume.ToString();
            // Unlike C520, a missing pricing date falls back to today.
            request.PrcDt = !PricingDate.HasValue ? DateTime.Now.ToString("yyyyMMdd") : PricingDate.ToStringEx("yyyyMMdd");//定价日期
            request.FnMkTnDrcCd = DirectionBool ? "01" : "02";
            request.TxnNum = CanTradeVolume.ToString();//C470查询可成交量返回
            request.TxnPpsCd = OffsetFlagBool ? "29" : "39";
            request.PdOrdTpCd = "07"; //委托类型(市价单07,限价单00)
            request.BulkCmdtyCstPdOrdPrc = SubmitPrice;//报价/成交价
            request.TrdrID = Environments.Instance.CurUser.EntpOprId;
            request.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
            request.EntrstDt = TimeUtil.GetCurrentTime().ToString("yyyyMMdd");
            request.EntrstTm = TimeUtil.GetCurrentTime().ToString("HHmmss");
            request.InsnExDat = request.EntrstDt;
            // The currency code is assigned again with the same value; PrcUnCd was derived from
            // the earlier assignment.
            request.ActSetAmtCcyCd = "840";//结算币种
            request.CcyCd = "840";
            request.RvsClPstModTpCd = RvsClPstModTpCdBool ? "01" : "02";
            request.RvsClPstTpCd = RvsClPstTpCdBool ? "01" : "02";
            request.CanRvsClPstTxnNum = "0";
            request.nfrcClsposInd = "0";//持仓反平必传 "0"；
            request.BIOInd = Contract.BIOInd;//IS BIO的敞口
            request.FlrOTCIndCd = Contract.FlrOTCIndCd;//做市商
            request.FlrInsnInd = "0";//做市
            // Same validity rules as C520: now for "01" or quick mode, otherwise TermValidityDate
            // capped at the pricing date.
            DateTime? pdOrdVldDtTm = TermValidityDate;
            if (isNormal)
            {
                if (TermValidityCd == "01")//当日
                {
                    pdOrdVldDtTm = DateTime.Now;
                }
                else if (TermValidityCd == "03")//自定义
                {
                    pdOrdVldDtTm = TermValidityDate;
                }
                //有效期大于交易日的时间直接，用交易日时间
                if (pdOrdVldDtTm != null && PricingDate != null)
                {
                    if (pdOrdVldDtTm.Value > PricingDate.Value)
                    {
                        pdOrdVldDtTm = PricingDate;
                    }
                }
            }
            else
            {
                pdOrdVldDtTm = DateTime.Now;
            }
            request.PdOrdVldDtTm = pdOrdVldDtTm.Value.ToString("yyyyMMdd");//委托有效日期
            request.TmzonCd = Contract.Tmzon;
            request.FutrsExgARID = Contract.FutrsExgARID;
            request.Rmrk = Remark;//备注
            request.BulkCmdtyCstRefMDlPrc = "10";
            request.FnMkTnModeCd = "09";
            if (Contract?.BIOInd == "1")
            {
                if (Contract?.FlrOTCIndCd == "1")
                {
                    string lm3mPrc = "";
                    string swapPntPrc = "";
                    GetLme3MPrcAndPointPrc(ref lm3mPrc, ref swapPntPrc);
                    request.EntrstSwpPtNum = swapPntPrc;
                    request.BfrDayClsQtPrc = lm3mPrc;
                    if (!isNormal)//快速
                    {
                        request.FnMkTnModeCd = "02";//指定报价
                    }
                }
            }
            return request;
        }

        #endregion


        /// <summary>
        /// Switches between normal and quick mode and recomputes the tradable quantity for the new
        /// mode.
        /// </summary>
        public void ChangeStyle(bool isnormal)
        {
            SetTradeVolumeInfo(isnormal);
            RequestCanTradeMaxHands(OffsetFlagBool);
        }
        /// <summary>
        /// 设置交易手数
        /// </summary>
        private void SetTradeVolumeInfo(bool isnormal)
        {
            // Normal mode locks the hands box only when opening with price type "03". Quick mode
            // locks it whenever opening and shows the manual price marker only when no price type
            // code is set.
            isNormal = isnormal;
            if (isNormal)
            {
                //设置交易手数可编辑性
                if (OffsetFlagBool && PriceTypeStatusCode == "03")
                {
                    TradeVolumeStatusEnabled = false;
                    SetTradeVolumeStatusCode();
                }
                else
                {
                    TradeVolumeStatusEnabled = true;
                }
            }
            else
            {
                TradeVolumeStatusEnabled = !OffsetFlagBool;
                if (OffsetFlagBool)
                {
                    SetTradeVolumeStatusCode();
                }
                ManualPriceVisibility = string.IsNullOrEmpty(PriceTypeStatusCode) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 保存、更新、删除本地记录
        /// </summary>
        /// <param name="operateCode">1：添加，2：修改，3：删除</param>
        public void StoreLocalBlockInfo(string operateCode)
        {
            // Writes the block's contract choice to local storage under GuidId: "1" adds, "2"
            // updates, "3" removes, and other codes do nothing. Failures, such as having no
            // contract, are logged.
            try
            {
                SavedOrderControlInfo tagInfo = new SavedOrderControlInfo();
                tagInfo.Id = GuidId;
                tagInfo.VrtyNm = Contract.VrtyNm;
                tagInfo.CmdtyARVrtyID = Contract.CmdtyARVrtyID;
                tagInfo.ArNm = Contract.ArNm;
                // PricingDate is stored as yyyyMMdd only when set.
                if ((PricingDate != null))
                {
                    tagInfo.PricingDate = PricingDate.Value.ToString("yyyyMMdd");
                }
                if (operateCode == "1")
                {
                    ConfigureService.AddNewXmlTree(tagInfo);
                }
                else if (operateCode == "2")
                {
                    ConfigureService.UpdateXmlTree(tagInfo);
                }
                else if (operateCode == "3")
                {
                    ConfigureService.RemoveXmlTree(tagInfo);
                }

            }
            catch (Exception e)
            {
                LogHelper.Error("保存报价块信息", e);
            }

        }

        /// <summary>
        /// 关闭报价块
        /// </summary>
        /// <param name="obj"></param>
        private void BlockCtrlCloseAction(object obj)
        {
            // Removes the control; an open detached window is closed, CommonHelper.RemovePoint is
            // called with GuidId, and the reference is dropped.
            CommonOperator.RemoveCtrol(obj as UserControl);
            if (indenpendentOrderWindowViewModel != null)
            {
                indenpendentOrderWindowViewModel.CloseWindow();
                CommonHelper.RemovePoint(GuidId);
            }
            indenpendentOrderWindowViewModel = null;

        }

        /// <summary>
        /// 保存mainwindow
        /// </summary>
        public void SaveMainwindow(Window win)
        {
            // Call before detaching so that detached windows get this owner.
            mainWindow = win;
        }

        /// <summary>
        /// 恢复报价块
        /// </summary>
        /// <param name="obj"></param>
        private void BlockCtrlRestoredAction(object obj)
        {
            // Returns the control to the main layout, shows the detach button again and closes any
            // detached window.
            if (obj == null) return;
            UserControl orderControl;
            // Any control that is not a QuickOrderControl is cast to NormalOrderControl.
            if (obj is QuickOrderControl)
            {
                orderControl = obj as QuickOrderControl;
            }
            else
            {
                orderControl = obj as NormalOrderControl;
            }
            CommonOperator.RestoredOrderControlEvevt(orderControl);
            ShowOrderWindowVisiable = Visibility.Visible;
            if (indenpendentOrderWindowViewModel != null)
            {
                indenpendentOrderWindowViewModel.CloseWindow();
                CommonHelper.RemovePoint(GuidId);
            }
            indenpendentOrderWindowViewModel = null;
        }

        /// <summary>
        /// 独立窗口显示报价块事件
        /// </summary>
        /// <param name="obj"></param>
        private void BlockCtrlShowWindowAction(object obj)
        {
            // Moves the block's parent panel into a new owned window centred on screen and keeps
            // its view model so that close and restore can shut it.
            if (obj == null) return;
            try
            {
                UCtrlCoverPanel panel;
                if (obj is QuickOrderControl)//快速报价块
                {
                    panel = (obj as QuickOrderControl).ParentPanel;
                }
                else
                {
                    panel = (obj as NormalOrderControl).ParentPanel;
                }
                // The detach button stays hidden while detached; BlockCtrlRestoredAction shows it
                // again.
                ShowOrderWindowVisiable = Visibility.Collapsed;
                CommonOperator.ShowOrderWindowEvent(obj as UserControl);
                IndenpendentOrderWindow orderwin = new IndenpendentOrderWindow();
                IndependentOrderViewModel vm = new IndependentOrderViewModel();
                vm.OrderControlContent = panel;
                orderwin.DataContext = vm;
                orderwin.Owner = mainWindow;
                orderwin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                orderwin.Show();
                // The view model's close event closes this window.
                vm.OnCloseWindowEvent += new IndependentOrderViewModel.CloseWindowHandler(() => { orderwin.Close(); });
                indenpendentOrderWindowViewModel = vm;
            }
            catch (Exception ex)
            {
                LogHelper.Error("添加报价块出错：" + ex);
            }
        }

        /// <summary>
        /// 启用，禁用自动价格点击事件
        /// </summary>
        private void OnSwitchAutoPriceTypeAction()
        {
            // Leaves manual price mode, selects price type "01" and opens the price type
            // drop-down.
            ManualPriceVisibility = Visibility.Collapsed;
            IsPriceManualChanged = false;
            var pricTypeStatusCode = "01";
            SetPriceTypeStatusCode(pricTypeStatusCode);
            IsPriceTypeOpen = true;
            SetBlockPrice(pricTypeStatusCode);
            //设置5档里的选中状态
            if (FiveStage != null)
            {
                // Keeps the ladder's price type and lock buttons in step with the block.
                FiveStage.PriceTypeStatusCode = PriceTypeStatusCode;
                if ((Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1"))
                {
                    BtnLeftLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMELeftDataVality : BtnLockIsEnabled;
                    BtnRightLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMERightDataVality : BtnLockIsEnabled;
                }
            }

            // Revalidates the reset-price rule set after the price source changed.
            Validate(resetPriceRuleSetName);
        }

        /// <summary>
        /// 手工价变化事件
        /// </summary>
        /// <param name="priceManualChangeInfo"></param>
        protected override void OnPriceManualChangeAction(TextManualChangeModel priceManualChangeInfo)
        {
            // Only user edits are handled. On the first edit the block enters manual mode:
            // SetPriceTypeStatusCode is called without a code, submit is enabled, the manual
            // marker is shown, and tolerance is hidden and locked.
            if (priceManualChangeInfo.IsTextManualChanged)
            {
                try
                {
                    if (priceManualChangeInfo.IsTextManualFirstChanged)
                    {
                        SetPriceTypeStatusCode();
                        BtnSubmitEnabled = true;
                        ManualPriceVisibility = Visibility.Visible;
                        Validate(resetPriceRuleSetName);
                        // A typed tolerance is kept in ToleranceValue; empty text and the "- -"
                        // placeholder are not copied.
                        if (!string.IsNullOrEmpty(ToleranceValueText) && ToleranceValueText != "- -")
                        {
                            ToleranceValue = ToleranceValueText;
                        }
                        SetToleranceText("- -");
                        ToleranceValueIsReadOnly = true;
                        ToleranceValueVisibility = Visibility.Collapsed;
                        TradeVolumeStatusEnabled = true;
                    }
                    // Both best prices follow the typed price so either side submits it; a
                    // negative price blanks the ladder instead.
                    if (CommonHelper.GetDecimalNumber(Price) >= 0)
                    {
                        bestSellPrice = Price;
                        bestBuyPrice = Price;
                        SetQuickBlockDataDisplay(bestBuyPrice, bestSellPrice, true);
                    }
                    else
                    {
                        SetQuickBlockNullDisplay(true);
                    }
                    HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);

                    // The tradable quantity is rechecked only when no price type code is set.
                    if (string.IsNullOrEmpty(PriceTypeStatusCode))
                    {
                        RequestCanTradeMaxHands(OffsetFlagBool);
                    }
                    if (FiveStage != null)
                    {
                        FiveStage.PriceTypeStatusCode = PriceTypeStatusCode;
                        if ((Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1"))
                        {
                            BtnLeftLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMELeftDataVality : BtnLockIsEnabled;
                            BtnRightLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMERightDataVality : BtnLockIsEnabled;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("手工价修改报错", ex);
                }
            }
        }

        /// <summary>
        /// 价格类型状态点击事件
        /// </summary>
        /// <param name="control">选中的按钮控件</param>
        protected override void OnPriceTypeStatusAction(object control)
        {
            // Leaves manual mode, revalidates prices, resets the tolerance output, focuses the
            // clicked control, and in normal mode locks the hands box for price type "03".
            IsPriceManualChanged = false;
            Validate(resetPriceRuleSetName);
            SetToleranceStatusAndText(PriceTypeStatusCode);
            SetToleranceValueAndPrice(ToleranceValueText);//此分支目前功能为重置容忍价输出框
            if (control != null && control is System.Windows.Controls.Control)
            {
                (control as System.Windows.Controls.Control).Focus();
            }

            if (isNormal)
            {
                if (PriceTypeStatusCode == "03")
                {
                    //设置交易手数可编辑性
                    TradeVolumeStatusEnabled = false;
                    SetTradeVolumeStatusCode();
                }
                else
                {
                    TradeVolumeStatusEnabled = true;
                }
            }
            //设置5档里的选中状态
            if (FiveStage != null)
            {
                FiveStage.PriceTypeStatusCode = PriceTypeStatusCode;
                if ((Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1"))
                {
                    BtnLeftLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMELeftDataVality : BtnLockIsEnabled;
                    BtnRightLockIsEnabled = (BtnLockIsEnabled) ? FiveStage.LMERightDataVality : BtnLockIsEnabled;
                }
            }

            // Runs last so the price comes from the ladder with the new code.
            SetBlockPrice(PriceTypeStatusCode);
        }

        /// <summary>
        /// 设置报价价格
        /// </summary>
        /// <param name="priceTypeStatusCode"></param>
        protected override void SetBlockPrice(string priceTypeStatusCode)
        {
            // With a price type code, Price is cleared and both best prices come from FiveStage
            // for that code; if none are available the ladder and best prices are blanked. Without
            // a code the ladder is built around the manual Price on both sides.
            if (!string.IsNullOrEmpty(priceTypeStatusCode))
            {
                Price = "";
                string bestSell, bestBuy;
                if (GetFiveStageBestPrice(priceTypeStatusCode, out bestSell, out bestBuy))
                {
                    bestSellPrice = bestSell;
                    bestBuyPrice = bestBuy;
                    SetQuickBlockDataDisplay(bestBuy, bestSell, false);
                }
                else
                {
                    SetQuickBlockNullDisplay();
                    bestSellPrice = "";
                    bestBuyPrice = "";
                }
                // SubmitPrice reflects the best prices just stored.
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);
            }
            else
            {
                SetQuickBlockDataDisplay(Price, Price, true);
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);
            }
        }

        /// <summary>
        /// 设置5档的数据显示
        /// </summary>
        /// <param name="bestBuyPrice"></param>
        /// <param name="bestSellPrice"></param>
        /// <param name="isManualPriceModel"></param>
        private void SetQuickBlockDataDisplay(string bestBuyPrice, string bestSellPrice, bool isManualPriceModel)
        {
            // Fills the five sell and five buy ladder slots; indexes 0 to 4 are read, so each list
            // must hold at least five entries.
            List<string> sellList = new List<string>();
            List<string> buyList = new List<string>();
            if (isManualPriceModel)//手工价分支
            {
                BuyPriceColorFlag = (BtnRightLockIsEnabled) ? FiveStage.GetPriceColor(CommonHelper.GetDecimalNumber(bestBuyPrice), 0) : "0";
                SellPriceColorFlag = (BtnLeftLockIsEnabled) ? FiveStage.GetPriceColor(CommonHelper.GetDecimalNumber(bestSellPrice), 0) : "0";
                // Manual mode builds one list around bestBuyPrice and shares it with the sell
                // side; colours are compared with 0 only when the matching lock button is enabled.
                CommonHelper.GetBlockPriceList(bestBuyPrice, MinPrcChangeUnit, out sellList);
                buyList = sellList;
            }
            else
            {
                // Automatic mode builds each side only for a positive price; otherwise that side
                // gets the placeholder list with "n" and "a" in slots 1 and 3 and colour "0".
                if (!string.IsNullOrEmpty(bestBuyPrice) && CommonHelper.GetDecimalNumber(bestBuyPrice) > 0)
                {
                    CommonHelper.GetBlockPriceList(bestBuyPrice, MinPrcChangeUnit, out buyList);
                    BuyPriceColorFlag = (BtnRightLockIsEnabled) ? FiveStage.GetPriceColor(CommonHelper.GetDecimalNumber(bestBuyPrice), 0) : "0";
                }
                else
                {
                    buyList.Clear();
                    buyList.AddRange(new List<string>() { "", "n", "", "a", "" });
                    BuyPriceColorFlag = "0";
                }
                if (!string.IsNullOrEmpty(bestSellPrice) && CommonHelper.GetDecimalNumber(bestSellPrice) > 0)
                {
                    CommonHelper.GetBlockPriceList(bestSellPrice, MinPrcChangeUnit, out sellList);
                    SellPriceColorFlag = (BtnLeftLockIsEnabled) ? FiveStage.GetPriceColor(CommonHelper.GetDecimalNumber(bestSellPrice), 0) : "0";
                }
                else
                {
                    sellList.Clear();
                    sellList.AddRange(new List<string>() { "", "n", "", "a", "" });
                    SellPriceColorFlag = "0";
                }
            }
            SellPrice = sellList[0];
            SellPrice21 = sellList[1];
            SellPrice22 = sellList[2];
            SellPrice23 = sellList[3];
            SellPrice3 = sellList[4];

            BuyPrice = buyList[0];
            BuyPrice21 = buyList[1];
            BuyPrice22 = buyList[2];
            BuyPrice23 = buyList[3];
            BuyPrice3 = buyList[4];
        }
        /// <summary>
        /// 设置5档为空时的数据显示
        /// </summary>
        /// <param name="isManualPriceModel"></param>
        private void SetQuickBlockNullDisplay(bool isManualPriceModel = false)
        {
            // Clears prices and slots 0, 2 and 4. Manual mode also clears slots 1 and 3 and sets
            // colour "1" or "3" when the lock buttons are enabled; otherwise slots 1 and 3 show
            // "n" and "a" and both colours are "0".
            Price = "";
            bestBuyPrice = "";
            bestSellPrice = "";

            SellPrice = "";
            SellPrice22 = "";
            SellPrice3 = "";

            BuyPrice = "";
            BuyPrice22 = "";
            BuyPrice3 = "";
            if (isManualPriceModel)
            {
                SellPrice21 = "";
                SellPrice23 = "";
                BuyPrice21 = "";
                BuyPrice23 = "";

                SellPriceColorFlag = (BtnLeftLockIsEnabled) ? "1" : "0";
                BuyPriceColorFlag = (BtnRightLockIsEnabled) ? "3" : "0";
            }
            else
            {
                SellPrice21 = "n";
                SellPrice23 = "a";
                BuyPrice21 = "n";
                BuyPrice23 = "a";

                SellPriceColorFlag = "0";
                BuyPriceColorFlag = "0";
            }
        }

        /// <summary>
        /// 卖出订单事件
        /// </summary>
        private void OnSellOrderAction()
        {
            // Sets the sell direction, refreshes button and tolerance texts, then goes through the
            // same checks as the confirm button.
            DirectionBool = false;
            SetNormalSubmitBtnContent(DirectionBool, OffsetFlagBool);
            // Example: ToleranceValue "3" with MinPrcChangeUnit 10 gives 30, shown as "+30" for a
            // sell and "-30" for a buy.
            decimal tolerValue = CommonHelper.GetDecimalNumber(ToleranceValue) * MinPrcChangeUnit;//容忍价
            string tagStr1 = DirectionBool ? "-" : "+";
            TolerancePrice = string.Concat(tagStr1, tolerValue);
            HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);
            OnConfirmAction();
        }

        /// <summary>
        /// 买入订单事件
        /// </summary>
        private void OnBuyOrderAction()
        {
            // Same steps as OnSellOrderAction with the buy direction, so the tolerance sign is
            // minus.
            DirectionBool = true;
            SetNormalSubmitBtnContent(DirectionBool, OffsetFlagBool);
            decimal tolerValue = CommonHelper.GetDecimalNumber(ToleranceValue) * MinPrcChangeUnit;//容忍价
            string tagStr1 = DirectionBool ? "-" : "+";
            TolerancePrice = string.Concat(tagStr1, tolerValue);
            HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);
            OnConfirmAction();
        }

        public override void ViewUnLoaded()
        {
            // Disposes the view model when its view unloads.
            Dispose();
        }
    }
}
