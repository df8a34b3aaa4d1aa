/*
 * Process-wide singleton relay: Send hands a ChromeMsgModel straight to every handler attached to
 * MessageEventHandler.
 */
using System;

namespace Allemex.Common.UIFrame.ChromePanel
{
    /// <summary>
    /// 浏览器页签消息：插件发送，主窗口接收并打开浏览器页签
    /// </summary>
    public class ChromeMessenger
    {
        private static readonly ChromeMessenger instance = new ChromeMessenger();

        public static ChromeMessenger Instance
        {
            get { return instance; }
        }

        private ChromeMessenger()
        {
        }

        /// <summary>
        /// 消息处理事件
        /// </summary>
        public event Action<ChromeMsgModel> MessageEventHandler;

        /// <summary>
        /// 发送消息
        /// </summary>
        public void Send(ChromeMsgModel model)
        {
            // With no handler attached, the message is dropped; handlers run synchronously on the
            // sender's thread.
            MessageEventHandler?.Invoke(model);
        }
    }
}
