/*
 * Request body adding a single EmpeIdLandNm string; it matches RequestA0541ET19 in shape but is a
 * separate type.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET20
{
    public class RequestA0541ET20 : RequestMsgBodyEntity
    {
        string _empeIdLandNm;

        public string EmpeIdLandNm { get => _empeIdLandNm; set => _empeIdLandNm = value; }
    }
}
