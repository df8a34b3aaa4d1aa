namespace Allemex.Common.UIFrame.ChromePanel
{
    /// <summary>
    /// Browser content is either a URL or a PDF file.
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
        Pdf
    }
}
