/*
 * Extends the IssueIns message type with one extra string field, the bond type code.
 */
using Allemex.Communication.VO.P8.A0541H018;

namespace Velritor.Plugin.Manage.Model
{
    public class IssueInsEx : IssueIns
    {
        /// <summary>
        /// 债券类型代码
        /// </summary>
        public string BondTpCd { get; set; }
    }
}
