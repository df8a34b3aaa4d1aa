/*
 * Plain data classes for a bond grouping: a type code string plus a list of nested entries, each
 * holding a single identifier string.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;


namespace Allemex.Communication.VO.P8.A0541ET28
{
    public class BondGroupVO
    {
        public string BondTpCd { get; set; }

        public List<IIssuPartyGroupVO> IissupartyGrp { get; set; }
    }

    public class IIssuPartyGroupVO
    {
        public string IssuInsId { get; set; }
    }
}
