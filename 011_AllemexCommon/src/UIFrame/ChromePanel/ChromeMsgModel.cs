namespace Allemex.Common.UIFrame.ChromePanel
{
    /// <summary>
    /// 打开浏览器页签的消息
    /// </summary>
    public class ChromeMsgModel
    {
        /// <summary>
        /// 页签类型
        /// </summary>
        public ChromeTabType MsgType { get; set; }

        /// <summary>
        /// 内容类型
        /// </summary>
        public ChromeContentType ContentType { get; set; }

        /// <summary>
        /// 内容（网址或文件路径）
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 页签标题
        /// </summary>
        public string Title { get; set; }
    }
}
