using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 恢复委托控件添加快速交易块
    /// </summary>
    /// <param name="usercontrol">快速交易块控件</param>
    public delegate void RestoredOrderControlAddBlockHandler(UserControl usercontrol);
}
