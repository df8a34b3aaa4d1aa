namespace Velritor.Frame.Model.CommonControl
{
    /// <summary>
    /// Tracks whether a text field was edited by hand, and separately whether the first change was
    /// manual, alongside the shown text.
    /// </summary>
    public class TextManualChangeModel
    {
        /// <summary>
        /// 文本内容是否被手动改变
        /// </summary>
        public bool IsTextManualChanged { get; set; }

        /// <summary>
        ///  首次文本内容是否被手动改变
        /// </summary>
        public bool IsTextManualFirstChanged { get; set; }

        /// <summary>
        /// 实际的文本显示内容
        /// </summary>
        public string TextContent { get; set; }
    }
}
