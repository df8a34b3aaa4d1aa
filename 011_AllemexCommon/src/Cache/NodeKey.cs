/*
 * Holds item, category and contract codes and names; NodeKeyComparer compares only ItemCode,
 * CategoryCode and ContractCode.
 */
#region 


#endregion

namespace Allemex.Common.Cache
{
    internal class NodeKey
    {
        public string ItemId { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string CategoryCode { get; set; }

        public string CategoryName { get; set; }

        public string ContractCode { get; set; }
    }
}
