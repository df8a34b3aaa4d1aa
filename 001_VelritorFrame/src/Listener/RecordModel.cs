/*
 * Holds per-menu usage statistics and defines equality by menu identity. Two records are equal
 * when MenuId and Lvl2MenuId match, regardless of dates, counts or clicks, so hash-based
 * collections treat records for the same menu as one key.
 */
using System;
using System.Collections.Generic;

namespace Velritor.Frame.Listener
{
    /// <summary>
    /// 统计数据模型
    /// </summary>
    public class RecordModel : IEquatable<RecordModel>
    {
        /// <summary>
        /// 最晚一次更新日期
        /// </summary>
        public string LastedDay { get; set; }
        /// <summary>
        /// 一级菜单ID
        /// </summary>
        public string MenuId { get; set; }
        /// <summary>
        /// 二级菜单ID（三级菜单的情况下使用）
        /// </summary>
        public string Lvl2MenuId { get; set; }
        /// <summary>
        /// 菜单点击次数统计
        /// </summary>
        public int MenuClickNum { get; set; }
        /// <summary>
        /// 菜单访问统计
        /// </summary>
        public List<ClickInfo> Clicks { get; set; }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }

            // A non-RecordModel argument becomes null through the as cast and so compares unequal.
            return this.Equals(other as RecordModel);
        }

        /// <summary>
        /// 比较两个菜单ID是否一致
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(RecordModel other)
        {
            bool isEqual = false;
            if (other != null)
            {
                // Compares the IDs joined with &, e.g. MenuId A and Lvl2MenuId B both give "A&B";
                // a null ID concatenates as an empty string.
                isEqual = (this.MenuId + "&" + this.Lvl2MenuId).Equals(other.MenuId + "&" + other.Lvl2MenuId);
            }
            return isEqual;
        }

        /// <summary>
        /// 重写Hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses the hash of whichever ID is non-null, XORs both when both are set, and gives 0
            // when both are null; the XOR makes swapped IDs share a hash, which Equals still tells
            // apart.
            int hashCode = 0;
            if (this.MenuId != null || this.Lvl2MenuId != null)
            {
                if (this.MenuId == null && this.Lvl2MenuId != null)
                {
                    hashCode = this.Lvl2MenuId.GetHashCode();
                }
                else if (this.MenuId != null && this.Lvl2MenuId == null)
                {
                    hashCode = this.MenuId.GetHashCode();
                }
                else
                {
                    hashCode = this.MenuId.GetHashCode() ^ this.Lvl2MenuId.GetHashCode();
                }
            }
            return hashCode;
        }
    }

}
