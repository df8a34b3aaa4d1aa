/*
 * Extends ICache with one call returning a list of ContractInfo entries.
 */
using System.Collections.Generic;
using Allemex.Common.Cache.Model;

namespace Allemex.Common.Cache.Interface
{
    public interface ICmdtyCache : ICache
    {
        List<ContractInfo> GetAllContractInfo();
    }
}
