using System.Collections.ObjectModel;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 更新报价员列表
    /// </summary>
    /// <param name="list"></param>
    public delegate void UpdateTrdrNmListEventHandler(ObservableCollection<string> list);
}
