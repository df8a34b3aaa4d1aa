/*
 * In-memory string-to-string settings store that round-trips to an XML file through
 * ConfigureContent and ConfigureDescriptor. Load reads the file and Deserialize replaces all
 * entries. Save calls Serialize, which copies the entries into a ConfigureContent and writes them
 * as indented UTF-8 XML. The indexer, Remove and Get go through a static ReaderWriterLock, shared
 * by every instance, and wait without timeout; Count, Contains and the serialize and deserialize
 * paths do not take it.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Threading;

namespace Velritor.Plugin.Cmdty
{
    class Configures
    {
        /// <summary>
        /// Static, so a writer on one instance blocks readers and writers of every other instance.
        /// </summary>
        private static ReaderWriterLock m_rwLock = new ReaderWriterLock();

        private Dictionary<string, string> m_configures = new Dictionary<string, string>();

        public string this[string configure]
        {
            get
            {
                // A busy lock is waited for until it is released.
                // A missing key throws KeyNotFoundException.
                m_rwLock.AcquireReaderLock(ATTRReadTimeOut);
                try
                {
                    return this.m_configures[configure];
                }
                finally
                {
                    m_rwLock.ReleaseReaderLock();
                }
            }
            set
            {
                m_rwLock.AcquireWriterLock(ATTRWriteTimeOut);
                try
                {
                    this.m_configures[configure] = value;
                }
                finally
                {
                    m_rwLock.ReleaseWriterLock();
                }
            }
        }

        public int Count
        {
            get { return this.m_configures.Count; }
        }

        #region Constructors
        public Configures()
        {
        }
        #endregion
        #region Instance Methods

        public bool Contains(string configure)
        {
            return this.m_configures.ContainsKey(configure);
        }

        public bool Remove(string configure)
        {
            bool result = false;
            m_rwLock.AcquireWriterLock(ATTRWriteTimeOut);
            try
            {
                result = this.m_configures.Remove(configure);
            }
            finally
            {
                m_rwLock.ReleaseWriterLock();
            }
            return result;
        }

        public string Get(string configure, string defaultValue)
        {
            // The writer lock is taken because a missing key is added with defaultValue, so the
            // default is stored and later calls return it. The nested this[configure] read asks
            // for the reader lock on a thread already holding the writer lock; ReaderWriterLock
            // counts that as another writer hold instead of blocking, so this does not deadlock.
            m_rwLock.AcquireWriterLock(ATTRWriteTimeOut);
            try
            {
                if (!this.m_configures.ContainsKey(configure))
                    this.m_configures[configure] = defaultValue;
                return this[configure];
            }
            finally
            {
                m_rwLock.ReleaseWriterLock();
            }
        }
        public ConfigureContent GetConfigureContent()
        {
            ConfigureContent context = new ConfigureContent();
            context.ConfigureDescriptors = new ArrayList();
            // Entries are listed in the dictionary's enumeration order.
            foreach (KeyValuePair<string, string> pair in this.m_configures)
            {
                context.ConfigureDescriptors.Add(new ConfigureDescriptor(pair.Key, pair.Value));
            }
            return context;
        }
        public void Load(string filePath)
        {
            // Replaces the current entries with the file's contents; read and parse failures
            // propagate to the caller.
            string serializeText = File.ReadAllText(filePath);
            this.Deserialize(serializeText);
        }

        public void Save(string filePath)
        {
            string saveText = this.Serialize();
            // Overwrites filePath with the text Serialize produces.
            File.WriteAllText(filePath, saveText);
        }

        public string Serialize()
        {
            XmlSerializer xmlConfig = new XmlSerializer(typeof(ConfigureContent));
            XmlTextWriter writer = null;
            MemoryStream stream = new MemoryStream();

            try
            {
                ConfigureContent content = this.GetConfigureContent();

                writer = new XmlTextWriter(stream, Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                xmlConfig.Serialize(writer, content);

                // GetBuffer returns the whole internal buffer, which can be longer than the data
                // written, so only stream.Length bytes are decoded.
                return Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // writer is still null if building the content throws; the empty catch absorbs
                // that error and any close error, so the original exception is the one that
                // escapes.
                try
                {
                    writer.Close();
                    stream.Close();
                }
                catch
                { }
            }
        }

        public void Deserialize(string strXml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigureContent));
            XmlReader reader = XmlReader.Create(new StringReader(strXml.Trim()));

            try
            {
                // Entries are cleared only after the XML parses, so malformed text leaves the old
                // entries intact. A repeated key, or a descriptor without a Key, makes Add throw
                // partway through, leaving only the entries added so far.
                ConfigureContent content = (ConfigureContent)serializer.Deserialize(reader);

                this.m_configures.Clear();
                foreach (ConfigureDescriptor descriptor in content.ConfigureDescriptors)
                {
                    this.m_configures.Add(descriptor.ConfigureKey, descriptor.ConfigureValue);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                reader.Close();
            }
        }

        #endregion

        #region Const Define
        /// <summary>
        /// Lock requests wait until the lock is available.
        /// </summary>
        private const int ATTRReadTimeOut = Timeout.Infinite;
        private const int ATTRWriteTimeOut = Timeout.Infinite;
        #endregion
    }
}
