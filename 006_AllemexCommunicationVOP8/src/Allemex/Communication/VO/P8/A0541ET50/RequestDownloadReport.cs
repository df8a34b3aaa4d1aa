/*
 * Request body that adds a single string, P9BusId, to RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET50
{
    public class RequestDownloadReport : RequestMsgBodyEntity
    {

        public string P9BusId { get; set; }

    }
}
