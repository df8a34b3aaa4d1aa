/*
 * Maintains the state of a five-level order-book panel for one commodity contract and turns each
 * market message into the strings, rows, prices and colours the view binds to. DealMsgData is the
 * entry point: it parses the five buy and sell levels into decimal fields, then the list,
 * stage-price, cursor, symbol and detail-panel methods read those fields. For contracts whose
 * BIOInd and FlrOTCIndCd are both "1" it also keeps the latest "01" and "02" messages and computes
 * volume-weighted prices, either from the "01" book alone or by merging both books in
 * LmeNot3MData. The Contract and OrderVolume setters fix the unit text and TradeVolume
 * (OrderVolume times the contract's minimum weight) and rerun that calculation, so a contract must
 * be assigned before the size means anything. OldMarketData holds the previous message so the
 * latest trade can be taken as a difference, and InitMarketData clears the display on the UI
 * dispatcher.
 */
using Allemex.Communication;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    public class FiveStageViewModel : BaseObservableObject
    {
        /// <summary>
        /// Static, so every instance shares this one lock; ResetBestPrice holds it while it
        /// recomputes stage prices and moves the cursors.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// True until SetRaiseDownColor first runs after a reset. The opening-price colour is
        /// computed only on that pass, and DefaultData sets the flag back to true.
        /// </summary>
        private bool isFirstSet = true;
        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Upper bound on the row count: OnAddAction stops adding once ListItems holds this many
        /// rows. DefaultData puts it back to 5.
        /// </summary>
        public int FiveStageCount = 5;
        /// <summary>
        /// Number of depth rows the user has chosen to show. SetFiveStageList rebuilds that many
        /// rows on each message, OnAddAction raises it by one and OnDelAction sets it to the
        /// remaining row count.
        /// </summary>
        public int CurFiveStageCount = 5;
        private int _orderVolume;
        /// <summary>
        /// Order size in weight units, kept equal to OrderVolume * minWghtUnit by both the
        /// OrderVolume and Contract setters. Electronic OTC pricing sizes against this value
        /// instead of OrderVolume. Example: OrderVolume 3 with MinTxnWght "25" gives 75.
        /// </summary>
        private int TradeVolume;
        public List<MarketModel> MarketDatas = new List<MarketModel>();

        public bool LMEDataVality = true;
        public bool LMELeftDataVality = true;
        public bool LMERightDataVality = true;
        /// <summary>
        /// Last FutrsExgARID seen by the Contract setter. The stored MarketLME3MData snapshot is
        /// dropped only when this value changes.
        /// </summary>
        private string futrsExgARID = string.Empty;

        /// <summary>
        /// Compared against "01" to "04" in SetLMEDataVality. The Contract setter writes "04" for
        /// electronic OTC contracts and "01" for all others.
        /// </summary>
        public string priceTypeStatusCode = "01";
        public string PriceTypeStatusCode
        {
            get
            {
                return priceTypeStatusCode;
            }
            set
            {
                // SetLMEDataVality runs after every assignment, even when Set finds the value
                // unchanged, so the validity flags are always re-evaluated against the current
                // code.
                Set(() => this.PriceTypeStatusCode, ref priceTypeStatusCode, value);
                SetLMEDataVality();
            }
        }

        private ContractInfo contract = new ContractInfo();

        public ContractInfo Contract
        {
            get { return contract; }
            set
            {
                Set(() => this.Contract, ref contract, value);
                // BIOInd, flrOTCIndCd and wthrStd3MARInd are cached from the contract here because
                // DealMsgData, SetLMEDataVality and ReCalLmeDataInfo branch on them for every
                // message.
                this.BIOInd = this.Contract?.BIOInd;
                flrOTCIndCd = Contract?.FlrOTCIndCd;
                wthrStd3MARInd = Contract.WthrStd3MARInd;

                if (BIOInd == "1" && flrOTCIndCd == "1")//如果是店头合约 且电子化交易为“是”
                {
                    // This assignment goes through the property setter, so SetLMEDataVality runs
                    // with the new contract's flags but still sees the previous snapshots, which
                    // are cleared only further down.
                    PriceTypeStatusCode = "04";
                    LmeVisibility = Visibility.Collapsed;
                }
                else
                {
                    this.PriceTypeStatusCode = "01";
                    LmeVisibility = Visibility.Visible;
                }

                try
                {
                    // 加快计算速度，减少使用时去Cache中拿数据
                    string weightName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        ParamKeys.WghtUnCd, contract?.WghtUnCd);
                    // For BIOInd "1" the unit comes from PrcUnCd, a ';'-separated list of codes
                    // looked up under parameter "116932". If the first name contains "元" but
                    // neither "美元" nor "欧元", the second code's name is used instead. All other
                    // contracts get "元/" followed by the weight unit's name.
                    if (contract?.BIOInd == "1")
                    {
                        string[] onePriceArry = contract?.PrcUnCd.Split(';');
                        contractUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", onePriceArry[0]);
                        if (contractUnit.Contains("元") && !contractUnit.Contains("美元") && !contractUnit.Contains("欧元"))
                        {
                            contractUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", onePriceArry[1]);
                        }
                    }
                    else
                    {
                        contractUnit = string.Format("元/{0}", weightName);
                    }
                    drtArPrcgDay = Contract?.DrtArPrcgDay.ParseDateNullValue("yyyy-MM-dd");
                    // int.Parse throws on a null or non-numeric MinTxnWght. The catch then sets
                    // TradeVolume to 1, and minWghtUnit keeps its previous value, which the
                    // OrderVolume setter uses on its next change.
                    minWghtUnit = int.Parse(Contract?.MinTxnWght);
                    // TradeVolume为OrderVolume乘以最小交易重量
                    TradeVolume = OrderVolume * minWghtUnit;
                }
                catch (Exception e)
                {
                    LogHelper.Error("合约文件最小重量、交割日、价格变动单位可能设置有误");
                    TradeVolume = 1;
                }
                // The stored LME3M snapshot survives a contract switch only when FutrsExgARID is
                // unchanged. The Not3M snapshot is always cleared, so the non-3M branch of
                // ReCalLmeDataInfo does nothing until a new "02" message arrives.
                if (futrsExgARID != Contract.FutrsExgARID)
                {
                    this.MarketLME3MData = null;
                }
                futrsExgARID = Contract.FutrsExgARID;
                this.MarketLMENot3MData = null;
                // Recomputes the weighted prices against the new TradeVolume, using whatever
                // snapshots remain after the clearing above.
                ReCalLmeDataInfo();
            }
        }

        #region 店头合约是否为“是”

        /// <summary>
        /// Starts at "0". Until a contract arrives, GetPriceColor therefore compares against
        /// YstrdySetlPrice, and DealMsgData shows the CNY currency label.
        /// </summary>
        private string bIOInd = "0";
        public string BIOInd
        {
            get
            {
                return bIOInd;
            }
            set
            {
                Set(() => this.BIOInd, ref bIOInd, value);
            }
        }

        #endregion

        #region 预计种买和预计种卖是否显示

        private Visibility lmeVisibility = Visibility.Collapsed;
        public Visibility LmeVisibility
        {
            get
            {
                return lmeVisibility;
            }
            set
            {
                Set(() => LmeVisibility, ref lmeVisibility, value);
            }
        }

        #endregion

        #region 容差值

        private string toleranceValue = "0";
        public string ToleranceValue
        {
            get
            {
                return toleranceValue;
            }
            set
            {
                Set(() => this.ToleranceValue, ref toleranceValue, value);
            }
        }

        #endregion

        /// <summary>
        /// The previous MarketData. DealMsgData assigns it at its very end, and
        /// GetCurrentDealVolume uses it to turn the cumulative Txn_Num into a per-message volume.
        /// </summary>
        public MarketModel OldMarketData { get; set; }
        /// <summary>
        /// The message currently displayed. For electronic OTC contracts it carries the computed
        /// VWAP fields; on the non-3M path it is the merged model built by LmeNot3MData.
        /// </summary>
        public MarketModel MarketData { get; set; }
        /// <summary>
        /// Clone of the last message whose BSS_EXRT_TPCD is "01", stored by DealMsgData and used as
        /// the 3M book.
        /// </summary>
        public MarketModel MarketLME3MData { get; set; }
        /// <summary>
        /// Clone of the last message whose BSS_EXRT_TPCD is "02". The Contract setter clears it on
        /// every contract assignment.
        /// </summary>
        public MarketModel MarketLMENot3MData { get; set; }

        private int controlHeight;
        public int ControlHeight
        {
            get
            {
                return controlHeight;
            }
            set
            {
                Set(() => ControlHeight, ref controlHeight, value);
            }
        }

        /// <summary>
        /// DealMsgData and SetFiveStageList replace the whole collection rather than editing it,
        /// and DefaultData sets it to null. Readers such as OnAddAction, SetCursor and ShowBottom
        /// therefore check for null first.
        /// </summary>
        private ObservableCollection<FiveStageModel> listItems = new ObservableCollection<FiveStageModel>();
        public ObservableCollection<FiveStageModel> ListItems
        {
            get
            {
                return listItems;
            }
            set
            {
                Set(() => ListItems, ref listItems, value);
            }
        }

        #region 详细区

        #region 设置详细区的symbol
        string symbol;
        public string Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                Set(() => Symbol, ref symbol, value);
            }

        }

        string quotationTime;
        public string QuotationTime
        {
            get { return quotationTime; }
            set { Set(() => QuotationTime, ref quotationTime, value); }
        }

        string latestTradeVolume;
        public string LatestTradeVolume
        {
            get { return latestTradeVolume; }
            set { Set(() => LatestTradeVolume, ref latestTradeVolume, value); }
        }

        string latestTradePrice;
        public string LatestTradePrice
        {
            get { return latestTradePrice; }
            set { Set(() => LatestTradePrice, ref latestTradePrice, value); }
        }

        string currency;
        public string Currency
        {
            get { return currency; }
            set { Set(() => Currency, ref currency, value); }
        }
        #endregion

        #region 打开详细区操作列表框
        /// <summary>
        /// Toggled by ExpandCommand. Showing the list also asks ShowBottom to show the bottom
        /// panel.
        /// </summary>
        private Visibility listBoxVisible = Visibility.Collapsed;
        public Visibility ListBoxVisible
        {
            get
            {
                return listBoxVisible;
            }
            set
            {
                Set(() => ListBoxVisible, ref listBoxVisible, value);
            }
        }
        #endregion

        #region 是否展示底部面板Bottom盘口
        /// <summary>
        /// Becomes visible only through ShowBottom, and only when rows exist. OnDelAction collapses
        /// it when no rows remain.
        /// </summary>
        private Visibility bottomVisible = Visibility.Collapsed;
        public Visibility BottomVisible
        {
            get { return bottomVisible; }
            set
            {
                Set(() => BottomVisible, ref bottomVisible, value);
            }

        }
        #endregion

        string currentContract;
        public string CurrentContract
        {
            get { return currentContract; }
            set { Set(() => CurrentContract, ref currentContract, value); }

        }
        string qtnAvrgPrc;//均价
        public string QtnAvrgPrc
        {
            get { return qtnAvrgPrc; }
            set { Set(() => QtnAvrgPrc, ref qtnAvrgPrc, value); }
        }
        string raiseLmtPrc;//涨停
        public string RaiseLmtPrc
        {
            get { return raiseLmtPrc; }
            set { Set(() => RaiseLmtPrc, ref raiseLmtPrc, value); }
        }
        string downLmtPrc;//跌停
        public string DownLmtPrc
        {
            get { return downLmtPrc; }
            set { Set(() => DownLmtPrc, ref downLmtPrc, value); }
        }
        string posNum;//总持
        public string PosNum
        {
            get { return posNum; }
            set { Set(() => PosNum, ref posNum, value); }
        }
        string txnNum;//成交
        public string TxnNum
        {
            get { return txnNum; }
            set { Set(() => TxnNum, ref txnNum, value); }
        }
        string raiseLmtDown;//升贴水
        public string RaiseLmtDown
        {
            get { return raiseLmtDown; }
            set { Set(() => RaiseLmtDown, ref raiseLmtDown, value); }
        }
        string raiseLmtDownPer;
        public string RaiseLmtDownPer
        {
            get { return raiseLmtDownPer; }
            set { Set(() => RaiseLmtDownPer, ref raiseLmtDownPer, value); }
        }
        string raiseDownColor;//升贴
        public string RaiseDownColor
        {
            get { return raiseDownColor; }
            set { Set(() => RaiseDownColor, ref raiseDownColor, value); }
        }
        string opnPrcColor;//开盘
        public string OpnPrcColor
        {
            get { return opnPrcColor; }
            set { Set(() => OpnPrcColor, ref opnPrcColor, value); }
        }
        string hgstPrcColor;//最高
        public string HgstPrcColor
        {
            get { return hgstPrcColor; }
            set { Set(() => HgstPrcColor, ref hgstPrcColor, value); }
        }
        string lwstPrcColor;//最低
        public string LwstPrcColor
        {
            get { return lwstPrcColor; }
            set { Set(() => LwstPrcColor, ref lwstPrcColor, value); }
        }
        string opnQtnPrc;//开盘价
        public string OpnQtnPrc
        {
            get { return opnQtnPrc; }
            set { Set(() => OpnQtnPrc, ref opnQtnPrc, value); }
        }
        string hgstPrc;//最高价
        public string HgstPrc
        {
            get { return hgstPrc; }
            set { Set(() => HgstPrc, ref hgstPrc, value); }
        }
        string lwstPrc;//最低价
        public string LwstPrc
        {
            get { return lwstPrc; }
            set { Set(() => LwstPrc, ref lwstPrc, value); }
        }
        string ystrdyClsQtPrc;//昨收
        public string YstrdyClsQtPrc
        {
            get { return ystrdyClsQtPrc; }
            set { Set(() => YstrdyClsQtPrc, ref ystrdyClsQtPrc, value); }
        }
        string ystrdySetlPrc;//昨结
        public string YstrdySetlPrc
        {
            get { return ystrdySetlPrc; }
            set { Set(() => YstrdySetlPrc, ref ystrdySetlPrc, value); }
        }
        string clsQtPrc;//收盘价
        public string ClsQtPrc
        {
            get { return clsQtPrc; }
            set { Set(() => ClsQtPrc, ref clsQtPrc, value); }
        }
        string smyMDlNum;//汇总
        public string SmyMDlNum
        {
            get { return smyMDlNum; }
            set { Set(() => SmyMDlNum, ref smyMDlNum, value); }
        }
        string totMkDAm;//总成交额
        public string TotMkDAm
        {
            get { return totMkDAm; }
            set { Set(() => TotMkDAm, ref totMkDAm, value); }
        }
        string notClsposNum;//交收量
        public string NotClsposNum
        {
            get { return notClsposNum; }
            set { Set(() => NotClsposNum, ref notClsposNum, value); }
        }
        string txnSt;//成交金额
        public string TxnSt
        {
            get { return txnSt; }
            set { Set(() => TxnSt, ref txnSt, value); }
        }

        string wthrTrdSuspsn; //停牌
        public string WthrTrdSuspsn
        {
            get { return wthrTrdSuspsn; }
            set { Set(() => WthrTrdSuspsn, ref wthrTrdSuspsn, value); }
        }


        #endregion

        /// <summary>
        /// 下单量
        /// </summary>
        public int OrderVolume
        {
            get { return _orderVolume; }
            set
            {
                // minWghtUnit is 0 until a contract's MinTxnWght parses, so sizing before that
                // gives TradeVolume 0. The weighted calculations then cap their amount at 0, which
                // yields price 0 and a disabled flag.
                Set(() => OrderVolume, ref _orderVolume, value);
                // TradeVolume为OrderVolume乘以最小交易重量
                TradeVolume = OrderVolume * minWghtUnit;
                // Reruns the weighted calculation so the VWAP fields on MarketData follow the new
                // size without waiting for the next message.
                ReCalLmeDataInfo();
            }
        }

        /// <summary>
        /// 计算店头合约中LME中3M和非3M的加权信息
        /// </summary>
        private void ReCalLmeDataInfo()
        {
            if (OrderVolume>0 && Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")//店头电子化合约 需要计算加权价
            {
                if (wthrStd3MARInd == "1") //仅剩三个月
                {
                    // Needs both an LME3M snapshot and a current MarketData, because the results
                    // are written onto MarketData.
                    if (this.MarketLME3MData != null && MarketData != null)
                    {

                        decimal buyAllNum = 0;
                        decimal sellAllNum = 0;
                        List<VolumeInfo> buyVolumeInfo = new List<VolumeInfo>();
                        List<VolumeInfo> sellVolumeInfo = new List<VolumeInfo>();
                        // The arguments are passed in swapped positions relative to the signature,
                        // which lists sell totals before buy totals. As a result, buyAllNum and
                        // buyVolumeInfo here receive the sell side of the 3M book and feed
                        // VWapSellPrc, while sellAllNum and sellVolumeInfo receive the buy side
                        // and feed VWapBuyPrc.
                        CalNumPriceList(MarketLME3MData, ref buyAllNum, ref sellAllNum, ref buyVolumeInfo, ref sellVolumeInfo);
                        if (buyVolumeInfo != null && buyVolumeInfo.Count > 0)
                        {
                            // Caps the sized amount at what the book holds. Example: sell levels
                            // 40@100 and 50@101 with TradeVolume 75 give calVolume 75 and an
                            // adjustment of 40*100 + 35*101 = 7535, a VWAP of about 100.47. With
                            // TradeVolume 100, only 90 is available, so calVolume is 90 and the
                            // enable flag turns false.
                            decimal calVolume = buyAllNum < TradeVolume ? buyAllNum : TradeVolume;
                            decimal adjustmentValue = GetLMEAdjustMentValue(buyVolumeInfo, calVolume);
                            decimal vwapSellPrc = calVolume > 0 ? adjustmentValue / calVolume : 0;
                            // Stored as the raw decimal string, whereas DealMsgData formats the
                            // same kind of value through GetLmeVwap.
                            MarketData.VWapSellPrc = vwapSellPrc.ToString();
                            MarketData.VWapSellEnable = buyVolumeInfo != null && buyVolumeInfo.Count > 0 && TradeVolume <= buyAllNum && calVolume > 0;
                        }
                        if (sellVolumeInfo != null && sellVolumeInfo.Count > 0)
                        {
                            decimal calVolume = sellAllNum < TradeVolume ? sellAllNum : TradeVolume;
                            decimal adjustmentValue = GetLMEAdjustMentValue(sellVolumeInfo, calVolume);
                            decimal vwapBuyPrc = calVolume > 0 ? adjustmentValue / calVolume : 0;
                            MarketData.VWapBuyPrc = vwapBuyPrc.ToString();
                            MarketData.VWapBuyEnable = sellVolumeInfo != null && sellVolumeInfo.Count > 0 && TradeVolume <= sellAllNum && calVolume > 0;
                        }
                        // Refreshes the validity flags now that the VWAP fields on MarketData have
                        // changed.
                        SetLMEDataVality();
                    }
                }
                else
                {
                    if (this.MarketLMENot3MData != null && this.MarketLME3MData != null)
                    {
                        // The enclosing check already requires MarketLME3MData, so this always
                        // picks "01", and LmeNot3MData clones the 3M snapshot as its base.
                        string BSSEXRTTPCD = this.MarketLME3MData != null ? "01" : "02";
                        // MarketData is replaced by a newly built model here, not updated in
                        // place.
                        MarketData = LmeNot3MData(MarketLMENot3MData, MarketLME3MData, BSSEXRTTPCD);
                        SetLMEDataVality();
                    }
                }
            }
        }

        /// <summary>
        /// 计算买卖数量和档位
        /// </summary>
        /// <param name="lmeData"></param>
        /// <param name="sellAllNum"></param>
        /// <param name="buyAllNum"></param>
        /// <param name="sellVolumeInfo"></param>
        /// <param name="buyVolumeInfo"></param>
        private void CalNumPriceList(MarketModel lmeData, ref decimal sellAllNum, ref decimal buyAllNum, ref List<VolumeInfo> sellVolumeInfo, ref List<VolumeInfo> buyVolumeInfo)
        {
            // Builds the per-level lists that the VWAP routines walk. Presence is judged on the
            // raw strings: a level enters only when both its quantity and its price strings are
            // non-empty. Totals accumulate onto the incoming ref values, so callers start them at
            // 0.
            decimal sell1Num = CommonHelper.GetDecimalNumber(lmeData?.Sell_1_Num);
            decimal sell2Num = CommonHelper.GetDecimalNumber(lmeData?.Sell_2_Num);
            decimal sell3Num = CommonHelper.GetDecimalNumber(lmeData?.Sell_3_Num);
            decimal sell4Num = CommonHelper.GetDecimalNumber(lmeData?.Sell_4_Num);
            decimal sell5Num = CommonHelper.GetDecimalNumber(lmeData?.Sell_5_Num);

            // Level-1 prices come from LwsSalePrc and HighBuyPrc rather than from numbered price
            // fields; levels 2 to 5 use Sell_n_Prc and Buy_n_Prc.
            decimal sell1Price = CommonHelper.GetDecimalNumber(lmeData?.LwsSalePrc);
            decimal sell2Price = CommonHelper.GetDecimalNumber(lmeData?.Sell_2_Prc);
            decimal sell3Price = CommonHelper.GetDecimalNumber(lmeData?.Sell_3_Prc);
            decimal sell4Price = CommonHelper.GetDecimalNumber(lmeData?.Sell_4_Prc);
            decimal sell5Price = CommonHelper.GetDecimalNumber(lmeData?.Sell_5_Prc);

            decimal buy1Num = CommonHelper.GetDecimalNumber(lmeData?.Buy_1_Num);
            decimal buy2Num = CommonHelper.GetDecimalNumber(lmeData?.Buy_2_Num);
            decimal buy3Num = CommonHelper.GetDecimalNumber(lmeData?.Buy_3_Num);
            decimal buy4Num = CommonHelper.GetDecimalNumber(lmeData?.Buy_4_Num);
            decimal buy5Num = CommonHelper.GetDecimalNumber(lmeData?.Buy_5_Num);

            decimal buy1Price = CommonHelper.GetDecimalNumber(lmeData?.HighBuyPrc);
            decimal buy2Price = CommonHelper.GetDecimalNumber(lmeData?.Buy_2_Prc);
            decimal buy3Price = CommonHelper.GetDecimalNumber(lmeData?.Buy_3_Prc);
            decimal buy4Price = CommonHelper.GetDecimalNumber(lmeData?.Buy_4_Prc);
            decimal buy5Price = CommonHelper.GetDecimalNumber(lmeData?.Buy_5_Prc);

            #region 处理档位
            // Levels are appended in order 1 to 5, so GetLMEAdjustMentValue consumes the best
            // level first. A missing level does not stop later levels from being added.
            if (!string.IsNullOrEmpty(lmeData?.Sell_1_Num))
            {
                // Only level 1 rejects a zero quantity. Levels 2 to 5 can enter with Num 0, which
                // adds nothing to the totals or to the weighted sum.
                if (!string.IsNullOrEmpty(lmeData?.LwsSalePrc) && sell1Num != 0)
                {
                    sellVolumeInfo.Add(new VolumeInfo { Price = sell1Price, Num = sell1Num });
                    sellAllNum += sell1Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Sell_2_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Sell_2_Prc))
                {
                    sellVolumeInfo.Add(new VolumeInfo { Price = sell2Price, Num = sell2Num });
                    sellAllNum += sell2Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Sell_3_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Sell_3_Prc))
                {
                    sellVolumeInfo.Add(new VolumeInfo { Price = sell3Price, Num = sell3Num });
                    sellAllNum += sell3Num;
                }

            }
            if (!string.IsNullOrEmpty(lmeData?.Sell_4_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Sell_4_Prc))
                {
                    sellVolumeInfo.Add(new VolumeInfo { Price = sell4Price, Num = sell4Num });
                    sellAllNum += sell4Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Sell_5_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Sell_5_Prc))
                {
                    sellVolumeInfo.Add(new VolumeInfo { Price = sell5Price, Num = sell5Num });
                    sellAllNum += sell5Num;
                }
            }


            if (!string.IsNullOrEmpty(lmeData?.Buy_1_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.HighBuyPrc) && buy1Num != 0)
                {

                    buyVolumeInfo.Add(new VolumeInfo { Price = buy1Price, Num = buy1Num });
                    buyAllNum += buy1Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Buy_2_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Buy_2_Prc))
                {
                    buyVolumeInfo.Add(new VolumeInfo { Price = buy2Price, Num = buy2Num });
                    buyAllNum += buy2Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Buy_3_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Buy_3_Prc))
                {
                    buyVolumeInfo.Add(new VolumeInfo { Price = buy3Price, Num = buy3Num });
                    buyAllNum += buy3Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Buy_4_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Buy_4_Prc))
                {
                    buyVolumeInfo.Add(new VolumeInfo { Price = buy4Price, Num = buy4Num });
                    buyAllNum += buy4Num;
                }
            }
            if (!string.IsNullOrEmpty(lmeData?.Buy_5_Num))
            {
                if (!string.IsNullOrEmpty(lmeData?.Buy_5_Prc))
                {
                    buyVolumeInfo.Add(new VolumeInfo { Price = buy5Price, Num = buy5Num });
                    buyAllNum += buy5Num;
                }
            }
            #endregion
        }

        /// <summary>
        /// 店头合约结合LME3M和非3M数据计算加权价格
        /// </summary>
        /// <param name="not3MData">非3M数据</param>
        /// <param name="lme3MData">3M数据</param>
        /// <param name="BSSEXRTTPCD">消息类型，01以3M数据为基础，否则以非3M数据为基础</param>
        /// <returns></returns>
        private MarketModel LmeNot3MData(MarketModel not3MData, MarketModel lme3MData, string BSSEXRTTPCD)
        {
            #region 变量初始化
            // The result starts as a clone of the 3M message when the code is "01", and of the
            // non-3M message otherwise. Every field not overwritten below keeps what Clone
            // returned for that message.
            MarketModel tempMarketModel = new MarketModel();
            if (BSSEXRTTPCD == "01")
            {
                tempMarketModel = lme3MData.Clone();
            }
            else
            {
                tempMarketModel = not3MData.Clone();
            }

            // Totals and level lists for the non-3M book. They stay at 0 and empty when not3MData
            // is null.
            decimal not3MAvailableSellAmount = 0;
            decimal not3MAvailableBuyAmount = 0;
            List<VolumeInfo> not3MAvailableSellVolume = new List<VolumeInfo>();
            List<VolumeInfo> not3MAvailableBuyVolume = new List<VolumeInfo>();
            if (not3MData != null)//处理非3M数据
            {
                CalNumPriceList(not3MData, ref not3MAvailableSellAmount, ref not3MAvailableBuyAmount, ref not3MAvailableSellVolume, ref not3MAvailableBuyVolume);
            }

            // The same totals and level lists for the 3M book, named with the ell prefix.
            decimal ellAvailableSellAmount = 0;
            decimal ellAvailableBuyAmount = 0;
            List<VolumeInfo> ellAvailableSellVolume = new List<VolumeInfo>();
            List<VolumeInfo> ellAvailableBuyVolume = new List<VolumeInfo>();
            if (lme3MData != null)//处理3M数据
            {
                CalNumPriceList(lme3MData, ref ellAvailableSellAmount, ref ellAvailableBuyAmount, ref ellAvailableSellVolume, ref ellAvailableBuyVolume);
            }


            //档数量数据

            decimal availableSellAmount = not3MAvailableSellAmount;
            // The available amount is the smaller of the two books' totals, so both legs are
            // priced for the same size. Example: a 3M sell total of 50 and a non-3M sell total of
            // 30 give 30. When only one book is present, its own total is used.
            if (not3MData != null && lme3MData != null)//两者都存在时取较小的数量
            {
                availableSellAmount = ellAvailableSellAmount <= not3MAvailableSellAmount ? ellAvailableSellAmount : not3MAvailableSellAmount;
            }
            else if (lme3MData != null) //仅有3M数据
            {
                availableSellAmount = ellAvailableSellAmount;
            }


            decimal availableBuyAmount = not3MAvailableBuyAmount;
            if (not3MData != null && lme3MData != null)//两者都存在时取较小的数量
            {
                availableBuyAmount = ellAvailableBuyAmount <= not3MAvailableBuyAmount ? ellAvailableBuyAmount : not3MAvailableBuyAmount;
            }
            else if (lme3MData != null)//仅有3M数据
            {
                availableBuyAmount = ellAvailableBuyAmount;
            }

            // Levels 2 to 5 and both level-1 quantities are blanked, so the merged model exposes a
            // single level. Its quantities are filled in below only when the available amount is
            // non-zero.
            tempMarketModel.Sell_2_Num = "";
            tempMarketModel.Sell_3_Num = "";
            tempMarketModel.Sell_4_Num = "";
            tempMarketModel.Sell_5_Num = "";

            tempMarketModel.Sell_2_Prc = "";
            tempMarketModel.Sell_3_Prc = "";
            tempMarketModel.Sell_4_Prc = "";
            tempMarketModel.Sell_5_Prc = "";

            tempMarketModel.Buy_2_Num = "";
            tempMarketModel.Buy_3_Num = "";
            tempMarketModel.Buy_4_Num = "";
            tempMarketModel.Buy_5_Num = "";

            tempMarketModel.Buy_2_Prc = "";
            tempMarketModel.Buy_3_Prc = "";
            tempMarketModel.Buy_4_Prc = "";
            tempMarketModel.Buy_5_Prc = "";

            tempMarketModel.Sell_1_Num = "";
            tempMarketModel.Buy_1_Num = "";
            #endregion
            #region 计算公式
            // Delivery dates parsed as yyyyMMdd decide how the two legs combine.
            // ParseDateNullValue gives a nullable date.
            var todayOfNot3MData = not3MData?.ExDat.ParseDateNullValue("yyyyMMdd");//非3M 交割日 ExDat
            var todayOfLME3MData = lme3MData?.ExDat.ParseDateNullValue("yyyyMMdd");//3M  交割日

            decimal not3MSellPrc = 0;
            decimal lme3MSellPrc = 0;
            decimal not3MBuyPrc = 0;
            decimal lme3MBuyPrc = 0;

            // Each leg's average price for filling the whole available amount. The non-3M average
            // is divided by 100 before it is combined. Example: a non-3M adjustment of 15000 over
            // 30 gives 500, then 5; a 3M adjustment of 60000 over 30 gives 2000.
            if (availableSellAmount != 0)
            {
                not3MSellPrc = GetLMEAdjustMentValue(not3MAvailableSellVolume, availableSellAmount) / availableSellAmount;
                not3MSellPrc = not3MSellPrc / 100;
                lme3MSellPrc = GetLMEAdjustMentValue(ellAvailableSellVolume, availableSellAmount) / availableSellAmount;
                tempMarketModel.Sell_1_Num = availableSellAmount.ToString();
            }

            if (availableBuyAmount != 0)
            {
                not3MBuyPrc = GetLMEAdjustMentValue(not3MAvailableBuyVolume, availableBuyAmount) / availableBuyAmount;
                not3MBuyPrc = not3MBuyPrc / 100;
                lme3MBuyPrc = GetLMEAdjustMentValue(ellAvailableBuyVolume, availableBuyAmount) / availableBuyAmount;
                tempMarketModel.Buy_1_Num = availableBuyAmount.ToString();
            }

            decimal sellPrc;
            if (not3MData != null && lme3MData != null)//非3M和3M都存在
            {
                // When the non-3M date is on or after the 3M date, the non-3M leg on the same side
                // is added; otherwise the opposite side of the non-3M book is subtracted. Example:
                // 2000 + 5 = 2005. The comparison is lifted over nullable dates, so if either date
                // failed to parse it is false and the subtraction branch runs.
                if (todayOfNot3MData >= todayOfLME3MData)
                {
                    sellPrc = lme3MSellPrc + not3MSellPrc;
                }
                else
                {
                    sellPrc = lme3MSellPrc - not3MBuyPrc;
                }
            }
            else if (lme3MData == null)//仅有非3M
            {
                sellPrc = not3MSellPrc;
            }
            else//仅有3M
            {
                sellPrc = lme3MSellPrc;
            }

            decimal buyPrc;
            if (not3MData != null && lme3MData != null)//非3M和3M都存在
            {
                if (todayOfNot3MData >= todayOfLME3MData)
                {
                    buyPrc = lme3MBuyPrc + not3MBuyPrc;
                }
                else
                {
                    // Mirror of the sell rule: the buy price subtracts the non-3M sell leg when
                    // the non-3M date is earlier.
                    buyPrc = lme3MBuyPrc - not3MSellPrc;
                }
            }
            else if (lme3MData == null)//仅有非3M
            {
                buyPrc = not3MBuyPrc;
            }
            else//仅有3M
            {
                buyPrc = lme3MBuyPrc;
            }

            // Level-1 prices become the combined values, passed with the tick size through
            // CommonHelper.GetLmeVwap. The last argument is false on the sell side and true on the
            // buy side.
            tempMarketModel.LwsSalePrc = CommonHelper.GetLmeVwap(minPrcChangeUnit, sellPrc, false);
            tempMarketModel.HighBuyPrc = CommonHelper.GetLmeVwap(minPrcChangeUnit, buyPrc, true);
            // The unformatted 3M leg prices are kept alongside the combined ones.
            tempMarketModel.NotVWap3MBuyPrc = lme3MBuyPrc.ToString();
            tempMarketModel.NotVWap3MSellPrc = lme3MSellPrc.ToString();

            // The point prices follow the same side swap as the combination: when the non-3M date
            // is earlier, the sell point holds the non-3M buy leg. The lifted < is false when
            // either date is null, so a missing date lands in the else branch here.
            if (not3MData != null && lme3MData != null && todayOfNot3MData < todayOfLME3MData)
            {
                tempMarketModel.NotVWapSellPointPrc = not3MBuyPrc.ToString();
                tempMarketModel.NotVWapBuyPointPrc = not3MSellPrc.ToString();
            }
            else
            {
                tempMarketModel.NotVWapSellPointPrc = not3MSellPrc.ToString();
                tempMarketModel.NotVWapBuyPointPrc = not3MBuyPrc.ToString();
            }

            //按交易量计算加权价
            decimal sellCalVolume = availableSellAmount < TradeVolume ? availableSellAmount : TradeVolume;
            // Weighted prices use the order size capped by the available amount, unlike the
            // level-1 prices above, which fill the whole available amount. Example: available 30
            // and TradeVolume 20 give 20; TradeVolume 50 gives 30.
            decimal buyCalVolume = availableBuyAmount < TradeVolume ? availableBuyAmount : TradeVolume;
            // Enabled only when both books have at least one level on that side and the full
            // TradeVolume fits in the available amount. A TradeVolume of 0 passes the size test.
            tempMarketModel.VWapBuyEnable = ellAvailableBuyVolume != null && ellAvailableBuyVolume.Count > 0 && not3MAvailableBuyVolume != null && not3MAvailableBuyVolume.Count > 0 && TradeVolume <= availableBuyAmount;
            tempMarketModel.VWapSellEnable = ellAvailableSellVolume != null && ellAvailableSellVolume.Count > 0 && not3MAvailableSellVolume != null && not3MAvailableSellVolume.Count > 0 && TradeVolume <= availableSellAmount;

            decimal vWap3MSellPrc = 0;
            decimal vWapNot3MSellPrc = 0;
            decimal vWap3MBuyPrc = 0;
            decimal vWapNot3MBuyPrc = 0;

            if (sellCalVolume != 0)
            {
                vWap3MSellPrc = GetLMEAdjustMentValue(ellAvailableSellVolume, sellCalVolume) / sellCalVolume;
                // Applies the same /100 scaling of the non-3M leg as above, folded into the
                // divisor.
                vWapNot3MSellPrc = GetLMEAdjustMentValue(not3MAvailableSellVolume, sellCalVolume) / (sellCalVolume * 100);
            }

            if (buyCalVolume != 0)
            {
                vWap3MBuyPrc = GetLMEAdjustMentValue(ellAvailableBuyVolume, buyCalVolume) / buyCalVolume;
                vWapNot3MBuyPrc = GetLMEAdjustMentValue(not3MAvailableBuyVolume, buyCalVolume) / (buyCalVolume * 100);
            }

            decimal vWapSellPrc;
            if (not3MData != null && lme3MData != null)//非3M和3M都存在
            {
                // Same date rule as for sellPrc, applied to the size-capped averages: add the same
                // side, or subtract the opposite side when the non-3M date is earlier.
                if (todayOfNot3MData >= todayOfLME3MData)
                {
                    vWapSellPrc = vWap3MSellPrc + vWapNot3MSellPrc;
                }
                else
                {
                    vWapSellPrc = vWap3MSellPrc - vWapNot3MBuyPrc;
                }
            }
            else if (lme3MData == null)//仅有非3M
            {
                vWapSellPrc = vWapNot3MSellPrc;
            }
            else//仅有3M
            {
                vWapSellPrc = vWap3MSellPrc;
            }

            decimal vWapBuyPrc;
            if (not3MData != null && lme3MData != null)//非3M和3M都存在
            {
                if (todayOfNot3MData >= todayOfLME3MData)
                {
                    vWapBuyPrc = vWap3MBuyPrc + vWapNot3MBuyPrc;
                }
                else
                {
                    vWapBuyPrc = vWap3MBuyPrc - vWapNot3MSellPrc;
                }
            }
            else if (lme3MData == null)//仅有非3M
            {
                vWapBuyPrc = vWapNot3MBuyPrc;
            }
            else//仅有3M
            {
                vWapBuyPrc = vWap3MBuyPrc;
            }

            tempMarketModel.VWap3MBuyPrc = vWap3MBuyPrc.ToString();
            tempMarketModel.VWap3MSellPrc = vWap3MSellPrc.ToString();
            // Formatted through GetLmeVwap with the same side flags as the level-1 prices. The
            // unformatted 3M legs are kept above.
            tempMarketModel.VWapSellPrc = CommonHelper.GetLmeVwap(minPrcChangeUnit, vWapSellPrc, false);
            tempMarketModel.VWapBuyPrc = CommonHelper.GetLmeVwap(minPrcChangeUnit, vWapBuyPrc, true);

            if (not3MData != null && lme3MData != null && todayOfNot3MData < todayOfLME3MData)
            {
                tempMarketModel.VWapSellPointPrc = vWapNot3MBuyPrc.ToString();
                tempMarketModel.VWapBuyPointPrc = vWapNot3MSellPrc.ToString();
            }
            else
            {
                tempMarketModel.VWapSellPointPrc = vWapNot3MSellPrc.ToString();
                tempMarketModel.VWapBuyPointPrc = vWapNot3MBuyPrc.ToString();
            }

            // A GetLmeVwap result of "0" is blanked, so SetSymbol's IsNullOrEmpty checks treat a
            // zero price as absent.
            if (tempMarketModel.LwsSalePrc == "0")
            {
                tempMarketModel.LwsSalePrc = "";
            }
            if (tempMarketModel.HighBuyPrc == "0")
            {
                tempMarketModel.HighBuyPrc = "";
            }

            return tempMarketModel;
            #endregion
        }

        /// <summary>
        /// The depth level (1 to 5) that an order of the current size reaches on each side.
        /// GetMarketSellPrice and GetMarketBuyPrice write these, and SetCursor reads them. 0 means
        /// the size is not positive or exceeds the five levels.
        /// </summary>
        public int OrderVolumeSellStage { get; set; }
        public int OrderVolumeBuyStage { get; set; }
        /// <summary>
        /// Price at that level. SetCursor colours the cursor row from it.
        /// </summary>
        public decimal SellStagePrc { get; set; }
        public decimal BuyStagePrc { get; set; }
        /// <summary>
        /// Scale for the row volume bars. SetVolume keeps it at least 100.
        /// </summary>
        public int MaxVolume { get; set; }

        #region 解析数据字段
        /// <summary>
        /// Decimal copies of the current message's levels, filled by SetFiveNumAndPrc. The list,
        /// stage and best-price methods read these fields rather than MarketData.
        /// </summary>
        public decimal Sell1Num { get; set; }
        private decimal Sell2Num { get; set; }
        private decimal Sell3Num { get; set; }
        private decimal Sell4Num { get; set; }
        private decimal Sell5Num { get; set; }

        private decimal Sell1Prc { get; set; }
        private decimal Sell2Prc { get; set; }
        private decimal Sell3Prc { get; set; }
        private decimal Sell4Prc { get; set; }
        private decimal Sell5Prc { get; set; }

        public decimal Buy1Num { get; set; }
        private decimal Buy2Num { get; set; }
        private decimal Buy3Num { get; set; }
        private decimal Buy4Num { get; set; }
        private decimal Buy5Num { get; set; }

        private decimal Buy1Prc { get; set; }
        private decimal Buy2Prc { get; set; }
        private decimal Buy3Prc { get; set; }
        private decimal Buy4Prc { get; set; }
        private decimal Buy5Prc { get; set; }

        private void SetFiveNumAndPrc(MarketModel temp)
        {
            // Must run before SetVolume, stage pricing and SetFiveStageList in DealMsgData,
            // because those read only these fields. Level 1 again takes LwsSalePrc and HighBuyPrc,
            // so for the merged non-3M model these are the combined prices.
            Sell1Num = CommonHelper.GetDecimalNumber(temp.Sell_1_Num);
            Sell2Num = CommonHelper.GetDecimalNumber(temp.Sell_2_Num);
            Sell3Num = CommonHelper.GetDecimalNumber(temp.Sell_3_Num);
            Sell4Num = CommonHelper.GetDecimalNumber(temp.Sell_4_Num);
            Sell5Num = CommonHelper.GetDecimalNumber(temp.Sell_5_Num);

            Sell1Prc = CommonHelper.GetDecimalNumber(temp.LwsSalePrc);
            Sell2Prc = CommonHelper.GetDecimalNumber(temp.Sell_2_Prc);
            Sell3Prc = CommonHelper.GetDecimalNumber(temp.Sell_3_Prc);
            Sell4Prc = CommonHelper.GetDecimalNumber(temp.Sell_4_Prc);
            Sell5Prc = CommonHelper.GetDecimalNumber(temp.Sell_5_Prc);

            Buy1Num = CommonHelper.GetDecimalNumber(temp.Buy_1_Num);
            Buy2Num = CommonHelper.GetDecimalNumber(temp.Buy_2_Num);
            Buy3Num = CommonHelper.GetDecimalNumber(temp.Buy_3_Num);
            Buy4Num = CommonHelper.GetDecimalNumber(temp.Buy_4_Num);
            Buy5Num = CommonHelper.GetDecimalNumber(temp.Buy_5_Num);

            Buy1Prc = CommonHelper.GetDecimalNumber(temp.HighBuyPrc);
            Buy2Prc = CommonHelper.GetDecimalNumber(temp.Buy_2_Prc);
            Buy3Prc = CommonHelper.GetDecimalNumber(temp.Buy_3_Prc);
            Buy4Prc = CommonHelper.GetDecimalNumber(temp.Buy_4_Prc);
            Buy5Prc = CommonHelper.GetDecimalNumber(temp.Buy_5_Prc);

            LtstPrc = CommonHelper.GetDecimalNumber(temp.Ltst_Prc);
            YstrdySetlPrice = CommonHelper.GetDecimalNumber(temp.Ystrdy_Setl_Prc);
            RaiseLmtVal = CommonHelper.GetDecimalNumber(temp.RaiseLmt_Val);
            DownLmtVal = CommonHelper.GetDecimalNumber(temp.LmtDown_Val);
            PosNumber = CommonHelper.GetDecimalNumber(temp.Pos_Num);
            TxnNumber = CommonHelper.GetDecimalNumber(temp.Txn_Num);
            OpnQtnPrice = CommonHelper.GetDecimalNumber(temp.OpnQtn_Prc);
            HgstPrice = CommonHelper.GetDecimalNumber(temp.Hgst_Prc);
            LwstPrice = CommonHelper.GetDecimalNumber(temp.Lwst_Prc);
            YstrdyClsQtPrice = CommonHelper.GetDecimalNumber(temp.Ystrdy_ClsQt_Prc);
            QtnAvrgPrice = CommonHelper.GetDecimalNumber(temp.Qtn_Avrg_Prc);
            // ClsQtPrc keeps the raw string here, and DetailMsg formats it to the tick afterwards.
            // ClsQtPrice is the numeric comparison base used for BIOInd "1" contracts.
            ClsQtPrc = temp.ClsQt_Prc;
            ClsQtPrice = CommonHelper.GetDecimalNumber(ClsQtPrc);

        }
        #endregion

        private decimal QtnAvrgPrice = 0;
        private decimal PosNumber = 0;
        private decimal TxnNumber = 0;
        private decimal OpnQtnPrice = 0;
        private decimal HgstPrice = 0;
        private decimal LwstPrice = 0;
        private decimal YstrdyClsQtPrice = 0;
        public decimal YstrdySetlPrice = 0;//昨结
        private decimal ClsQtPrice = 0;
        public decimal RaiseLmtVal = 0;
        public decimal DownLmtVal = 0;
        private decimal LtstPrc = 0;
        /// <summary>
        /// Tick size as text, set from DealMsgData's minPriceChange. Every SetSameDigit and
        /// GetLmeVwap call here formats with it.
        /// </summary>
        private string minPrcChangeUnit;
        private string flrOTCIndCd;//电子化交易 来自合约信息
        /// <summary>
        /// The contract's WthrStd3MARInd. "1" selects the LME3M-only path and "0" the combined
        /// path, in DealMsgData, ReCalLmeDataInfo and SetLMEDataVality.
        /// </summary>
        private string wthrStd3MARInd;
        private DateTime? drtArPrcgDay;//交割日
        /// <summary>
        /// MinTxnWght parsed from the contract. It stays 0 until a contract's value parses
        /// successfully.
        /// </summary>
        private int minWghtUnit;
        /// <summary>
        /// Unit suffix appended to the Symbol line, derived in the Contract setter.
        /// </summary>
        private string contractUnit;

        private ICommand expandCommand;
        /// <summary>
        /// 展开/收起详细盘口
        /// </summary>
        public ICommand ExpandCommand
        {
            // Each command is created on first read and cached in its backing field.
            get { return expandCommand ?? (expandCommand = new RelayCommand(OnExpandAction)); }
        }

        private ICommand addCommand;
        /// <summary>
        /// 增加一档
        /// </summary>
        public ICommand AddCommand
        {
            get { return addCommand ?? (addCommand = new RelayCommand(OnAddAction)); }
        }

        private ICommand delCommand;
        /// <summary>
        /// 减少一档
        /// </summary>
        public ICommand DelCommand
        {
            get { return delCommand ?? (delCommand = new RelayCommand(OnDelAction)); }
        }

        private void OnExpandAction()
        {
            // Toggles between the expanded list with its bottom panel and the collapsed state.
            if (ListBoxVisible != Visibility.Visible)
            {
                ShowListBoxAndBottom(true);
            }
            else
            {
                ShowListBoxAndBottom(false);
            }
        }

        private void OnAddAction()
        {
            // Adds the next level only while fewer than FiveStageCount rows exist and a contract
            // name is set; CurFiveStageCount picks which level comes next. Example: with 2 rows
            // and CurFiveStageCount 2, level 3 is added and the count becomes 3. CurFiveStageCount
            // starts at 5, so no row is added until OnDelAction has lowered it.
            if (ListItems != null && ListItems.Count < FiveStageCount && !string.IsNullOrEmpty(CurrentContract))
            {
                if (CurFiveStageCount == 1)
                {
                    AddFiveStageListItem("2", Buy2Num, Buy2Prc, Sell2Num, Sell2Prc);
                }
                else if (CurFiveStageCount == 2)
                {
                    AddFiveStageListItem("3", Buy3Num, Buy3Prc, Sell3Num, Sell3Prc);
                }
                else if (CurFiveStageCount == 3)
                {
                    AddFiveStageListItem("4", Buy4Num, Buy4Prc, Sell4Num, Sell4Prc);
                }
                else if (CurFiveStageCount == 4)
                {
                    AddFiveStageListItem("5", Buy5Num, Buy5Prc, Sell5Num, Sell5Prc);
                }
                // The count grows even when AddFiveStageListItem skipped the row for lack of
                // prices, so the next add moves on to the following level.
                if (CurFiveStageCount < FiveStageCount) CurFiveStageCount++;
            }
            // Opens the list and the bottom panel whether or not a row was added.
            ShowListBoxAndBottom(true);
        }

        private void OnDelAction()
        {
            // At least one row always remains. CurFiveStageCount follows the row count, so the
            // next message rebuilds the same number of rows.
            if (ListItems != null && ListItems.Count > 1)
            {
                ListItems.RemoveAt(ListItems.Count - 1);
                CurFiveStageCount = ListItems.Count;
            }
            // Hides the bottom panel when no rows are left, which happens only when the list was
            // already null or empty.
            if (ListItems == null || ListItems.Count == 0)
            {
                BottomVisible = Visibility.Collapsed;
            }
        }

        private void SetLMEDataVality()
        {
            // Acts only for electronic OTC contracts; for all others the flags keep their values.
            // An empty code sets both flags true, a missing snapshot sets both false, and each
            // code then checks specific price fields.
            if (bIOInd == "1" && flrOTCIndCd == "1")
            {
                if (wthrStd3MARInd == "0")//非3M
                {
                    if (string.IsNullOrEmpty(PriceTypeStatusCode))//价格状态码为空
                    {
                        this.LMELeftDataVality = true;
                        this.LMERightDataVality = true;
                        return;
                    }
                    if (MarketLME3MData == null || MarketLMENot3MData == null)//两个数据至少有一个为空，则预计种卖和预计种买均为false
                    {
                        this.LMELeftDataVality = false;
                        this.LMERightDataVality = false;
                        return;
                    }

                    // For "02", the right flag depends on both snapshots' HighBuyPrc and the left
                    // flag on LwsSalePrc; "03" swaps the sides. Any other code, including the
                    // default "01", leaves the flags as they were on this non-3M path.
                    if (PriceTypeStatusCode == "02")
                    {
                        this.LMERightDataVality = !string.IsNullOrEmpty(MarketLME3MData.HighBuyPrc) && !string.IsNullOrEmpty(MarketLMENot3MData.HighBuyPrc);
                        this.LMELeftDataVality = !string.IsNullOrEmpty(MarketLME3MData.LwsSalePrc) && !string.IsNullOrEmpty(MarketLMENot3MData.LwsSalePrc);
                    }
                    else if (PriceTypeStatusCode == "03")
                    {
                        this.LMELeftDataVality = !string.IsNullOrEmpty(MarketLME3MData.HighBuyPrc) && !string.IsNullOrEmpty(MarketLMENot3MData.HighBuyPrc);
                        this.LMERightDataVality = !string.IsNullOrEmpty(MarketLME3MData.LwsSalePrc) && !string.IsNullOrEmpty(MarketLMENot3MData.LwsSalePrc);
                    }
                    else if (PriceTypeStatusCode == "04")
                    {
                        // "04" reads the weighted prices on MarketData, so both flags stay false
                        // until MarketData is assigned. DealMsgData does so.
                        this.LMELeftDataVality = !string.IsNullOrEmpty(MarketData?.VWapBuyPrc) && MarketData.VWapBuyEnable;
                        this.LMERightDataVality = !string.IsNullOrEmpty(MarketData?.VWapSellPrc) && MarketData.VWapSellEnable;
                    }
                }
                else if (wthrStd3MARInd == "1")//仅剩三个月
                {

                    if (string.IsNullOrEmpty(PriceTypeStatusCode))//价格状态码为空
                    {
                        this.LMELeftDataVality = true;
                        this.LMERightDataVality = true;
                        return;
                    }

                    if (MarketLME3MData == null)//LME3M没数据则两个均为false
                    {
                        this.LMELeftDataVality = false;
                        this.LMERightDataVality = false;
                        return;
                    }

                    // Same pattern using only the LME3M snapshot. Here "01" shares the "03"
                    // mapping.
                    if (PriceTypeStatusCode == "02")
                    {
                        this.LMERightDataVality = !string.IsNullOrEmpty(MarketLME3MData.HighBuyPrc);
                        this.LMELeftDataVality = !string.IsNullOrEmpty(MarketLME3MData.LwsSalePrc);
                    }
                    else if (PriceTypeStatusCode == "01" || PriceTypeStatusCode == "03")
                    {
                        this.LMERightDataVality = !string.IsNullOrEmpty(MarketLME3MData.LwsSalePrc);
                        this.LMELeftDataVality = !string.IsNullOrEmpty(MarketLME3MData.HighBuyPrc);
                    }
                    else if (PriceTypeStatusCode == "04")
                    {
                        // The enable flags come from the VWAP calculation, so an order larger than
                        // the book leaves these flags false even when a price string exists.
                        this.LMELeftDataVality = !string.IsNullOrEmpty(MarketData?.VWapBuyPrc) && MarketData.VWapBuyEnable;
                        this.LMERightDataVality = !string.IsNullOrEmpty(MarketData?.VWapSellPrc) && MarketData.VWapSellEnable;
                    }
                }
            }
        }

        private void SetSymbol(MarketModel temp)
        {
            // Builds the summary line for electronic OTC contracts from level 1 only. When both
            // sides are present, the quantity and price are the averages of bid and ask; otherwise
            // the side that exists is shown.
            string minPrcChgUnit = minPrcChangeUnit;//最小变动价位
            string buyPrice1 = CommonHelper.SetSameDigit(minPrcChgUnit, temp.HighBuyPrc);//买价
            string sellPrice1 = CommonHelper.SetSameDigit(minPrcChgUnit, temp.LwsSalePrc);//卖价
            string buyNum1 = CommonHelper.SetSameDigit("1", temp.Buy_1_Num);//买量
            string sellNum1 = CommonHelper.SetSameDigit("1", temp.Sell_1_Num);//卖量
            string showPrice;//最终显示价格
            string showNum;//最终显示手数

            if (!string.IsNullOrEmpty(temp.Buy_1_Num) && !string.IsNullOrEmpty(temp.Sell_1_Num))
            {
                // Example: Buy_1_Num 10 and Sell_1_Num 20 give 15, shown with "N0" grouping and no
                // decimals.
                decimal nfvalue = (buyNum1.Object2Decimal(0) + sellNum1.Object2Decimal(0)) / 2;//求解均值
                showNum = nfvalue.ToString("N0");
            }
            else if (!string.IsNullOrEmpty(temp.Buy_1_Num)) showNum = buyNum1;
            else showNum = sellNum1;

            if (!string.IsNullOrEmpty(temp.HighBuyPrc) && !string.IsNullOrEmpty(temp.LwsSalePrc))
            {
                // Example: a bid of 100.5 and an ask of 101 give 100.75, which is then reformatted
                // to the tick's digits.
                decimal nfvalue = (buyPrice1.Object2Decimal(0) + sellPrice1.Object2Decimal(0)) / 2;//求解均值
                showPrice = CommonHelper.SetSameDigit(minPrcChgUnit, nfvalue.ToString());
            }
            else if (!string.IsNullOrEmpty(temp.HighBuyPrc)) showPrice = buyPrice1;
            else showPrice = sellPrice1;
            // symbol 是最终显示在界面详细区的内容
            Symbol = showNum + "吨" + "@" + showPrice + contractUnit;
        }



        /// <summary>
        /// 处理接收到的行情消息
        /// </summary>
        /// <param name="temp"></param>
        public void DealMsgData(MarketModel temp, decimal minPriceChange)
        {
            // Set first because every formatting call below, including those in LmeNot3MData,
            // reads the tick size.
            minPrcChangeUnit = minPriceChange.ToString();
            // Electronic OTC messages are routed by BSS_EXRT_TPCD into the two snapshots. A
            // message with any other code is not stored but still flows through the path below.
            if (BIOInd == "1" && flrOTCIndCd == "1")//店头合约
            {
                if (temp.BSS_EXRT_TPCD == "01")
                {
                    MarketLME3MData = temp.Clone();
                }
                else if (temp.BSS_EXRT_TPCD == "02")
                {
                    MarketLMENot3MData = temp.Clone();
                }
                // 3M path: the incoming message itself receives VWAP fields computed from the
                // stored LME3M book. When that book has no usable levels, both ifs are skipped and
                // temp keeps whatever VWAP fields it arrived with.
                if (wthrStd3MARInd == "1")//仅剩三个月
                {
                    decimal sellAllAmount = 0;
                    decimal buyAllAmount = 0;
                    List<VolumeInfo> buyVolumeInfo = new List<VolumeInfo>();
                    List<VolumeInfo> sellVolumeInfo = new List<VolumeInfo>();
                    // The arguments follow the signature order here, so sellAllAmount and
                    // sellVolumeInfo receive the sell side of the book.
                    CalNumPriceList(MarketLME3MData, ref sellAllAmount, ref buyAllAmount, ref sellVolumeInfo, ref buyVolumeInfo);
                    if (sellVolumeInfo != null && sellVolumeInfo.Count > 0)
                    {
                        decimal calVolume = sellAllAmount < TradeVolume ? sellAllAmount : TradeVolume;
                        // A zero cap, for example from TradeVolume 0, disables the side instead of
                        // dividing by zero. Whatever VWapSellPrc temp already carries is kept.
                        if (calVolume > 0)
                        {
                            decimal adjustmentValue = GetLMEAdjustMentValue(sellVolumeInfo, calVolume);
                            decimal vwapSellPrc = adjustmentValue / calVolume;
                            temp.VWapSellPrc = CommonHelper.GetLmeVwap(minPrcChangeUnit, vwapSellPrc, false);
                            temp.VWapSellEnable = sellVolumeInfo != null && sellVolumeInfo.Count > 0 && TradeVolume <= sellAllAmount;
                        }
                        else
                        {
                            temp.VWapSellEnable = false;
                        }
                    }
                    if (buyVolumeInfo != null && buyVolumeInfo.Count > 0)
                    {
                        decimal calVolume = buyAllAmount < TradeVolume ? buyAllAmount : TradeVolume;
                        if (calVolume > 0)
                        {
                            decimal adjustmentValue = GetLMEAdjustMentValue(buyVolumeInfo, calVolume);
                            decimal vwapBuyPrc = adjustmentValue / calVolume;
                            temp.VWapBuyPrc = CommonHelper.GetLmeVwap(minPrcChangeUnit, vwapBuyPrc, true);
                            temp.VWapBuyEnable = buyVolumeInfo != null && buyVolumeInfo.Count > 0 && TradeVolume <= buyAllAmount;
                        }
                        else
                        {
                            temp.VWapBuyEnable = false;
                        }
                    }

                }
                else
                {
                    // Non-3M path: temp is replaced by the merged model built from both stored
                    // snapshots. The incoming code chooses which snapshot is cloned as the base.
                    temp = LmeNot3MData(MarketLMENot3MData, MarketLME3MData, temp.BSS_EXRT_TPCD);
                }
            }

            // The order below matters. MarketData must be set before SetLatestTradeVolume and
            // GetCurrentDealVolume read it, and the level fields must be parsed before SetVolume
            // and stage pricing. OldMarketData is overwritten only after GetCurrentDealVolume has
            // compared against it.
            MarketData = temp;
            if (BIOInd == "1" && flrOTCIndCd == "1")//店头合约
            {
                SetLMEDataVality();
            }
            ListItems = new ObservableCollection<FiveStageModel>();
            // BIOInd "1" contracts are labelled USD and all others CNY.
            Currency = (BIOInd == "1") ? string.Format("币种：{0}", "USD") : string.Format("币种：{0}", "CNY");

            SetFiveNumAndPrc(temp);
            SetVolume();
            SetLatestTradeVolume();

            GetCurrentDealVolume();
            DetailMsg(temp);
            // Stage pricing sizes by OrderVolume, except for electronic OTC contracts, which
            // switch to TradeVolume below.
            int stageVolume = OrderVolume;
            if (BIOInd == "1")
            {
                // Non-electronic BIOInd "1" contracts show MDl_Num with "手@" and MDl_Prc. Exchange
                // contracts show the latest trade volume and price from GetCurrentDealVolume.
                if (flrOTCIndCd == "0")
                {
                    string buySellNum1 = CommonHelper.SetSameDigit("1", temp.MDl_Num);
                    string buySellPrice1 = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.MDl_Prc);
                    Symbol = buySellNum1 + "手@" + buySellPrice1 + contractUnit;
                }
                else
                {
                    stageVolume = TradeVolume;
                    SetSymbol(temp);
                }
            }
            else
            {
                Symbol = LatestTradeVolume + "手@" + LatestTradePrice + contractUnit;
            }

            // These calls also set OrderVolumeSellStage and OrderVolumeBuyStage, which SetCursor
            // reads at the end of this method.
            SellStagePrc = GetMarketSellPrice(stageVolume);
            BuyStagePrc = GetMarketBuyPrice(stageVolume);
            SetFiveStageList();
            ShowBottom();
            OldMarketData = MarketData;
            SetCursor();
        }

        /// <summary>
        /// 按档位价格和数量累计计算指定数量的总价
        /// </summary>
        private decimal GetLMEAdjustMentValue(List<VolumeInfo> allvolumeInfo, decimal calNum)
        {
            // Walks the levels in list order. It takes a whole level while the remaining amount
            // exceeds it, takes only the remainder from the level that covers it, and returns the
            // summed price*quantity. Example: levels 10@100 then 20@101 with calNum 25 give 1000,
            // remaining 15, then 1515, for a total of 2515 and an average of 100.6. If calNum
            // exceeds the whole list, the sum of every level is returned; the callers cap calNum
            // at a book total first.
            decimal totalPrice = 0;//总价格
            decimal tradeVolume = calNum;//剩余需计算的交易量
            var curVolumeInfo = allvolumeInfo;
            foreach (var item in curVolumeInfo)
            {
                if (GetEachVolumeInfoValue(item, ref tradeVolume, ref totalPrice))//如果够量则退出，不够则进入下一档
                {
                    return totalPrice;
                }
            }
            return totalPrice;
        }
        /// <summary>
        /// 获取每个档有效价格和数量
        /// </summary>
        /// <param name="volumeInfo"></param>
        /// <param name="tradeVolume"></param>
        /// <param name="totalPrice"></param>
        /// <returns></returns>
        private bool GetEachVolumeInfoValue(VolumeInfo volumeInfo, ref decimal tradeVolume, ref decimal totalPrice)
        {
            // Returns true once this level covers the remaining amount, and an equal amount counts
            // as covered. Otherwise it consumes the whole level and lowers the remaining amount by
            // the level's quantity.
            bool bRet = false;
            if (tradeVolume > volumeInfo.Num)
            {
                totalPrice += volumeInfo.Num * volumeInfo.Price;//档位的价格和数量相乘
                var curVol = tradeVolume - volumeInfo.Num;
                tradeVolume = curVol;

            }
            else
            {
                totalPrice += volumeInfo.Price * tradeVolume;

                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// 详细面板展示信息
        /// </summary>
        /// <param name="temp"></param>
        private void DetailMsg(MarketModel temp)
        {
            // Fills the detail-panel strings: non-positive parsed values display as "0", and
            // prices are formatted to the tick. It reads the numeric fields set by
            // SetFiveNumAndPrc, so it runs after that method.
            QtnAvrgPrc = QtnAvrgPrice > 0 ? QtnAvrgPrice.ToString() : 0.ToString();//均价
            QtnAvrgPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, QtnAvrgPrc);
            ClsQtPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, ClsQtPrc);
            RaiseLmtPrc = RaiseLmtVal > 0 ? CommonHelper.SetSameDigit(minPrcChangeUnit, RaiseLmtVal.ToString()) : 0.ToString();//涨停
            DownLmtPrc = DownLmtVal > 0 ? CommonHelper.SetSameDigit(minPrcChangeUnit, DownLmtVal.ToString()) : 0.ToString();//跌停
            PosNum = PosNumber > 0 ? PosNumber.ToString() : 0.ToString();//总持
            TxnNum = TxnNumber > 0 ? TxnNumber.ToString() : 0.ToString();//成交
            // Smy_MDl_Num is formatted with the tick size, while Tot_MkDAm and Not_Clspos_Num are
            // formatted with "1".
            decimal smyMDlNumTemp = CommonHelper.GetDecimalNumber(temp.Smy_MDl_Num);
            SmyMDlNum = smyMDlNumTemp > 0 ? smyMDlNumTemp.ToString() : 0.ToString();//汇总
            SmyMDlNum = CommonHelper.SetSameDigit(minPrcChangeUnit, SmyMDlNum);

            smyMDlNumTemp = CommonHelper.GetDecimalNumber(temp.Tot_MkDAm);
            TotMkDAm = smyMDlNumTemp > 0 ? smyMDlNumTemp.ToString() : 0.ToString();//总成交额
            TotMkDAm = CommonHelper.SetSameDigit("1", TotMkDAm);

            smyMDlNumTemp = CommonHelper.GetDecimalNumber(temp.Not_Clspos_Num);
            NotClsposNum = smyMDlNumTemp > 0 ? smyMDlNumTemp.ToString() : 0.ToString();//交收量
            NotClsposNum = CommonHelper.SetSameDigit("1", NotClsposNum);

            TxnSt = temp.Txn_St;//成交金额
            WthrTrdSuspsn = temp.Wthr_TrdSuspsn;
            SetRaiseLmtDown();//升贴水

            // The positive check uses the parsed decimal, but the raw message string is what gets
            // formatted. The same holds for the four prices below.
            if (OpnQtnPrice > 0)
            {
                OpnQtnPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.OpnQtn_Prc);//开盘
            }
            else
            {
                OpnQtnPrc = 0.ToString();//开盘
            }
            if (HgstPrice > 0)
            {
                HgstPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Hgst_Prc);//最高
            }
            else
            {
                HgstPrc = 0.ToString();//最高
            }
            if (LwstPrice > 0)
            {
                LwstPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Lwst_Prc);//最低
            }
            else
            {
                LwstPrc = 0.ToString();//最低
            }
            if (YstrdyClsQtPrice > 0)
            {
                YstrdyClsQtPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Ystrdy_ClsQt_Prc);//昨收
            }
            else
            {
                YstrdyClsQtPrc = 0.ToString();//昨收
            }
            if (YstrdySetlPrice > 0)
            {
                YstrdySetlPrc = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Ystrdy_Setl_Prc);//昨结
            }
            else
            {
                YstrdySetlPrc = 0.ToString();//昨结
            }
            SetRaiseDownColor();
        }
        private void DefaultDetailMsg()
        {
            // Clears to empty strings rather than "0", so a reset panel shows blanks until the
            // next message arrives.
            RaiseLmtPrc = "";//涨停
            DownLmtPrc = "";//跌停
            PosNum = "";//总持
            TxnNum = "";//成交
            RaiseLmtDown = "";//升贴水
            RaiseLmtDownPer = "";
            OpnQtnPrc = "";//开盘价
            HgstPrc = "";
            LwstPrc = "";
            YstrdyClsQtPrc = "";
            YstrdySetlPrc = "";
            QtnAvrgPrc = "";
        }
        /// <summary>
        /// 升贴水及其颜色
        /// </summary>
        private void SetRaiseLmtDown()
        {
            // The base is YstrdySetlPrice, or ClsQtPrice for BIOInd "1". A zero base shows "--"
            // and leaves RaiseDownColor unchanged.
            decimal tempYstrdySetlPrice = YstrdySetlPrice;
            if (BIOInd == "1")//店头合约取收盘价
            {
                tempYstrdySetlPrice = ClsQtPrice;
            }

            if (tempYstrdySetlPrice != 0)
            {
                decimal raiseValue = LtstPrc - tempYstrdySetlPrice;//（最新价格-昨结）/昨结*100, 保留2位四舍五入得出百分比值
                // The percentage is rounded to two places with midpoints away from zero. Example:
                // latest 98 against base 100 gives raiseValue -2 and percentage -2; the point
                // part, 2 formatted to the tick, gets a "-" prefix and the colour is "3".
                decimal raiseValueFrac = Math.Round((raiseValue * 100 / tempYstrdySetlPrice), 2, MidpointRounding.AwayFromZero);
                decimal RaiseDownPoint = Math.Abs(LtstPrc - tempYstrdySetlPrice);
                string shuiHierarchyMsg = CommonHelper.SetSameDigit(minPrcChangeUnit, RaiseDownPoint.ToString());
                //判断出升贴水颜色值
                if (raiseValue > 0)
                {
                    RaiseDownColor = "1";
                }
                else if (raiseValue == 0)
                {
                    RaiseDownColor = "2";
                }
                else
                {
                    shuiHierarchyMsg = "-" + shuiHierarchyMsg;
                    RaiseDownColor = "3";
                }

                // Both the point part and the percentage carry the sign, for example "-2/-2%"
                // before tick formatting.
                RaiseLmtDown = shuiHierarchyMsg + "/" + raiseValueFrac + "%";
            }
            else
            {
                RaiseLmtDown = "--";
            }
        }

        /// <summary>
        /// 开盘、最高、最低价颜色
        /// </summary>
        private void SetRaiseDownColor()
        {
            // The opening-price colour is fixed on the first message after a reset. The high and
            // low colours are recomputed on every call against GetPriceColor's default base.
            if (MarketData != null)
            {
                if (isFirstSet)
                {
                    decimal openPriceNF = CommonHelper.GetDecimalNumber(MarketData.OpnQtn_Prc);
                    OpnPrcColor = GetPriceColor(openPriceNF, 0);//没传入比较价格取默认值昨收与昨结
                    isFirstSet = false;
                }

                decimal highestPriceNF = CommonHelper.GetDecimalNumber(MarketData.Hgst_Prc);
                decimal lowestPriceNF = CommonHelper.GetDecimalNumber(MarketData.Lwst_Prc);
                HgstPrcColor = GetPriceColor(highestPriceNF, 0);//没传入比较价格取默认值昨收与昨结
                LwstPrcColor = GetPriceColor(lowestPriceNF, 0);//没传入比较价格取默认值昨收与昨结
            }
        }

        /// <summary>
        /// 设置报价时间
        /// </summary>
        private void SetLatestTradeVolume()
        {
            // Electronic OTC contracts take the time from Ofr_Tm, all others from Last_Udt_Tms; an
            // empty time leaves QuotationTime unchanged. Both are read as HHmmss and shown as
            // HH:mm:ss.
            if (BIOInd == "1" && flrOTCIndCd == "1")
            {
                string tempStr = MarketData.Ofr_Tm;
                if (!string.IsNullOrEmpty(tempStr))
                {
                    QuotationTime = tempStr.ParseTimeValueToStr("HHmmss", "HH:mm:ss");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(MarketData.Last_Udt_Tms))
                    QuotationTime = MarketData.Last_Udt_Tms.ParseTimeValueToStr("HHmmss", "HH:mm:ss");
            }
        }

        /// <summary>
        /// 计算最新成交量
        /// </summary>
        /// <returns></returns>
        private void GetCurrentDealVolume()
        {
            // Derives the latest trade size from the change in cumulative Txn_Num. Example:
            // previous 1200 and current 1250 give 50. On the first message after a reset,
            // OldMarketData is null, so the whole cumulative figure is used and the price is
            // cleared first. A zero or negative change leaves the volume, price and time
            // unchanged.
            decimal orderVolume = 0;
            decimal curTotalVolume = 0;
            decimal oldTotalVolume = 0;
            if (MarketData != null)
            {
                curTotalVolume = CommonHelper.GetDecimalNumber(MarketData.Txn_Num); //当前数据的成交值
                orderVolume = curTotalVolume;
            }

            if (OldMarketData != null)
            {
                oldTotalVolume = CommonHelper.GetDecimalNumber(OldMarketData.Txn_Num); //之前的成交值
                orderVolume = curTotalVolume - oldTotalVolume;
            }
            else
            {
                LatestTradePrice = string.Empty;
            }
            if (orderVolume > 0)
            {
                LatestTradeVolume = orderVolume.ToString();
                LatestTradePrice = CommonHelper.SetSameDigit(minPrcChangeUnit, MarketData.Ltst_Prc);
                // QuotationTime is overwritten from Last_Udt_Tms whenever a trade is detected,
                // including for electronic OTC contracts, where SetLatestTradeVolume used Ofr_Tm.
                QuotationTime = MarketData.Last_Udt_Tms.ParseTimeValueToStr("HHmmss", "HH:mm:ss");
            }
        }

        public List<string> GetBestPrice()
        {
            // Returns [best buy, best sell] as strings, each empty when no positive price is
            // found. Both items are added only after all lookups, so an exception yields an empty
            // list rather than two entries.
            List<string> bestPrice = new List<string>();
            string buyBestPrice = string.Empty;//最优买价
            string sellBestPrice = string.Empty;//最优卖价

            try
            {
                int volume = OrderVolume;
                // Electronic OTC contracts size by TradeVolume; all others size by OrderVolume.
                if (Contract.BIOInd == "1" && Contract.FlrOTCIndCd == "1")
                {
                    volume = TradeVolume;
                }
                else
                {
                    volume = OrderVolume;
                }
                // Buy side: the price at the level reached within the cumulative buy volume or,
                // when the size exceeds it, the deepest positive buy price. The sell side below
                // follows the same pattern.
                decimal tempBestPrice = GetBestPriceCondition1(volume);
                if (tempBestPrice > 0)
                {
                    buyBestPrice = tempBestPrice.ToString();
                }
                else
                {
                    tempBestPrice = GetBestPriceCondition3(volume);
                    if (tempBestPrice > 0)
                    {
                        buyBestPrice = tempBestPrice.ToString();
                    }
                }

                tempBestPrice = GetBestPriceCondition2(volume);
                if (tempBestPrice > 0)
                {
                    sellBestPrice = tempBestPrice.ToString();
                }
                else
                {
                    tempBestPrice = GetBestPriceCondition4(volume);
                    if (tempBestPrice > 0)
                    {
                        sellBestPrice = tempBestPrice.ToString();
                    }
                }
                bestPrice.Add(buyBestPrice);
                bestPrice.Add(sellBestPrice);
            }
            catch (Exception e)
            {
                LogHelper.Info(String.Format("获取最优价格:{0}", e.ToString()));
            }

            return bestPrice;
        }

        /// <summary>
        ///  条件1：下单量不超过累计买量
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private decimal GetBestPriceCondition1(int volume)
        {
            // -1 means not applicable. A size of 0 or less never qualifies.
            decimal buyBestPrice = -1;
            if (volume > 0 && volume <= GetMarketBuyVolume())
            {
                buyBestPrice = GetMarketBuyPrice(volume);
            }
            return buyBestPrice;
        }

        /// <summary>
        /// 条件2：下单量不超过累计卖量
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private decimal GetBestPriceCondition2(int volume)
        {
            decimal sellBestPrice = -1;
            if (volume > 0 && volume <= GetMarketSellVolume())
            {
                sellBestPrice = GetMarketSellPrice(volume);
            }
            return sellBestPrice;
        }

        /// <summary>
        /// 条件3：下单量大于累计买量
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private decimal GetBestPriceCondition3(int volume)
        {
            decimal buyBestPrice = -1;
            // Falls back to the deepest level with a positive price, down to Buy1Prc even when
            // that is 0, which GetBestPrice then ignores. It also resets OrderVolumeBuyStage to 0,
            // so no cursor row is highlighted.
            if (volume > GetMarketBuyVolume())
            {
                if (Buy5Prc > 0)
                {
                    buyBestPrice = Buy5Prc;
                }
                else if (Buy4Prc > 0)
                {
                    buyBestPrice = Buy4Prc;
                }
                else if (Buy3Prc > 0)
                {
                    buyBestPrice = Buy3Prc;
                }
                else if (Buy2Prc > 0)
                {
                    buyBestPrice = Buy2Prc;
                }
                else
                {
                    buyBestPrice = Buy1Prc;
                }
                OrderVolumeBuyStage = 0;
            }
            return buyBestPrice;
        }

        /// <summary>
        /// 条件4：下单量大于累计卖量
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private decimal GetBestPriceCondition4(int volume)
        {
            decimal calValue = -1;
            if (volume > GetMarketSellVolume())
            {
                // Same fallback on the sell side. This first assignment is always replaced by one
                // of the branches below.
                calValue = Sell5Prc;
                if (Sell5Prc > 0)
                {
                    calValue = Sell5Prc;
                }
                else if (Sell4Prc > 0)
                {
                    calValue = Sell4Prc;
                }
                else if (Sell3Prc > 0)
                {
                    calValue = Sell3Prc;
                }
                else if (Sell2Prc > 0)
                {
                    calValue = Sell2Prc;
                }
                else
                {
                    calValue = Sell1Prc;
                }
                OrderVolumeSellStage = 0;
            }
            return calValue;
        }
        /// <summary>
        /// 获得买入的价格，并设置档位
        /// </summary>
        /// <returns></returns>
        private decimal GetMarketBuyPrice(int buyNum)
        {
            // Finds the first level whose cumulative quantity covers buyNum. Example: buy
            // quantities 10, 20 and 30 with buyNum 25: 25 > 10 but 25 <= 30, so the result is
            // Buy2Prc at stage 2. A size beyond all five levels, or one that is not positive,
            // returns 0 with stage 0.
            decimal curValue = 0;
            OrderVolumeBuyStage = 0;
            if (buyNum > 0)
            {
                if (buyNum <= GetMarketBuyVolume(1))
                {
                    curValue = Buy1Prc;
                    OrderVolumeBuyStage = 1;
                }
                else if (buyNum <= GetMarketBuyVolume(2))
                {
                    curValue = Buy2Prc;
                    OrderVolumeBuyStage = 2;
                }
                else if (buyNum <= GetMarketBuyVolume(3))
                {
                    curValue = Buy3Prc;
                    OrderVolumeBuyStage = 3;
                }
                else if (buyNum <= GetMarketBuyVolume(4))
                {
                    curValue = Buy4Prc;
                    OrderVolumeBuyStage = 4;
                }
                else if (buyNum <= GetMarketBuyVolume(5))
                {
                    curValue = Buy5Prc;
                    OrderVolumeBuyStage = 5;
                }
            }
            return curValue;
        }


        /// <summary>
        /// 获得卖出的价格，并设置档位
        /// </summary>
        /// <returns></returns>
        private decimal GetMarketSellPrice(int sellNum)
        {
            // Same search over the cumulative sell quantities. It writes OrderVolumeSellStage,
            // which SetCursor matches against the row numbers.
            decimal curValue = 0;
            OrderVolumeSellStage = 0;
            if (sellNum > 0)
            {
                if (sellNum <= GetMarketSellVolume(1))
                {
                    curValue = Sell1Prc;
                    OrderVolumeSellStage = 1;
                }
                else if (sellNum <= GetMarketSellVolume(2))
                {
                    curValue = Sell2Prc;
                    OrderVolumeSellStage = 2;
                }
                else if (sellNum <= GetMarketSellVolume(3))
                {
                    curValue = Sell3Prc;
                    OrderVolumeSellStage = 3;
                }
                else if (sellNum <= GetMarketSellVolume(4))
                {
                    curValue = Sell4Prc;
                    OrderVolumeSellStage = 4;
                }
                else if (sellNum <= GetMarketSellVolume(5))
                {
                    curValue = Sell5Prc;
                    OrderVolumeSellStage = 5;
                }
            }
            return curValue;
        }
        /// <summary>
        /// 获取买卖最大量
        /// </summary>
        /// <returns></returns>
        private int GetMaxMarketVolume()
        {
            // The largest single-level quantity on either side, truncated to int.
            List<decimal> allMarktVolumeList = new List<decimal> { Buy1Num, Buy2Num, Buy3Num, Buy4Num, Buy5Num, Sell1Num, Sell2Num, Sell3Num, Sell4Num, Sell5Num };
            return (int)allMarktVolumeList.ToArray().Max();

        }
        /// <summary>
        /// 获取累计买量
        /// </summary>
        /// <returns></returns>
        private int GetMarketBuyVolume(int fiveStage = 5)
        {
            // Quantities are truncated to int before summing, so a level of 10.7 counts as 10. Any
            // fiveStage other than 1 to 4 sums all five levels.
            int buyAllVolume = 0;
            int buy1 = (int)Buy1Num;
            int buy2 = (int)Buy2Num;
            int buy3 = (int)Buy3Num;
            int buy4 = (int)Buy4Num;
            int buy5 = (int)Buy5Num;

            if (fiveStage == 1)
            {
                buyAllVolume = buy1;
            }
            else if (fiveStage == 2)
            {
                buyAllVolume = buy1 + buy2;
            }
            else if (fiveStage == 3)
            {
                buyAllVolume = buy1 + buy2 + buy3;
            }
            else if (fiveStage == 4)
            {
                buyAllVolume = buy1 + buy2 + buy3 + buy4;
            }
            else
            {
                buyAllVolume = buy1 + buy2 + buy3 + buy4 + buy5;
            }
            return buyAllVolume;
        }

        /// <summary>
        /// 获取累计卖量
        /// </summary>
        /// <returns></returns>
        private int GetMarketSellVolume(int fiveStage = 5)
        {
            // Sell-side counterpart, with the same truncation and the same default of all five
            // levels.
            int sellAllVolume = 0;
            int sell1 = (int)Sell1Num;
            int sell2 = (int)Sell2Num;
            int sell3 = (int)Sell3Num;
            int sell4 = (int)Sell4Num;
            int sell5 = (int)Sell5Num;

            if (fiveStage == 1)
            {
                sellAllVolume = sell1;
            }
            else if (fiveStage == 2)
            {
                sellAllVolume = sell1 + sell2;
            }
            else if (fiveStage == 3)
            {
                sellAllVolume = sell1 + sell2 + sell3;
            }
            else if (fiveStage == 4)
            {
                sellAllVolume = sell1 + sell2 + sell3 + sell4;
            }
            else
            {
                sellAllVolume = sell1 + sell2 + sell3 + sell4 + sell5;
            }
            return sellAllVolume;
        }


        /// <summary>
        /// Recomputes the stage prices and cursors for the current size without a new message. It
        /// does nothing until a message has set MarketData, and it logs errors rather than
        /// rethrowing them.
        /// </summary>
        public void ResetBestPrice()
        {
            try
            {
                if (MarketData != null)
                {
                    // Because lockObject is static, this serializes the recalculation across all
                    // instances of the view model.
                    lock (lockObject)
                    {
                        if (BIOInd == "1" && flrOTCIndCd == "1")//店头 比较TradeVolume
                        {
                            SellStagePrc = GetMarketSellPrice(TradeVolume);
                            BuyStagePrc = GetMarketBuyPrice(TradeVolume);
                        }
                        else
                        {
                            SellStagePrc = GetMarketSellPrice(OrderVolume);
                            BuyStagePrc = GetMarketBuyPrice(OrderVolume);
                        }
                        SetCursor();
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Info(String.Format("重计算最优价并改变游标位置:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// 设置Listbox游标
        /// </summary>
        private void SetCursor()
        {
            // Runs on the UI dispatcher because it changes row items bound to the view. Stage
            // numbers are matched to each row's Number string, so stage 0 matches no row and every
            // cursor is reset to "0". A matching row takes the GetPriceColor result for its stage
            // price.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (ListItems == null) return;
                foreach (FiveStageModel ordItem in ListItems)//游标复位
                {

                    if (ordItem.Number == OrderVolumeSellStage.ToString())//卖出
                    {
                        string tempCursorColor = GetPriceColor(SellStagePrc);
                        if (ordItem.RightCursorStatus != tempCursorColor)
                        {
                            ordItem.RightCursorStatus = tempCursorColor;
                        }
                    }
                    else
                    {
                        ordItem.RightCursorStatus = "0"; //灰色
                    }

                    if (ordItem.Number == OrderVolumeBuyStage.ToString())//买入
                    {
                        string tempCursorColor = GetPriceColor(BuyStagePrc);
                        if (ordItem.LeftCursorStatus != tempCursorColor)
                        {
                            ordItem.LeftCursorStatus = tempCursorColor;
                        }
                    }
                    else
                    {
                        ordItem.LeftCursorStatus = "0"; //灰色
                    }
                }
            });
        }
        /// <summary>
        /// 设置进度条最大量，至少为100
        /// </summary>
        private void SetVolume()
        {
            // Example: a largest level of 250 gives 250, while 80 gives 100.
            int maxVol = GetMaxMarketVolume();
            if (maxVol > 100)
            {
                MaxVolume = maxVol;
            }
            else
            {
                MaxVolume = 100;
            }
        }

        /// <summary>
        /// 添加一档
        /// </summary>
        private void AddFiveStageListItem(string rowNumber, decimal buyNum, decimal buyPrc, decimal sellNum, decimal sellPrc)
        {
            // Prices are formatted to the tick, and non-positive values are shown as "- -". Both
            // bar maxima use MaxVolume, so SetVolume must run first.
            string buyBiVolume = buyNum.ToString();
            string buyBiPrice = buyPrc.ToString();
            string sellOrderVolume = sellNum.ToString();
            string sellOrderPrice = sellPrc.ToString();
            if (buyPrc > 0)
            {
                buyBiPrice = CommonHelper.SetSameDigit(minPrcChangeUnit, buyBiPrice);
            }
            else
            {
                buyBiPrice = "- -";
            }
            if (buyNum <= 0)
            {
                buyBiVolume = "- -";
            }
            if (sellNum <= 0)
            {
                sellOrderVolume = "- -";
            }
            if (sellPrc > 0)
            {
                sellOrderPrice = CommonHelper.SetSameDigit(minPrcChangeUnit, sellOrderPrice);
            }
            else
            {
                sellOrderPrice = "- -";
            }
            // A row is added only when at least one side has a positive price, so a level with
            // quantities but no prices produces no row.
            if (buyPrc > 0 || sellPrc > 0)//买卖至少有一个在报价
            {
                ListItems.Add(new FiveStageModel { Number = rowNumber, OrderVolume = buyBiVolume, AllVolume = MaxVolume.ToString(), Quotation = buyBiPrice, SellOrderVolume = sellOrderVolume, SellAllVolume = MaxVolume.ToString(), SellQuotation = sellOrderPrice, LeftCursorStatus = "0", RightCursorStatus = "0" });
            }
        }
        private void SetFiveStageList()
        {
            // Rebuilds the list from scratch on every message. Level 1 is always attempted, and
            // CurFiveStageCount values 2 to 5 add the following levels; any other count yields
            // level 1 alone.
            ListItems = new ObservableCollection<FiveStageModel>();
            AddFiveStageListItem("1", Buy1Num, Buy1Prc, Sell1Num, Sell1Prc);
            if (CurFiveStageCount == 2)
            {
                AddFiveStageListItem("2", Buy2Num, Buy2Prc, Sell2Num, Sell2Prc);
            }
            else if (CurFiveStageCount == 3)
            {
                AddFiveStageListItem("2", Buy2Num, Buy2Prc, Sell2Num, Sell2Prc);
                AddFiveStageListItem("3", Buy3Num, Buy3Prc, Sell3Num, Sell3Prc);
            }
            else if (CurFiveStageCount == 4)
            {
                AddFiveStageListItem("2", Buy2Num, Buy2Prc, Sell2Num, Sell2Prc);
                AddFiveStageListItem("3", Buy3Num, Buy3Prc, Sell3Num, Sell3Prc);
                AddFiveStageListItem("4", Buy4Num, Buy4Prc, Sell4Num, Sell4Prc);
            }
            else if (CurFiveStageCount == 5)
            {
                AddFiveStageListItem("2", Buy2Num, Buy2Prc, Sell2Num, Sell2Prc);
                AddFiveStageListItem("3", Buy3Num, Buy3Prc, Sell3Num, Sell3Prc);
                AddFiveStageListItem("4", Buy4Num, Buy4Prc, Sell4Num, Sell4Prc);
                AddFiveStageListItem("5", Buy5Num, Buy5Prc, Sell5Num, Sell5Prc);
            }
        }
        /// <summary>
        /// 5档处理
        /// </summary>
        /// <param name="temp"></param>
        private void SetFiveStage(MarketModel temp)
        {
            if (Sell1Num > 0 && Sell1Prc > 0 && Buy1Prc > 0 && Buy1Num > 0)//第一档必须有数据
            {
                ListItems.Add(new FiveStageModel { Number = "1", OrderVolume = temp.Buy_1_Num, AllVolume = MaxVolume.ToString(), Quotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.HighBuyPrc), SellOrderVolume = temp.Sell_1_Num, SellAllVolume = MaxVolume.ToString(), SellQuotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.LwsSalePrc), LeftCursorStatus = "0", RightCursorStatus = "0" });
            }
            else
            {
                return;
            }
            if (Sell2Num > 0 && Sell2Prc > 0 && Buy2Prc > 0 && Buy2Num > 0)
            {
                ListItems.Add(new FiveStageModel { Number = "2", OrderVolume = temp.Buy_2_Num, AllVolume = MaxVolume.ToString(), Quotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Buy_2_Prc), SellOrderVolume = temp.Sell_2_Num, SellAllVolume = MaxVolume.ToString(), SellQuotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Sell_2_Prc), LeftCursorStatus = "0", RightCursorStatus = "0" });
            }
            else
            {
                return;
            }
            if (Sell3Num > 0 && Sell3Prc > 0 && Buy3Prc > 0 && Buy3Num > 0)
            {
                ListItems.Add(new FiveStageModel { Number = "3", OrderVolume = temp.Buy_3_Num, AllVolume = MaxVolume.ToString(), Quotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Buy_3_Prc), SellOrderVolume = temp.Sell_3_Num, SellAllVolume = MaxVolume.ToString(), SellQuotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Sell_3_Prc), LeftCursorStatus = "0", RightCursorStatus = "0" });
            }
            else
            {
                return;
            }
            if (Sell4Num > 0 && Sell4Prc > 0 && Buy4Prc > 0 && Buy4Num > 0)
            {
                ListItems.Add(new FiveStageModel { Number = "4", OrderVolume = temp.Buy_4_Num, AllVolume = MaxVolume.ToString(), Quotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Buy_4_Prc), SellOrderVolume = temp.Sell_4_Num, SellAllVolume = MaxVolume.ToString(), SellQuotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Sell_4_Prc), LeftCursorStatus = "0", RightCursorStatus = "0" });
            }
            else
            {
                return;
            }
            if (Sell5Num > 0 && Sell5Prc > 0 && Buy5Prc > 0 && Buy5Num > 0)
            {
                ListItems.Add(new FiveStageModel { Number = "5", OrderVolume = temp.Buy_5_Num, AllVolume = MaxVolume.ToString(), Quotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Buy_5_Prc), SellOrderVolume = temp.Sell_5_Num, SellAllVolume = MaxVolume.ToString(), SellQuotation = CommonHelper.SetSameDigit(minPrcChangeUnit, temp.Sell_5_Prc), LeftCursorStatus = "0", RightCursorStatus = "0" });
            }
        }

        /// <summary>
        /// "详细"盘口扩展
        /// </summary>
        private void ShowListBoxAndBottom(bool isShow = true)
        {
            // Showing asks ShowBottom to reveal the bottom panel, which happens only when rows
            // exist. Hiding collapses both the list and the bottom panel.
            if (isShow)
            {
                ListBoxVisible = Visibility.Visible;//扩展盘口
                ShowBottom(true);//扩展并展示盘口
            }
            else
            {
                ListBoxVisible = Visibility.Collapsed;//收起盘口
                ShowBottom(isShow);
            }
        }

        /// <summary>
        /// 展开或收起底部盘口
        /// </summary>
        /// <param name="isShow"></param>
        private void ShowBottom(bool isShow = true)
        {
            // Never makes the panel visible while ListItems is null or empty. DealMsgData calls it
            // with the default true after rebuilding the list.
            if (isShow)
            {
                if (ListItems != null && ListItems.Count > 0)
                {
                    BottomVisible = Visibility.Visible;
                }
            }
            else
            {
                BottomVisible = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 价格颜色：0无价格，1涨，2平，3跌
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public string GetPriceColor(decimal price, decimal comparerPrice = 0)
        {
            // A comparerPrice of 0 means none was given. BIOInd "0" then compares against
            // YstrdySetlPrice, "1" against ClsQtPrice, and any other value keeps 0. Example:
            // against a base of 100, price 105 gives "1", 100 gives "2", 95 gives "3", and any
            // price at or below 0 gives "0".
            if (comparerPrice == 0)//未传入比较价格时取昨结，店头合约取收盘价
            {
                if (BIOInd == "0")
                {
                    comparerPrice = YstrdySetlPrice;
                }
                else if (BIOInd == "1")
                {
                    comparerPrice = ClsQtPrice;
                }
            }
            string status = string.Empty;
            decimal calResult = price;
            if (calResult <= 0)
            {
                status = "0";//灰色
            }
            else if (calResult > comparerPrice)
            {
                status = "1";//红色
            }
            else if (calResult == comparerPrice)
            {
                status = "2";//灰色
            }
            else
            {
                status = "3";//绿色
            }
            return status;
        }

        public void InitMarketData(int orderVolume, string contract, decimal minPriceChange = 0)
        {
            // Setting OrderVolume goes through its setter, so TradeVolume and the weighted prices
            // are recomputed before the reset. DefaultData is dispatched to the UI thread, so when
            // this is called from another thread the reset can run after the method returns.
            this.CurrentContract = contract;
            OrderVolume = orderVolume;
            DefaultData();//重置之前的内存数据
        }
        /// <summary>
        /// 重置报价信息
        /// </summary>
        private void DefaultData()
        {
            // Clears the displayed message, the derived numbers and the detail strings, and sets
            // ListItems to null. With OldMarketData null, the next GetCurrentDealVolume treats
            // Txn_Num as a fresh total. CurFiveStageCount and the two stored LME snapshots are not
            // changed here.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                isFirstSet = true;
                ListItems = null;
                MarketData = null;
                OldMarketData = null;

                QuotationTime = "";
                LatestTradeVolume = "";
                LatestTradePrice = "";
                Symbol = "";
                Currency = "";
                FiveStageCount = 5;//默认5档
                RaiseLmtVal = 0;
                DownLmtVal = 0;
                YstrdySetlPrice = 0;
                LtstPrc = 0;
                PosNumber = 0;
                TxnNumber = 0;
                OpnQtnPrice = 0;
                HgstPrice = 0;
                LwstPrice = 0;
                YstrdyClsQtPrice = 0;
                DefaultDetailMsg();
                // ClsQtPrc is cleared separately because DefaultDetailMsg does not include it.
                ClsQtPrc = "";
            });
        }

        /// <summary>
        /// 写几个必要的日志
        /// </summary>
        private void LogProperty(string propertyName, string status = "")
        {
            string sellNum = string.Format("[{0}]:  1_{1}/2_{2}/3_{3}/4_{4}/5_{5}/  \n", "卖量", Sell1Num, Sell2Num, Sell3Num, Sell4Num, Sell5Num);
            string sellPrc = string.Format("[{0}]:  1_{1}/2_{2}/3_{3}/4_{4}/5_{5}/  \n", "卖价", Sell1Prc, Sell2Prc, Sell3Prc, Sell4Prc, Sell5Prc);
            string buyNum = string.Format("[{0}]:  1_{1}/2_{2}/3_{3}/4_{4}/5_{5}/  \n", "买量", Buy1Num, Buy2Num, Buy3Num, Buy4Num, Buy5Num);
            string buyPrc = string.Format("[{0}]:  1_{1}/2_{2}/3_{3}/4_{4}/5_{5}/  \n", "买价", Buy1Prc, Buy2Prc, Buy3Prc, Buy4Prc, Buy5Prc);
            string extrInfo = string.Format("下单量_{0}/卖量档位 _{1}/卖量档位价格_{2}/买量档位__{3}/买量档位价格__{4}\n",
                OrderVolume, OrderVolumeSellStage, SellStagePrc, OrderVolumeBuyStage, BuyStagePrc);
            string propertyMsg = string.Format("[{0}],{1}\n", propertyName, status);

            LogHelper.Debug(propertyMsg + sellNum + sellPrc + buyNum + buyPrc + extrInfo);
        }
    }
}
