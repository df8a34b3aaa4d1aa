/*
 * One shared heartbeat requester counts unanswered heartbeats per service name. Each Request first
 * counts the opaques still pending for svcName. Above the configured HeartbeatTimes, it drops that
 * record and raises a heartbeat error event instead of sending. Otherwise it sends a heartbeat and
 * records its opaque. A successful HandleResponse removes that opaque again.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Event;
using Allemex.MQ.Message;
using Allemex.MQ.Requester;
using Allemex.MQ.Topic;
using System.Collections.Generic;

namespace Allemex.MQ.Requester
{
    public class HeartbeatRequester : AbstractRequester
    {
        /// <summary>
        /// Single instance; RequesterCreater returns it for every heartbeat, so all services share
        /// Record and the locker.
        /// </summary>
        private static readonly HeartbeatRequester m_Instance = null;
        private static object locker = new object();
        /// <summary>
        /// Maps a service name to the opaques it sent that have not yet had a success reply; the
        /// list length is the unanswered count.
        /// </summary>
        private Dictionary<string, List<int>> Record;
        static HeartbeatRequester()
        {
            m_Instance = new HeartbeatRequester();
        }
        private HeartbeatRequester()
        {
            Record = new Dictionary<string, List<int>>();
        }
        public static HeartbeatRequester Instance
        {
            get { return m_Instance; }
        }

        public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic)
        {
            int unansweredCount = 0;
            if (Record.ContainsKey(svcName))
            {
                // Example: with HeartbeatTimes of 3, four pending opaques exceed the limit, while
                // three still allow another send.
                unansweredCount = Record[svcName].Count;
            }
            // 心跳无响应次数超过上限，认为链路失效
            if (unansweredCount > ServerManager.Instance.TcpProperty.HeartbeatTimes)
            {
                lock (locker)
                {
                    // Removing the entry restarts the count at zero, so the next Request for this
                    // service sends again.
                    Record.Remove(svcName);
                }
                // 通知心跳异常
                context.GetEventListerner(svcName).AddEvent(MQEventType.HEART_BEAT_ERROR);
                return;
            }

            // 构造心跳请求头，发送心跳请求
            IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.Heartbeat, opaque, mqTopic);
            byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
            writer.Write(binaryMessage);
            lock (locker)
            {
                if (Record.ContainsKey(svcName))
                {
                    Record[svcName].Add(opaque);
                    return;
                }
                List<int> list = new List<int>();
                list.Add(opaque);
                Record.Add(svcName, list);
            }
        }

        public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            m_code = code;
            Response = response;
            if (code == MQConstants.SVC_SUCCESS_CODE)
            {
                lock (locker)
                {
                    if (Record.ContainsKey(svcName))
                    {
                        Record[svcName].Remove(opaque);
                    }
                }
                return;
            }
            // A failed code leaves the opaque in Record, so it keeps counting toward the limit.
            MQLogHelper.Error(string.Format("[HeartbeatRequester][{0}]heartbeat failed, code: ", svcName) + code + ", response: " + response);
        }
    }
}
