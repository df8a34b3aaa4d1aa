/*
 * Response body that declares nothing, so only members inherited from ResponseMsgBodyEntity apply.
 */
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0541ET50
{
    public class ResponseDownloadReport : ResponseMsgBodyEntity
    {
    }
}
