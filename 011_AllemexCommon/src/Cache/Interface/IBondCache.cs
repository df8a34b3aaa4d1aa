/*
 * Extends ICache with IssueIns lookups by one bond type code, by a list of codes, or over all
 * entries, plus the reverse lookup from an issue id to its code.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541H018;

namespace Allemex.Common.Cache.Interface
{
    public interface IBondCache : ICache
    {
        /// <summary>
        /// 接口ID：A0541H018；债券品种：参数->债券类型
        /// </summary>
        List<IssueIns> GetIssueInsByBondTpCd(string bondTpCd);
        List<IssueIns> GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(List<string> bondTpCd);

        string GetBondTpCdByIssueIns(string issueInsId);

        List<IssueIns> GetAllIssueIns();
    }
}
