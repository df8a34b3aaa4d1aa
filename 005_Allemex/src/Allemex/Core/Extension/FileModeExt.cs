namespace Allemex.Core.Extension
{
    /// <summary>
    /// 导出文件的格式约定
    /// </summary>
    public static class FileModeExt
    {
        /// <summary>
        /// Excel日期单元格格式
        /// </summary>
        public const string excelDateFormat = "yyyy-MM-dd HH:mm:ss";
    }
}
