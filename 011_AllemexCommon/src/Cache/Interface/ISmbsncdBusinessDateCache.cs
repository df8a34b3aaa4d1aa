/*
 * Extends ICache with two date strings, GetBusnDateSmbsncd and GetBfr1OprgDayPrd.
 */
namespace Allemex.Common.Cache.Interface
{
    public interface ISmbsncdBusinessDateCache : ICache
    {
        string GetBusnDateSmbsncd();

        string GetBfr1OprgDayPrd();
    }
}
