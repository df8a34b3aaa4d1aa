/*
 * Request body for A0551R408 that adds one string property, the product number, to the fields
 * inherited from RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R408
{
    public class RequestA0551R408 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 金市产品编号
        /// </summary>
        public string FnMktInsnID { set; get; }
    }
}
