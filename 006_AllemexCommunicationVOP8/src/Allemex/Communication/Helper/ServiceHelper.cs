/*
 * Assembles the pieces of an outgoing service call: the endpoint URL from ServerManager settings,
 * the request message with its security and protocol headers, an HttpWebRequest with timeouts and
 * proxy applied, and the body text made of a prefix plus JSON. The methods are independent static
 * steps that a caller chains. BuildRequest's trace ID ties the two headers together, and
 * BuildRequestParam reads the transaction code that BuildRequest stored in the protocol header.
 */
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.Core.Extension;
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Text;

namespace Allemex.Communication.Helper
{
    /// <summary>
    /// 服务访问辅助处理类
    /// </summary>
    public class ServiceHelper
    {
        /// <summary>
        /// 根据请求服务器类型构建请求url
        /// </summary>
        /// <returns></returns>
        public static string BuildUrl(ServerTypeEnum serverType, bool isUseSubHost)
        {
            string url = "";

            // Server entries are looked up by the enum member's name, so a missing entry for that
            // name throws before any URL is built.
            ServerInfo serverInfo = ServerManager.Instance.GetServerInfo(serverType.ToString());
            if (serverInfo == null)
            {
                throw new PlatformException("访问服务器参数不存在");
            }

            // The stored protocol must equal the enum name HTTP or HTTPS exactly, using a
            // case-sensitive ordinal comparison. The prefix itself is the member's description
            // text. A null Protocal throws NullReferenceException.
            string httpPrefix = "";
            // 判断协议 1 http 2 https
            if (serverInfo.Protocal.Equals(ProtocalEnum.HTTP.ToString()))
            {
                httpPrefix = ProtocalEnum.HTTP.GetDescription();
            }
            else if (serverInfo.Protocal.Equals(ProtocalEnum.HTTPS.ToString()))
            {
                httpPrefix = ProtocalEnum.HTTPS.GetDescription();
            }
            else
            {
                throw new PlatformException("未定义的协议类型", new string[] { serverInfo.Protocal });
            }

            // 是否启用服务端二级域名属性
            string useHost = isUseSubHost ? serverInfo.SubHost : serverInfo.Host;

            // Port is optional. With Port 8080 the URL is prefix + host + :8080 + RelativeUrl,
            // while a blank port drops the colon and the number.
            if (string.IsNullOrWhiteSpace(serverInfo.Port))
            {
                url = httpPrefix + useHost + ServerManager.Instance.HttpProperty.RelativeUrl;
            }
            else
            {
                url = httpPrefix + useHost + ":" + serverInfo.Port + ServerManager.Instance.HttpProperty.RelativeUrl;
            }
            return url;
        }

        /// <summary>
        /// 组装请求消息
        /// </summary>
        /// <param name="msgBodyEntity"></param>
        /// <returns></returns>
        public static RequestMsg BuildRequest(
            RequestMsgBodyEntity msgBodyEntity,
            RequestMsgBodyCom1 com1,
            RequestMsgBodyCom2 com2,
            RequestMsgBodyCom4 com4,
            string sysTxCode)
        {
            RequestMsg request = new RequestMsg();

            // 安全报文头
            SecHeader secHeader = new SecHeader();
            // One trace ID goes into both headers. com1 and com2 must be non-null, and an empty
            // com2.PID switches the ID to the MAC-address form in SysEvtTraceIdHelper.
            secHeader.SecTraceId = SysEvtTraceIdHelper.CreateSysEvtTraceId(com2.PID,com1.TxnDt,com1.TxnTm);
            secHeader.SecTxCode = sysTxCode;

            // 协议报文头
            RequestMsgProtocalHeader requestMsgProtocalHead = new RequestMsgProtocalHeader();
            requestMsgProtocalHead.SysEvtTraceId = secHeader.SecTraceId;
            requestMsgProtocalHead.SysTxCode = sysTxCode;
            // These header values are fixed for every request built here; the time-left and sender
            // serial number are sent empty.
            requestMsgProtocalHead.SysCompressType = "0";
            requestMsgProtocalHead.SysPkgStsType = "1";
            requestMsgProtocalHead.SysTimeLeft = "";
            requestMsgProtocalHead.SysSndSerialNo = "";

            request.SecHeader = secHeader;
            request.RequestMsgProtocalHeader = requestMsgProtocalHead;

            // 请求体
            RequestMsgBody requestMsgBody = new RequestMsgBody()
            {
                RequestMsgBodyCommon = new RequestMsgBodyCommon()
                {
                    Com1 = com1,
                    Com2 = com2,
                    Com4 = com4,
                },
                RequestMsgBodyEntity = msgBodyEntity
            };
            request.RequestMsgBody = requestMsgBody;
            return request;
        }

        

