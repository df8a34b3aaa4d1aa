/*
 * Request body with one string and a list of group entries; the list starts null until a caller
 * assigns it.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;


namespace Allemex.Communication.VO.P8.A0541ET28
{
    public class RequestA0541ET28 : RequestMsgBodyEntity
    {
        public string EmpeIdLandNm { get; set; }

        public List<RmndrTpGroupVO> RmndrTpGrp { get; set; }
    }
}
