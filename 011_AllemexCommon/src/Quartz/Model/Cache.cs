/*
 * Maps one XML entry that pairs a trigger name with a comma-separated list of cache names, read
 * from the trigger and caches attributes. CacheList collects these entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Allemex.Common.Quartz.Model
{
    public class CacheList : List<Cache>
    { }


    public class Cache
    {
        string trigger;
        string caches;

        [XmlAttribute("trigger")]
        public string Trigger
        {
            get { return trigger; }
            set { trigger = value; }
        }
        [XmlAttribute("caches")]
        public string Caches
        {
            get { return caches; }
            set { caches = value; }
        }

        /// <summary>
        /// Absent attributes leave these as empty strings rather than null.
        /// </summary>
        public Cache()
        {
            trigger = "";
            caches = "";
        }

    }
}
