/*
 * Empty class with no members; OhlcVo takes it as its base type.
 */
namespace Allemex.Common.TradingView.Model
{
    public class ICsv
    {
    }
}
