/*
 * Carries one pushed message to OnRevMessage handlers; FireOnRevMessageEvent fills it from the
 * header's trace id and topic fields and the decoded body.
 */
namespace Allemex.MQ.Message
{
    public class MQMessage
    {
        private string _msgTraceId;
        private string _topic;
        private string _body;

        /// <summary>
        /// 消息trace id
        /// </summary>
        public string MsgTraceId { get => _msgTraceId; set => _msgTraceId = value; }
        /// <summary>
        /// 消息主题
        /// </summary>
        public string Topic { get => _topic; set => _topic = value; }
        /// <summary>
        /// 消息主体
        /// </summary>
        public string Body { get => _body; set => _body = value; }
    }
}
