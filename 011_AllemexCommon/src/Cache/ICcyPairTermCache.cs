/*
 * Extends ICache with one lookup returning a list of Param entries for a ccyPairEngShtNm key.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P1.P1030C005;

namespace Allemex.Common.Cache
{
    public interface ICcyPairTermCache : ICache
    {
        List<Param> GetStantardTerm(string ccyPairEngShtNm);
    }
}
