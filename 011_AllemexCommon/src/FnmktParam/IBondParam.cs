/*
 * Declares a Load call and an IssueIns lookup keyed by a BondTpCd string.
 */
using Allemex.Communication.VO.P8.A0541H018;
using System.Collections.Generic;

namespace Allemex.Common.FnmktParam
{
    public interface IBondParam
    {
        void Load();

        List<IssueIns> GetIssueInsByBondTpCd(string BondTpCd);
    }
}
