namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 发债机构
    /// </summary>
    public class Dept
    {
        /// <summary>
        /// 发债机构
        /// </summary>
        public string DeptFullName { get; set; }

        /// <summary>
        /// 机构简称
        /// </summary>
        public string DeptShortName { get; set; }

        /// <summary>
        /// 机构类型
        /// </summary>
        public string DeptType { get; set; }

        /// <summary>
        /// 期限
        /// </summary>
        public string DeptDeadline { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string Amount { get; set; }

    }
}
