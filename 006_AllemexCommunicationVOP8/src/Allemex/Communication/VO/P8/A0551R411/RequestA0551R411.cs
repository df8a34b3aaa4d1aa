/*
 * Request body for A0551R411 with the same single string property as the A0551R408 request, on top
 * of RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R411
{
    public class RequestA0551R411 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 金市产品编号
        /// </summary>
        public string FnMktInsnID { set; get; }
    }
}
