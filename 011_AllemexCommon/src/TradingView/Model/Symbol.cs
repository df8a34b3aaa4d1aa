/*
 * Symbol descriptor with a code, names and an id; the constructor sets pricescale to 10000 unless
 * a caller assigns another value afterwards.
 */
namespace Allemex.Common.TradingView.Model
{
    public class Symbol
    {
        public string symbol { get; set; }
        public string symbolCn { get; set; }
        public string symbolEn { get; set; }
        public string symbolId { get; set; }
        public int pricescale { get; set; }

        public Symbol()
        {
            pricescale = 10000;
        }
    }
}
