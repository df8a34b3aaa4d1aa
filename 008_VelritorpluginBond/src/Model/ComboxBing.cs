namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 下拉列表的对象ID 和 显示值
    /// </summary>
    public class ComboxBing
    {
        /// <summary>
        /// 选择编号
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name { get; set; }
    }
}
