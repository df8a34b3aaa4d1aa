/*
 * Request body with three string properties, as a Msg.RequestMsgBodyEntity subtype.
 */
namespace Allemex.Communication.VO.P8.A0551C420
{
    public class RequestA0551C420 : Msg.RequestMsgBodyEntity
    {
        public string CstID { get; set; }
        public string EnqrCntnt { get; set; }
        public string EnqrInd { get; set; }
    }
}
