/*
 * Backs a target-price form with bindable start and end times, a frequency code, a target price
 * and the lists the times are chosen from. It also registers one validation rule that limits the
 * digits of TrgtPrc. The decimal limit depends on whether Symbol contains "JPY". Validation goes
 * through the base class: SetValidtionRule registers the rule under defaultRuleSetName, and
 * ValidtionData runs that rule set.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velritor.Plugin.Foreign.Model
{
    public class HedgingEvaluationModel : BaseObservableObject
    {
        private string starttime;
        public string StartTime
        {
            get { return starttime; }
            set
            {
                Set(() => StartTime, ref starttime, value);
            }
        }

        private string endtime;
        public string EndTime
        {
            get { return endtime; }
            set
            {
                Set(() => EndTime, ref endtime, value);
            }
        }

        private string showFrqCd;
        public string ShowFrqCd
        {
            get { return showFrqCd; }
            set
            {
                Set(() => ShowFrqCd, ref showFrqCd, value);
            }
        }

        private string trgtPrc;
        public string TrgtPrc
        {
            get { return trgtPrc; }
            set
            {
                Set(() => TrgtPrc, ref trgtPrc, value);
            }
        }

        /// <summary>
        /// Replacing the whole collection raises PropertyChanged. Adding or removing items raises
        /// only the collection's own notifications.
        /// </summary>
        private ObservableCollection<string> startTimeList;
		public ObservableCollection<string> StartTimeList
        {
            get { return startTimeList; }
            set
            {
                Set(() => StartTimeList, ref startTimeList, value);
            }
        }

        private ObservableCollection<string> endTimeList;
        public ObservableCollection<string> EndTimeList
        {
            get { return endTimeList; }
            set
            {
                Set(() => EndTimeList, ref endTimeList, value);
            }
        }

        /// <summary>
        /// Plain property with no notification. It must be set before a non-empty TrgtPrc is
        /// validated, because ValidPrc and the message both call Contains on it.
        /// </summary>
        public string Symbol { get; set; }

        #region Validtion

        /// <summary>
        /// Returns whatever Validate reports for the rule set that SetValidtionRule registered.
        /// </summary>
        public bool ValidtionData()
        {
            return Validate(defaultRuleSetName);
        }

        public override void SetValidtionRule()
        {
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => TrgtPrc)
                .When(() => ValidPrc(TrgtPrc))
                .WithMessageAction(() =>
                {
                    // The decimal count in the message follows the same JPY test as ValidPrc: 6
                    // places for JPY pairs, 4 otherwise.
                    return String.Format("数据整数位不能超过5位,小数点的位数不能超过{0}位。", Symbol.Contains("JPY") ? "6" : "4");
                });
            });
        }

        /// <summary>
        /// Returns true when the value breaks the limits, and that result is passed to When. For
        /// example, "123456" fails on length 6 &gt; 5. "1.23456" fails for a non-JPY symbol (5
        /// decimals &gt; 4) but passes for JPY (5 ≤ 6).
        /// </summary>
        private bool ValidPrc(string trgtPrc)
        {
            // An empty or null price is not flagged by this rule.
            if (string.IsNullOrEmpty(trgtPrc)) return false;
            // Text that does not parse as a number is flagged.
            if (trgtPrc.ToNullableDecimal() == null) return true;

            // Splitting on '.' puts the integer part in [0] and the decimals in [1].
            if (trgtPrc.Contains("."))
            {
                var valueArray = trgtPrc.Split('.');

                if (Symbol.Contains("JPY"))
                {
                    return valueArray[0].Length > 5 || valueArray[1].Length > 6;
                }

                return valueArray[0].Length > 5 || valueArray[1].Length > 4;
            }

            // With no decimal point, the whole string counts as the integer part and is limited to
            // 5 characters.
            return trgtPrc.Length > 5;
        }
        #endregion
    }
}
