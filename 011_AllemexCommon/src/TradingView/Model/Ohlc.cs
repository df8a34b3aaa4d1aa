/*
 * Mutable price bar holding high, low, open, close, a decimal Time, Pricecale and an IsNew flag,
 * with no logic of its own.
 */
namespace Allemex.Common.TradingView.Model
{
    public class Ohlc
    {
        public decimal High { get; set; }
        public decimal Low { get; set; }
        public decimal Open { get; set; }
        public decimal Close { get; set; }
        public decimal Time { get; set; }
        public decimal Pricecale { get; set; }
        public bool IsNew { get; set; }

    }
}
