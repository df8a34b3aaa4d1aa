/*
 * Response body for A0551R411 that adds one string property, the sender's response indicator code,
 * to ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R411
{
    public class ResponseA0551R411 :ResponseMsgBodyEntity
    {
        /// <summary>
        /// 发送方响应标识代码
        /// </summary>
        public string SndMsgRpInd { set; get; }
    }
}
