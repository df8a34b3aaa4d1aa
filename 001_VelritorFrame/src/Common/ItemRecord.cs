/*
 * Plain data holder pairing a key, name, value and remark with an integer ordering.
 */
namespace Velritor.Frame.Common
{
    class ItemRecord
    {
        public string Key;
        public string Name;
        public string Value;
        public string Remark;
        public int Order;
    }
}
