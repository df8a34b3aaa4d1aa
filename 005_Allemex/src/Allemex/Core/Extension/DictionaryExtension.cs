/*
 * Null-tolerant helpers: lookups fall back to default(TValue), conversions fall back to an empty
 * ObservableCollection, and clearing skips a null collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Allemex.Core.Extension
{
    /// <summary>
    /// 字典、集合扩展
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// 字典为null或没有该键时返回默认值
        /// </summary>
        public static TValue GetDictionaryValue<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key)
        {
            TValue value;
            // The key null check comes first because Dictionary.TryGetValue throws on a null key;
            // a missing key and a stored default value give the same result.
            return dic != null && key != null && dic.TryGetValue(key, out value) ? value : default(TValue);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return source == null ? new ObservableCollection<T>() : new ObservableCollection<T>(source);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable source)
        {
            // Each item is cast to T while the collection is filled, so a single item of another
            // type throws InvalidCastException.
            return source == null ? new ObservableCollection<T>() : new ObservableCollection<T>(source.Cast<T>());
        }

        /// <summary>
        /// 集合为null时不做任何事
        /// </summary>
        public static void ObservableCollectionSafeClear<T>(this ObservableCollection<T> collection)
        {
            if (collection != null)
            {
                collection.Clear();
            }
        }
    }
}
