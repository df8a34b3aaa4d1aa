/*
 * Plain price and quantity pair with no change notification.
 */
namespace Velritor.Plugin.Cmdty
{
    public class VolumeInfo
    {
        public decimal Price { get; set; }

        public decimal Num { get; set; }
    }
}
