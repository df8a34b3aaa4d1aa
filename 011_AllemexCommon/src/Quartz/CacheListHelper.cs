/*
 * Provides static shared state for the cache job. It builds a map from trigger name to cache names
 * from Conf/CacheJobConfig.xml under the application base directory. The map is built once,
 * lazily, with double-checked locking. The class also holds a registry from cache name to
 * component, which CacheJob fills. If loading fails, the error is logged and an empty config is
 * used, so the map ends up empty rather than null.
 */
using Allemex.Common.Cache;
using Allemex.Core.Logger;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Allemex.Common.Quartz
{
    class CacheListHelper
    {
        static object SyncRoot = new object();

        static Model.Config config = null;
        public static IDictionary<string, List<string>> triggerCacheNameList = null;

        public static IDictionary<string, List<string>> GetTriggerCacheNameList()
        {
            if (triggerCacheNameList == null)
            {
                lock (SyncRoot)
                {
                    // The check is repeated inside the lock so that a thread which waited does not
                    // rebuild a map another thread has just published.
                    if (triggerCacheNameList == null)
                    {
                        Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

                        #region  Load CacheJobConfig.xml
                        if (config == null)
                        {
                            config = LoadConfig();
                        }

                        foreach (Model.Cache cache in config.CacheList)
                        {
                            // Each trigger attribute must be unique, because Add throws on a
                            // repeated key. Names are split on commas without trimming, so "A, B"
                            // yields "A" and " B".
                            result.Add(cache.Trigger, cache.Caches?.Split(',')?.ToList());
                        }

                        #endregion
                        // The map is assigned only once it is complete, so readers outside the
                        // lock never see a half-filled dictionary.
                        triggerCacheNameList = result;
                    }
                }
            }

            return triggerCacheNameList;
        }

        public static IDictionary<string, ICacheComponent> cacheComponents = null;

        private static Model.Config LoadConfig()
        {
            Model.Config res = null;
            string configPath = AppDomain.CurrentDomain.BaseDirectory + "Conf/CacheJobConfig.xml";
            try
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Model.Config));
                System.IO.StreamReader reader = new System.IO.StreamReader(configPath);
                // DTDs are ignored and no resolver is set, so external entities in the file are
                // not fetched.
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null });
                res = serializer.Deserialize(xmlReader) as Model.Config;
                reader.Close();
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }

            // A missing file, bad XML or a root of another type all end here with an empty Config.
            if (res == null)
            {
                res = new Model.Config();
            }

            return res;
        }

        public static void AddCacheComponent(string cacheName, ICacheComponent cacheComponent)
         {
            if (cacheComponents == null)
            {
                cacheComponents = new ConcurrentDictionary<string, ICacheComponent>();
            }

            // The first component registered under a name is kept, and later adds for that name
            // are ignored.
            if (!cacheComponents.ContainsKey(cacheName))
            {
                cacheComponents.Add(cacheName, cacheComponent);
            }
         }

        public static ICacheComponent GetCacheComponent(string cacheName)
         {
            // An empty name or an empty registry gives null, which CacheJob treats as the signal
            // to create the component.
            if (!string.IsNullOrEmpty(cacheName) && cacheComponents != null && cacheComponents.Count > 0)
            {
                return cacheComponents.ContainsKey(cacheName) ? cacheComponents[cacheName] : default(ICacheComponent);
            }
            else
            {
                return default(ICacheComponent);
            }
         }
    }
}
