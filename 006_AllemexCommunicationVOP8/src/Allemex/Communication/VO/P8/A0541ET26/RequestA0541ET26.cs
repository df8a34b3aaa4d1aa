/*
 * Request body that adds EmpeIdLandNm and CstId strings to RequestMsgBodyEntity, exposed as plain
 * get/set properties with no checks on the values.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET26
{
    public class RequestA0541ET26 : RequestMsgBodyEntity
    {
        string _empeIdLandNm;
        string _cstId;

        public string EmpeIdLandNm { get => _empeIdLandNm; set => _empeIdLandNm = value; }
        public string CstId { get => _cstId; set => _cstId = value; }
    }
}
