using Allemex.MQ;

namespace Velritor.Frame.Model.MainWindow
{
    /// <summary>
    /// 银行间债券市场MQ消息
    /// </summary>
    public class TradingMQMessage
    {
        /// <summary>
        ///  MQ消息追踪ID
        /// </summary>
        public string MsgTraceId { get; set; }
        /// <summary>
        /// JSON将被转换为的对象类型
        /// </summary>
        public TradingMessageSysRmndr Msg { get; set; }
    }
}
