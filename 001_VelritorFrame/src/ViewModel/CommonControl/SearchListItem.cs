namespace Velritor.Frame.ViewModel.CommonControl
{
    /// <summary>
    /// 搜索框下拉项
    /// </summary>
    public class SearchListItem
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 显示值（选中后填入输入框）
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 附带值，由选中回调传出
        /// </summary>
        public string Remain { get; set; }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
