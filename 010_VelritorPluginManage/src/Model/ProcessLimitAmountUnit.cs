namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// A plain DTO with no change notification, so edits after binding are not reflected in the UI.
    /// </summary>
    public class ProcessLimitAmountUnit
    {
        /// <summary>
        /// 处理权限单位代码
        /// </summary>
        public string AprsUnitId { get; set; }

        /// <summary>
        /// 处理权限单位描述
        /// </summary>
        public string AprsUnitDescription { get; set; }
    }
}
