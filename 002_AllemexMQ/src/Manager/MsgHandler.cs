/*
 * Forwards each received message, with its trace id, topic and body, to the OnMsg subscribers. If
 * no handler is attached, the message is dropped without notice.
 */
using System.Collections.Concurrent;

namespace Allemex.MQ.Manager
{
    public class MsgHandler
     {

        public delegate void OnMsgDel(string msgTraceId, string topic, string data);

        public event OnMsgDel OnMsg;


 

        /// <summary>
        /// 收到系统消息回调本次订阅对象订阅传入的topic对象
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="body"></param>
        internal void ReceiveMsg(string msgTraceId, string topic, string body)
        {
            // Handlers run synchronously on the caller's thread, in the order they were attached.
            if (OnMsg != null)
            {
                OnMsg(msgTraceId, topic, body);
            }
            
        }

      




    }
}
