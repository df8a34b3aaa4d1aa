/*
 * Reads frames from the connection in an endless loop, decodes each one with SvcMessageEncoder and
 * routes it by header flag. Sync responses go to CommRequester.HandleResponse, keyed by server
 * name and opaque, which lets pending requesters finish. One-way pushes that carry a topic become
 * OnRevMessage events. Errors in either step are logged, and the loop goes on to the next read.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Requester;
using System;

namespace Allemex.MQ.Message
{
    public class SvcMessageProcessor : AbstractMessageProcessor
    {
        /// <summary>
        /// The encoder is always SvcMessageEncoder; the caller supplies the reader, writer, context
        /// and server info.
        /// </summary>
        public SvcMessageProcessor(ServerInfo serverInfo, MQContext context, IReader reader, IWriter writer)
        {
            this._reader = reader;
            this._writer = writer;
            this._messageEncoder = new SvcMessageEncoder();
            this._context = context;
            this._serverInfo = serverInfo;
        }
        protected override void ReadData()
        {
            while (true)
            {
                // The loop ends only when the reader is null.
                if (_reader == null)
                {
                    break;
                }
                var totalData = _reader.Read();
                MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  rev data....", _serverInfo.ServerName));
                var header = new SvcMessageHeader();
                var bodyString = string.Empty;
                try
                {
                    // Passed by ref so Decode can replace it. When Decode returns early without
                    // replacing it, this fresh header, with Flag and Code 0, is what gets
                    // dispatched.
                    IMessageHeader headerTmp = new SvcMessageHeader();
                    _messageEncoder.Decode(_context, _serverInfo, totalData, ref headerTmp, out bodyString);
                    header = (SvcMessageHeader)headerTmp;
                }
                catch (Exception e)
                {
                    MQLogHelper.Error(String.Format("AbstractMessageProcessor[{0}]", _serverInfo.ServerName) + e);
                }
                try
                {
                    // Flags other than these two are ignored.
                    switch (header.Flag)
                    {
                        case MQConstants.SYNC_RESPONSE_FLAG://响应标记
                            HandleResponse(header, bodyString);
                            break;
                        case MQConstants.ONEWAY_REQUEST_FLAG://推送标记
                            string msgTraceId = string.Empty;
                            string topic = string.Empty;
                            if (header.ExtFields.ContainsKey("cmd.msgTraceId"))
                            {
                                msgTraceId = header.ExtFields["cmd.msgTraceId"].ToString();
                            }
                            if (header.ExtFields.ContainsKey("cmd.topic"))
                            {
                                topic = header.ExtFields["cmd.topic"].ToString();
                            }
                            // A push without a topic is dropped; a missing trace id becomes an
                            // empty string.
                            if (!String.IsNullOrWhiteSpace(topic))
                            {   
                                base.FireOnRevMessageEvent(msgTraceId, topic, bodyString);
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    MQLogHelper.Error(String.Format("AbstractMessageProcessor[{0}] ReadData Fail，ex is ", _serverInfo.ServerName), e);
                }
            }
        }
        /// <summary>
        /// A success code forwards the body; any other code forwards the header's Remark in its
        /// place.
        /// </summary>
        private void HandleResponse(SvcMessageHeader header, string body)
        {
            if (header.Code == MQConstants.SVC_SUCCESS_CODE)
            {
                CommRequester.HandleResponse(_serverInfo.ServerName, header.Opaque, header.Code, body);
            }
            else
            {
                CommRequester.HandleResponse(_serverInfo.ServerName, header.Opaque, header.Code, header.Remark);
            }
        }
    }
}
