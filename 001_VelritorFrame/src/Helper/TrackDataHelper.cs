namespace Velritor.Frame.Helper
{
    /// <summary>
    /// 埋点数据辅助
    /// </summary>
    public class TrackDataHelper
    {
        /// <summary>
        /// 埋点类型
        /// </summary>
        public enum TrackDataTypeEnum
        {
            /// <summary>
            /// 控件
            /// </summary>
            Ctrl
        }
    }
}
