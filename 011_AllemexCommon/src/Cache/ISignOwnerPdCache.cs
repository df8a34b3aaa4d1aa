/*
 * Extends ICache with one per-company lookup returning ProcessPdGrp entries from the A0541ET89
 * value objects.
 */
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0541ET89;
using System.Collections.Generic;

namespace Allemex.Common.Cache
{
    public interface ISignOwnerPdCache : ICache
    {
        List<Allemex.Communication.VO.P8.A0541ET89.ProcessPdGrp> GetSignOwnerPds(string companyId);
    }
}
