/*
 * Maps a server's protocol string to a connection. Exactly "TCP" yields a TCPConnection carrying
 * the proxy settings from ServerManager.Instance; any other value returns null.
 */
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using System;

namespace Allemex.MQ.Connection
{
    class ConnectionFactory
    {


        /// <summary>
        /// 创建链接
        /// </summary>
        /// <param name="serverInfo"></param>
        /// <returns></returns>
        internal static AbstractConnection CreateConnection(ServerInfo serverInfo, MQContext context)
        {

            //TCP只有一种JSON链接
            if (serverInfo.Protocal.Equals(ProtocalEnum.TCP.ToString()))
            {

                return new TCPConnection(serverInfo, context, Core.Server.ServerManager.Instance.ProxyServerInfo);
            }


            //其他协议不予考虑，暂时没有使用
            return null;

        }

    }
}
