using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 快速交易模块中，移除快速交易块
    /// </summary>
    /// <param name="usercontrol">快速交易块控件</param>
    public delegate void ShowOrderWindowRemoveBlockHandler(UserControl usercontrol);
}
