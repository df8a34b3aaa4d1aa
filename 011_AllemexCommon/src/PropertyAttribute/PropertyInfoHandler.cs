/*
 * Caches the reflected properties of each type in a thread-safe dictionary keyed by Type, shared
 * through the static Instance. GetPropertyInfos is the only method that scans a type with
 * reflection and stores the result. GetPropertyInfo, GetPropertyInfoByName and IsContainsType only
 * read what was already stored. PutPropertyInfo lets a caller store or replace a list directly. A
 * type must therefore be scanned or put before the read-only lookups return anything for it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Allemex.Common.PropertyAttribute
{
    /// <summary>
    /// 属性设置类
    /// </summary>
    public class PropertyInfoHandler : IPropertyInfoHandler
    {
        /// <summary>
        /// The key is the type alone, not the binding flags, so whichever flags first filled an
        /// entry decide the list that later callers get.
        /// </summary>
        private ConcurrentDictionary<Type, List<PropertyInfo>> typePropertyDictionary;

        /// <summary>
        /// Created eagerly. Because the constructor is public, a separately constructed handler
        /// keeps its own, independent cache.
        /// </summary>
        private static PropertyInfoHandler instance = new PropertyInfoHandler();
        /// <summary>
        /// 获取单例实例
        /// </summary>
        public static IPropertyInfoHandler Instance
        {
            get { return instance; }
        }

        public PropertyInfoHandler()
        {
            typePropertyDictionary = new ConcurrentDictionary<Type, List<PropertyInfo>>();
        }

        /// <summary>
        /// 获取某个类型的属性接口
        /// </summary>
        /// <param name="type">要获取属性接口的类型</param>
        /// <returns>类型的属性接口</returns>
        public List<PropertyInfo> GetPropertyInfo(Type type)
        {
            // Does not scan, so an unstored type gives null rather than an empty list.
            return typePropertyDictionary.ContainsKey(type) ? typePropertyDictionary[type] : null;
        }

        /// <summary>
        /// 通过类型本身获取和类型属性的接口
        /// 在数组中找不到该类型时会议人工的方式进行自动扫描
        /// </summary>
        /// <param name="type">需要获取自定义属性接口的类型本身</param>
        /// <param name="bindingAttr">目标类型的属性筛选参数</param>
        /// <returns>类型的属性接口</returns>
        public List<PropertyInfo> GetPropertyInfos(Type type, BindingFlags bindingAttr)
        {
            if (type == null)
            {
                return null;
            }

            if (!typePropertyDictionary.ContainsKey(type))
            {
                // GetProperties returns an empty array when nothing matches, so a type with no
                // matching properties is cached as an empty list.
                PropertyInfo[] propRet = type.GetProperties(bindingAttr);
                if (propRet != null)
                {
                    List<PropertyInfo> result = propRet.ToList();
                    // Two threads may both miss and scan the same type. The later write simply
                    // replaces the earlier, equivalent list.
                    typePropertyDictionary.AddOrUpdate(type, result, (d, e) => result);
                }
            }

            return this.typePropertyDictionary[type];
        }

        /// <summary>
        /// 通过类型的属性反射类获取类型上声明的对应名称的属性接口
        /// </summary>
        /// <param name="type">需要获取属性接口的类型</param>
        /// <param name="propertyName">需要获取属性接口的属性名</param>
        /// <returns>属性的接口列表对象</returns>
        public PropertyInfo GetPropertyInfoByName(Type type, string propertyName)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return null;
            }
            if (!typePropertyDictionary.ContainsKey(type))
            {
                return null;
            }
            var proInfos = typePropertyDictionary[type];
            // A list stored through PutPropertyInfo can be null, so the entry is checked before
            // searching.
            if (proInfos != null)
            {
                // Matching is exact and case-sensitive. The first property with that name wins,
                // and a missing name gives null.
                return proInfos.FirstOrDefault(d => d.Name == propertyName);
            }
            return null;
        }

        /// <summary>
        /// 检查属性集合中是否存在指定的属性类型
        /// </summary>
        /// <param name="type">需要检出的属性的类型</param>
        /// <returns>如果存在则返回true，否则为false</returns>
        public bool IsContainsType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            return this.typePropertyDictionary.ContainsKey(type);
        }

        /// <summary>
        /// 向类型属性的存放记录中添加一个新的类型属性的数组
        /// 如果已经存在的话则替代先前的集合
        /// </summary>
        /// <param name="type">被放入集合中的类型</param>
        /// <param name="propertyList">需要放入集合中的类型属性集合</param>
        public void PutPropertyInfo(Type type, List<PropertyInfo> propertyList)
        {
            // Replaces any earlier list for the type, including one built by GetPropertyInfos.
            typePropertyDictionary.AddOrUpdate(type, propertyList, (d, e) => propertyList);
        }
    }
}
