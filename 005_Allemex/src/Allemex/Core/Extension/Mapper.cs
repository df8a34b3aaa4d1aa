using System;
using System.Collections.Generic;
using System.Linq;

namespace Allemex.Core.Extension
{

    /// <summary>
    /// 简单的数据填充，没有数据深拷贝逻辑。
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// 将源对象的同名属性填充到新建的目标对象
        /// </summary>
        /// <typeparam name="Source"></typeparam>
        /// <typeparam name="Target"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Target Map<Source, Target>(this Source source) where Target:new()
        {
            // Strings are set to empty first so target string properties with no source
            // counterpart end up non-null.
            var t = new Target();
            t.SetEmptyString();
            // The false and true arguments differ between Map and MapTo, so the two paths are not
            // interchangeable.
            DataConvert.ConvertT(source, t, false);
            return t;
        }

        /// <summary>
        /// 列表转换
        /// </summary>
        /// <typeparam name="Source"></typeparam>
        /// <typeparam name="Target"></typeparam>
        /// <param name="sources"></param>
        public static List<Target> Map<Source, Target>(this IList<Source> sources) where Target : new()
        {
            if(sources == null)
            {
                // Null input returns null rather than an empty list.
                return null;
            }
            return sources.Select(item => item.Map<Source, Target>()).ToList();

        }
        /// <summary>
        /// 把source属性值赋给target的同名属性
        /// </summary>
        /// <typeparam name="Source"></typeparam>
        /// <typeparam name="Target"></typeparam>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static Target MapTo<Source, Target>(this Source source, Target target)
        {
            return DataConvert.ConvertT(source, target, true);
        }

        /// <summary>
        /// 把source属性值集的同名属性赋给target
        /// </summary>
        /// <typeparam name="Source"></typeparam>
        /// <typeparam name="Target"></typeparam>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static Target MapFrom<Source, Target>(this Target target, Source source)
        {
            return DataConvert.ConvertT(source, target, true);
        }

        /// <summary>
        /// 集合源映射到集合目标
        /// </summary>
        /// <typeparam name="Source"></typeparam>
        /// <typeparam name="Target"></typeparam>
        /// <param name="targets"></param>
        /// <param name="sources"></param>
        /// <param name="targetAction"></param>
        /// <returns></returns>
        public static List<Target> MapFrom<Source, Target>(this List<Target> targets, List<Source> sources, Action<Target> targetAction = null) where Target : new()
        {
            // Each source item gets a new Target, the optional action runs on it, and it is
            // appended to the existing targets list, which is also returned.
            sources.ForEach(item =>
            {
                var o = item.Map<Source, Target>();
                if (targetAction != null)
                {
                    targetAction(o);
                }
                targets.Add(o);
            });

            return targets;
        }
    }

}
