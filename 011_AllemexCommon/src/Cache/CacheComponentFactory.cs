/*
 * Keeps a name-keyed registry of cache components and refreshes them on a timer. GetCache resolves
 * a component by export name through the MEF container and records it under that name.
 * StartUpdateCacheTimer then runs UpdateCacheTimer_Tick, which calls LoadData on every recorded
 * component on its own task. Only components passed through GetCache are refreshed.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Allemex.Core.Utils;
using System.Threading;
using Allemex.Core.Logger;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 缓存组件工厂
    /// </summary>
    public class CacheComponentFactory
    {
        private Timer updateCacheTimer;
        private ConcurrentDictionary<string, ICacheComponent> componentDict;
        private static CacheComponentFactory _instance;
        public static CacheComponentFactory Instance { get { return _instance; } }
        static CacheComponentFactory()
        {
            _instance = new CacheComponentFactory();
        }

        private CacheComponentFactory()
        {
            componentDict = new ConcurrentDictionary<string, ICacheComponent>();
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="cacheName"></param>
        /// <returns></returns>
        public T GetCache<T>(string cacheName) where T : class, ICache
        {
            try
            {
                // A missing export yields null; it is still stored, and the tick skips null
                // entries.
                var cache = MEFContainer.Instance.Container.GetExportedValueOrDefault<ICacheComponent>(cacheName);
                // Calling again with the same name replaces the stored component rather than
                // adding a second entry.
                componentDict.AddOrUpdate(cacheName, cache, (k, v) =>
                {
                    return cache;
                });
            }
            catch (Exception ex)
            {
                LogHelper.Error("获取缓存出错！！", ex);

            }
            return null as T;
        }

        /// <summary>
        /// 开启定时更新缓存
        /// </summary>
        public void StartUpdateCacheTimer()
        {
            // First tick 30 minutes after the call, then hourly; calling this again builds a new
            // timer without disposing the old one.
            updateCacheTimer = new Timer(UpdateCacheTimer_Tick, null, TimeSpan.FromMinutes(30.0), TimeSpan.FromHours(1));
        }

        /// <summary>
        /// 定时调用缓存的LoadData方法更新数据
        /// </summary>
        /// <param name="state"></param>
        private void UpdateCacheTimer_Tick(object state)
        {
            if (componentDict.Keys.Count > 0)
            {
                foreach (var item in componentDict)
                {
                    var component = item.Value;
                    if (component != null)
                    {
                        // LongRunning gives each refresh its own thread, so a slow service call
                        // does not hold up the other components.
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                component.LoadData();
                            }
                            catch (Exception ex)
                            {
                                // The exception is logged with the cache name and not rethrown, so
                                // one failing component does not stop the others.
                                LogHelper.Error($"LoadData()出错！cacheName:{item.Key}", ex);
                            }
                        }, TaskCreationOptions.LongRunning);
                    }
                }
            }
        }
    }
}
