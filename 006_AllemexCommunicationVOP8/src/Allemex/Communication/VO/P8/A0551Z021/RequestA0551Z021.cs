/*
 * Request body for A0551Z021, adding only a customer identifier string to the inherited request
 * fields.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z021
{
    public class RequestA0551Z021: RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户标识CstID
        /// </summary>
        public string CstID { get; set; }
    }
}
