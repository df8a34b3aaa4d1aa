/*
 * Wraps one XmlDocument, filled from a file, an XML string or an embedded assembly resource, and
 * offers XPath reads and find-or-create writes on it. Each constructor builds the document and
 * turns off its resolver before loading, so the query and put methods that follow work on that
 * loaded tree. Changes stay in memory until SaveDocument writes them to a path. The static
 * WriteXml and ReadXml stand apart from that document and move whole objects to and from files
 * through XmlSerializer.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using Allemex.Core.Ex;

namespace Allemex.Core.Utils
{
	/// <summary>
	/// XML读写协助类
	/// </summary>
    public class XmlUtil
    {
		private string _xmlPath;
		private Stream _xmlStream;
		private XmlDocument _xmlDoc;
		
		/// <summary>
		/// 初始化xml文档
		/// </summary>
		/// <param name="_xmlPath">xml文件路径或直接填xml字符串</param>
		public XmlUtil(string _xmlPath,bool isPath = true,string rootName = "")
		{
			_xmlDoc = new XmlDocument();
			// A null resolver keeps the document from fetching external DTDs or entities while it
			// loads.
			_xmlDoc.XmlResolver = null;
            if (isPath) // 传路径
            {
                this._xmlPath = _xmlPath;
                // A missing file is not an error: a new in-memory tree with a UTF-8 declaration
                // and one root element is built instead, and nothing reaches the disk until
                // SaveDocument is called.
                if (new FileInfo(_xmlPath).Exists)
                {
                    _xmlDoc.Load(_xmlPath);
                }
                else // 文件不存在，需要新建一个
                {
					_xmlDoc.AppendChild(_xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
					XmlElement root;
					// A blank rootName falls back to an element named root.
					if (string.IsNullOrWhiteSpace(rootName)) // 未指定根节点
					{
						root = _xmlDoc.CreateElement("root"); // 加个根节点
					}
					else
					{
						root = _xmlDoc.CreateElement(rootName);
					}
					_xmlDoc.AppendChild(root);
                }
            }
            else
            {
                // In string mode the first argument is the XML text itself, and blank text is
                // rejected before LoadXml is called.
                if(string.IsNullOrWhiteSpace(_xmlPath))
                {
					throw new PlatformException("参数错误!");
                }
                _xmlDoc.LoadXml(_xmlPath);
            }
		}

        /// <summary>
        /// Loads XML from a manifest resource: assemblyName is resolved with Assembly.Load, and
        /// xmlPath is the resource name, not a file path; an unknown resource gives a null stream,
        /// which becomes a PlatformException.
        /// </summary>
        public XmlUtil(string assemblyName, string xmlPath)
        {
            _xmlDoc = new XmlDocument();
            _xmlDoc.XmlResolver = null;
            Assembly asm = Assembly.Load(assemblyName);
            _xmlStream = asm.GetManifestResourceStream(xmlPath);
            if (_xmlStream == null)
            {
                throw new PlatformException("XML配置文件不存在");
            }
            _xmlDoc.Load(_xmlStream);
        }
		
		/// <summary>
		/// 获取节点
		/// </summary>
		/// <param name="xPath">带上路径的节点名称</param>
		public XmlNode GetNode(string xPath)
		{
            // Returns the first match or null; an invalid XPath expression throws, and that
            // exception is rewrapped as a PlatformException.
            try
            {
                return _xmlDoc.SelectSingleNode(xPath);
            }
            catch (Exception ex)
			{
				throw new PlatformException("读取Xml配置文件失败", ex);
			}
		}
		
		/// <summary>
		/// 获取节点列表
		/// </summary>
		public XmlNodeList GetNodeList(string xPath)
		{
            // SelectNodes gives an empty list when nothing matches, so only a bad expression
            // reaches the catch.
            try
            {
                return _xmlDoc.SelectNodes(xPath);
            }
            catch (Exception ex)
			{
				throw new PlatformException("读取Xml配置文件失败", ex);
			}
		}
		
		/// <summary>
		/// 返回节点InnerText值
		/// </summary>
		public string GetNodeInnerText(string xPath)
		{
			XmlNode node = GetNode(xPath);
			// A missing node gives an empty string, so callers cannot tell it apart from a node
			// that exists but is empty.
			if (node == null)
			{
				return "";
			}
			return node.InnerText;
		}
		
		/// <summary>
		/// 合成xml节点路径
		/// </summary>
		public static string CombineXPath(string path1, string path2)
		{
            string dirSeparator = string.Empty;
            // Adds "/" only when path2 has no leading one, e.g. ("config","item") and
            // ("config","/item") both give "config/item".
            // XPath takes "/" alone: Path.AltDirectorySeparatorChar is '\' under Mono with MONO_IOMAP=all
            // (which .ci/run sets), which made every combined path fail there.
            if (!path2.StartsWith("/"))
            {
                dirSeparator = "/";
            }
            return string.Format("{0}{1}{2}", path1, dirSeparator, path2);
		}
		
		/// <summary>
		/// 放置节点
		/// </summary>
		/// <param name="parent">父元素</param>
		/// <param name="elementName">元素名</param>
		/// <param name="needSetValue">如果该值为true，则进行value值重设，如果不需要则填false</param>
		/// <param name="value">该元素的值</param>
		public XmlElement PutElement(XmlElement parent, string elementName, bool needSetValue = false, string value = null)
		{
			if (parent == null)
			{
				XmlElement element = _xmlDoc.CreateElement(elementName);
				_xmlDoc.AppendChild(element);
				if(needSetValue)
				{
					element.InnerText = value;
				}
				return element;
			}
			
			// elementName is used as a relative XPath, so only the first direct child with that
			// name is found, and an existing child is reused rather than duplicated.
			var node = parent.SelectSingleNode(elementName);
			if (null == node)
			{
				node = _xmlDoc.CreateElement(elementName);
				parent.AppendChild(node);
			}
			
			// Setting InnerText replaces every existing child of the node with the text.
			if(needSetValue)
			{
				node.InnerText = value;
			}
			return (XmlElement)node;
		}

        public XmlElement PutElementWithAttr(XmlElement parent, string elementName, string attrName = null, string attrVal = null, string value = null)
        {
            if (parent == null)
            {
                XmlElement element = _xmlDoc.CreateElement(elementName);
                _xmlDoc.AppendChild(element);
                if (!string.IsNullOrWhiteSpace(attrName) && !string.IsNullOrWhiteSpace(attrVal))
                {
                    element.SetAttribute(attrName, attrVal);
                }
                if (!string.IsNullOrWhiteSpace(value))
                {
                    element.InnerText = value;
                }
                return element;
            }

            string xPath = "";
            // The attribute takes part in matching only when both its name and value are
            // non-blank; e.g. ("item","id","a") searches for item[@id="a"], while a blank attrVal
            // falls back to the first item child.
            if (string.IsNullOrWhiteSpace(attrName) || string.IsNullOrWhiteSpace(attrVal))
            {
                xPath = elementName;
            }
            else
            {
                xPath = string.Format("{0}[@{1}={2}]", elementName, attrName, ToXPathLiteral(attrVal));
            }

            var node = parent.SelectSingleNode(xPath);
			if (null == node)
			{
				XmlElement element = _xmlDoc.CreateElement(elementName);
                if (!string.IsNullOrWhiteSpace(attrName) && !string.IsNullOrWhiteSpace(attrVal))
                {
                    element.SetAttribute(attrName, attrVal);
                }
                if (!string.IsNullOrWhiteSpace(value))
                {
                    element.InnerText = value;
                }
                parent.AppendChild(element);
                return element;
			}


            // On a found element, the attribute and the text are overwritten only with non-blank
            // values, so a blank value leaves the existing text as it is.
            XmlElement result = node as XmlElement;
            if (!string.IsNullOrWhiteSpace(attrName) && !string.IsNullOrWhiteSpace(attrVal))
            {
                result.SetAttribute(attrName, attrVal);
            }
            if (!string.IsNullOrWhiteSpace(value))
            {
                result.InnerText = value;
            }
            return result;
		}

        /// <summary>
        /// Builds an XPath string literal that can hold quotes, since XPath literals have no escape
        /// character: a"b becomes 'a"b', and a value with both kinds, a"b'c, becomes concat("a",
        /// '"', "b'c").
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
        }
		
		/// <summary>
		/// 保存xml文档
		/// </summary>
		/// <param name="path">保存路径</param>
		public void SaveDocument(string path)
		{
			// Writes the in-memory tree, including changes made by the Put methods, to the given
			// path; this is the only step that persists those changes.
			_xmlDoc.Save(path);
		}
		
		public static void WriteXml<T>(string path, T target) where T:class,new()
		{
			// Serializes target into a UTF-8 file at path, overwriting any existing file; the
			// using block closes the writer after the flush.
			using (XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				serializer.Serialize(writer, target);
				writer.Flush();
			}
		}

        public static T ReadXml<T>(string path) where T : class, new()
		{
			// The file's existence is checked before any reader is opened, and a missing file is
			// reported with a message.
			if(!File.Exists(path))
			{
				throw new ArgumentNullException("文件不存在");
			}
			using (XmlTextReader reader = new XmlTextReader(path))
			{
				// The resolver is turned off here as well, so external resources are not fetched
				// during deserialization.
				reader.XmlResolver = null;
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				return serializer.Deserialize(reader) as T;
			}
		}
	}
}
