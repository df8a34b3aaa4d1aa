/*
 * Holds a user's product groups, and PdList starts empty rather than null.
 */
using System.Collections.Generic;

namespace Allemex.Common.Cache.Model
{
    public class UserEmpowerInfo
    {

        public List<PdGrp> PdList;
        public UserEmpowerInfo()
        {
            PdList = new List<PdGrp>();
        }
    }
}
