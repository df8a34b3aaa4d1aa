/*
 * Builds a three-level tree of ChildNodeItem from the contract list held by CmdtyCache: large
 * commodity class at the top, trading variety below it, and variety leaves at the bottom. Both
 * public methods fetch the contracts and hand them to the private builder, which creates a node at
 * each level only the first time its code is seen under that parent. The leaves are also gathered
 * into a flat list returned through an out parameter. One static instance is created when the type
 * is initialized, and a nested comparer tests NodeKey equality on three codes.
 */
#region 

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Allemex.Common.Cache.Model;

#endregion

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 各节点类，例如AAA_BIO_按货类_按类别
    /// </summary>
    public class NodeItemCache
    {
        /// <summary>
        /// Created by the static field initializer, so every caller of Instance shares this one
        /// object.
        /// </summary>
        private static readonly NodeItemCache _instance = new NodeItemCache();
        private List<ChildNodeItem> LeafChildNodeItems;

        /// <summary>
        /// 类静态构造函数，确保线程安全，延迟创建
        /// 在调用静态方法或者静态成员的时候保证instance是有值的，而且永远只会创建一次
        /// </summary>
        static NodeItemCache()
        {
        }

        /// <summary>
        /// 保证不会被外部创建实例
        /// </summary>
        private NodeItemCache()
        {
        }

        public static NodeItemCache Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Returns only the top level of the tree and throws away the flat leaf list.
        /// </summary>
        public List<ChildNodeItem> GetNodeItem()
        {
            List<ContractInfo> AllContractInfo = CmdtyCache.Instance.GetAllContractInfo();
            List<ChildNodeItem> childNodeItems = null;
            return GetNodeItems(AllContractInfo, out childNodeItems);
        }

        /// <summary>
        /// Each call fetches the contracts again and builds a new tree, then copies the top level
        /// into a new ObservableCollection; the leaves come back through the out parameter.
        /// </summary>
        public ObservableCollection<ChildNodeItem> GetNodeItems(out List<ChildNodeItem> leafChildNodeItems)
        {
            List<ContractInfo> AllContractInfo = CmdtyCache.Instance.GetAllContractInfo();

            return new ObservableCollection<ChildNodeItem>(GetNodeItems(AllContractInfo, out leafChildNodeItems));
        }

        /// <summary>
        /// If the input is null or empty, both the returned list and leafChildNodeItems are empty,
        /// never null. Each level is searched with FirstOrDefault, so the time grows with the
        /// number of contracts times the number of nodes already at that level.
        /// </summary>
        private List<ChildNodeItem> GetNodeItems(List<ContractInfo> AllContractInfo, out List<ChildNodeItem> leafChildNodeItems)
        {
            List<ChildNodeItem> ret = new List<ChildNodeItem>();
            leafChildNodeItems = new List<ChildNodeItem>();
            if (AllContractInfo != null && AllContractInfo.Count() > 0)
            {
                foreach (var item in AllContractInfo)
                {
                    //大类
                    ChildNodeItem child = ret.FirstOrDefault(p => p.CodeId == item.CmdtyLrgClssCd);
                    // The first contract with a given large class code sets that node's name,
                    // BIOInd and PrcUnCd; later contracts with the same code leave them unchanged.
                    if (child == null)
                    {
                        child = new ChildNodeItem()
                        {
                            CodeId = item.CmdtyLrgClssCd,
                            CodeName = item.CmdtyLrgClssCdasShow,
                            IsVisible = System.Windows.Visibility.Collapsed,
                            BIOInd = item.BIOInd,
                            PrcUnCd = item.PrcUnCd,
                            CmdtyLrgClssCd = item.CmdtyLrgClssCd,
                        };

                        ret.Add(child);
                    }

                    // The second level is keyed by TxnVrtyECD within its own large class, so one
                    // variety code under two large classes gives two separate nodes.
                    ObservableCollection<ChildNodeItem> childNodes = child.ChildNodes;
                    ChildNodeItem childNodeItem = childNodes.FirstOrDefault(p => p.CodeId == item.TxnVrtyECD);
                    if (childNodeItem == null)
                    {
                        childNodeItem = new ChildNodeItem()
                        {
                            CodeId = item.TxnVrtyECD,
                            CodeName = item.TxnVrtyNm,
                            IsVisible = System.Windows.Visibility.Collapsed,
                            BIOInd = item.BIOInd,
                            PrcUnCd = item.PrcUnCd,
                            CmdtyLrgClssCd = item.CmdtyLrgClssCd,
                        };

                        childNodes.Add(childNodeItem);
                    }

                    ObservableCollection<ChildNodeItem> aChildNodes = childNodeItem.ChildNodes;
                    ChildNodeItem aChildNodeItem = aChildNodes.FirstOrDefault(p => p.CodeId == item.CmdtyARVrtyID);
                    if (aChildNodeItem == null)
                    {
                        // Only leaves are marked IsChildNode, and only they get MinPrcChgUt and
                        // WghtUnCd.
                        aChildNodeItem = new ChildNodeItem()
                        {
                            CodeId = item.CmdtyARVrtyID,
                            CodeName = item.VrtyNm,
                            IsChildNode = true,
                            BIOInd = item.BIOInd,
                            PrcUnCd = item.PrcUnCd,
                            CmdtyLrgClssCd = item.CmdtyLrgClssCd,
                        };

                        aChildNodeItem.MinPrcChgUt = item.MinPrcChgUt;
                        aChildNodeItem.WghtUnCd = item.WghtUnCd;

                        aChildNodes.Add(aChildNodeItem);
                        // A leaf enters the flat list only when it is first created. Example:
                        // contracts (A,X,1), (A,X,1), (A,Y,1) give two leaves, 1 under X and 1
                        // under Y.
                        leafChildNodeItems.Add(aChildNodeItem);
                    }
                }
            }

            // Only the top level is sorted by CodeId; the lower levels keep the order in which
            // codes were first seen.
            return ret.OrderBy(p => p.CodeId).ToList();
        }

        internal class NodeKeyComparer : IEqualityComparer<NodeKey>
        {
            public bool Equals(NodeKey x, NodeKey y)
            {
                // Two nulls count as equal, and a null never equals a non-null key.
                if (x == null)
                {
                    return y == null;
                }
                if (y == null)
                {
                    return false;
                }
                return x.ItemCode == y.ItemCode && x.CategoryCode == y.CategoryCode && x.ContractCode == y.ContractCode;
            }

            public int GetHashCode(NodeKey obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                // Hashing on ContractCode alone agrees with Equals, since keys that are equal
                // share that code; keys that differ only in ItemCode or CategoryCode fall into the
                // same bucket.
                return obj.ContractCode.GetHashCode();
            }
        }

    }
}
