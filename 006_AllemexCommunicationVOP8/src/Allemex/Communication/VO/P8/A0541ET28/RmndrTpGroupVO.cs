/*
 * Groups a RmndrTpId and MsgEmailTp string with a BondGrp list of BondGroupVO items; it is a plain
 * holder without change notification, and BondGrp is null until assigned.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET28
{
    public class RmndrTpGroupVO
    {
        string _rmndrTpId;
        List<BondGroupVO> _bondGrp;
        string _msgEmailTp;

        public string RmndrTpId { get => _rmndrTpId; set => _rmndrTpId = value; }
        public List<BondGroupVO> BondGrp { get => _bondGrp; set => _bondGrp = value; }
        public string MsgEmailTp { get => _msgEmailTp; set => _msgEmailTp = value; }
    }
}
