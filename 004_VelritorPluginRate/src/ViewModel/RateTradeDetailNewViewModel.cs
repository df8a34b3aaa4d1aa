/*
 * Turns one interest-rate trade record into display text for a read-only detail view. The
 * constructor that takes a trade calls InitTradeData, which reads the public CurTrade field and
 * writes formatted strings and visibility flags into bindable properties. Coded values become
 * names through ParamHandler lookups keyed by a parameter-set id, or through enum descriptions,
 * and rates are rescaled and trimmed as text. Which side of the trade fills the left and right leg
 * columns depends on whether the pay side has a reset frequency. InitTradeData also picks two
 * rate-setting entries, and the two commands open a modal window on them, so those commands have
 * data only after it has run.
 */
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// View model whose properties are all display strings or flags, computed once from CurTrade by
    /// InitTradeData rather than recalculated on each read.
    /// </summary>
    public class RateTradeDetailNewViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Rate-setting entry from the trade whose NewBsIRtRsetDrcCd is blank; filled at the end of
        /// InitTradeData and handed to the window opened by FixedRateSettingCommand.
        /// </summary>
        InSNDRVTINTSET FixedRateSettingMdl;
        /// <summary>
        /// Rate-setting entry whose NewBsIRtRsetDrcCd is not blank; InitTradeData also writes a
        /// reset holiday calendar into it before FloatRateSettingCommand can show it.
        /// </summary>
        InSNDRVTINTSET FloatRateSettingMdl;
        /// <summary>
        /// Created by the parameterless constructor, which the trade constructor chains to, so it
        /// is set whichever constructor is used.
        /// </summary>
        RateTradeBiz RateTradeBiz;
        /// <summary>
        /// Source record for every property below; InitTradeData dereferences it without a check,
        /// so it must be non-null before that method is called.
        /// </summary>
        public RateTradeInfoModel CurTrade;
        string entpOprNmStr;
        string entrstStDtStr;
        string nmlPnpCcyStr;
        string nmlPnpCcyName;
        string costCcyName;
        string bOPNmlPnAmtStr;
        bool isEnquiry;
        string fnMkTnEnqyMtdStr;
        string valDtXStr;
        string exDatXStr;
        string stubLoStr;
        string amrzIndStr;
        string amrzTpStr;
        bool isShowAmrzPnAmtStr;
        string amrzPnAmtStr;
        string amrzPnpPctgStr;
        string fnMktClntEndTxnModCdStr;
        string fnMktClntEdEBADtMtdCdStr;
        /// <summary>
        /// The left and right direction texts are copied straight from the trade's TradeDirectLeft
        /// and TradeDirectRight, with no lookup.
        /// </summary>
        string tradeDirectLeftStr;
        string rradeDirectRightStr;

        string fixIRStr;
        string ftIRNmStr;
        string acMnsStr;

        string intArRlCdLeftStr;
        string intArRlCdRightStr;
        string intArDyExDyAdjInLeftStr;
        string intArDyExDyAdjInRightStr;
        string intClMtdCdLeftStr;
        string intClMtdCdRightStr;
        string rsetFrqStr;
        string rsetDlayDysStr;
        string drvtWkCldStr;
        string pyFrqCdLeftStr;
        string pyFrqCdRightStr;
        /// <summary>
        /// Holds the names of the calendars used for payment dates, joined with " / ", and is set
        /// only when the trade has calendar entries.
        /// </summary>
        string selectedDrvtWkCldIDLstStr;
        string pyHolRlStr;
        bool isShowEpsInsn;
        string costDrcCdStr;
        string costDrcCd;
        string epnsAmtStr;
        string dlayDysStr;
        bool isShowDlayDys;
        Visibility rateSetBtnVisibility;
        #endregion

        #region Ctor
        /// <summary>
        /// The business object is created here so both constructors share it; this constructor
        /// alone leaves CurTrade null and all display properties unset.
        /// </summary>
        public RateTradeDetailNewViewModel()
        {
            this.RateTradeBiz = new RateTradeBiz();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then fills the display properties only
        /// when a trade was given; a null trade leaves a blank view with no error.
        /// </summary>
        public RateTradeDetailNewViewModel(RateTradeInfoModel curTrade) : this()
        {
            this.CurTrade = curTrade;
            if (this.CurTrade != null)
            {
                this.InitTradeData();
            }
        }
        #endregion

        #region Properties
        #region 交易详情属性
        /// <summary>
        ///  交易员
        /// </summary>
        public string EntpOprNmStr
        {
            get { return entpOprNmStr; }
            // Each setter goes through the base Set helper, which stores the value and raises the
            // change notification the bound view relies on.
            set { Set(() => EntpOprNmStr, ref entpOprNmStr, value); }
        }

        /// <summary>
        ///  成交时间
        /// </summary>
        public string EntrstStDtStr
        {
            get { return entrstStDtStr; }
            set { Set(() => EntrstStDtStr, ref entrstStDtStr, value); }
        }
        /// <summary>
        ///  名义本金币种
        /// </summary>
        public string NmlPnpCcyStr
        {
            get { return nmlPnpCcyStr; }
            set { Set(() => NmlPnpCcyStr, ref nmlPnpCcyStr, value); }
        }

        /// <summary>
        /// 名义本金币种名称
        /// </summary>
        public string NmlPnpCcyName
        {
            get { return nmlPnpCcyName; }
            set { Set(() => NmlPnpCcyName, ref nmlPnpCcyName, value); }
        }

        /// <summary>
        ///  费用币种名称
        /// </summary>
        public string CostCcyName
        {
            get { return costCcyName; }
            set { Set(() => CostCcyName, ref costCcyName, value); }
        }

        /// <summary>
        ///  期初名义本金
        /// </summary>
        public string BOPNmlPnAmtStr
        {
            get { return bOPNmlPnAmtStr; }
            set { Set(() => BOPNmlPnAmtStr, ref bOPNmlPnAmtStr, value); }
        }

        /// <summary>
        ///  市场参与方报价是否可见
        /// </summary>
        public bool IsEnquiry
        {
            get { return isEnquiry; }
            set { Set(() => IsEnquiry, ref isEnquiry, value); }
        }
        /// <summary>
        ///  市场参与方发起询价方式
        /// </summary>
        public string FnMkTnEnqyMtdStr
        {
            get { return fnMkTnEnqyMtdStr; }
            set { Set(() => FnMkTnEnqyMtdStr, ref fnMkTnEnqyMtdStr, value); }
        }


        /// <summary>
        ///  起息日
        /// </summary>
        public string ValDtXStr
        {
            get { return valDtXStr; }
            set { Set(() => ValDtXStr, ref valDtXStr, value); }
        }

        /// <summary>
        ///  到期日
        /// </summary>
        public string ExDatXStr
        {
            get { return exDatXStr; }
            set { Set(() => ExDatXStr, ref exDatXStr, value); }
        }

        /// <summary>
        ///  首短期限stub
        /// </summary>
        public string StubLoStr
        {
            get { return stubLoStr; }
            set { Set(() => StubLoStr, ref stubLoStr, value); }
        }

        /// <summary>
        ///  摊销标识
        /// </summary>
        public string AmrzIndStr
        {
            get { return amrzIndStr; }
            set { Set(() => AmrzIndStr, ref amrzIndStr, value); }
        }


        /// <summary>
        ///  摊销类型
        /// </summary>
        public string AmrzTpStr
        {
            get { return amrzTpStr; }
            set { Set(() => AmrzTpStr, ref amrzTpStr, value); }
        }

        /// <summary>
        ///  摊销金额是否可见
        /// </summary>
        public bool IsShowAmrzPnAmtStr
        {
            get { return isShowAmrzPnAmtStr; }
            set { Set(() => IsShowAmrzPnAmtStr, ref isShowAmrzPnAmtStr, value); }
        }

        /// <summary>
        ///  摊销金额
        /// </summary>
        public string AmrzPnAmtStr
        {
            get { return amrzPnAmtStr; }
            set { Set(() => AmrzPnAmtStr, ref amrzPnAmtStr, value); }
        }

        /// <summary>
        ///  摊销百分比
        /// </summary>
        public string AmrzPnpPctgStr
        {
            get { return amrzPnpPctgStr; }
            set { Set(() => AmrzPnpPctgStr, ref amrzPnpPctgStr, value); }
        }

        /// <summary>
        ///  报价方式
        /// </summary>
        public string FnMktClntEndTxnModCdStr
        {
            get { return fnMktClntEndTxnModCdStr; }
            set { Set(() => FnMktClntEndTxnModCdStr, ref fnMktClntEndTxnModCdStr, value); }
        }

        /// <summary>
        ///  挂钩参考市场报价方式
        /// </summary>
        public string FnMktClntEdEBADtMtdCdStr
        {
            get { return fnMktClntEdEBADtMtdCdStr; }
            set { Set(() => FnMktClntEdEBADtMtdCdStr, ref fnMktClntEdEBADtMtdCdStr, value); }
        }
        #endregion
        #region 交易腿信息
        /// <summary>
        ///  主动方交易方向
        /// </summary>
        public string TradeDirectLeftStr
        {
            get { return tradeDirectLeftStr; }
            set { Set(() => TradeDirectLeftStr, ref tradeDirectLeftStr, value); }
        }

        /// <summary>
        ///  主动方交易方向
        /// </summary>
        public string TradeDirectRightStr
        {
            // The right-side direction text is stored in the field named rradeDirectRightStr.
            get { return rradeDirectRightStr; }
            set { Set(() => TradeDirectRightStr, ref rradeDirectRightStr, value); }
        }
        /// <summary>
        ///  固定利率
        /// </summary>
        public string FixIRStr
        {
            get { return fixIRStr; }
            set { Set(() => FixIRStr, ref fixIRStr, value); }
        }

        /// <summary>
        ///  浮动利率名称
        /// </summary>
        public string FtIRNmStr
        {
            get { return ftIRNmStr; }
            set { Set(() => FtIRNmStr, ref ftIRNmStr, value); }
        }

        /// <summary>
        ///  加减点
        /// </summary>
        public string AcMnsStr
        {
            get { return acMnsStr; }
            set { Set(() => AcMnsStr, ref acMnsStr, value); }
        }

        /// <summary>
        ///  左侧利率调整规则
        /// </summary>
        public string IntArRlCdLeftStr
        {
            get { return intArRlCdLeftStr; }
            set { Set(() => IntArRlCdLeftStr, ref intArRlCdLeftStr, value); }
        }
        /// <summary>
        ///  右侧利率调整规则
        /// </summary>
        public string IntArRlCdRightStr
        {
            get { return intArRlCdRightStr; }
            set { Set(() => IntArRlCdRightStr, ref intArRlCdRightStr, value); }
        }

        /// <summary>
        /// Holds the yes or no text for whether the left leg's rate adjustment date is itself
        /// adjusted; the right-side property below holds the same for the right leg.
        /// </summary>
        public string IntArDyExDyAdjInLeftStr
        {
            get { return intArDyExDyAdjInLeftStr; }
            set { Set(() => IntArDyExDyAdjInLeftStr, ref intArDyExDyAdjInLeftStr, value); }
        }
        public string IntArDyExDyAdjInRightStr
        {
            get { return intArDyExDyAdjInRightStr; }
            set { Set(() => IntArDyExDyAdjInRightStr, ref intArDyExDyAdjInRightStr, value); }
        }

        /// <summary>
        /// Interest calculation method names for each leg, looked up in parameter set "121105" from
        /// the code of whichever side InitTradeData assigns to that column.
        /// </summary>
        public string IntClMtdCdLeftStr
        {
            get { return intClMtdCdLeftStr; }
            set { Set(() => IntClMtdCdLeftStr, ref intClMtdCdLeftStr, value); }
        }
        public string IntClMtdCdRightStr
        {
            get { return intClMtdCdRightStr; }
            set { Set(() => IntClMtdCdRightStr, ref intClMtdCdRightStr, value); }
        }

        #region 利率重置日
        /// <summary>
        ///  利率重置日频率
        /// </summary>
        public string RsetFrqStr
        {
            get { return rsetFrqStr; }
            set { Set(() => RsetFrqStr, ref rsetFrqStr, value); }
        }

        /// <summary>
        ///  利率重置之后延迟日数
        /// </summary>
        public string RsetDlayDysStr
        {
            get { return rsetDlayDysStr; }
            set { Set(() => RsetDlayDysStr, ref rsetDlayDysStr, value); }
        }

        /// <summary>
        ///  工作日（个）
        /// </summary>
        public string DrvtWkCldStr
        {
            get { return drvtWkCldStr; }
            set { Set(() => DrvtWkCldStr, ref drvtWkCldStr, value); }
        }

        /// <summary>
        ///  左侧支付频率
        /// </summary>
        public string PyFrqCdLeftStr
        {
            get { return pyFrqCdLeftStr; }
            set { Set(() => PyFrqCdLeftStr, ref pyFrqCdLeftStr, value); }
        }


        /// <summary>
        ///  右侧支付频率
        /// </summary>
        public string PyFrqCdRightStr
        {
            get { return pyFrqCdRightStr; }
            set { Set(() => PyFrqCdRightStr, ref pyFrqCdRightStr, value); }
        }

        /// <summary>
        ///  工作日（抽取
        /// </summary>
        public string SelectedDrvtWkCldIDLstStr
        {
            // The value shown here is the joined calendar name list built in InitTradeData, for
            // example "A / B" for two matching entries.
            get { return selectedDrvtWkCldIDLstStr; }
            set { Set(() => SelectedDrvtWkCldIDLstStr, ref selectedDrvtWkCldIDLstStr, value); }
        }

        /// <summary>
        ///  支付假日调整
        /// </summary>
        public string PyHolRlStr
        {
            get { return pyHolRlStr; }
            set { Set(() => PyHolRlStr, ref pyHolRlStr, value); }
        }
        #endregion

        #region 期权费信息
        /// <summary>
        ///  是否显示期权费信息
        /// </summary>
        public bool IsShowEpsInsn
        {
            get { return isShowEpsInsn; }
            set { Set(() => IsShowEpsInsn, ref isShowEpsInsn, value); }
        }

        /// <summary>
        ///  费用方向描述
        /// </summary>
        public string CostDrcCdStr
        {
            get { return costDrcCdStr; }
            set { Set(() => CostDrcCdStr, ref costDrcCdStr, value); }
        }

        /// <summary>
        ///  费用方向
        /// </summary>
        public string CostDrcCd
        {
            // Raw cost direction code kept next to its looked-up description CostDrcCdStr, both
            // taken from the first expense entry.
            get { return costDrcCd; }
            set { Set(() => CostDrcCd, ref costDrcCd, value); }
        }

        /// <summary>
        ///  费用金额
        /// </summary>
        public string EpnsAmtStr
        {
            get { return epnsAmtStr; }
            set { Set(() => EpnsAmtStr, ref epnsAmtStr, value); }
        }

        /// <summary>
        ///  费用日
        /// </summary>
        public string DlayDysStr
        {
            get { return dlayDysStr; }
            set { Set(() => DlayDysStr, ref dlayDysStr, value); }
        }

        /// <summary>
        ///  是否显示费用日
        /// </summary>
        public bool IsShowDlayDys
        {
            get { return isShowDlayDys; }
            set { Set(() => IsShowDlayDys, ref isShowDlayDys, value); }
        }
        #endregion
        /// <summary>
        ///  利率设置按钮是否可见
        /// </summary>
        public Visibility RateSetBtnVisibility
        {
            get { return rateSetBtnVisibility; }
            set { Set(() => RateSetBtnVisibility, ref rateSetBtnVisibility, value); }
        }
        #endregion
        #endregion

        #region Commands
        ICommand fixedRateSettingCommand;
        /// <summary>
        /// The command is built on first read and cached in the field, so later reads return the
        /// same RelayCommand instance.
        /// </summary>
        public ICommand FixedRateSettingCommand
        {
            get { return fixedRateSettingCommand ?? (fixedRateSettingCommand = new RelayCommand(OnFixedRateSettingAction)); }
        }
        /// <summary>
        /// Opens a modal window bound to a new RateSettingShowViewModel built on the fixed
        /// rate-setting entry; ShowDialog blocks until the user closes the window.
        /// </summary>
        void OnFixedRateSettingAction()
        {
            RateSettingShowWindow rateSettingShowWin = new RateSettingShowWindow();
            var rateSettingShowModel = new RateSettingShowViewModel(FixedRateSettingMdl);
            rateSettingShowWin.DataContext = rateSettingShowModel;
            rateSettingShowWin.ShowDialog();
        }
        ICommand floatRateSettingCommand;
        public ICommand FloatRateSettingCommand
        {
            get { return floatRateSettingCommand ?? (floatRateSettingCommand = new RelayCommand(OnFloatRateSettingAction)); }
        }
        /// <summary>
        /// Same as the fixed-rate action, but passes the floating rate-setting entry, which
        /// InitTradeData has given a reset holiday calendar.
        /// </summary>
        void OnFloatRateSettingAction()
        {
            RateSettingShowWindow rateSettingShowWin = new RateSettingShowWindow();
            var rateSettingShowModel = new RateSettingShowViewModel(FloatRateSettingMdl);
            rateSettingShowWin.DataContext = rateSettingShowModel;
            rateSettingShowWin.ShowDialog();
        }
        #endregion

        #region OtherAction
        /// <summary>
        /// Fills every display property from CurTrade, so it must be called with CurTrade set. It
        /// is public, so it can be called again after CurTrade changes. Some properties are
        /// assigned only inside conditional branches, so a repeat call can leave values from the
        /// earlier trade in place. Whenever CFGenMtdCd is "03", the stub, amortization amount,
        /// payment frequencies and reset frequency show the fixed schedule-reference text instead
        /// of computed values.
        /// </summary>
        public void InitTradeData()
        {
            //交易员
            EntpOprNmStr = CurTrade.AprvPsnNm;
            //成交时间
            EntrstStDtStr = CurTrade.EntrstStDt;
            //名义本金币种
            NmlPnpCcyStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", CurTrade.NmlPnpCcyCd);
            //货币
            NmlPnpCcyName = CurTrade.NmlPnpCcyName;
            //期初名义本金
            BOPNmlPnAmtStr = string.Format("{0:N2}", CurTrade.BOPNmlPnAmt);
            //市场参与方发起询价方式
            FnMkTnEnqyMtdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156427", CurTrade.FnMkTnEnqyMtdCd);
            //起息日
            ValDtXStr = CurTrade.ValDt.ToStringEx("yyyy-MM-dd");
            //到期日
            ExDatXStr = CurTrade.CptlTxnExDat.ToStringEx("yyyy-MM-dd");
            //stub
            StubLoStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((StubLoCdEnum)DataConvert.Object2Int(CurTrade.StubLoCd)).GetDescription();
            //摊销标识
            AmrzIndStr = CurTrade.AmrzInd == "1" ? "是" : "否";

            // When AmrzInd is "1", the amortization type is looked up, and the type code then
            // decides whether an amount or a percentage is shown.
            if (CurTrade.AmrzInd == "1")
            {
                //摊销类型
                AmrzTpStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("109699", CurTrade.AmrzTpCd);

                // Type code "03" shows the amortization amount as text with two decimals and
                // thousands separators, for example 1234567.5 becomes "1,234,567.50", unless
                // CFGenMtdCd is "03".
                if (CurTrade.AmrzTpCd == "03")
                {
                    IsShowAmrzPnAmtStr = true;
                    //摊销金额

                    AmrzPnAmtStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : string.Format("{0:N2}", CurTrade.AmrzPnAmt);
                }
                else
                {
                    // Any other type hides the amount and shows a percentage: a stored 0.05 is
                    // multiplied by 100 to give 5, and a null value shows "--". AmrzPnAmtStr is
                    // left as it was.
                    IsShowAmrzPnAmtStr = false;
                    //摊销百分比(转换 如：1 for 1%)
                    AmrzPnpPctgStr = CurTrade.AmrzPnpPctg == null ? "--" : (DataConvert.Object2Decimal(CurTrade.AmrzPnpPctg) * 100).SafeToString();
                }
            }
            else
            {
                // With no amortization, the type and amount both show "--", and the amount stays
                // visible so the placeholder can be seen.
                AmrzTpStr = "--";
                IsShowAmrzPnAmtStr = true;
                AmrzPnAmtStr = "--";
            }

            //是否询价
            IsEnquiry = CurTrade.FnMktClntEndTxnModCd == "01";
            //报价方式
            FnMktClntEndTxnModCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", CurTrade.FnMktClntEndTxnModCd);
            //挂钩参考市场报价方式
            FnMktClntEdEBADtMtdCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", CurTrade.FnMktClntEdEBADtMtdCd);

            #region 交易腿信息
            //主动方交易方向
            TradeDirectLeftStr = CurTrade.TradeDirectLeft;
            // If the pay side has a reset frequency, the left columns are filled from the draw
            // side's fixed rate and codes, and the right columns from the pay side's floating rate
            // name, spread and reset fields. Otherwise the two sides swap. The left payment
            // frequency uses DrwSdIntPyFrqCdEnum in both branches.
            TradeDirectRightStr = CurTrade.TradeDirectRight;

            //固定收款端

            //固定利率:转换为%，结尾如果是.000 需要去除.000，如果结尾是.100需要去除结尾是0
            //加减点：转换 (如：1 for 1%) * 10000，结尾如果是.000000 需要去除.000000，如果结尾是.100000需要去除结尾是0
            if (!string.IsNullOrEmpty(CurTrade.PySdRsetFrqCd))
            {
                // The fixed rate is stored as a fraction and shown as a percent: 0.0325 times 100
                // gives 3.25.
                FixIRStr = DataConvert.Convert2String(DataConvert.Object2Decimal(CurTrade.DrwSdFixIR) * 100, "");
                // Trailing zeros are trimmed, then a bare trailing point. If the text is "3.2500"
                // it becomes "3.25", and "3.0000" becomes "3". The Contains check keeps whole
                // numbers without a point, such as "100", from losing their zeros.
                FixIRStr = FixIRStr.Contains(".") ? FixIRStr.TrimEnd('0').TrimEnd('.') : FixIRStr;
                //利率调整规则
                IntArRlCdLeftStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125837", CurTrade.DrwSdIntArRlCd);
                //利率调整日是否调整日期
                IntArDyExDyAdjInLeftStr = CurTrade.DrwSdIntArDyExDyAdjIn == "0" ? "否" : "是";
                //计息方式
                IntClMtdCdLeftStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("121105", CurTrade.DrwSdIntClMtdCd);
                //支付频率
                PyFrqCdLeftStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((DrwSdIntPyFrqCdEnum)DataConvert.Object2Int(CurTrade.DrwSdIntPyFrqCd)).GetDescription();
                //浮动利率
                FtIRNmStr = CurTrade.PySdFtIRNm;

                //加减点
                AcMnsStr = DataConvert.Convert2String(DataConvert.Object2Decimal(CurTrade.PySdAcMns) * 10000, "");
                // The spread is multiplied by 10000 to show basis points, for example 0.0015 gives
                // 15, and "15.000000" is trimmed to "15" by the same zero and point trimming as
                // the fixed rate.
                AcMnsStr = AcMnsStr.Contains(".") ? AcMnsStr.TrimEnd('0').TrimEnd('.') : AcMnsStr;
                //利率调整规则
                IntArRlCdRightStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125837", CurTrade.PySdIntArRlCd);
                //利率调整日是否调整日期
                IntArDyExDyAdjInRightStr = CurTrade.PySdIntArDyExDyAdjIn == "0" ? "否" : "是";
                //计息方式
                IntClMtdCdRightStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("121105", CurTrade.PySdIntClMtdCd);
                //利率重置日频率
                RsetFrqStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((DrwSdRsetFrqCdEnum)DataConvert.Object2Int(CurTrade.PySdRsetFrqCd)).GetDescription();
                //利率重置之后延迟日数
                RsetDlayDysStr = CurTrade.PySdRsetDlayDys;
                //支付频率
                PyFrqCdRightStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((DrwSdIntPyFrqCdEnum)DataConvert.Object2Int(CurTrade.PySdIntPyFrqCd)).GetDescription();
            }

            //收款端
            else
            {
                // Mirror of the branch above with the sides swapped: the fixed rate now comes from
                // the pay side and is scaled and trimmed the same way.
                FixIRStr = DataConvert.Convert2String(DataConvert.Object2Decimal(CurTrade.PySdFixIR) * 100, "");
                FixIRStr = FixIRStr.Contains(".") ? FixIRStr.TrimEnd('0').TrimEnd('.') : FixIRStr;
                //利率调整规则
                IntArRlCdLeftStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125837", CurTrade.PySdIntArRlCd);
                //利率调整日是否调整日期
                IntArDyExDyAdjInLeftStr = CurTrade.PySdIntArDyExDyAdjIn == "0" ? "否" : "是";
                //计息方式
                IntClMtdCdLeftStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("121105", CurTrade.PySdIntClMtdCd);
                //支付频率
                PyFrqCdLeftStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((DrwSdIntPyFrqCdEnum)DataConvert.Object2Int(CurTrade.PySdIntPyFrqCd)).GetDescription();
                //浮动利率
                FtIRNmStr = CurTrade.DrwSdFtIRNm;

                //加减点
                AcMnsStr = DataConvert.Convert2String(DataConvert.Object2Decimal(CurTrade.DrwSdAcMns) * 10000, "");
                // The spread here comes from the draw side, scaled by 10000 and trimmed exactly as
                // in the other branch.
                AcMnsStr = AcMnsStr.Contains(".") ? AcMnsStr.TrimEnd('0').TrimEnd('.') : AcMnsStr;
                //利率调整规则
                IntArRlCdRightStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125837", CurTrade.DrwSdIntArRlCd);
                //利率调整日是否调整日期
                IntArDyExDyAdjInRightStr = CurTrade.DrwSdIntArDyExDyAdjIn == "0" ? "否" : "是";
                //计息方式
                IntClMtdCdRightStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("121105", CurTrade.DrwSdIntClMtdCd);
                //利率重置日频率
                RsetFrqStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((DrwSdRsetFrqCdEnum)DataConvert.Object2Int(CurTrade.DrwSdRsetFrqCd)).GetDescription();
                //利率重置之后延迟日数
                RsetDlayDysStr = CurTrade.DrwSdRsetDlayDys;
                //支付频率
                PyFrqCdRightStr = CurTrade.CFGenMtdCd == "03" ? "详见附表" : ((DrwSdIntPyFrqCdEnum)DataConvert.Object2Int(CurTrade.DrwSdIntPyFrqCd)).GetDescription();
            }

            //工作日
            if (CurTrade.WkCldInsnGRP != null && CurTrade.WkCldInsnGRP.Count > 0)
            {
                // Payment-date calendars are entries with use type "02" and PySdDrwSdInd "1". Each
                // one's id is turned into a name, and the names are joined with " / ", starting
                // the text fresh on the first name.
                var selectedWkStr = CurTrade.WkCldInsnGRP.FindAll(n => n.DrvtWkCldUseTpCd == "02" && n.PySdDrwSdInd == "1");
                string WkStr = "";
                selectedWkStr.ForEach(p =>
                {
                    if (string.IsNullOrEmpty(WkStr))
                    {
                        WkStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", p.DrvtWkCldID);
                    }
                    else
                    {
                        WkStr = WkStr + " / " + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", p.DrvtWkCldID);
                    }
                });
                // If no entry matches, this is set to an empty string. If the trade has no
                // calendar entries at all, it is not assigned.
                SelectedDrvtWkCldIDLstStr = WkStr;

                //浮动利率工作日
                var selectedFtIRWkList = CurTrade.WkCldInsnGRP.FindAll(n => n.DrvtWkCldUseTpCd == "01");
                // Floating-rate calendars are entries with use type "01", regardless of side.
                // Their names are joined with " ; ", for example "A ; B".
                string selectedFtIRWkStr = "";
                selectedFtIRWkList.ForEach(p =>
                {
                    if (string.IsNullOrEmpty(selectedFtIRWkStr))
                    {
                        selectedFtIRWkStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", p.DrvtWkCldID);
                    }
                    else
                    {
                        selectedFtIRWkStr = selectedFtIRWkStr + " ; " + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", p.DrvtWkCldID);
                    }
                });
                // Wraps the joined names in fixed prefix and suffix text. With no matching entries
                // the result is the prefix, two spaces and the suffix.
                DrvtWkCldStr = "个 "+selectedFtIRWkStr+" (工作日)";
            }

            //支付假日调整
            PyHolRlStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125863", CurTrade.DrwSdPyHolRlCd);
            #endregion

            #region 期权费信息
            // Only the first expense entry is read; any further entries are not shown. With no
            // entries, the expense properties keep their previous values.
            if (CurTrade.EpsInsnGRP != null && CurTrade.EpsInsnGRP.Count > 0)
            {
                // The description is looked up in parameter set "114296" from this same
                // first-entry code.
                CostDrcCd = CurTrade.EpsInsnGRP[0].CostDrcCd;
                //费用方向描述
                CostDrcCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", CurTrade.EpsInsnGRP[0].CostDrcCd);
                //期权费金额
                EpnsAmtStr = string.Format("{0:N2}", DataConvert.Object2Decimal(CurTrade.EpsInsnGRP[0].EpnsAmt));
                //费用币种名称
                CostCcyName = CurTrade.EpsInsnGRP[0].CostCcyName;

                //费用日期不为空时优先显示费用日期，否则显示费用日
                if (!string.IsNullOrWhiteSpace(CurTrade.EpsInsnGRP[0].PymDt))
                {
                    //费用日期
                    DlayDysStr = CurTrade.EpsInsnGRP[0].PymDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                    // A payment date, when present, is reformatted from "yyyyMMdd" to
                    // "yyyy-MM-dd", for example "20240105" becomes "2024-01-05". The day-count
                    // flag is set to false so the view shows a date rather than a number of days.
                    IsShowDlayDys = false;
                }
                else if (!string.IsNullOrWhiteSpace(CurTrade.EpsInsnGRP[0].DlayDys))
                {
                    //费用天数
                    DlayDysStr = CurTrade.EpsInsnGRP[0].DlayDys;
                    // With no date but a delay count, the count is shown as stored and the flag
                    // switches the view to days. If both are blank, neither DlayDysStr nor
                    // IsShowDlayDys is assigned.
                    IsShowDlayDys = true;
                }
            }
            //是否显示期权费
            IsShowEpsInsn = CurTrade.TxnPpsCd == "29";
            #endregion

            //是否显示利率设置
            RateSetBtnVisibility = Constants.NewIndexRateList.Contains(FtIRNmStr) ? Visibility.Visible : Visibility.Collapsed;

            // The rate-setting button check just above uses FtIRNmStr, so it must run after the
            // leg branch has set the floating rate name; the button is shown only when that name
            // is in Constants.NewIndexRateList.
            if (CurTrade?.InSNDRVTINTSETGRP?.Count > 0)
            {
                // Splits the rate-setting entries on whether NewBsIRtRsetDrcCd is blank. Only the
                // first entry of each kind is kept, and either may be null when no entry matches.
                FixedRateSettingMdl = CurTrade.InSNDRVTINTSETGRP.Where(p => string.IsNullOrWhiteSpace(p.NewBsIRtRsetDrcCd)).FirstOrDefault();
                FloatRateSettingMdl = CurTrade.InSNDRVTINTSETGRP.Where(p => !string.IsNullOrWhiteSpace(p.NewBsIRtRsetDrcCd)).FirstOrDefault();

                if (FloatRateSettingMdl != null)
                {
                    // Sets the reset holiday on the chosen entry itself, the same object held in
                    // CurTrade's list, to the id of the first calendar with use type "01". It
                    // becomes null when there is no such calendar or no calendar list.
                    FloatRateSettingMdl.ResetHoliday = CurTrade.WkCldInsnGRP?.FirstOrDefault(p => p.DrvtWkCldUseTpCd == "01")?.DrvtWkCldID;
                }
            }

        }
        #endregion
    }
}
