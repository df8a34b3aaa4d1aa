/*
 * Extends ICache with GetBusnDate and GetBfr1OprgDayPrd strings plus a list of trade date strings.
 */
using System.Collections.Generic;

namespace Allemex.Common.Cache.Interface
{
    public interface IBusinessDateCache : ICache
    {
        string GetBusnDate();

        string GetBfr1OprgDayPrd();

        List<string> GetTradeDateGrp();

    }
}
