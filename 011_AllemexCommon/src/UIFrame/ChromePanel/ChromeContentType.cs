namespace Allemex.Common.UIFrame.ChromePanel
{
    /// <summary>
    /// Browser content is a URL, a PDF file or a local file.
    /// </summary>
    public enum ChromeContentType
    {
        /// <summary>
        /// URL
        /// </summary>
        Url,

        /// <summary>
        /// PDF文件
        /// </summary>
        Pdf,

        /// <summary>
        /// 本地文件
        /// </summary>
        LocalFile
    }
}
