namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 操作权限删除model
    /// </summary>
    public class ProcessAuthDeleteModel
    {
        /// <summary>
        /// 操作权限model
        /// </summary>
        public ProcessAuthOprModel ProcessAuthOprModel { get; set; }

        /// <summary>
        /// 操作权限集合标识符
        /// </summary>
        public string OprRlId { get; set; }
    }
}
