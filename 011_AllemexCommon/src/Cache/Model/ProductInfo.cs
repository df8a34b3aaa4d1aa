/*
 * Product tree node held in the cache: each node carries its ids and names, points to its parent
 * through ParentPdId and lists its children in ChildPdGrp. Only PdNm notifies bound views of
 * changes through ObservableObject.Set, while the other properties assign their fields silently.
 * Nodes sort by PdId, and Clone copies a node without its children.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;

namespace Allemex.Common.Cache.Model
{
    public class ProductInfo : ObservableObject, IComparable
    {
        private string pdHierId;
        /// <summary>
        /// 品种层级Id
        /// </summary>
        public string PdHierId {
            get => pdHierId;
            set => pdHierId = value;
        }

        private string pdHierNm;
        /// <summary>
        /// 品种层级股选名称
        /// </summary>
        public string PdHierNm {
            get => pdHierNm;
            set => pdHierNm = value;
        }

        private string pdId;
        /// <summary>
        /// 品种层级Id
        /// </summary>
        public string PdId {
            get => pdId;
            set => pdId = value;
        }

        private string pdNm;
        /// <summary>
        /// 品种层级股选名称
        /// </summary>
        public string PdNm {
            get => pdNm;
            // Set raises PropertyChanged only when the new value differs from the stored one, so
            // views bound to PdNm refresh on a rename.
            set => Set(() => PdNm, ref pdNm, value);
        }

        private string smBsnInd;
        /// <summary>
        /// 销售方类型
        /// </summary>
        public string SmBsnInd {
            get => smBsnInd;
            set => smBsnInd = value;
        }

        private string parentPdId;
        /// <summary>
        /// 父节点
        /// </summary>
        public string ParentPdId {
            get => parentPdId;
            set => parentPdId = value;
        }

        private List<ProductInfo> childPdGrp;
        /// <summary>
        /// 子节点
        /// </summary>
        public List<ProductInfo> ChildPdGrp {
            get => childPdGrp;
            set => childPdGrp = value;
        }

        /// <summary>
        /// The string comparison of PdId is culture-sensitive, so sorting puts "A10" before "A2".
        /// </summary>
        public int CompareTo(object obj)
        {
            ProductInfo o = obj as ProductInfo;
            return this.PdId.CompareTo(o.PdId);
        }

        /// <summary>
        /// Only five properties are copied, leaving PdHierId and ChildPdGrp null, so the copy is a
        /// detached node with no subtree.
        /// </summary>
        public ProductInfo Clone()
        {
            return new ProductInfo
            {
                PdHierNm = this.PdHierNm,
                PdId = this.PdId,
                PdNm = this.PdNm,
                SmBsnInd = this.SmBsnInd,
                ParentPdId = this.ParentPdId
            };
        }
    }
}
