/*
 * Backs a modal dialog that edits new benchmark rate settings held in an InSNDRVTINTSET, exposing
 * each field as a bindable property with option lists from ParamHandler. The constructor keeps the
 * passed model and, as a baseline, the result of Clone. ViewLoaded fills the option lists, then
 * copies the model's fields in; with no model and a non-blank FloatRate, it applies defaults from
 * Constants.NewIndexRateDefaultSettingDic instead. Change commands toggle the *Enabled flags and
 * clear fields that stop applying. Submit validates, writes the fields back into the model and
 * sets DialogResult true; Cancel compares DisplayToModel with the baseline and confirms before
 * closing with false.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 利率设置Model
    /// </summary>
    public class RateSettingViewModel : BaseViewModel
    {
        /// <summary>
        /// InSNDRVTINTSET
        /// </summary>
        public InSNDRVTINTSET InSNDRVTINTSET;
        /// <summary>
        /// 原始值
        /// </summary>
        private InSNDRVTINTSET OriginalInSNDRVTINTSET;
        /// <summary>
        /// 是否有浮动利率
        /// </summary>
        private bool isFloatRate = false;
        /// <summary>
        ///  是否复合利息
        /// </summary>
        private string isCompoundInterest;
        /// <summary>
        /// 利率计算频率
        /// </summary>
        private string rateCalcFrequency;
        /// <summary>
        /// 利率计算方式
        /// </summary>
        private string rateCalcMode;
        /// <summary>
        /// 利率计算付息方式
        /// </summary>
        private string rateCalcInterestMode;
        /// <summary>
        /// 浮动利率精度（百分比小数点后位数）
        /// </summary>
        private string floatingRateAccuracy;
        /// <summary>
        /// 知晓区间利率时点
        /// </summary>
        private string resetPosition;
        /// <summary>
        /// 延迟交割的工作日天数
        /// </summary>
        private string paymentDelay;
        /// <summary>
        /// 利率数据接收后回溯计算方式
        /// </summary>
        private string recallCalcuMode;
        /// <summary>
        /// 利率确定（前移工作日天数）
        /// </summary>
        private string rateConfirmDays;
        /// <summary>
        /// 是否输入`独立复合
        /// </summary>
        private bool isChecked = false;
        /// <summary>
        /// X （锁定利率的工作日天数）
        /// </summary>
        private string rateLockDays;
        /// <summary>
        /// 独立复合_Y
        /// </summary>
        private string indexReferenceDays;
        /// <summary>
        /// 节假日
        /// </summary>
        private string resetHoliday;
        /// <summary>
        /// 控制利率计算方式等字段的可编辑性
        /// </summary>
        private bool rateCalcEnabled = false;

        /// <summary>
        /// 控制回溯计算方式的可编辑性
        /// </summary>
        private bool recallCalcuModeEnabled = false;
        /// <summary>
        /// 控制利率确定天数的可编辑性
        /// </summary>
        private bool rateConfirmDaysEnabled = false;
        /// <summary>
        /// 控制独立复合——Y的可编辑性
        /// </summary>
        private bool indexReferenceDaysEnabled = false;
        /// <summary>
        /// 是否复合计算资料源
        /// </summary>
        private ObservableCollection<Param> isCompoundIntDataSource = null;
        /// <summary>
        /// 计算频率资料源
        /// </summary>
        private ObservableCollection<Param> rateCalcFrqDataSource = null;
        /// <summary>
        /// 利率计算方式资料源
        /// </summary>
        private ObservableCollection<Param> rateCalcModeDataSource = null;
        /// <summary>
        /// 利率计算付息方式资料源
        /// </summary>
        private ObservableCollection<Param> rateCalcIntModeDataSource = null;
        /// <summary>
        /// 知晓时点
        /// </summary>
        private ObservableCollection<Param> resetPositionDataSource = null;
        /// <summary>
        /// 回溯计算方式
        /// </summary>
        private ObservableCollection<Param> recallCalcuModeDataSource = null;
        /// <summary>
        /// 节假日
        /// </summary>
        private ObservableCollection<Param> resetHolidayDataSource = null;

        /// <summary>
        /// 是否有浮动利率
        /// </summary>
        public bool IsFloatRate
        {
            // IsFloatRate is part of every *Enabled flag computed in InitData, SetDefalut and
            // OnIsCheckedChangedAction, and it makes ResetPosition and ResetHoliday required in
            // RequiredValidate; the constructor assigns it.
            get { return this.isFloatRate; }
            set { Set(() => this.IsFloatRate, ref this.isFloatRate, value); }
        }
        /// <summary>
        ///  是否复合利息
        /// </summary>
        public string IsCompoundInterest
        {
            // Holds a code from IsCompoundIntDataSource. Empty means no compound choice:
            // OnIsCompoundIntChangedAction then disables and clears the four dependent rate
            // calculation fields, and RequiredValidate makes them optional.
            get { return this.isCompoundInterest; }
            set
            {
                Set(() => this.IsCompoundInterest, ref this.isCompoundInterest, value);
            }
        }
        /// <summary>
        /// 利率计算频率
        /// </summary>
        public string RateCalcFrequency
        {
            get { return this.rateCalcFrequency; }
            set
            {
                Set(() => this.RateCalcFrequency, ref this.rateCalcFrequency, value);
            }
        }
        /// <summary>
        /// 利率计算方式
        /// </summary>
        public string RateCalcMode
        {
            get { return this.rateCalcMode; }
            set
            {
                Set(() => this.RateCalcMode, ref this.rateCalcMode, value);
            }
        }
        /// <summary>
        /// 利率计算付息方式
        /// </summary>
        public string RateCalcInterestMode
        {
            get { return this.rateCalcInterestMode; }
            set
            {
                Set(() => this.RateCalcInterestMode, ref this.rateCalcInterestMode, value);
            }
        }
        /// <summary>
        /// 浮动利率精度（百分比小数点后位数）
        /// </summary>
        public string FloatingRateAccuracy
        {
            // Kept as text; the default rule set accepts only one or two digits (0–99), and the
            // required rule set demands it whenever IsCompoundInterest is set.
            get { return this.floatingRateAccuracy; }
            set
            {
                Set(() => this.FloatingRateAccuracy, ref this.floatingRateAccuracy, value);
            }
        }
        /// <summary>
        /// 知晓区间利率时点
        /// </summary>
        public string ResetPosition
        {       
            // The code "3" is the value that unlocks RecallCalcuMode in InitData, SetDefalut and
            // OnResetPositionChangedAction, while ResetPositionConditionValidate compares against
            // the ParVal whose English name is "In Arrears".
            get { return this.resetPosition; }
            set
            {
                Set(() => this.ResetPosition, ref this.resetPosition, value);
            }
        }
        /// <summary>
        /// 延迟交割的工作日天数
        /// </summary>
        public string PaymentDelay
        {
            // PaymentDelay has no enabling flag and no required rule; it is range-checked 0–99
            // and, when non-empty, satisfies the In Arrears cross-field check on its own.
            get { return this.paymentDelay; }
            set
            {
                Set(() => this.PaymentDelay, ref this.paymentDelay, value);
            }
        }
        /// <summary>
        /// 利率数据接收后回溯计算方式
        /// </summary>
        public string RecallCalcuMode
        {
            // Editable only while ResetPosition is "3"; a non-empty value unlocks RateConfirmDays
            // and makes it required.
            get { return this.recallCalcuMode; }
            set
            {
                Set(() => this.RecallCalcuMode, ref this.recallCalcuMode, value);
            }
        }
        /// <summary>
        /// 利率确定（前移工作日天数）
        /// </summary>
        public string RateConfirmDays
        {
            // RateConfirmDays is cleared whenever RecallCalcuMode is emptied or ResetPosition
            // changes away from "3".
            get { return this.rateConfirmDays; }
            set
            {
                Set(() => this.RateConfirmDays, ref this.rateConfirmDays, value);
            }
        }
        /// <summary>
        ///  是否输入`独立复合
        /// </summary>
        public bool IsChecked
        {
            // IsChecked drives IndexReferenceDaysEnabled and the required rule for
            // IndexReferenceDays; the model does not store it, so on load it is derived from
            // whether IdxSpclPcsgRefDys is non-blank.
            get { return this.isChecked; }
            set
            {
                Set(() => this.IsChecked, ref this.isChecked, value);
            }
        }
        /// <summary>
        /// X （锁定利率的工作日天数）
        /// </summary>
        public string RateLockDays
        {
            // X is not computed by its own logic: IndexReferenceDaysChanged sets it to Y minus
            // one, and unchecking IsChecked clears it.
            get { return this.rateLockDays; }
            set
            {
                Set(() => this.RateLockDays, ref this.rateLockDays, value);
            }
        }
        /// <summary>
        /// 独立复合_Y
        /// </summary>
        public string IndexReferenceDays
        {
            // PropertyChangedEx dispatches changes of this property to IndexReferenceDaysChanged,
            // which keeps RateLockDays in step with it.
            get { return this.indexReferenceDays; }
            set
            {
                Set(() => this.IndexReferenceDays, ref this.indexReferenceDays, value);
            }
        }
        /// <summary>
        /// 节假日
        /// </summary>
        public string ResetHoliday
        {
            // Required whenever IsFloatRate is true; SetDefalut assigns it only a value found in
            // ResetHolidayDataSource, otherwise null.
            get { return this.resetHoliday; }
            set
            {
                Set(() => this.ResetHoliday, ref this.resetHoliday, value);
            }
        }
        /// <summary>
        /// 控制利率计算方式等字段的可编辑性
        /// </summary>
        public bool RateCalcEnabled
        {
            // Assigned together with IsCompoundInterest in InitData, SetDefalut and
            // OnIsCompoundIntChangedAction, which keeps the flag in step with whether a compound
            // choice exists.
            get { return this.rateCalcEnabled; }
            set
            {
                Set(() => this.RateCalcEnabled, ref this.rateCalcEnabled, value);
            }
        }

        /// <summary>
        /// 控制回溯计算方式的可编辑性
        /// </summary>
        public bool RecallCalcuModeEnabled
        {
            get { return this.recallCalcuModeEnabled; }
            set
            {
                Set(() => this.RecallCalcuModeEnabled, ref this.recallCalcuModeEnabled, value);
            }
        }
        /// <summary>
        /// 控制利率确定天数的可编辑性
        /// </summary>
        public bool RateConfirmDaysEnabled
        {
            get { return this.rateConfirmDaysEnabled; }
            set
            {
                Set(() => this.RateConfirmDaysEnabled, ref this.rateConfirmDaysEnabled, value);
            }
        }
        /// <summary>
        /// 控制独立复合——Y的可编辑性
        /// </summary>
        public bool IndexReferenceDaysEnabled
        {
            get { return this.indexReferenceDaysEnabled; }
            set
            {
                Set(() => this.IndexReferenceDaysEnabled, ref this.indexReferenceDaysEnabled, value);
            }
        }
        /// <summary>
        /// 是否复合计算资料源
        /// </summary>
        public ObservableCollection<Param> IsCompoundIntDataSource
        {
            // Like the other option lists below, this list is replaced as a whole by an assignment
            // in InitDataSource rather than filled item by item.
            get { return this.isCompoundIntDataSource; }
            set
            {
                Set(() => this.IsCompoundIntDataSource, ref this.isCompoundIntDataSource, value);
            }
        }
        /// <summary>
        /// 计算频率资料源
        /// </summary>
        public ObservableCollection<Param> RateCalcFrqDataSource
        {
            get { return this.rateCalcFrqDataSource; }
            set
            {
                Set(() => this.RateCalcFrqDataSource, ref this.rateCalcFrqDataSource, value);
            }
        }
        /// <summary>
        /// 利率计算方式资料源
        /// </summary>
        public ObservableCollection<Param> RateCalcModeDataSource
        {
            get { return this.rateCalcModeDataSource; }
            set
            {
                Set(() => this.RateCalcModeDataSource, ref this.rateCalcModeDataSource, value);
            }
        }
        /// <summary>
        /// 利率计算付息方式资料源
        /// </summary>
        public ObservableCollection<Param> RateCalcIntModeDataSource
        {
            get { return this.rateCalcIntModeDataSource; }
            set
            {
                Set(() => this.RateCalcIntModeDataSource, ref this.rateCalcIntModeDataSource, value);
            }
        }
        /// <summary>
        /// 知晓时点
        /// </summary>
        public ObservableCollection<Param> ResetPositionDataSource
        {
            // ResetPositionConditionValidate searches this list by ParmEngNm to find the In
            // Arrears code, so the list has to be filled before Submit runs.
            get { return this.resetPositionDataSource; }
            set
            {
                Set(() => this.ResetPositionDataSource, ref this.resetPositionDataSource, value);
            }
        }
        /// <summary>
        /// 回溯计算方式
        /// </summary>
        public ObservableCollection<Param> RecallCalcuModeDataSource
        {
            get { return this.recallCalcuModeDataSource; }
            set
            {
                Set(() => this.RecallCalcuModeDataSource, ref this.recallCalcuModeDataSource, value);
            }
        }
        /// <summary>
        /// 节假日
        /// </summary>
        public ObservableCollection<Param> ResetHolidayDataSource
        {
            // Read by SetDefalut to resolve the default holiday value against the available
            // entries.
            get { return this.resetHolidayDataSource; }
            set
            {
                Set(() => this.ResetHolidayDataSource, ref this.resetHolidayDataSource, value);
            }
        }
        /// <summary>
        /// 是否复合利息tooltip
        /// </summary>
        public string IsCompoundInterestTooltip
        {
            // The tooltip texts are fixed strings returned on every read; they do not come from
            // the parameter tables.
            get { return @"由隔夜新基准利率计算某段时期内的区间利率时，采用复利还是单利"; }
        }
        /// <summary>
        /// 利率计算频率tooltip
        /// </summary>
        public string RateCalcFrequencyTooltip
        {
            get { return @"新基准利率均暂为隔夜利率，按工作日更新利率值（Daily）"; }
        }
        /// <summary>
        /// 利率计算方式tooltip
        /// </summary>
        public string RateCalcModeTooltip
        {
            get { return @"由隔夜新基准利率计算某段时期内的区间利率时，加的点差是否参与每次单利或复利计算，暂定为均不参与计算（Spread Exclusive）。点差仅最后参与利息计算。"; }
        }
        /// <summary>
        /// 利率计算付息方式tooltip
        /// </summary>
        public string RateCalcInterestModeTooltip
        {
            get { return @"利率计算的天数规则"; }
        }

        /// <summary>
        /// 浮动利率精度（百分比小数点后位数）tooltip
        /// </summary>
        public string FloatingRateAccuracyTooltip
        {
            get { return @"计算出某段时期内区间利率的精确度。例如，此处填5则代表精确至0.00001%"; }
        }
        /// <summary>
        /// 知晓区间利率时点tooltip
        /// </summary>
        public string ResetPositionTooltip
        {
            get { return @"知晓区间利率的时点，期初就可知晓（In Advance）还是只能等至期末知晓（In Arrears）。新基准利率情形下，因只有等期末知晓计息期内每日利率值之后，才能计算出此期间的区间利率，故为In Arrears."; }
        }
        /// <summary>
        /// 延迟交割的工作日天数tooltip
        /// </summary>
        public string PaymentDelayTooltip
        {
            get { return @"延迟交割的工作日天数"; }
        }
        /// <summary>
        /// 利率数据接收后回溯计算方式tooltip
        /// </summary>
        public string RecallCalcuModeTooltip
        {
            get { return @"用历史利率替代当前利率的方式。Lookback：直接用历史前N天的利率值当做今日值，Observation Shift：把现有计息区间往历史挪移N个工作日后，看新区间内各日利率值，并以新区间内的日期权重计算区间利率。N由后续字段设定。"; }
        }
        /// <summary>
        /// 利率确定（前移工作日天数）tooltip
        /// </summary>
        public string RateConfirmDaysTooltip
        {
            get { return @"针对Lookback或Observation Shift，往历史前移的工作日天数N"; }
        }
        /// <summary>
        /// 独立复合_Y tooltip
        /// </summary>
        public string IndexReferenceDaysTooltip
        {
            // With Y = 5, IndexReferenceDaysChanged makes RateLockDays 4, which matches this
            // text's example: the last 4 days use the rate of the 5th-last observation day.
            get { return @"对于每个计息期，人为设定期末多少个观察日的利率值为相同。例如，若每个计息期最后5个观察日的利率值均设为相同，则为最后（4）天利率看倒数第（5）个观察日的价格"; }
        }
        /// <summary>
        /// Backing fields for lazily created commands: each getter builds its RelayCommand on first
        /// read with ?? and returns that same instance afterwards.
        /// </summary>
        private ICommand submitCommand;
        private ICommand cancelCommand;

        /// <summary>
        /// Submit按钮command
        /// </summary>
        public ICommand SubmitCommand
        {
            get { return submitCommand ?? (submitCommand = new RelayCommand(OnSubmitAction)); }
        }
        /// <summary>
        /// Cancel按钮command
        /// </summary>
        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }
        }

        /// <summary>
        /// Cancel按钮事件
        /// </summary>
        private void OnCancelAction()
        {
            // DisplayToModel builds a fresh object from the current fields, and Equals against the
            // baseline decides whether anything changed; any difference asks the user before the
            // edits are discarded.
            if (!DisplayToModel().Equals(OriginalInSNDRVTINTSET))
            {
                var confirmResult = ConfirmMessageBox.Show("", "当前利率设置已更改，确认放弃更改？", MessageBoxButton.YesNo);
                // Any answer other than Yes keeps the dialog open with the edits intact.
                if (confirmResult != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // A DialogResult of false closes the dialog without writing anything into
            // InSNDRVTINTSET.
            this.Window.DialogResult = false;
        }
        /// <summary>
        /// 是否复合指标计算方式更改时触发变化（强制选择计算频率、计算方式、付息方式、精度）
        /// </summary>
        private ICommand isCompoundIntChangedCommand;
        /// <summary>
        /// 知晓时点改变触发（控制回溯计算方式的可编辑性）
        /// </summary>
        private ICommand resetPositionChangedCommand;
        /// <summary>
        /// 回溯计算方式改变触发（强制选择利率确定天数）
        /// </summary>
        private ICommand recallCalcuModeChangedCommand;
        /// <summary>
        /// 独立复合——Y的可编辑性
        /// </summary>
        private ICommand ischeckedCommand;

        /// <summary>
        /// 是否复合指标计算方式更改时触发变化（强制选择计算频率、计算方式、付息方式、精度）
        /// </summary>
        public ICommand IsCompoundIntChangedCommand
        {
            // The action reads IsCompoundInterest rather than a command parameter, so it acts on
            // whatever value the property holds when the command runs; the other change commands
            // below follow the same pattern.
            get { return isCompoundIntChangedCommand ?? (isCompoundIntChangedCommand = new RelayCommand(OnIsCompoundIntChangedAction)); }
        }
        /// <summary>
        /// 知晓时点改变触发（控制回溯计算方式的可编辑性）
        /// </summary>
        public ICommand ResetPositionChangedCommand
        {
            get { return resetPositionChangedCommand ?? (resetPositionChangedCommand = new RelayCommand(OnResetPositionChangedAction)); }
        }
        /// <summary>
        /// 回溯计算方式改变触发（强制选择利率确定天数）
        /// </summary>
        public ICommand RecallCalcuModeChangedCommand
        {
            get { return recallCalcuModeChangedCommand ?? (recallCalcuModeChangedCommand = new RelayCommand(OnRecallCalcuModeChangedAction)); }
        }
        /// <summary>
        /// 独立复合——Y的可编辑性
        /// </summary>
        public ICommand IsCheckedCommand
        {
            get { return ischeckedCommand ?? (ischeckedCommand = new RelayCommand(OnIsCheckedChangedAction)); }
        }
        /// <summary>
        /// Key into Constants.NewIndexRateDefaultSettingDic. It starts empty, and InitData consults
        /// it only when no model was passed in, so it must be assigned before the view loads for
        /// defaults to apply.
        /// </summary>
        public string FloatRate = string.Empty;
        // 是否复合指标计算方式必填验证规则
        private readonly string validationRequireRule = "ValidationRequireRule";

        // 知晓时点时点为‘期末已知’回溯为空，回溯不为空，计算频率为空 必填其一验证规则
        private readonly string resetPositionValidationRule = "ResetPositionValidationRule";

        //"小数点位数"  验证规则
        private string regex_0To99 = "^[0-9]{1,2}$";
        //"最后X天利率看倒数第Y个观察日的价格_Y"  验证规则
        private string regex_1To99 = "^(([1-9][0-9])|[1-9])$";
        /// <summary>
        /// RateSettingViewModel构造函数
        /// </summary>
        /// <param name="rateSettingMdl">新基准利率数据</param>
        public RateSettingViewModel(InSNDRVTINTSET rateSettingMdl, bool isFloatRate)
        {
            // The passed model may be null. It is kept as the object that Submit writes into,
            // while OriginalInSNDRVTINTSET holds the Clone result (or null when no model was
            // given) as the baseline that Cancel compares against.
            InSNDRVTINTSET = rateSettingMdl;
            IsFloatRate = isFloatRate;
            OriginalInSNDRVTINTSET = InSNDRVTINTSET?.Clone(InSNDRVTINTSET);
        }

        public override void ViewLoaded()
        {
            // The option lists are built before InitData, so the selected codes assigned there
            // already have lists to match.
            base.ViewLoaded();
            InitDataSource();
            InitData();
        }

        /// <summary>
        /// 初始化资料源
        /// </summary>
        private void InitDataSource()
        {
            // 是否复合利息
            List<Param> isCompoundIntDataSourceList = ParamHandler.Instance.GetParamBySrcEntId("117000");
            // Each list comes from ParamHandler by a parameter source id and is converted with
            // ParamHelper.ToObservableCollectionWithClone before being assigned to its bound
            // property.
            IsCompoundIntDataSource = ParamHelper.ToObservableCollectionWithClone(isCompoundIntDataSourceList, true);
            // 计算频率
            List<Param> rateCalcFrqDataSourceList = ParamHandler.Instance.GetParamBySrcEntId("116906");
            RateCalcFrqDataSource = ParamHelper.ToObservableCollectionWithClone(rateCalcFrqDataSourceList, true);
            // 利率计算方式
            List<Param> rateCalcModeDataSourceList = ParamHandler.Instance.GetParamBySrcEntId("114331");
            RateCalcModeDataSource = ParamHelper.ToObservableCollectionWithClone(rateCalcModeDataSourceList, true);
            // 知晓时点
            List<Param> resetPositionDataSourceList = ParamHandler.Instance.GetParamBySrcEntId("158735");
            ResetPositionDataSource = ParamHelper.ToObservableCollectionWithClone(resetPositionDataSourceList, true);
            // 回溯计算方式
            List<Param> recallCalcuModeDataSourceList = ParamHandler.Instance.GetParamBySrcEntId("157716");
            RecallCalcuModeDataSource = ParamHelper.ToObservableCollectionWithClone(recallCalcuModeDataSourceList, true);
            // 利率计算付息方式
            List<Param> rateCalcIntModeDataSourceList = ParamHandler.Instance.GetParamBySrcEntId("125837");
            RateCalcIntModeDataSource = ParamHelper.ToObservableCollectionWithClone(rateCalcIntModeDataSourceList, true);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // A passed model takes priority over defaults: with a model, every field is copied
            // from it and FloatRate is ignored. Without one, defaults apply only for a non-blank
            // FloatRate; otherwise all properties keep their initial null or false values.
            if (InSNDRVTINTSET != null)
            {
                this.IsCompoundInterest = InSNDRVTINTSET.IntIntArMtdCd;
                // Each *Enabled flag is computed right after the value that drives it and always
                // includes IsFloatRate, so for a non-floating rate all dependent inputs load
                // locked even when the model holds values.
                this.RateCalcEnabled = this.IsFloatRate && !string.IsNullOrWhiteSpace(InSNDRVTINTSET.IntIntArMtdCd);
                this.RateCalcFrequency = InSNDRVTINTSET.CmpdIntFrqCd;
                this.RateCalcMode = InSNDRVTINTSET.CmpdIntClMtdCd;
                this.RateCalcInterestMode = InSNDRVTINTSET.IntArRlCd;
                this.FloatingRateAccuracy = InSNDRVTINTSET.IntDPNBt;
                this.ResetPosition = InSNDRVTINTSET.NewBsIRtRsetDrcCd;
                // Only the code "3" unlocks the recall mode; any other reset position, null
                // included, leaves it disabled.
                this.RecallCalcuModeEnabled = this.IsFloatRate && this.ResetPosition == "3";
                this.PaymentDelay = InSNDRVTINTSET.PyDayDlayDys;
                this.RecallCalcuMode = InSNDRVTINTSET.FnMktDlayMchsmCd;
                this.RateConfirmDaysEnabled = this.IsFloatRate && !string.IsNullOrWhiteSpace(InSNDRVTINTSET.FnMktDlayMchsmCd);
                this.RateConfirmDays = InSNDRVTINTSET.ObsvDlayDys;
                // RateLockDays is loaded before IndexReferenceDays. If that later assignment
                // reaches PropertyChangedEx, IndexReferenceDaysChanged overwrites this value with
                // Y minus one.
                this.RateLockDays = InSNDRVTINTSET.IntRtLockDys;
                this.IndexReferenceDays = InSNDRVTINTSET.IdxSpclPcsgRefDys;
                this.IndexReferenceDaysEnabled = this.IsFloatRate && !string.IsNullOrWhiteSpace(InSNDRVTINTSET.IdxSpclPcsgRefDys);
                // A non-blank Y is taken to mean the option was checked; unlike the enabled flag
                // above, this ignores IsFloatRate.
                this.IsChecked = !string.IsNullOrWhiteSpace(InSNDRVTINTSET.IdxSpclPcsgRefDys);
                this.ResetHoliday = InSNDRVTINTSET.ResetHoliday;
            }
            else if (!string.IsNullOrWhiteSpace(this.FloatRate))
            {
                // SetDefalut does nothing when FloatRate is not a key of the default settings
                // dictionary.
                this.SetDefalut();
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetDefalut()
        {
            // Membership is tested before indexing, so an unknown FloatRate leaves all fields
            // unchanged instead of throwing KeyNotFoundException.
            if (Constants.NewIndexRateDefaultSettingDic.Keys.Contains(this.FloatRate))
            {
                // Tuple layout as used here: Item1 interest mode, Item2 frequency, Item3 compound
                // choice, Item4 reset position, Item5 calculation mode, Item6 accuracy, Item7
                // recall mode, Rest.Item1 confirm days, Rest.Item2 holiday value. PaymentDelay,
                // RateLockDays and IndexReferenceDays get no default.
                Tuple<string, string, string, string, string, string, string, Tuple<string, string>> defalutSetting = Constants.NewIndexRateDefaultSettingDic[this.FloatRate];
                this.IsCompoundInterest = defalutSetting.Item3;
                // RateCalcEnabled is derived from the IsCompoundInterest value assigned just
                // above, so these two lines must stay in this order; the same holds for the recall
                // and confirm-days flags below.
                this.RateCalcEnabled = this.IsFloatRate && !string.IsNullOrWhiteSpace(this.IsCompoundInterest);
                this.RateCalcFrequency = defalutSetting.Item2;
                this.RateCalcMode = defalutSetting.Item5;
                this.RateCalcInterestMode = defalutSetting.Item1;
                this.FloatingRateAccuracy = defalutSetting.Item6;
                this.ResetPosition = defalutSetting.Item4;
                this.RecallCalcuModeEnabled = this.IsFloatRate && this.ResetPosition == "3";
                this.RecallCalcuMode = defalutSetting.Item7;
                this.RateConfirmDaysEnabled = this.IsFloatRate && !string.IsNullOrWhiteSpace(this.RecallCalcuMode);
                this.RateConfirmDays = defalutSetting.Rest.Item1;
                // The holiday default is kept only if an entry with that ParVal exists; otherwise
                // ResetHoliday becomes null.
                this.ResetHoliday = ResetHolidayDataSource.FirstOrDefault(p => p.ParVal == defalutSetting.Rest.Item2)?.ParVal;
            }
        }
        /// <summary>
        /// 属性改变时触发事件
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Only IndexReferenceDays has a side effect on change; every other property name falls
            // through to the empty default case.
            switch (propertyName)
            {
                case nameof(IndexReferenceDays):
                    this.IndexReferenceDaysChanged();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 设置利率锁定天数
        /// </summary>
        private void IndexReferenceDaysChanged()
        {
            // A blank Y also clears X and returns before the numeric conversion.
            if (string.IsNullOrWhiteSpace(IndexReferenceDays))
            {
                RateLockDays = null;
                return;
            }
            // X is derived as Y minus one after conversion with ToInit: IndexReferenceDays "5"
            // gives RateLockDays "4", and "1" gives "0".
            this.RateLockDays = (IndexReferenceDays.ToInit() - 1).ToString();
        }

        #region command action function

        /// <summary>
        /// submit按钮事件
        /// </summary>
        private void OnSubmitAction()
        {
            try
            {
                // The required rule set runs first, and because && short-circuits, the range rules
                // in the default set run only after it passes. Both must pass before the
                // cross-field check.
                if (this.Validate(this.validationRequireRule) && this.Validate(defaultRuleSetName))
                {
                    // ResetPositionConditionValidate returns true for the failing combination, so
                    // true here shows the message and stops before any field is written.
                    if (ResetPositionConditionValidate())
                    {
                        ConfirmMessageBox.ShowAttach("提示", "Reset Position=In Arrears，“回溯计算方式”、payme nt delay、“最后X天利率看倒数第Y个观察日的价格_复选”必填其一。", null, null, MessageBoxButton.OK);
                        return;
                    }
                    // With no model passed in, a new one is created, and the result is left in the
                    // public InSNDRVTINTSET field.
                    if (InSNDRVTINTSET == null)
                    {
                        InSNDRVTINTSET = new InSNDRVTINTSET();
                    }
                    // The same twelve values that DisplayToModel reads are written into the
                    // existing model object in place, so the object the constructor received is
                    // the one that changes.
                    InSNDRVTINTSET.IntIntArMtdCd = IsCompoundInterest;
                    InSNDRVTINTSET.CmpdIntFrqCd = RateCalcFrequency;
                    InSNDRVTINTSET.CmpdIntClMtdCd = RateCalcMode;
                    InSNDRVTINTSET.IntArRlCd = RateCalcInterestMode;
                    InSNDRVTINTSET.IntDPNBt = FloatingRateAccuracy;
                    InSNDRVTINTSET.PyDayDlayDys = PaymentDelay;
                    InSNDRVTINTSET.ObsvDlayDys = RateConfirmDays;
                    InSNDRVTINTSET.FnMktDlayMchsmCd = RecallCalcuMode;
                    InSNDRVTINTSET.IntRtLockDys = RateLockDays;
                    InSNDRVTINTSET.IdxSpclPcsgRefDys = IndexReferenceDays;
                    InSNDRVTINTSET.NewBsIRtRsetDrcCd = ResetPosition;
                    InSNDRVTINTSET.ResetHoliday = ResetHoliday;
                    // DialogResult becomes true only after every field is written; an exception
                    // before that point leaves the dialog open and is passed to
                    // ExManager.ProcessException.
                    this.Window.DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "利率设置数据赋值失败", new ExceptonMessageWindow());
            }

        }

        /// <summary>
        /// 是否复合指标计算方式更改时触发变化
        /// </summary>
        private void OnIsCompoundIntChangedAction()
        {
            // An empty compound choice disables and clears frequency, mode, interest mode and
            // accuracy, so RequiredValidate no longer demands them. Choosing any code re-enables
            // them, regardless of IsFloatRate, without restoring earlier values.
            if (string.IsNullOrEmpty(IsCompoundInterest))
            {
                this.RateCalcEnabled = false;
                this.RateCalcFrequency = null;
                this.RateCalcMode = null;
                this.RateCalcInterestMode = null;
                this.FloatingRateAccuracy = null;
            }
            else
            {
                this.RateCalcEnabled = true;
            }
        }

        /// <summary>
        /// 知晓时点改变触发
        /// </summary>
        private void OnResetPositionChangedAction()
        {
            // Changing away from "3" clears the whole recall chain: RecallCalcuMode and
            // RateConfirmDays are emptied and locked, which also removes RateConfirmDays' required
            // condition.
            if (ResetPosition == "3")
            {
                // Switching to "3" unlocks only RecallCalcuMode; RateConfirmDays stays locked
                // until a recall mode is chosen.
                this.RecallCalcuModeEnabled = true;
            }
            else
            {
                this.RecallCalcuModeEnabled = false;
                this.RecallCalcuMode = null;
                this.RateConfirmDaysEnabled = false;
                this.RateConfirmDays = null;
            }
        }
        /// <summary>
        ///  回溯计算方式改变触发
        /// </summary>
        private void OnRecallCalcuModeChangedAction()
        {
            // An emptied recall mode clears and locks RateConfirmDays; a non-empty one unlocks it
            // and, through RequiredValidate, makes it mandatory.
            if (string.IsNullOrEmpty(RecallCalcuMode))
            {
                this.RateConfirmDaysEnabled = false;
                this.RateConfirmDays = null;
            }
            else
            {
                this.RateConfirmDaysEnabled = true;
            }
        }
        /// <summary>
        /// 独立复合——Y的可编辑性
        /// </summary>
        private void OnIsCheckedChangedAction()
        {
            // Unchecking clears both X and Y: RateLockDays directly, and IndexReferenceDays inside
            // SafeLoadOperation.
            if (!IsChecked)
            {
                RateLockDays = null;
                SafeLoadOperation((Action)(() =>
                {
                    IndexReferenceDays = null;
                }));
            }
            // The enabled state follows the checkbox only for floating rates; with IsFloatRate
            // false, Y stays locked even when checked.
            this.IndexReferenceDaysEnabled = this.IsFloatRate && this.IsChecked;
        }
        /// <summary>
        /// Model转换
        /// </summary>
        /// <returns></returns>
        private InSNDRVTINTSET DisplayToModel()
        {
            // Builds a new object from the current display values without changing InSNDRVTINTSET,
            // so Cancel can compare edits while leaving the model as it was.
            InSNDRVTINTSET resultModel = new InSNDRVTINTSET()
            {
                IntIntArMtdCd = IsCompoundInterest,
                CmpdIntFrqCd = RateCalcFrequency,
                CmpdIntClMtdCd = RateCalcMode,
                IntArRlCd = RateCalcInterestMode,
                IntDPNBt = FloatingRateAccuracy,
                PyDayDlayDys = PaymentDelay,
                ObsvDlayDys = RateConfirmDays,
                FnMktDlayMchsmCd = RecallCalcuMode,
                IntRtLockDys = RateLockDays,
                IdxSpclPcsgRefDys = IndexReferenceDays,
                NewBsIRtRsetDrcCd = ResetPosition,
                ResetHoliday = ResetHoliday
            };
            return resultModel;
        }
        #endregion

        #region validation

        /// <summary>
        /// 设置数据前台规则（数字/字符验证）
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Three rule sets are registered by name: defaultRuleSetName for number formats,
            // validationRequireRule for conditional required fields, and
            // resetPositionValidationRule for the In Arrears combination. Each When predicate
            // returns true for the invalid state.
            base.SetValidtionRule();

            this.RuleSet(defaultRuleSetName, () =>
            {
                // Empty values pass these range rules, because the LFValidate helpers return false
                // for empty text; whether a value may be empty is left to the required rule set.
                this.RuleFor(() => FloatingRateAccuracy).When(() => LFValidateNumber0To99(FloatingRateAccuracy)).WithMessge("利率计算浮动利率精度（百分比小数点后位数）取值范围：0-99");
                this.RuleFor(() => PaymentDelay).When(() => LFValidateNumber0To99(PaymentDelay)).WithMessge("Payment Delay 取值范围：0-99");
                this.RuleFor(() => RateConfirmDays).When(() => LFValidateNumber0To99(RateConfirmDays)).WithMessge("利率确定（前移工作日天数）取值范围：0-99");
                // Y uses the 1–99 pattern; with a minimum of 1, the derived X is at least 0.
                this.RuleFor(() => IndexReferenceDays).When(() => LFValidateNumber1To99(IndexReferenceDays)).WithMessge("最后X天利率看倒数第Y个观察日的价格_Y 取值范围：1-99");
            });

            this.RuleSet(this.validationRequireRule, () =>
            {
                // （知晓时点为“期初已知”则计算方式、付息方式、精度不限制）是否复合指标计算方式
                this.RuleFor(() => RateCalcFrequency).When(() => RequiredValidate(nameof(RateCalcFrequency), RateCalcFrequency)).WithMessge("利率设置内容不符合新基准利率规则");
                // Each field's condition is decided by property name in RequiredValidate. The name
                // passed must match one of its case labels; otherwise the default case returns
                // false and the rule never fires.
                this.RuleFor(() => RateCalcMode).When(() => RequiredValidate(nameof(RateCalcMode), RateCalcMode)).WithMessge("利率设置内容不符合新基准利率规则");
                this.RuleFor(() => RateCalcInterestMode).When(() => RequiredValidate(nameof(RateCalcInterestMode), RateCalcInterestMode)).WithMessge("利率设置内容不符合新基准利率规则");
                this.RuleFor(() => FloatingRateAccuracy).When(() => RequiredValidate(nameof(FloatingRateAccuracy), FloatingRateAccuracy)).WithMessge("利率设置内容不符合新基准利率规则");

                // 知晓时点
                this.RuleFor(() => ResetPosition).When(() => RequiredValidate(nameof(ResetPosition), ResetPosition)).WithMessge("利率设置内容不符合新基准利率规则");
                // 利率确定（前移工作日天数）
                this.RuleFor(() => RateConfirmDays).When(() => RequiredValidate(nameof(RateConfirmDays), RateConfirmDays)).WithMessge("利率设置内容不符合新基准利率规则");
                // 独立复合-Y
                this.RuleFor(() => IndexReferenceDays).When(() => RequiredValidate(nameof(IndexReferenceDays), IndexReferenceDays)).WithMessge("利率设置内容不符合新基准利率规则");
                // 节假日
                this.RuleFor(() => ResetHoliday).When(() => RequiredValidate(nameof(ResetHoliday), ResetHoliday)).WithMessge("利率设置内容不符合新基准利率规则");
            });

            this.RuleSet(this.resetPositionValidationRule, () =>
            {
                // Registers the same In Arrears check that OnSubmitAction also calls directly.
                this.RuleFor(() => ResetPosition).When(() => ResetPositionConditionValidate()).WithMessge("利率设置内容不符合新基准利率规则");
            });
        }
        #region field validation

        /// <summary>
        /// [3-7 / 9-12]小于等于2个字符的数字
        /// </summary>
        /// <param name="value">FloatingRateAccuracy PaymentDelay RateConfirmDays 三个字段</param>
        /// <returns></returns>
        private bool LFValidateNumber0To99(string value)
        {
            // Returns true for a bad value, meaning non-empty text that is not one or two digits:
            // "7" and "07" pass, "100", "-1" and "1.5" fail, and "" is not checked.
            return !string.IsNullOrEmpty(value) && !Regex.IsMatch(value, this.regex_0To99);
        }

        /// <summary>
        /// [3-12]小于等于2个字符的数字>0
        /// </summary>
        /// <param name="value">IndexReferenceDays字段</param>
        /// <returns></returns>
        private bool LFValidateNumber1To99(string value)
        {
            // Same shape for Y, but the pattern also rejects zero and a leading zero: "5" and "42"
            // pass, while "0", "05" and "100" fail.
            return !string.IsNullOrEmpty(value) && !Regex.IsMatch(value, this.regex_1To99);
        }
        #endregion

        #region ResetPositionConditionValidate
        /// <summary>
        /// 输入校验（组合输入项）
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param> 
        /// <returns></returns>
        private bool RequiredValidate(string propertyName, string value)
        {
            // Returns true when the named field is missing while the condition that makes it
            // required holds.
            switch (propertyName)
            {
                // 是否复合利息为利率计算方式必填项
                case nameof(RateCalcFrequency):
                case nameof(RateCalcMode):
                case nameof(RateCalcInterestMode):
                // The expression reduces to: IsCompoundInterest is non-empty and value is empty. A
                // chosen compound code with an empty RateCalcMode gives true; with no compound
                // code, the result is false whatever the value.
                case nameof(FloatingRateAccuracy): return !string.IsNullOrEmpty(this.IsCompoundInterest) && (string.IsNullOrEmpty(this.IsCompoundInterest) || string.IsNullOrEmpty(value));
                // 知晓时点浮动利息必填
                case nameof(ResetPosition):
                // ResetPosition and ResetHoliday are required only for floating rates.
                case nameof(ResetHoliday): return IsFloatRate && string.IsNullOrEmpty(value);
                // 回溯计算方式必填
                case nameof(RateConfirmDays): return !string.IsNullOrEmpty(this.RecallCalcuMode) && (string.IsNullOrEmpty(this.RecallCalcuMode) || string.IsNullOrEmpty(value));
                // Like RateConfirmDays above, which reduces to RecallCalcuMode non-empty and value
                // empty, this reduces to IsChecked true and value empty.
                case nameof(IndexReferenceDays): return this.IsChecked && (!IsChecked || string.IsNullOrEmpty(value));
                // Any other property name is never treated as required.
                default: return false;
            }
        }

        /// <summary>
        ///知晓时点时点为‘期末已知’回溯为空，
        ///                回溯不为空，
        ///                计算频率为空
        /// </summary>
        private bool ResetPositionConditionValidate()
        {
            // True means the combination fails: ResetPosition equals the In Arrears code from
            // ResetPositionDataSource while RecallCalcuMode and PaymentDelay are empty and
            // IsChecked is false, and filling any one of those three clears it. If no entry has
            // that English name, the lookup yields null, and only a null ResetPosition matches.
            return this.ResetPosition == this.ResetPositionDataSource.FirstOrDefault(p => p.ParmEngNm == "In Arrears")?.ParVal
                && string.IsNullOrEmpty(this.RecallCalcuMode)
                    && string.IsNullOrEmpty(this.PaymentDelay) && !this.IsChecked;

        }

        #endregion

        #endregion
    }
}
