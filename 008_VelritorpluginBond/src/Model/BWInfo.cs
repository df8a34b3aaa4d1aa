/*
 * Holds one bid position row as raw strings and builds formatted display text from them on every
 * read. It also checks a separately entered BwValue against optional bounds and a step size. The
 * display getters read only the raw values and Type, so they reflect changes to those at once.
 * SetValidtionRule registers a rule on BwValue whose condition is Valid(), and both the condition
 * and the message read min, max and unit when they are evaluated.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using System;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 投标标位
    /// </summary>
    public class BWInfo : BaseObservableObject
    {

        public BWInfo()
        {
        }

        /// <summary>
        /// Copies the five values as given, with no parsing; the display properties convert them
        /// later.
        /// </summary>
        public BWInfo(string sn, string bidBdVal, string bdInmrg, string bdEpcptRate, string type)
        {
            this.Sn = sn;
            this.BidBdVal = bidBdVal;
            this.BdInmrg = bdInmrg;
            this.BdEpcptRate = bdEpcptRate;
            this.Type = type;
        }
        /// <summary>
        /// 0-为价格，1-为收益率
        /// </summary>
        public string Type { get; set; }
        private string sn;
        /// <summary>
        /// 序号
        /// </summary>
        public string Sn
        {
            get { return this.sn; }
            set
            {
                this.Set(() => this.Sn, ref this.sn, value);
            }
        }
        private string bidBdVal;
        /// <summary>
        /// 投标价位
        /// </summary>
        public string BidBdVal
        {
            get { return this.bidBdVal; }
            set
            {
                this.Set(() => this.BidBdVal, ref this.bidBdVal, value);
            }
        }
        private string bidBdValShow;
        /// <summary>
        /// 投标价位
        /// </summary>
        public string BidBdValShow
        {
            // Type decides the unit. "1" shows the number as is with a per-hundred-yuan suffix,
            // any other non-empty Type multiplies by 100 and adds a percent sign, and an empty or
            // null Type shows the bare number. Example: BidBdVal "0.0325" with Type "0" gives
            // "3.2500%", and "99.5" with Type "1" gives "99.5000元/百元".
            get {
                if (string.IsNullOrWhiteSpace(this.BidBdVal))
                {
                    return "";
                }
                // When the extension yields null, data stays null and the getter falls through to
                // the empty result.
                var data = this.BidBdVal.ToNullableDouble();
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(this.Type))
                    {
                        if (this.Type == "1")
                        {
                            // N4 follows the current culture, so the output has four decimals and
                            // group separators; 1234.5 becomes "1,234.5000" in a culture that
                            // groups with commas.
                            return data.Value.ToString("N4") + "元/百元";
                        }
                        return (data * 100).Value.ToString("N4")+"%";
                    }
                    else
                    {
                        return data.Value.ToString("N4");
                    }
                }
                return "";
            }
            set
            {
                this.Set(() => this.BidBdValShow, ref this.bidBdValShow, value);
            }
        }
        private string bdInmrg;
        /// <summary>
        /// 标位内含量
        /// </summary>
        public string BdInmrg
        {
            get { return this.bdInmrg; }
            set
            {
                this.Set(() => this.BdInmrg, ref this.bdInmrg, value);
            }
        }
        private string bdInmrgShow;
        /// <summary>
        /// 标位内含量
        /// </summary>
        public string BdInmrgShow
        {
            get {
                if (string.IsNullOrWhiteSpace(this.BdInmrg))
                {
                    return "";
                }
                // N0 shows no decimals and groups thousands, so a value of 1500000 shows as
                // "1,500,000".
                var numData = this.BdInmrg.ToNullableDigit();
                if(numData!= null)
                {
                    return numData.Value.ToString("N0");
                }
  
                return "";
            }
            set
            {
                this.Set(() => this.BdInmrgShow, ref this.bdInmrgShow, value);
            }
        }
        private string bdEpcptRate;
        /// <summary>
        /// 投标利率
        /// </summary>
        public string BdEpcptRate
        {
            get { return this.bdEpcptRate; }
            set
            {
                this.Set(() => this.BdEpcptRate, ref this.bdEpcptRate, value);
            }
        }
        private string bdEpcptRateShow;
        /// <summary>
        /// 投标利率
        /// </summary>
        public string BdEpcptRateShow
        {
            get {
                if (string.IsNullOrWhiteSpace(this.BdEpcptRate))
                {
                    return "";
                }
                var numData = this.BdEpcptRate.ToNullableDouble();
                if (numData != null)
                {
                    // The stored rate is a fraction that is scaled to a percentage, so "0.035"
                    // becomes "3.5000%".
                    return (100 * numData).Value.ToString("N4")+"%";
                }

                return "";
            }
            set
            {
                this.Set(() => this.BdEpcptRateShow, ref this.bdEpcptRateShow, value);
            }
        }

        private string bwValue;
        /// <summary>
        /// 标位值
        /// </summary>
        public string BwValue
        {
            get { return this.bwValue; }
            set
            {
                this.Set(() => this.BwValue, ref this.bwValue, value);
            }
        }

        private string occupyRate;
        /// <summary>
        /// 占用比
        /// </summary>
        public string OccupyRate
        {
            get { return this.occupyRate; }
            set
            {
                this.Set(() => this.OccupyRate, ref this.occupyRate, value);
            }
        }

        /// <summary>
        /// 设置验证规则
        /// </summary>
        public override void SetValidtionRule()
        {
            // The condition for BwValue is Valid(). The message is built only when requested, so
            // it uses min, max and unit as they stand at that moment, and the part for a bound is
            // left blank when that bound is null. Example: min 1, max 100 and unit 0.5 produce a
            // message naming 1, 100 and 0.5.
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => this.BwValue).When(() =>
                {
                    return this.Valid();
                })
                .WithMessageAction(() =>
                {
                    return string.Format("请输入数值,{0} {1} 最小单位{2}", this.min.HasValue ? "值不能小于" + this.min.Value : "", this.max.HasValue ? "不能大于" + this.max.Value : "", this.unit);
                });
            }
            );
        }
        /// <summary>
        /// 最小
        /// </summary>
        public decimal? min { get; set; }
        /// <summary>
        /// 最大
        /// </summary>
        public decimal? max { get; set; }
        /// <summary>
        /// 最小单位
        /// </summary>
        public decimal unit { get; set; }

        /// <summary>
        /// 是否验证通过
        /// </summary>
        /// <returns></returns>
        public bool Valid()
        {
            // Returns true when BwValue breaks a constraint, and false when it is empty or meets
            // every constraint. The rule's condition therefore holds exactly for rejected values.
            if (!string.IsNullOrEmpty(BwValue))
            {
                decimal num = decimal.Zero;
                // decimal.TryParse follows the current culture; text such as "abc" fails and
                // counts as breaking the rule.
                if (decimal.TryParse(BwValue, out num))
                {
                    if (min.HasValue && num < min.Value)
                        return true;
                    if (max.HasValue && num > max.Value)
                        return true;
                    // A unit of zero skips the step check, which also keeps decimal % from
                    // throwing DivideByZeroException. Example: with unit 0.05, the value 1.23
                    // leaves 0.03 and is rejected, while 1.25 leaves 0 and passes.
                    if (unit != decimal.Zero && num % unit != decimal.Zero)
                        return true;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // An empty or null value is not flagged, so a blank field passes this rule.
                return false;
            }
        }
    }
}
