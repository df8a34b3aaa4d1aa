/*
 * Turns requests into wire frames and incoming frames back into a header and a body.
 * CreateMessageHeader builds a SvcMessageHeader whose code and flag come from
 * SvcRequestTypeConverter, with topic and session values in ExtFields. Encode serializes that
 * header to JSON and writes big-endian length prefixes before the header and body bytes. Decode
 * reads the reverse layout, but it expects the buffer to begin at the header-length field and
 * reports problems as events on the server's listener.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Event;
using Allemex.MQ.Requester;
using Allemex.MQ.Topic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Allemex.MQ.Message
{
    class SvcMessageEncoder : IMessageEncoder
    {
        public IMessageHeader CreateMessageHeader(MQContext context, RequestType requestType, int opaque, MQTopic mqTopic)
        {
            var tmpHeader = new SvcMessageHeader();
            int code = 0;
            int flag = 0;
            // An unmapped request type makes the converter throw, so no header is built.
            SvcRequestTypeConverter.FromRequestType(requestType, out code, out flag);
            tmpHeader.Code = code;
            // Language is always this fixed string and Remark is empty; Version is never set, so
            // it stays 0.
            tmpHeader.Language = "Java";
            tmpHeader.Opaque = opaque;
            tmpHeader.Flag = flag;
            tmpHeader.Remark = string.Empty;
            var tmpDict = new Dictionary<string, object>();
            // Topic keys are added only for a valid topic; the real names are joined with commas,
            // so names "a" and "b" give "a,b".
            if (mqTopic != null && mqTopic.IsValidTopic())
            {
                tmpDict.Add("cmd.topic",string.Join(",",mqTopic.TopicRealName));
                tmpDict.Add("cmd.protocol", mqTopic.Protocol.Trim());
                tmpDict.Add("cmd.serviceName", mqTopic.ServiceName.Trim());
            }
            // Each context key is added only when its value is non-empty; the session id goes in
            // as is, while the other values are trimmed.
            if (context != null && !String.IsNullOrEmpty(context.ClientId))
            {
                tmpDict.Add("cmd.clientId", context.ClientId.Trim());
            }
            if (context != null && !String.IsNullOrEmpty(context.SessionId))
            {
                tmpDict.Add("cmd.sessionId", context.SessionId);
            }
            if (context != null && !String.IsNullOrEmpty(context.MultiTenancyId))
            {
                tmpDict.Add("cmd.multiTenancyId", context.MultiTenancyId.Trim());
            }
            tmpHeader.ExtFields = tmpDict;
            return tmpHeader;
        }

        public void Decode(MQContext context, ServerInfo serverInfo, byte[] data, ref IMessageHeader header, out string body)
        {
            // Four bytes or fewer cannot hold the length and any header, so READ_WRONG_DATA is
            // raised, the body is empty and the caller's header is left unchanged.
            if (data.Length <= 4)
            {
                MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  data length is low than {1}....", serverInfo.ServerName, 4));
                context.GetEventListerner(serverInfo.ServerName).AddEvent(MQEventType.READ_WRONG_DATA);
                body = "";
                return;
            }
            byte[] headerSizeByte = new byte[4];
            int index = 0;
            //解析头体长度
            int headerLength = 0;
            Array.Copy(data, headerSizeByte, 4);
            // The bytes arrive most significant first; reversing them lets BitConverter read them
            // on a little-endian host, so 00 00 00 1A gives 26.
            Array.Reverse(headerSizeByte);
            headerLength = BitConverter.ToInt32(headerSizeByte, 0);
            // A zero or negative header length returns an empty body with no event, and the header
            // stays unchanged.
            if (headerLength <= 0)
            {
                body = string.Empty;
                return;
            }
            index += 4;
            //解析头
            var headerString = Encoding.UTF8.GetString(data, index, headerLength);
            index += headerLength;
            //解析体
            body = Encoding.UTF8.GetString(data, index, data.Length - index);
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  rev HeaderString is :{1}", serverInfo.ServerName, headerString));
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  rev body is :{1}", serverInfo.ServerName, body));
            try
            {
                // If deserialization throws, header keeps the value the caller passed in and
                // MSG_DECODE_FAIL is raised.
                header = JsonConvert.DeserializeObject<SvcMessageHeader>(headerString);
            }
            catch (Exception e)
            {
                MQLogHelper.Error(String.Format("AbstractMessageProcessor[{0}]  DeserializeObject rev message to msg header fail....", serverInfo.ServerName) + headerString + e);
                context.GetEventListerner(serverInfo.ServerName).AddEvent(MQEventType.MSG_DECODE_FAIL);
            }
        }

        /// <summary>
        /// 报文组织格式：总长度+ 消息头长度+头+体
        /// </summary>
        public byte[] Encode(string svcName, IMessageHeader header, string body)
        {
            var tmpMem = new MemoryStream();
            var headerDataString = JsonConvert.SerializeObject((SvcMessageHeader)header);
            byte[] headerDataBytes = Encoding.UTF8.GetBytes(headerDataString);
            byte[] bodyBytes = Encoding.UTF8.GetBytes(body);
            // The total counts the header-length field, the header and the body, but not itself: a
            // 10-byte header and 5-byte body give 19, in a 23-byte frame.
            var totalSize = BitConverter.GetBytes(4 + headerDataBytes.Length + bodyBytes.Length);
            Array.Reverse(totalSize);
            tmpMem.Write(totalSize, 0, 4);
            var headerSize = BitConverter.GetBytes(headerDataBytes.Length);
            Array.Reverse(headerSize);
            tmpMem.Write(headerSize, 0, 4);
            tmpMem.Write(headerDataBytes, 0, headerDataBytes.Length);
            tmpMem.Write(bodyBytes, 0, bodyBytes.Length);
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  send HeaderString is :{1}", svcName, headerDataString));
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  send body is :{1}", svcName, body));
            tmpMem.Close();
            return tmpMem.ToArray();
        }
    }
}
