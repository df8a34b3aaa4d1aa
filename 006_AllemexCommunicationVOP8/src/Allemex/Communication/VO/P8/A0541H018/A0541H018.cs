using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H018
{
    /// <summary>
    /// A bond type together with the issuers grouped under it; nothing here enforces that type
    /// codes are unique across a list.
    /// </summary>
    public class BondTp
    {
        /// <summary>
        /// 债券品种码
        /// </summary>
        public string BondTpCd { get; set; }
        /// <summary>
        /// Null unless set; a type with no issuers may arrive as null or as an empty list, so
        /// readers should handle both.
        /// </summary>
        public List<IssueIns> GGrp { get; set; }
    }

    /// <summary>
    /// Issuer entry nested under a bond type; its fields are independent strings and any of them
    /// may be null.
    /// </summary>
    public class IssueIns
    {
        /// <summary>
        /// 发行人标识
        /// </summary>
        public string IssuInsId { get; set; }
        /// <summary>
        /// 发行人名称
        /// </summary>
        public string IssuInstNm { get; set; }
        /// <summary>
        /// 发行人简称
        /// </summary>
        public string IssuInstShrtNm { get; set; }
    }
}
