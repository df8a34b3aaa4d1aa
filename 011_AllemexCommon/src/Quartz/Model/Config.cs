/*
 * Serves as the root object XmlSerializer fills. It starts with an empty CacheList, so a config
 * with no entries yields nothing.
 */
using System.Xml.Serialization;

namespace Allemex.Common.Quartz.Model
{
    public class Config
    {
        CacheList cacheList;

        public CacheList CacheList
        {
            get { return cacheList; }
            set { cacheList = value; }
        }
        public Config()
        {
            cacheList = new CacheList();
        }
    }
}
