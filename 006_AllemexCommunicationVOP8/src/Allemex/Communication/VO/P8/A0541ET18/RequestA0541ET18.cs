/*
 * Request body that adds only a CstId string to RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET18
{
    public class RequestA0541ET18: RequestMsgBodyEntity
    {
        string _cstId;

        public string CstId { get => _cstId; set => _cstId = value; }
    }
}
