/*
 * Supplies client network details for requests. The MAC address comes straight from the resource
 * manager. The request IP is found by scanning the local network interfaces and is then cached in
 * a static field. The scan takes the first DNS-eligible unicast address on an interface that is up
 * and not loopback, in the order the system lists interfaces and addresses, so the result may be
 * IPv4 or IPv6.
 */
using Allemex.Core.Logger;
using Allemex.Core.Resource;
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Allemex.Communication.Helper
{
    /// <summary>
    /// 网络/远程客户端信息处理帮助类
    /// </summary>
    public static class NetworkInfoHelper
    {
        /// <summary>
        /// IP地址
        /// </summary>
        private static string requestIP;

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        public static string GetMacAddress()
        {
            // 优先以参数文件内提供的
            return AllemexResManager.Instance.MacAddress;
        }

        /// <summary>
        /// 获取请求端IP地址
        /// </summary>
        /// <returns>状态为Up且类型不为环回的网络接口中第一个可DNS注册的IP地址</returns>
        public static string GetRequestIP()
        {
            // Only a non-blank cached value skips the scan. When nothing qualifies, or the scan
            // throws, the field stays null and every later call scans again.
            if (string.IsNullOrWhiteSpace(requestIP))
            {
                try
                {
                    // 获取所有计算机的网络接口
                    NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                    if (networkInterfaces != null && networkInterfaces.Count() > 0)
                    {
                        foreach (NetworkInterface networkInterface in networkInterfaces)
                        {
                            bool isActive = networkInterface.OperationalStatus == OperationalStatus.Up;
                            bool isNotLoopBack = networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback;
                            if (isActive && isNotLoopBack)
                            {
                                // 网络接口属性
                                IPInterfaceProperties intefaceProperties = networkInterface.GetIPProperties();
                                if (intefaceProperties != null)
                                {
                                    // 获取单子广播地址
                                    UnicastIPAddressInformationCollection unicastIPInfoCollection = intefaceProperties.UnicastAddresses;
                                    if (unicastIPInfoCollection != null && unicastIPInfoCollection.Count > 0)
                                    {
                                        // 通过DNS是畅通的IP地址作为请求端IP
                                        foreach (UnicastIPAddressInformation unicastIPInfo in unicastIPInfoCollection)
                                        {
                                            IPAddress ipAddress = unicastIPInfo.Address;
                                            AddressFamily addressFamily = ipAddress.AddressFamily;
                                            // isDnsEligible为true
                                            bool isDnsEligible = unicastIPInfo.IsDnsEligible;
                                            // 将第一次找到的IP地址赋值并退出循环
                                            if (isDnsEligible)
                                            {
                                                // ToUpper changes only the hex letters of an IPv6
                                                // address and leaves IPv4 text as it is. Returning
                                                // here ends both loops at the first match.
                                                requestIP = ipAddress.ToString().ToUpper(); ;
                                                return requestIP;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than rethrown, so callers get null instead of an
                    // exception.
                    LogHelper.Error("solve IP address from dns failed!", ex);
                }
            }
            return requestIP;
        }
    }
}
