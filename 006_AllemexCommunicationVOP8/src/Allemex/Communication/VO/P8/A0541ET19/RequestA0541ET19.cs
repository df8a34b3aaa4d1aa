/*
 * Request body that adds one EmpeIdLandNm string to RequestMsgBodyEntity, the same shape as
 * RequestA0541ET20.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET19
{
    public class RequestA0541ET19 : RequestMsgBodyEntity
    {
        string _empeIdLandNm;

        public string EmpeIdLandNm { get => _empeIdLandNm; set => _empeIdLandNm = value; }
    }
}
