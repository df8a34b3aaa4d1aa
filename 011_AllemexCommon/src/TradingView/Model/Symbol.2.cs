/*
 * Plain model pairing a symbol string with its description text.
 */
namespace Allemex.Common.TradingView.Model
{
    public class Symbol
    {
        public string symbol { get; set; }
        public string description { get; set; }

    }
}
