/*
 * Checks whether a value lies within an inclusive range whose bounds are parsed once from strings
 * with the invariant culture. A collection is measured by its Count, a Numeric or Decimal value by
 * its parsed number, and anything else by the length of its text. For example, with bounds "1" and
 * "3", "abcd" of type Text fails because its length is 4.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Allemex.Communication.Msg
{
    /// <summary>
    /// 范围校验：数组比较条数，Numeric/Decimal比较数值，其余比较长度
    /// </summary>
    public class RangeHelper
    {
        private readonly decimal min;

        private readonly decimal max;

        public RangeHelper(string min, string max)
        {
            this.min = decimal.Parse(min, CultureInfo.InvariantCulture);
            this.max = decimal.Parse(max, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 值是否在范围内(含两端)
        /// </summary>
        public bool Evaluate(object value, string type)
        {
            decimal measure;
            if (value is ICollection collection)
            {
                measure = collection.Count;
            }
            else if (("Numeric".Equals(type, StringComparison.OrdinalIgnoreCase) || "Decimal".Equals(type, StringComparison.OrdinalIgnoreCase)) && value != null)
            {
                // Text that does not parse as a number fails the check instead of being measured
                // by its length.
                if (!decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out measure))
                {
                    return false;
                }
            }
            else
            {
                // A null value of any type measures 0, so it passes only when min is 0 or less.
                measure = value == null ? 0 : value.ToString().Length;
            }
            return measure >= this.min && measure <= this.max;
        }
    }
}
