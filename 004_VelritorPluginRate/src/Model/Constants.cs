/*
 * Holds shared text and defaults for overnight new-benchmark rate fields: tooltip strings for each
 * setting, a list of four index names, and a dictionary that gives each of those names a fixed
 * tuple of default codes. Both collections are public static fields, so every caller shares, and
 * can change, the same instances.
 */
using System;
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Model
{
    public static class Constants
    {
        public const string IsCompoundInterestTooltip = "由隔夜新基准利率计算某段时期内的区间利率时，采用复利还是单利";
        public const string RateCalcFrequencyTooltip = "新基准利率均暂为隔夜利率，按工作日更新利率值（Daily）";
        public const string RateCalcModeTooltip = "由隔夜新基准利率计算某段时期内的区间利率时，加的点差是否参与每次单利或复利计算，暂定为均不参与计算（Spread Exclusive）。点差仅最后参与利息计算。";
        public const string RateCalcInterestModeTooltip = "利率计算的天数规则";
        public const string FloatingRateAccuracyTooltip = "计算出某段时期内区间利率的精确度。例如，此处填5则代表精确至0.00001%";
        public const string ResetPositionTooltip = "知晓区间利率的时点，期初就可知晓（In Advance）还是只能等至期末知晓（In Arrears）。新基准利率情形下，因只有等期末知晓计息期内每日利率值之后，才能计算出此期间的区间利率，故为In Arrears.";
        public const string PaymentDelayTooltip = "延迟交割的工作日天数";
        public const string RecallCalcuModeTooltip = "用历史利率替代当前利率的方式。Lookback：直接用历史前N天的利率值当做今日值，Observation Shift：把现有计息区间往历史挪移N个工作日后，看新区间内各日利率值，并以新区间内的日期权重计算区间利率。N由后续字段设定。";
        public const string RateConfirmDaysTooltip = "针对Lookback或Observation Shift，往历史前移的工作日天数N";
        public const string IndexReferenceDaysTooltip = "对于每个计息期，人为设定期末多少个观察日的利率值为相同。例如，若每个计息期最后5个观察日的利率值均设为相同，则为最后（4）天利率看倒数第（5）个观察日的价格";

        /// <summary>
        /// Holds the same four names as the dictionary keys below; the dictionary's indexer throws
        /// KeyNotFoundException for any name not among them.
        /// </summary>
        public static List<string> NewIndexRateList = new List<string>() { "USD ON SOFR", "EUR ON ESTR", "GBP ON SONIA", "JPY ON TONAR" };
        /// <summary>
        /// Each value has seven strings (Item1 to Item7) and an eighth slot holding a nested pair,
        /// read as Rest.Item1 and Rest.Item2. The four entries differ only in Item1 and Rest.Item2.
        /// A repeated key in this initializer would throw when the class is first used.
        /// </summary>
        public static Dictionary<string, Tuple<string, string, string, string, string, string, string, Tuple<string, string>>> NewIndexRateDefaultSettingDic = new Dictionary<string, Tuple<string, string, string, string, string, string, string, Tuple<string, string>>>()
        {
            {"USD ON SOFR",new Tuple<string, string, string, string, string, string, string, Tuple<string, string>>("48", "03", "2", "3", "02", "5", "01",new Tuple<string, string>("5","DRVT000029"))},
            {"EUR ON ESTR",new Tuple<string, string, string, string, string, string, string, Tuple<string, string>>("48", "03", "2", "3", "02", "5", "01",new Tuple<string, string>("5","6"))},
            {"GBP ON SONIA",new Tuple<string, string, string, string, string, string, string, Tuple<string, string>>("50", "03", "2", "3", "02", "5", "01",new Tuple<string, string>("5","5"))},
            {"JPY ON TONAR",new Tuple<string, string, string, string, string, string, string, Tuple<string, string>>("50", "03", "2", "3", "02", "5", "01",new Tuple<string, string>("5","7"))},
        };
    }
}
