/*
 * Keeps two local stores: key/value settings held in a Configures object and written to
 * CmdtyConfigure.xml, and quote-block records held as an in-memory XDocument mirrored to
 * CmdtyOrderControl.xml. InitializeService sets the settings path and must precede Load and Save.
 * CreateOrLoadXmlFile must run before any quote-block method, since they all read
 * orderControlDocument. Each quote-block change is saved to disk immediately under the lock, while
 * settings reach disk only when Save is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 本地配置服务：键值配置(Configures)与报价块信息，保存在程序目录下的XML文件中
    /// </summary>
    public static class ConfigureService
    {
        private const string ConfigureFileName = "CmdtyConfigure.xml";
        private const string OrderControlFileName = "CmdtyOrderControl.xml";
        private const string NodeName = "OrderControl";

        /// <summary>
        /// Guards only the quote-block document and its path; the settings methods take no lock.
        /// </summary>
        private static readonly object lockObj = new object();
        private static Configures configures = new Configures();
        private static string configureFilePath;
        private static string orderControlFilePath;
        private static XDocument orderControlDocument;

        /// <summary>
        /// 初始化键值配置文件路径
        /// </summary>
        public static void InitializeService(string path)
        {
            configureFilePath = Path.Combine(path, ConfigureFileName);
            // A fresh Configures replaces the old one, so values set before this call are dropped;
            // Load must follow to read the file.
            configures = new Configures();
        }

        /// <summary>
        /// 创建或加载报价块XML文件
        /// </summary>
        public static void CreateOrLoadXmlFile(string path)
        {
            lock (lockObj)
            {
                orderControlFilePath = Path.Combine(path, OrderControlFileName);
                if (File.Exists(orderControlFilePath))
                {
                    orderControlDocument = XDocument.Load(orderControlFilePath);
                }
                else
                {
                    // A missing file is created immediately with an empty OrderControls root, so
                    // later loads and saves find a valid document.
                    orderControlDocument = new XDocument(new XElement("OrderControls"));
                    orderControlDocument.Save(orderControlFilePath);
                }
            }
        }

        /// <summary>
        /// 加载键值配置
        /// </summary>
        public static void Load()
        {
            // A missing file leaves the current settings untouched rather than failing.
            if (File.Exists(configureFilePath))
            {
                configures.Load(configureFilePath);
            }
        }

        /// <summary>
        /// 保存键值配置
        /// </summary>
        public static void Save()
        {
            configures.Save(configureFilePath);
        }

        /// <summary>
        /// 读取配置，不存在时保存并返回默认值
        /// </summary>
        public static string Get(string key, string defaultValue = null)
        {
            return configures.Get(key, defaultValue);
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        public static void Set(string key, string value)
        {
            configures[key] = value;
        }

        /// <summary>
        /// 获取本地保存的所有报价块信息
        /// </summary>
        public static List<SavedOrderControlInfo> GetOrderControlInfos()
        {
            lock (lockObj)
            {
                // Casting a missing attribute or element to string yields null, so a record
                // lacking a field comes back with that property null.
                return orderControlDocument.Root.Elements(NodeName).Select(e => new SavedOrderControlInfo
                {
                    Id = (string)e.Attribute("Id"),
                    VrtyNm = (string)e.Element("VrtyNm"),
                    CmdtyARVrtyID = (string)e.Element("CmdtyARVrtyID"),
                    ArNm = (string)e.Element("ArNm"),
                    PricingDate = (string)e.Element("PricingDate")
                }).ToList();
            }
        }

        /// <summary>
        /// 新增报价块
        /// </summary>
        public static void AddNewXmlTree(SavedOrderControlInfo info)
        {
            lock (lockObj)
            {
                // Null fields are stored as empty elements and read back as empty strings, not
                // null. No check for an existing Id is made, so a duplicate Id adds a second node.
                orderControlDocument.Root.Add(new XElement(NodeName, new XAttribute("Id", info.Id),
                    new XElement("VrtyNm", info.VrtyNm ?? string.Empty),
                    new XElement("CmdtyARVrtyID", info.CmdtyARVrtyID ?? string.Empty),
                    new XElement("ArNm", info.ArNm ?? string.Empty),
                    new XElement("PricingDate", info.PricingDate ?? string.Empty)));
                orderControlDocument.Save(orderControlFilePath);
            }
        }

        /// <summary>
        /// 修改报价块
        /// </summary>
        public static void UpdateXmlTree(SavedOrderControlInfo info)
        {
            lock (lockObj)
            {
                // An Id with no node ends the call without saving; when Ids are duplicated, only
                // the first node found is changed.
                var node = FindNode(info.Id);
                if (node == null)
                {
                    return;
                }
                // SetElementValue adds the child when it is missing, so a record written without a
                // field gains that field here.
                node.SetElementValue("VrtyNm", info.VrtyNm ?? string.Empty);
                node.SetElementValue("CmdtyARVrtyID", info.CmdtyARVrtyID ?? string.Empty);
                node.SetElementValue("ArNm", info.ArNm ?? string.Empty);
                node.SetElementValue("PricingDate", info.PricingDate ?? string.Empty);
                orderControlDocument.Save(orderControlFilePath);
            }
        }

        /// <summary>
        /// 删除报价块
        /// </summary>
        public static void RemoveXmlTree(SavedOrderControlInfo info)
        {
            lock (lockObj)
            {
                var node = FindNode(info.Id);
                if (node == null)
                {
                    return;
                }
                node.Remove();
                orderControlDocument.Save(orderControlFilePath);
            }
        }

        private static XElement FindNode(string id)
        {
            return orderControlDocument.Root.Elements(NodeName).FirstOrDefault(e => (string)e.Attribute("Id") == id);
        }
    }
}
