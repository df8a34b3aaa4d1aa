/*
 * Business-module exception: the caller supplies title and message, and the detail text is the
 * message itself, with no code lookup.
 */
namespace Allemex.Core.Ex
{
    /// <summary>
    /// 插件（业务模块）异常，标题与描述由调用方给出
    /// </summary>
    public class PluginException : AbstractCommonException
    {
        public PluginException(string title, string message)
            : base(message, null)
        {
            _title = title;
            FormatExDtlMsg();
        }

        protected override void FormatExDtlMsg()
        {
            _dtlMsg = Message;
        }
    }
}
