/*
 * Wraps one cached payload with its update policy flags, last update time and a failure flag.
 */
namespace Allemex.Common.Handle
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    public class StaticData
    {
        /// <summary>
        /// 懒更新配置项
        /// </summary>
        public bool LazyUpdate { get; set; }
        /// <summary>
        /// 定时更新配置项
        /// </summary>
        public bool TimingUpdate { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime CacheTime { get; set; }
        /// <summary>
        /// 更新失败
        /// </summary>
        public bool IsFail { get; set; }
        /// <summary>
        /// Typed as object, so readers must cast it; a cast with as yields null on a type mismatch,
        /// which BondParam.InitData checks for.
        /// </summary>
        public object Data { get; set; } 
    }
}
