namespace Allemex.Core.Server
{
    /// <summary>
    /// Reconnect settings for TCP servers, filled only through ServerManager.SetTcpProperty.
    /// </summary>
    public class TcpProperty
    {
        /// <summary>
        /// 失败重试次数
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// 心跳测试超时次数 
        /// </summary>
        public int HeartbeatTimes { get; set; }

        /// <summary>
        /// 心跳时间间隔 
        /// </summary>
        public int HeartbeatPeriod { get; set; }

        /// <summary>
        /// 重新连接超时时间 
        /// </summary>
        public int ReconnectWaitTime { get; set; }
    }
}
