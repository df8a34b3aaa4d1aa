/*
 * Holds a URL that is set once in the constructor and read-only from outside. ToString returns the
 * URL, so lists and bindings display it.
 */
namespace Velritor.Frame.Model
{
    /// <summary>
    /// 浏览器页签
    /// </summary>
    public class ChromeBrowserTabModel
    {
        public ChromeBrowserTabModel(string url)
        {
            this.Url = url;
        }

        /// <summary>
        /// 页签地址
        /// </summary>
        public string Url { get; private set; }

        public override string ToString()
        {
            return Url;
        }
    }
}
