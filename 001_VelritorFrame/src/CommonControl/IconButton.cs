using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 图标按钮（普通按钮外观）
    /// </summary>
    public class IconButton : Button
    {
    }
}
