/*
 * Runs as a Quartz job. It takes the name of the trigger that fired, looks up the cache names
 * configured for that trigger, and calls LoadData on each matching cache component. If a trigger
 * has no entry, the job does nothing. Components are reused from CacheListHelper's registry. On
 * first use, each one is created through reflection and then registered.
 */
using Allemex.Common.Cache;
using Allemex.Common.Quartz.Model;
using Allemex.Core.Logger;
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Allemex.Common.Quartz
{
    /// <summary>
    ///  CacheJobConfig.xml配置文件中trigger接触cache组件加载动作
    /// </summary>
    public class CacheJob : global::Quartz.IJob
    {
        public Task Execute(global::Quartz.IJobExecutionContext context)
        {
            string triggerName = context.Trigger.Key.Name;
            // The first call here loads CacheJobConfig.xml and builds the trigger map.
            if (CacheListHelper.GetTriggerCacheNameList().Keys.Contains(triggerName))
            {
                foreach (string cacheName in CacheListHelper.GetTriggerCacheNameList()[triggerName])
                {
                    LogHelper.Debug("cache job:" + cacheName);

                    ICacheComponent cacheComponent = CacheListHelper.GetCacheComponent(cacheName);

                    if (cacheComponent == null)
                    {
                        // The cache name must match a class name under Allemex.Common.Cache
                        // exposing a public static Instance property that returns an
                        // ICacheComponent.
                        Type type = Type.GetType("Allemex.Common.Cache." + cacheName);

                        cacheComponent = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetGetMethod().Invoke(null, null) as ICacheComponent;
                        // Registering the instance lets later firings of any trigger reuse it
                        // instead of reflecting again.
                        CacheListHelper.AddCacheComponent(cacheName, cacheComponent);
                    }
                    
                    cacheComponent.LoadData();

                    LogHelper.Debug("LoadData:" + cacheName);
                }
            }
            // All loading runs synchronously before this already-completed task is returned.
            return Task.CompletedTask;
        }
    }
}
