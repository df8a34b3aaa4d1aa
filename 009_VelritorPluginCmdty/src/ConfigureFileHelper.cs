/*
 * XML shapes that Configures uses to save and load its settings. A ConfigureContent root holds a
 * list of ConfigureDescriptor entries, and each entry is written as a ConfigureDescriptor element
 * with its key as a Key attribute and its value as a Value child element. Both classes have public
 * parameterless constructors, which XmlSerializer needs to rebuild them.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Velritor.Plugin.Cmdty
{
    [XmlRoot]
    public class ConfigureContent
    {
        private ArrayList _configureDescriptors;
        /// <summary>
        /// The ArrayList is untyped, so this attribute is what tells the serializer which item type
        /// and element name to expect.
        /// </summary>
        [XmlArrayItem("ConfigureDescriptor", typeof(ConfigureDescriptor))]
        public ArrayList ConfigureDescriptors
        {
            get { return this._configureDescriptors; }
            set { this._configureDescriptors = value; }
        }
    }
    [XmlRoot] 
    public class ConfigureDescriptor
    {
        private string _configureKey;
        private string _configureValue;

        [XmlAttribute(AttributeName = "Key")]
        public string ConfigureKey
        {
            get { return this._configureKey; }
            set { this._configureKey = value; }
        }

        [XmlElement("Value")]
        public string ConfigureValue
        {
            get { return this._configureValue; }
            set { this._configureValue = value; }
        }

        public ConfigureDescriptor()
        { }

        public ConfigureDescriptor(string configureKey, string configureValue)
        {
            this._configureKey = configureKey;
            this._configureValue = configureValue;
        }

    }
}
