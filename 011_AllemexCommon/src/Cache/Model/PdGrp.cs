using System.Collections.Generic;

namespace Allemex.Common.Cache.Model
{
    /// <summary>
    /// 普通业务产品组
    /// </summary>
    public class PdGrp
    {
        /// <summary>
        /// 普通业务产品组ID
        /// </summary>
        public string PdId { get; set; }
        /// <summary>
        /// 普通业务产品组名称
        /// </summary>
        public string PdNm { get; set; }
        /// <summary>
        /// 产品组限额
        /// </summary>
        public List<Limit> LimitList;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PdGrp()
        {
            // Created here so every new PdGrp starts with an empty, non-null limit list, letting
            // callers add or enumerate limits without a null check. LimitList is a public field,
            // so later code can still replace it or set it to null.
            LimitList = new List<Limit>();
        }
    }
    /// <summary>
    /// 产品组限额
    /// </summary>
    public class Limit
    {
        /// <summary>
        /// 运算规则ID运算规则ID
        /// </summary>
        public string OprRlID { get; set; }
        /// <summary>
        /// 运算规则名称
        /// </summary>
        public string MnpltRlNm { get; set; }
        /// <summary>
        /// 额度计量单位ID：001 一点
        /// </summary>
        public string AprsUnitID { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public string ArgNval { get; set; }
    }
}
