/*
 * Plain id and display-name pair for one market list entry.
 */
namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 建模市场列表
    /// </summary>
    public class MMarket
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
