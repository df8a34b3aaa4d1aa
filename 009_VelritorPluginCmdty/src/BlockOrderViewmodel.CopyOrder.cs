/*
 * Builds the order block view model in two ways: from saved block info, falling back to a default
 * variety when nothing usable is saved, or from an existing pending order that the user wants to
 * copy. Both constructors fill the drop-down sources, pick a contract from the contract cache,
 * derive the last dealing and pricing dates, apply per-variety trade settings and subscribe to
 * market data. Contracts whose BIOInd and FlrOTCIndCd are both "1" take a separate subscription
 * and date path. The copy path then overwrites hands, price, direction, offset and dates with the
 * pending order's values, so those steps must run after the defaults. Submit checks the contract
 * and its last dealing date, then hands over to OnConfirmAction.
 */
using Velritor.Frame.Common;
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 报价窗口ViewModel(复制挂单）
    /// </summary> 
    public partial class BlockOrderViewmodel : BaseBlockViewModel
    {
        /// <summary>
        /// Created by SubmitCommand on first access and reused afterwards; cancelCommand below
        /// works the same way through CancelCommand.
        /// </summary>
        private ICommand submitCommand;

        private ICommand cancelCommand;

        /// <summary>
        /// Builds a normal or quick block from saved info; blcokCtrlInfo may be null, in which case
        /// InitContractInfo picks a default variety. checkContrl only changes the title and marks
        /// the block as a copy window. A copy window skips writing contract and variety changes
        /// back to local storage, keeps its price type instead of being forced to "04", and closes
        /// with DialogResult after a sent order.
        /// </summary>
        public BlockOrderViewmodel(bool isnormal, SavedOrderControlInfo blcokCtrlInfo, bool checkContrl = false)
        {
            try
            {
                if (checkContrl)
                {
                    Title = "核准单下单";
                    isCopyWindow = true;
                }
                // The full contract list is kept in contractAllList; InitContractInfo reads the
                // cache again on its own.
                contractAllList = CmdtyCache.Instance.GetAllContractInfo();
                isNormal = isnormal;
                InitHandsTypeDataSource();
                InitPriceDataSource();
                InitPdOrdTpDataSource();
                InitTermValidityDatasource();
                InitDataSource();
                InitDefaultData();
                // Sets Contract, VarietyCode, VarietyName and ContractDataSource from the saved
                // info or the default variety; every later step depends on whether a contract was
                // found.
                InitContractInfo(blcokCtrlInfo);
                if (Contract != null)
                {
                    // DrtArPrcgDay is parsed as yyyy-MM-dd into the last dealing date.
                    // OnSubmitAction refuses orders once today is past it, and the long-term and
                    // custom validity choices use it as their end date.
                    ContractLastDealDate = Contract.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                    // Runs before SetLMEContractPara because that call may ask the business-day
                    // service for the day two business days before PricingDate.
                    SetPricingDate(OffsetFlagBool);//默认定价日期
                    ChangeContractUnit(Contract);
                    SetLMEContractPara(Contract);//LME合约参数设置
                }
                SetContractTreeView();
                // Needs Contract and ParamSetList; replaces TradeHands with the variety default,
                // or "1" when the variety has no settings, and derives TradeVolume from it.
                SetTradeValue();
                ReSetPricingDateIsEnabled();
                // Runs after SetLMEContractPara, which can set PriceTypeStatusCode;
                // SetTradeVolumeInfo reads that code when deciding whether the hands box is
                // editable.
                SetTradeVolumeInfo(isNormal);
                // Blanks the ladder, in manual style when no price type code is set and with
                // placeholder text otherwise.
                SetQuickBlockNullDisplay(string.IsNullOrWhiteSpace(PriceTypeStatusCode));
                // Example: hands "2" and submit price "100" give "2手@100".
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, SubmitPrice);

                //切换品种的变更服务
                TradeParamCache.OnContractParamChange += new ParamChangeHandler(TradeParamCache_OnContractParamChange);

                // Market data is subscribed only when a contract was resolved; market-maker LME
                // contracts, with BIOInd and FlrOTCIndCd both "1", take their own path.
                if (Contract != null)
                {

                    //行情推送开启
                    //定价方式不是系统定价(做市商订阅渠道)
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        //限制挂牌日期，如果不是三月合约就存储行情不订阅
                        if (Contract.WthrStd3MARInd == "0")//系统配置不是三月合约
                        {
                            if (PricingDate != null)
                            {
                                // Example: on a Monday the threshold is Wednesday at midnight; a
                                // pricing date on Wednesday or later runs SetLmeLastDealDate, one
                                // on Tuesday does not.
                                if (PricingDate.Value >= DateTime.Now.AddDays(2).Date)
                                {
                                    SetLmeLastDealDate();
                                }
                            }
                        }
                        // The last argument tells the subscription whether this is the three-month
                        // contract (WthrStd3MARInd "1").
                        SubscribeMarketMsg(this.Contract.FutrsExgARID, this.MinPrcChangeUnit, Contract.WthrStd3MARInd == "1");
                    }
                    else
                    {
                        SubscribeMarketMsg(this.Contract.FutrsExgARID, this.MinPrcChangeUnit);
                    }
                    //加载最新成交行情
                    StartDealMsgDataTask();
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so a failure skips the remaining setup
                // steps of this constructor.
                LogHelper.Error("期货通报价块加载报错", e);
            }

        }

        /// <summary>
        /// 复制挂单的报价块
        /// </summary>
        /// <param name="currentEntrust"></param>
        public BlockOrderViewmodel(CurrentEntrust currentEntrust)
        {
            try
            {
                // Builds a copy window from a pending order. selectedCurrentEntrust must be stored
                // before InitCopyDefaultData, which reads the order's price from it.
                Title = "复制挂单";
                isCopyWindow = true;
                selectedCurrentEntrust = currentEntrust;
                // Remark holds the source order's display ID behind a prefix and is sent as Rmrk
                // in the LME order requests.
                Remark = "复制" + currentEntrust.BulkCmdtyTxnInsnIDDisplay;
                InitHandsTypeDataSource();
                InitPriceDataSource();
                InitPdOrdTpDataSource();
                InitTermValidityDatasource();
                InitDataSource();
                // Direction is buy when the order's direction text is 买入, offset is open when its
                // purpose text is 开仓, and the reverse-close type is fixed to the position-based
                // one.
                InitCopyDefaultData(currentEntrust.FnMkTnDrcCd == "买入", currentEntrust.TxnPpsCdValue == "开仓", true);

                // Loaded after the defaults here; an empty cache skips contract matching, so the
                // steps below run without a contract from this block.
                contractAllList = CmdtyCache.Instance.GetAllContractInfo();
                if (contractAllList.Count > 0)
                {
                    // Matches on variety name plus contract name, so the order's CmdtyArID must
                    // equal that concatenation exactly, e.g. VrtyNm "X" and ArNm "9" match "X9".
                    ContractInfo detailContLabelInfo = contractAllList.FirstOrDefault(p => p.VrtyNm + p.ArNm == currentEntrust.CmdtyArID);
                    if (detailContLabelInfo != null)
                    {
                        SetContract(detailContLabelInfo, false);
                        VarietyCode = Contract.CmdtyARVrtyID;
                        VarietyName = Contract.VrtyNm;
                        // Limits the contract picker to the matched contract's variety.
                        ContractDataSource = contractAllList.FindAll(delegate (ContractInfo x) { return x.CmdtyARVrtyID == VarietyCode; });
                        //挂起最大可反平日
                        ContractLastDealDate = Contract.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                        SetPricingDate(OffsetFlagBool);//默认定价日期
                        SetLMEContractPara(detailContLabelInfo);//LME合约参数设置
                        ChangeContractUnit(Contract);
                        // Only BIOInd "1" contracts take their validity date from the pending
                        // order.
                        if (detailContLabelInfo.BIOInd == "1")
                        {
                            SplitPdOrdVldDtTm(currentEntrust);
                        }
                    }
                    else
                    {
                        // No contract matched: the user is warned and setup continues.
                        ConfirmMessageBox.Show("注意", "没有找到合约数据，请确认合约是否过期！");
                    }
                }
                ReSetPricingDateIsEnabled();
                SetContractTreeView();
                SetTradeValue();
                SetTradeVolumeInfo(isNormal);//根据window模式设置指定外反平状态--调用报价块上下文需要赋初值
                //复制挂单 交易手数应该是挂单上的手数
                TradeHands = selectedCurrentEntrust.BulkCmdtyEtrsTxNum.ToString();
                // Price was filled by InitCopyDefaultData from the order, or left empty when the
                // order had no price.
                HandsAndPriceText = string.Format("{0}手@{1}", TradeHands, Price);

                // Recomputes TradeVolume from the copied hands without resetting the five-level
                // best prices.
                SetTradeVolume(false);
                // Fetches the tradable maximum for the copied offset so that ValidHandsOver has a
                // limit to compare against in normal mode.
                RequestCanTradeMaxHands(OffsetFlagBool);

                //切换合约的变更服务
                TradeParamCache.OnContractParamChange += new ParamChangeHandler(TradeParamCache_OnContractParamChange);

                if (Contract != null)
                {
                    if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                    {
                        //限制挂牌日期，如果不是三月合约就存储行情不订阅
                        if (Contract?.WthrStd3MARInd == "0")
                        {
                            PricingDate = currentEntrust.SDDt.ParseDateNullValue("yyyy/MM/dd");//LME合约非“三月”PricingDate取挂单的交割日
                        }
                        SubscribeMarketMsg(this.Contract.FutrsExgARID, this.MinPrcChangeUnit, Contract.WthrStd3MARInd == "1");
                    }
                    else
                    {
                        // Other contracts take the pricing date from the order's PrcDt, replacing
                        // the default set earlier by SetPricingDate.
                        PricingDate = currentEntrust.PrcDt.ParseDateNullValue("yyyy/MM/dd");
                        SubscribeMarketMsg(this.Contract.FutrsExgARID, this.MinPrcChangeUnit);
                    }
                    //加载最新成交行情
                    StartDealMsgDataTask();
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("复制挂单加载报错", e);
            }

        }

        /// <summary>
        /// 复制挂单报价模式
        /// </summary>
        /// <param name="directionBool"></param>
        /// <param name="offsetFlagBool"></param>
        /// <param name="rvsClPstTpCdBool">true:持仓反平 false:指定反平</param>
        protected void InitCopyDefaultData(bool directionBool, bool offsetFlagBool, bool rvsClPstTpCdBool)
        {
            // Sets direction, offset and price from the copied order. It reads
            // selectedCurrentEntrust, so that field must be set before the call.
            DefaultPrice = 0M;
            DirectionBool = directionBool;
            OffsetFlagBool = offsetFlagBool;
            // Set to true here regardless of the arguments; SetTradeValue, which the copy
            // constructor calls later, can replace it from the variety settings.
            RvsClPstModTpCdBool = true;
            ManualPriceVisibility = Visibility.Collapsed;
            IsPriceManualChanged = false;
            // An empty price text selects price type "01" with no price; any other value becomes a
            // manual price with an empty price type code.
            if (string.IsNullOrEmpty(selectedCurrentEntrust.BulkCmdtyCstPdOrdPrc.ToString()))
            {
                SetPriceTypeStatusCode("01");//默认固定选择"市价最优价"
                Price = "";
            }
            else
            {
                PriceTypeStatusCode = "";
                Price = selectedCurrentEntrust.BulkCmdtyCstPdOrdPrc.ToString();
            }
            // The tolerance input is editable and visible only for price type "03".
            ToleranceValueIsReadOnly = PriceTypeStatusCode != "03";
            ToleranceValueVisibility = PriceTypeStatusCode == "03" ? Visibility.Visible : Visibility.Collapsed;
            SetToleranceText("- -");
            //反平和开仓同时存在
            RvsClPstTpCdBool = rvsClPstTpCdBool;
            // true shows 持仓反平 and false shows 指定反平; OrderConfirmAction sends a close order only
            // when this flag is true.
            RvsClPstTpValue = rvsClPstTpCdBool ? "持仓反平" : "指定反平";

            DirectionValue = DirectionBool ? "买入" : "卖出";
            SetOffsetFlagContent(offsetFlagBool);
            SetNormalSubmitBtnContent(directionBool, offsetFlagBool);//设置提交按钮
            TradeVolumeStatusEnabled = true;
            // The pricing date can be edited only for the buy direction.
            PricingDateIsEnabled = directionBool;
        }

        /// <summary>
        /// 分割有效日
        /// </summary>
        /// <param name="currentEntrust"></param>
        private void SplitPdOrdVldDtTm(CurrentEntrust currentEntrust)
        {
            // Turns the pending order's validity text into TermValidityCd and TermValidityDate; an
            // empty text leaves both unchanged.
            try
            {
                if (currentEntrust != null)
                {
                    if (!string.IsNullOrEmpty(currentEntrust.PdOrdVldDtTm))
                    {
                        DateTime? pdOrdVldDtTm = null;//yyyy/mm/dd
                        pdOrdVldDtTm = null;
                        // The literal 当前交易日 means today with code "01"; any other text is treated
                        // as a date.
                        if (currentEntrust.PdOrdVldDtTm == "当前交易日")//当前交易日
                        {
                            pdOrdVldDtTm = DateTime.Now.Date;
                            TermValidityCd = "01";
                        }
                        else
                        {
                            // Slashes are stripped before parsing, and an unparsable value falls
                            // back to today.
                            pdOrdVldDtTm = currentEntrust.PdOrdVldDtTm.Replace("/", "").ParseDateNullValue();
                            if (pdOrdVldDtTm == null)
                            {
                                pdOrdVldDtTm = DateTime.Now.Date;
                            }
                            TermValidityCd = "03";//指定日
                            TermValidityIsEnabled = true;
                            // The custom date may range up to the contract's last dealing date.
                            TermValidityEndDate = ContractLastDealDate;
                        }

                        if (pdOrdVldDtTm != null)
                        {
                            //如果pricingdate小于当前日期重置定价日期
                            if (pdOrdVldDtTm.Value < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
                            {
                                pdOrdVldDtTm = DateTime.Now.Date;
                                TermValidityCd = "03";//指定日
                            }
                            // Weekend dates roll forward to Monday: Sunday adds one day and
                            // Saturday adds two. Example: a past date becomes today first, and if
                            // today is a Saturday it then becomes Monday.
                            if (pdOrdVldDtTm.Value.DayOfWeek == DayOfWeek.Sunday)
                            {
                                pdOrdVldDtTm = pdOrdVldDtTm.Value.AddDays(1);
                            }
                            else if (pdOrdVldDtTm.Value.DayOfWeek == DayOfWeek.Saturday)
                            {
                                pdOrdVldDtTm = pdOrdVldDtTm.Value.AddDays(2);
                            }
                        }
                        // Only the date part is kept.
                        TermValidityDate = pdOrdVldDtTm.Value.Date;
                    }
                }
            }
            catch (Exception)
            {
                // Failures are logged at debug level with the order's ID; fields already set stay
                // as they are.
                LogHelper.Debug(currentEntrust.BulkCmdtyTxnInsnIDDisplay + "有效期报错");
            }
        }

        /// <summary>
        /// 初始化手数类型下拉菜单
        /// </summary>
        private void InitHandsTypeDataSource()
        {
            // Three fixed hand-fraction choices; ParVal is the value code carried by each option.
            HandsTypeDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>()
            {
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "1/3", ParmEngNm = "1/3", ParVal = "13", SeqNo = "01"},
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "1/2", ParmEngNm = "1/2", ParVal = "12", SeqNo = "02"},
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "全仓", ParmEngNm = "全仓", ParVal = "11", SeqNo = "03"}
            };
        }

        /// <summary>
        /// 初始化合约信息绑定数据
        /// </summary>
        private void InitContractInfo(SavedOrderControlInfo blcokCtrlInfo)
        {
            // Takes the contract from the saved block info first, then falls back to the first
            // contract whose variety name contains the fixed default name.
            List<ContractInfo> categorys = CmdtyCache.Instance.GetAllContractInfo();
            if (blcokCtrlInfo != null)
            {
                // Keeping the saved Id points later StoreLocalBlockInfo updates at the same stored
                // record.
                GuidId = blcokCtrlInfo.Id;
                string vrtyCode = blcokCtrlInfo.CmdtyARVrtyID;
                VarietyCode = vrtyCode;
                //下拉列表
                if (categorys != null && categorys.Count > 0)
                {
                    ContractDataSource = categorys.FindAll(delegate (ContractInfo x) { return x.CmdtyARVrtyID == vrtyCode; });
                    if (ContractDataSource != null && ContractDataSource.Count > 0)
                    {
                        ContractInfo tmpContract = ContractDataSource.FirstOrDefault(p => p.ArNm == blcokCtrlInfo.ArNm && p.CmdtyARVrtyID == blcokCtrlInfo.CmdtyARVrtyID);
                        // When the saved contract name is no longer listed, the first contract of
                        // the saved variety is used.
                        if (tmpContract == null) tmpContract = ContractDataSource[0];
                        VarietyName = tmpContract.VrtyNm;
                        SetContract(tmpContract, false);
                    }
                }
            }
            // Runs when nothing was saved or no contract was matched; a fresh GuidId replaces any
            // saved one.
            if (Contract == null || blcokCtrlInfo == null)
            {
                GuidId = System.Guid.NewGuid().ToString();
                //下拉列表
                if (categorys != null && categorys.Count > 0)
                {
                    string vrtyNm = "沪铜";//默认沪铜
                    // Uses Contains, so any variety name that includes the default text qualifies
                    // and the first match wins.
                    ContractDataSource = categorys.FindAll(delegate (ContractInfo x) { return x.VrtyNm.Contains(vrtyNm); });
                    if (ContractDataSource != null && ContractDataSource.Count > 0)
                    {
                        VarietyCode = ContractDataSource[0].CmdtyARVrtyID;
                        VarietyName = ContractDataSource[0].VrtyNm;
                        SetContract(ContractDataSource[0], false);
                    }
                }
            }
        }

        /// <summary>
        /// 设置下拉菜单显示合约
        /// </summary>
        private void SetContractTreeView()
        {
            // Makes the current variety's node in the variety tree visible, selects its parent and
            // expands its ancestors; nothing changes without a contract or a matching node.
            TreeSelectItem targetItem = null;
            if (Contract != null)
            {
                targetItem = TreeSelectItem.FindCurrentTreeItem(VarietyDataSource, Contract.CmdtyARVrtyID);
            }
            if (targetItem != null)
            {
                targetItem.IsVisible = Visibility.Visible;
                if (targetItem.Parent != null)
                {
                    targetItem.Parent.IsSelected = true;
                }
                TreeSelectItem.SetParentNodeExpandedStatus(targetItem);
            }
        }


        /// <summary>
        /// 设置交易手数默认值
        /// </summary>
        private void SetTradeValue()
        {
            // Needs both the per-variety settings list and a contract; otherwise TradeHands and
            // TradeVolume are left as they are.
            if (ParamSetList != null && Contract != null)
            {
                // 根据品种码查找参数设置类
                ParamSet = ParamSetList.Find(p => p.VarietyCode == Contract.CmdtyARVrtyID);
                if (ParamSet != null)
                {
                    // The confirmation dialog on submit is turned on when the shared ConfirmOp is
                    // "1".
                    isShowConfirmInfo = TradeParamCache.Instance.ParamSetComm.ConfirmOp == "1";//确认信息
                    TradeHands = ParamSet.DfaltTnum;//交易手数默认值
                    ToleranceValue = ParamSet.TlrncVal;//容忍价设置
                    // The reverse-close mode flag is true when the stored mode code is "0".
                    RvsClPstModTpCdBool = ParamSet.RvsClPstModTpCd == "0";//反平模式

                }
                else
                    TradeHands = "1";

                // 交易量(Trade Volume) = 交易手数(Trade Hands) * 每手吨数(Min Transaction Weight)
                int handNumber = (int)CommonHelper.GetDecimalNumber(TradeHands);
                // Example: TradeHands "3" and minWghtUnit 5 give 15. The decimal is cast to int,
                // so "2.7" counts as 2 hands.
                TradeVolume = handNumber * minWghtUnit;
            }
        }





        /// <summary>
        /// 初始化价格下拉菜单
        /// </summary>
        private void InitPriceDataSource()
        {
            // Market-type options come from the parameter table under source entity "335756";
            // SetLMEContractPara looks up FlrOTCIndCdValue in the same table.
            FlrOTCIndCdDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(ParamHandler.Instance.GetParamBySrcEntId("335756"));
        }
        /// <summary>
        /// 初始化 获利止损 下拉菜单
        /// </summary>
        private void InitPdOrdTpDataSource()
        {
            // Two fixed order-type options, profit and stop-loss.
            PdOrdTpDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>()
            {
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "获利", ParmEngNm = "E", ParVal = "05", SeqNo = "05"},
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "止损", ParmEngNm = "N", ParVal = "06", SeqNo = "06"},
            };
        }
        /// <summary>
        /// 初始化期货通有效日
        /// </summary>
        private void InitTermValidityDatasource()
        {
            // Three validity options whose ParVal codes "01", "02" and "03" are the TermValidityCd
            // values handled by OnTermValidityChangeAction and the LME request builders.
            TermValidityDatasource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>()
            {
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "当日", ParmEngNm = "today", ParVal = "01", SeqNo = "01"},
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "长期有效", ParmEngNm = "all", ParVal = "02", SeqNo = "02"},
                new Allemex.Communication.VO.P1.P1030C005.Param(){ParmNm = "自定义", ParmEngNm = "defualt", ParVal = "03", SeqNo = "03"}
            };
        }

        /// <summary>
        /// 报价前校验规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Adds to the base rules a check in the normal-order rule set: TradeHands fails when
            // ValidHandsOver returns false. OnConfirmAction runs this set before sending.
            base.SetValidtionRule();
            RuleSet(normalOrderRuleSetName, () =>
            {
                RuleFor(() => TradeHands)
                    .When(() => !ValidHandsOver(TradeHands))
                    .WithMessge("交易手数不能超过最大可交易量");
            });
        }

        /// <summary>
        /// 交易量是否过大
        /// </summary>
        /// <param name="orderHands"></param>
        /// <returns></returns>
        protected override bool ValidHandsOver(string orderHands)
        {
            bool isvalid = true;
            decimal orderHandsDecimal = CommonHelper.GetDecimalNumber(orderHands);
            // Only normal mode checks the limit; in quick mode any hand count passes.
            if (isNormal)
            {
                // Example: with CanTradeMaxHands 10, "12" fails and "10" passes.
                if (orderHandsDecimal > CanTradeMaxHands)
                {
                    isvalid = false;
                }
            }
            return isvalid;
        }

        #region 复制挂单报价模块
        /// <summary>
        /// Submit 事件
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new RelayCommand(OnSubmitAction));
            }
        }

        /// <summary>
        /// Cancel 事件
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        /// <summary>
        /// 提交触发事件
        /// </summary>
        public void OnSubmitAction()
        {
            // Checks specific to this window run before OnConfirmAction's own price and validity
            // checks.
            try
            {
                //合约信息为空时不允许提交
                if (Contract == null)
                {
                    ConfirmMessageBox.Show("注意", "没有找到合约数据，请确认合约是否过期！");
                    return;
                }
                //当前日大于最大反平日的时候不允许提交
                DateTime dtNow = DateTime.Now.Date;
                // When ContractLastDealDate is null the comparison is false, so this check does
                // not block submission.
                if (dtNow > ContractLastDealDate)
                {
                    ConfirmMessageBox.Show("注意", "合约最大可反平日过期，请重启软件！");
                    return;
                }
                OnConfirmAction();
            }
            catch (Exception ex)
            {
                // Exceptions go to ExManager with an error window instead of being rethrown.
                ExManager.ProcessException(ex, "当前挂单页面改单操作失败", new ExceptonMessageWindow());
            }

        }

        /// <summary>
        /// 取消下单动作(窗口关闭)
        /// </summary>
        public void OnCancelAction()
        {
            // Closes the hosting window without sending anything.
            Window.Close();
        }
        #endregion
    }
}
