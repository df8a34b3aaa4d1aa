/*
 * Plain id and name pair, with no behavior of its own.
 */
namespace Velritor.Plugin.Bond.Model
{
    public class SaleMode
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
