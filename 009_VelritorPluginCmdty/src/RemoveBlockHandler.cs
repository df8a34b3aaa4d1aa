using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 移除委托块
    /// </summary>
    /// <param name="idx">块控件</param>
    public delegate void RemoveBlockHandler(UserControl idx);
}
