/*
 * A read-only WPF detail view model that shows one rate-setting record. It turns the record's
 * codes into display strings and also exposes fixed tooltip texts. The constructor only stores the
 * InSNDRVTINTSET model, and the bound properties are filled when the view reports it has loaded.
 * Most fields go through ParamHandler lookups, which take a fixed category code and the record's
 * value; a few day counts and the precision are copied as they are. A close command ends the
 * dialog with a false result.
 */
using Velritor.Frame;
using Velritor.Plugin.Rate.Model;
using Allemex.Common;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Plain holder for two string properties, with no logic of its own.
    /// </summary>
    public class PointRmndrInfo
    {
        public string pdId { get; set; }
        public string sndTm { get; set; }
    }

    /// <summary>
    /// Plain holder for four settable string properties, with no logic or validation.
    /// </summary>
    public class DmppClientRefreshInfo
    {
        public string PDID { get; set; }
        public string SndTm { get; set; }
        public string EntrstIttPartyCLCd { get; set; }
        public string FtIRNm { get; set; }
    }

    /// <summary>
    /// 利率设置详情
    /// </summary>
    public class RateSettingShowViewModel : BaseViewModel
    {
        /// <summary>
        /// The record passed to the constructor, and the only source InitData reads; if it is null,
        /// every display property keeps its default (null strings, IsChecked false).
        /// </summary>
        public InSNDRVTINTSET InSNDRVTINTSET;
        private string isCompoundInterestStr;

        /// <summary>
        /// 利息计算方式
        /// </summary>
        public string IsCompoundInterestStr
        {
            get { return isCompoundInterestStr; }
            // Every settable display property stores its value through the base class's Set
            // helper, using the same pattern as here; InitData assigns all of them in one pass.
            set { this.Set(() => IsCompoundInterestStr, ref isCompoundInterestStr, value); }
        }

        /// <summary>
        /// 利息计算方式TooltipI
        /// </summary>
        public string IsCompoundInterestTooltip
        {
            // Tooltip properties have no backing field and no setter, so they always return this
            // fixed text whatever record is loaded.
            get { return "由隔夜新基准利率计算某段时期内的区间利率时，采用复利还是单利"; }
        }

        private string rateCalcFrequencyStr;

        /// <summary>
        /// 利率计算频率
        /// </summary>
        public string RateCalcFrequencyStr
        {
            get { return rateCalcFrequencyStr; }
            set { this.Set(() => RateCalcFrequencyStr, ref rateCalcFrequencyStr, value); }
        }

        /// <summary>
        /// 利率计算频率Tooltip
        /// </summary>
        public string RateCalcFrequencyTooltip
        {
            get { return "新基准利率均暂为隔夜利率，按工作日更新利率值（Daily）"; }
        }

        private string rateCalcModeStr;

        /// <summary>
        /// 利率计算方式
        /// </summary>
        public string RateCalcModeStr
        {
            get { return rateCalcModeStr; }
            set { this.Set(() => RateCalcModeStr, ref rateCalcModeStr, value); }
        }

        /// <summary>
        /// 利率计算方式Tooltip
        /// </summary>
        public string RateCalcModeTooltip
        {
            get { return "由隔夜新基准利率计算某段时期内的区间利率时，加的点差是否参与每次单利或复利计算，暂定为均不参与计算（Spread Exclusive）。点差仅最后参与利息计算。"; }
        }

        private string rateCalcInterestModeStr;

        /// <summary>
        /// 利率计算天数规则
        /// </summary>
        public string RateCalcInterestModeStr
        {
            get { return rateCalcInterestModeStr; }
            set { this.Set(() => RateCalcInterestModeStr, ref rateCalcInterestModeStr, value); }
        }

        /// <summary>
        /// 利率计算天数规则Tooltip
        /// </summary>
        public string RateCalcInterestModeTooltip
        {
            get { return "利率计算的天数规则"; }
        }

        private string floatingRateAccuracy;

        /// <summary>
        /// 浮动利率精度
        /// </summary>
        public string FloatingRateAccuracy
        {
            // Copied straight from the record's IntDPNBt, with no lookup or conversion, so a
            // stored "5" is shown as "5" and not as a percentage.
            get { return floatingRateAccuracy; }
            set { this.Set(() => FloatingRateAccuracy, ref floatingRateAccuracy, value); }
        }

        /// <summary>
        /// 浮动利率精度Tooltip
        /// </summary>
        public string FloatingRateAccuracyTooltip
        {
            get { return "计算出某段时期内区间利率的精确度。例如，此处填5则代表精确至0.00001%"; }
        }

        private string resetPositionStr;

        /// <summary>
        /// 利率Reset位
        /// </summary>
        public string ResetPositionStr
        {
            get { return resetPositionStr; }
            set { this.Set(() => ResetPositionStr, ref resetPositionStr, value); }
        }

        /// <summary>
        /// 利率Reset位Tooltip
        /// </summary>
        public string ResetPositionTooltip
        {
            get { return "知晓区间利率的时点，期初就可知晓（In Advance）还是只能等至期末知晓（In Arrears）。新基准利率情形下，因只有等期末知晓计息期内每日利率值之后，才能计算出此期间的区间利率，故为In Arrears."; }
        }

        private string paymentDelay;

        /// <summary>
        /// 交割延迟
        /// </summary>
        public string PaymentDelay
        {
            get { return paymentDelay; }
            set { this.Set(() => PaymentDelay, ref paymentDelay, value); }
        }

        private string paymentDelayTooltip;

        /// <summary>
        /// Returns a constant, like the other tooltips; the paymentDelayTooltip field above is
        /// never read or written here.
        /// </summary>
        public string PaymentDelayTooltip
        {
            get { return "延迟交割的工作日天数"; }
        }

        private string recallCalcuModeStr;

        /// <summary>
        /// 新基准利率回溯计算方式
        /// </summary>
        public string RecallCalcuModeStr
        {
            get { return recallCalcuModeStr; }
            set { this.Set(() => RecallCalcuModeStr, ref recallCalcuModeStr, value); }
        }

        /// <summary>
        /// 新基准利率回溯计算方式Tooltip
        /// </summary>
        public string RecallCalcuModeTooltip
        {
            get { return "用历史利率替代当前利率的方式。Lookback：直接用历史前N天的利率值当做今日值，Observation Shift：把现有计息区间往历史挪移N个工作日后，看新区间内各日利率值，并以新区间内的日期权重计算区间利率。N由后续字段设定。"; }
        }

        private string rateConfirmDays;

        /// <summary>
        /// 利率确认天数
        /// </summary>
        public string RateConfirmDays
        {
            get { return rateConfirmDays; }
            set { this.Set(() => RateConfirmDays, ref rateConfirmDays, value); }
        }

        /// <summary>
        /// 利率确认天数Tooltip
        /// </summary>
        public string RateConfirmDaysTooltip
        {
            get { return "针对Lookback或Observation Shift，往历史前移的工作日天数N"; }
        }

        private bool isChecked;

        /// <summary>
        /// 是否开启特殊设置
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            // Set only by InitData, and derived from whether the index reference days value is
            // present rather than read from its own record field.
            set { this.Set(() => IsChecked, ref isChecked, value); }
        }

        private string rateLockDays;

        /// <summary>
        /// 利率锁定天数
        /// </summary>
        public string RateLockDays
        {
            get { return rateLockDays; }
            set { this.Set(() => RateLockDays, ref rateLockDays, value); }
        }

        private string indexReferenceDays;

        /// <summary>
        /// 指数引用特别观察天数
        /// </summary>
        public string IndexReferenceDays
        {
            get { return indexReferenceDays; }
            set { this.Set(() => IndexReferenceDays, ref indexReferenceDays, value); }
        }

        /// <summary>
        /// 指数引用特别观察天数Tooltip
        /// </summary>
        public string IndexReferenceDaysTooltip
        {
            get { return "对于每个计息期，人为设定期末多少个观察日的利率值为相同。例如，若每个计息期最后5个观察日的利率值均设为相同，则为最后（4）天利率看倒数第（5）个观察日的价格"; }
        }

        private string resetHoliday;

        /// <summary>
        /// 利率重置日
        /// </summary>
        public string ResetHoliday
        {
            get { return resetHoliday; }
            set { this.Set(() => ResetHoliday, ref resetHoliday, value); }
        }

        /// <summary>
        /// Does no lookups here; the display strings stay null until ViewLoaded runs InitData, so
        /// the record is read when the view loads, not when the object is built.
        /// </summary>
        public RateSettingShowViewModel(InSNDRVTINTSET rateSettingMdl)
        {
            InSNDRVTINTSET = rateSettingMdl;
        }

        /// <summary>
        /// The base ViewLoaded runs first, and then the record is mapped into the bound properties.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            InitData();
        }

        /// <summary>
        /// Coded fields are translated with ParamHandler, one fixed category code per field;
        /// RateCalcFrequencyStr and ResetPositionStr use the English-name lookup and the rest use
        /// the plain-name lookup. Day counts and the precision are assigned as raw strings.
        /// </summary>
        private void InitData()
        {
            // Without a record there is nothing to map, so the properties keep their defaults and
            // the view shows blanks instead of failing.
            if (InSNDRVTINTSET != null)
            {
                //利息计算方式
                IsCompoundInterestStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("117000", InSNDRVTINTSET.IntIntArMtdCd);

                //RateCalcFrequencyStr  利率计算频率
                RateCalcFrequencyStr = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("116906", InSNDRVTINTSET.CmpdIntFrqCd);

                //RateCalcModeStr 利率计算方式
                RateCalcModeStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114331", InSNDRVTINTSET.CmpdIntClMtdCd);

                //RateCalcInterestModeStr  利率计算天数规则
                RateCalcInterestModeStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125837", InSNDRVTINTSET.IntArRlCd);

                //FloatingRateAccuracy  浮动利率精度
                FloatingRateAccuracy = InSNDRVTINTSET.IntDPNBt;

                //ResetPositionStr  利率Reset位    
                ResetPositionStr = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("158735", InSNDRVTINTSET.NewBsIRtRsetDrcCd);

                //PaymentDelay  交割延迟
                PaymentDelay = InSNDRVTINTSET.PyDayDlayDys;

                //RecallCalcuModeStr  新基准利率回溯计算方式
                RecallCalcuModeStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("157716", InSNDRVTINTSET.FnMktDlayMchsmCd);

                //RateConfirmDays  利率确认天数
                RateConfirmDays = InSNDRVTINTSET.ObsvDlayDys;


                // Shown as raw text; no lookup is done for the lock days.
                RateLockDays = InSNDRVTINTSET.IntRtLockDys;//利率锁定天数

                // The same raw value also decides IsChecked on the next line, so these two always
                // agree.
                IndexReferenceDays = InSNDRVTINTSET.IdxSpclPcsgRefDys;//指数引用特别观察天数

                // The special setting counts as on only when the text has a non-whitespace
                // character: "5" gives true, while null, "" or "  " give false.
                IsChecked = !string.IsNullOrWhiteSpace(InSNDRVTINTSET.IdxSpclPcsgRefDys);

                //ResetHoliday  利率重置日
                ResetHoliday = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("124679", InSNDRVTINTSET.ResetHoliday);
            }
        }

        private ICommand closeCommand;

        public ICommand CloseCommand
        {
            // The RelayCommand is created on the first read and cached, so every later binding
            // gets the same instance.
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction)); }
        }

        private void OnCloseAction()
        {
            // Sets DialogResult to false on the base class's Window, reporting a cancelled result
            // to whoever opened this detail view; nothing from the record is saved or changed.
            Window.DialogResult = false;
        }
    }
}
