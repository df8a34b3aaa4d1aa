/*
 * Part of NodataTipBox holding two property names and the default no-data tip text.
 */
namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 无数据提示框的常量
    /// </summary>
    public partial class NodataTipBox
    {
        private const string STR_IsNodata = "IsNodata";
        private const string STR_TipContent = "TipContent";
        private const string NODATA_S = "暂无数据";
    }
}
