/*
 * Extension methods used across the code: reflection helpers that fill, copy, reset or flatten
 * public properties; helpers over IList<T>; null-tolerant string and nullable conversions; and
 * formatters for enums, time spans and byte counts. The reflection helpers look up properties on
 * every call and keep no cached state. Remove collects its matches and then hands them to
 * RemoveRange. FormatString uses the private TimeUnit class to pair each time component with its
 * unit label. RemoveRange, InsertRange, AddRange, InsertAfter and Remove change the list passed
 * in, while Clone builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Allemex.Core.Extension
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class Extensions
    {

        /// <summary>
        /// 所有属性设置成字符串空,方便没有考虑到的JOSN反序列化将属性设置成null的情况
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEmptyString<T>(this T t)
        {
            // Properties come from the compile-time type T, so properties that exist only on a
            // derived runtime type are not touched when this is called through a base-typed
            // variable.
            PropertyInfo[] propertys = typeof(T).GetProperties();
            foreach (PropertyInfo p in propertys)
            {
                if (p.PropertyType == typeof(string))
                {
                    if (p.CanWrite)
                    {
                        var oldValue = p.GetValue(t, null);
                        // Only null strings are replaced; existing values, including empty or
                        // whitespace strings, are kept.
                        if (oldValue == null)
                        {
                            p.SetValue(t, string.Empty, null);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// 从一个对象里面复制属性到另外一个
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetProperty<Source, Target>(this Target target, Source source, string propertyName)
        {
            // The property is looked up by the same name on both types; if either side lacks it,
            // the call does nothing.
            PropertyInfo propertyInfo = typeof(Source).GetProperty(propertyName);
            PropertyInfo targetPropertyInfo = typeof(Target).GetProperty(propertyName);
            if (propertyInfo == null || targetPropertyInfo == null)
            {
                return;
            }
            // The value is assigned as-is with no conversion, so both properties need compatible
            // types for SetValue to succeed.
            object propertyValue = propertyInfo.GetValue(source, null);
            // A read-only target property is skipped silently.
            if (targetPropertyInfo.CanWrite)
            {
                targetPropertyInfo.SetValue(target, propertyValue, null);
            }
        }
        /// <summary>
        /// 将对象的属性重置为默认值(字符串为空字符)
        /// </summary>
        /// <param name="o"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearObject(this object o, bool inherit = true)
        {
            if (o == null) { return; }
            // With inherit set to false, DeclaredOnly limits the reset to properties declared on
            // the runtime type itself.
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public;
            if (!inherit)
            {
                bindingFlags = bindingFlags | BindingFlags.DeclaredOnly;
            }
            PropertyInfo[] propertys = o.GetType().GetProperties(bindingFlags);
            foreach (PropertyInfo p in propertys)
            {
                // Reference types other than string end up null. Value types get their default
                // from Activator.CreateInstance: 0 for int, false for bool, and null for a
                // Nullable<int>.
                object rset = null;
                if (p.PropertyType == typeof(string))
                {
                    rset = string.Empty;
                }
                else
                {
                    if (p.PropertyType.IsValueType)
                    {
                        rset = Activator.CreateInstance(p.PropertyType);
                    }

                }
                // Read-only properties keep their current value.
                if(p.CanWrite)
                   p.SetValue(o, rset, null);

            }
        }

        /// <summary>
        /// 将字符串转换成指定的枚举类型的指定枚举值,转换失败会返回默认的值
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="s"></param>
        /// <param name="defaultValue">枚举默认的值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T ParseEnum<T>(this string s, T defaultValue = default(T))
        {
            // T must be an enum; any other type throws before s is examined.
            if (!typeof(T).IsEnum)
                throw new ArgumentException("T is not an enumeration.");

            // Null or empty input returns defaultValue without attempting a parse.
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            T result = defaultValue;
            try
            {
                // Enum.Parse here is case-sensitive and also accepts numeric text. Any failure is
                // swallowed, so result keeps defaultValue.
                result=(T)Enum.Parse(typeof(T), s);
            }
            catch
            {
                
            }

            return result;
        }

        #region list

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> Clone<T>(this IList<T> list)
        {
            // The copy is shallow: the new list holds the same item references.
            var ret = new List<T>();
            foreach(var item in list)
            {
                ret.Add(item);
            }
            return ret;
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="removed"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveRange<T>(this IList<T> list, IEnumerable<T> removed)
        {

            // Each item removes at most one equal element, the first one found. Items that are not
            // in the list are ignored.
            foreach (var item in removed)
            {
                list.Remove(item);
            }

        }

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="inserted"></param>
        /// <param name="i">插入到第几位</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertRange<T>(this IList<T> list, IEnumerable<T> inserted,int i=0)
        {

            foreach (var item in inserted)
            {
                // Increasing i keeps the inserted items in their original order; inserting [x, y]
                // at 1 into [a, b] gives [a, x, y, b].
                list.Insert(i,item);
                i++;
            }

        }


        /// <summary>
        /// 批量添加
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="added"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> added)
        {
            // Count() enumerates added once before the loop enumerates it again. A null or empty
            // added leaves the list unchanged.
            if (added != null&& added.Count() > 0)
                foreach (var item in added)
                {
                    list.Add(item);
                }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertAfter<T>(this IList<T> list,T added,T after)
        {
            int index = list.IndexOf(after);
            // Appends when after is absent or is the last element. For [a, b]: after = b gives
            // index 1, and 2 > 1, so the list becomes [a, b, x]; after = a gives index 0, so the
            // item is inserted to form [a, x, b].
            if(index < 0 || index+1 > list.Count-1)
            {
                list.Add(added);
                return;
            }
            list.Insert(index + 1, added);
        }

        /// <summary>
        /// 根据谓词移除元素
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="removePredicate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Remove<T>(this IList<T> list, Predicate<T> removePredicate)
        {

            // Matches are gathered first and removed afterwards, because removing from a List<T>
            // while a foreach is enumerating it makes the enumerator throw.
            List<T> removedList = new List<T>();
            foreach (var item in list)
            {
                if (removePredicate(item))
                {
                    removedList.Add(item);
                }
            }
            RemoveRange(list, removedList);
        }


        /// <summary>
        /// 根据谓词查询列表的元素
        /// </summary>
        /// <param name="list"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Find<T>(this IList<T> list, Predicate<T> predicate) where T : class
        {
            // Returns the first match in list order, or null when none matches; the class
            // constraint allows that null.
            foreach (var item in list)
            {
                if (predicate(item))
                {
                    return item;
                }

            }
            return null;
        }

        #endregion
        /// <summary>
        /// 对象转换成词典
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> ToDictionary(this object o)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Uses the runtime type's public properties. DateTime and DateTime? properties are
            // left out, and every other value is stored as its ToString text, with null stored as
            // an empty string.
            PropertyInfo[] propertys = o.GetType().GetProperties();
            foreach (PropertyInfo p in propertys)
            {
                if (p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(DateTime?))
                {
                    continue;
                }
                object propertyValue = p.GetValue(o, null); 
                if(propertyValue==null)
                {
                    propertyValue = string.Empty;
                }
                else
                {
                    propertyValue = propertyValue.ToString();
                }
                dic.Add(p.Name, propertyValue);
            }
            return dic;
        }
        /// <summary>
        /// 反转flag
        /// </summary>
        /// <param name="flag">flag</param>
        /// <returns>flag</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Reverse(this int flag)
        {
            // Only 1 maps to 0; every other value, including 0, 2 and -1, maps to 1.
            return flag == 1 ? 0 : 1;
        }

        /// <summary>
        /// 空字符空格处理
        /// </summary>
        /// <returns>给定值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SafeTrim(this string s)
        {
            // Null is returned unchanged rather than turned into an empty string.
            return s == null ? s : s.Trim();
        }

        /// <summary>
        /// 空对象转换空字符
        /// </summary>
        /// <returns>给定值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SafeToString(this object o)
        {
            return o == null ? string.Empty : o.ToString();
        }

        #region 可空类型扩展方法

        /// <summary>
        /// 可空日期转换
        /// </summary>
        /// <returns>给定值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToStringEx(this DateTime? date,string format)
        {

            // A null date yields an empty string, and format is applied only to an actual value.
            if (!date.HasValue)
            {
                return string.Empty;
            }
            return date.Value.ToString(format);
        }

        /// <summary>
        /// 可空类型转换
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <returns>给定值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToStringEx<T>(this T? n) where T : struct
        {
            // A null value yields an empty string; otherwise the value's own ToString is used.
            if (!n.HasValue)
            {
                return string.Empty;
            }
            return n.Value.ToString();
        }

        #endregion
        /// <summary>
        /// 得到省略写法的字符串, 如a,b,c,...
        /// </summary>
        /// <param name="l"></param>
        /// <param name="maxCount">最多连接多少个之后，用...表示没有显示完全</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetEllipsisString(this IEnumerable<string>  l,int maxCount)
        {
            // l is enumerated twice, once for Count and once for Take, so a lazily built sequence
            // runs twice.
            int count = l.Count();
            if(count == 0)
            {
                return string.Empty;
            }
            
            // With ["a","b","c","d"] and maxCount 2, the join gives "a,b", and because 4 > 2 the
            // result is "a,b...".
            var text  = string.Join(",", l.Take(maxCount));
            if(count>maxCount)
            {
                text  += $@"...";
            }
            return text;
            
        }

        /// <summary>
        /// 判断列表为空和list集合长度
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullOrEmptyList<T>(this IList<T> l)
        {
            // A null list and an empty list both count as empty.
            if(l==null)
            {
                return true;
            }
            return l.Count<=0; 
        }

        /// <summary>
        /// 根据谓词查询列表的元素索引
        /// </summary>
        /// <param name="l"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf<T>(this IList<T> l, Predicate<T> predicate)
        {
            // Returns the index of the first element that matches, or -1 when none does.
            for(int i = 0; i < l.Count; i++)
            {
                if (predicate(l[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatString(this TimeSpan span)
        {
            // Components are checked in order from days down to seconds; milliseconds are never
            // shown.
            List<TimeUnit> list = new List<TimeUnit>()
            {
                new TimeUnit(span.Days, "天"),
                new TimeUnit(span.Hours, "小时"),
                new TimeUnit(span.Minutes, "分"),
                new TimeUnit(span.Seconds, "秒")
            };

            string result = String.Empty;
            int count = 0;
            foreach (var item in list)
            {
                // Only positive components are written, and the loop stops after two. For example,
                // 1 day, 0 hours, 5 minutes and 30 seconds gives "1天5分", and a zero span gives an
                // empty string.
                if (item.Number > 0)
                {
                    result = result + item.Number + item.Format;
                    count++;

                    if (count >= 2)
                        break;
                }
            }
            return result;
        }

        //转换字节
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatBytes(this long bytes)
        {
            List<string> items = new List<string> { "B", "KB", "M", "G", "T", "P", "E", "Z", "Y" };

            // Zero is handled here because Math.Log(0) is negative infinity, which would not give
            // a usable index.
            if (bytes == 0) { return bytes + items[0]; }
            int k = 1024;
            // i is the floor of the base-1024 logarithm. For 1536 bytes, log1024 is about 1.06, so
            // i = 1 and 1536 / 1024 = 1.5, giving "1.5KB".
            int i = (int)Math.Floor(Math.Log(bytes) / Math.Log(k));

            // The scaled value is rounded to two decimals before the unit suffix is appended.
            return Math.Round(bytes / Math.Pow(k, i), 2) + items[i];
        }

        /// <summary>
        /// Pairs one time component's count with its unit label for FormatString.
        /// </summary>
        private class TimeUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TimeUnit(int number, string format)
            {
                Number = number;
                Format = format;
            }

            public int Number { get; set; }

            public string Format { get; set; }
        }

    }
}