        /// <summary>
        /// 生成Http请求实体类
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static HttpWebRequest BuildHttpWebRequest(string url)
        {
            HttpWebRequest request = null;
            // 设定最大连接数
            ServicePointManager.DefaultConnectionLimit = ServerManager.Instance.HttpProperty.ConnectionLimit;
            request = (HttpWebRequest)WebRequest.Create(url);
            request.Accept = "text/html,application/xhtml+xml,*/*";
            request.ContentType = "application/json";
            request.Method = ServerManager.Instance.HttpProperty.Method;
            // The one configured Timeout bounds both getting a response and each read or write on
            // the stream.
            request.ReadWriteTimeout = ServerManager.Instance.HttpProperty.Timeout;
            request.Timeout = ServerManager.Instance.HttpProperty.Timeout;
            // 保持长连接
            request.KeepAlive = ServerManager.Instance.HttpProperty.KeepAlive;
            request.Headers.Add(HttpRequestHeader.KeepAlive,
                ServerManager.Instance.HttpProperty.KeepAlive.ToString());

            // 判断代理服务器是否使用
            ProxyServerInfo proxyServerInfo = ServerManager.Instance.ProxyServerInfo;
            // 未启用代理服务器
            if ((proxyServerInfo == null) || (!proxyServerInfo.IsEnable()))
            {
                LogHelper.Debug("未启用代理设置！");
                // A null proxy bypasses the system default proxy, so requests go direct.
                request.Proxy = null;
            }
            else
            {
                LogHelper.Debug("启用代理信息阿里nginx信息：ip="
                    + proxyServerInfo.Host
                    + ":" + proxyServerInfo.Port
                    + ";urserId=" + proxyServerInfo.UserId);

                // Port must parse as an integer, or Convert.ToInt32 throws FormatException.
                // UseDefaultCredentials also sends the process's current security credentials to
                // the target, separately from the proxy's own credentials.
                WebProxy proxy = new WebProxy(proxyServerInfo.Host, Convert.ToInt32(proxyServerInfo.Port));
                proxy.Credentials = new NetworkCredential(proxyServerInfo.UserId, proxyServerInfo.Password);

                request.UseDefaultCredentials = true;
                request.Proxy = proxy;
            }
            return request;
        }

        /// <summary>
        /// 构造请求参数名称和JSON请求字符串
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string BuildRequestParam(RequestMsg request, string sessionId, string empeIdLandNm, JsonSerializerSettings jss)
        {
            StringBuilder sb = new StringBuilder();
            IRequestPrefix requestPrefix = new RequestPrefix();
            // The result is the LN/SessionId/ServiceName prefix followed directly by the JSON.
            // sessionId fills SessionId, and the transaction code is read from the protocol
            // header.
            sb.Append(requestPrefix.GetRequestPrefix(sessionId, request.RequestMsgProtocalHeader.SysTxCode, empeIdLandNm));
            sb.Append(JsonConvert.SerializeObject(request, jss));
            return sb.ToString();
        }

    }
}
