using System.Windows.Controls.Primitives;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 搜索框下拉用的弹出层
    /// </summary>
    public class NonTopmostPopup : Popup
    {
    }
}
