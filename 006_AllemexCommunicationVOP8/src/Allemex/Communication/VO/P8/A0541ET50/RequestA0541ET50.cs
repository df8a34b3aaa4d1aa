/*
 * Request body that adds a single string, RptId, to RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET50
{
    public class RequestA0541ET50 : RequestMsgBodyEntity
    {
        
        public string RptId { get; set; }

    }
}
