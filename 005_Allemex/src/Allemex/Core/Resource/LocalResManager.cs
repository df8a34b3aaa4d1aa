/*
 * Keeps a per-user local XML file under the resource folder. The file holds proxy settings, last
 * login data, UI language, skin and a resolution factor. `Init` must run first because it fixes
 * the file path, copies an embedded template when the file is missing, and reads the file. Reading
 * pushes proxy, language and skin values into `ServerManager`, `LanguageManager` and
 * `ThemeManager`, and keeps login and resolution values in fields. The save methods each reopen
 * the file, put elements under the root or under the login parent tag, and write the whole
 * document back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Allemex.Core.Ex;
using Allemex.Core.Language;
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.Core.Skin;
using Allemex.Core.Utils;

namespace Allemex.Core.Resource
{
    /// <summary>
    /// 本地资源管理器, 用来记录当前用户的最后登录的登录名，公司编号等
    /// </summary>
    public class LocalResManager
    {
        /// <summary>
        /// The single shared instance, created by the static constructor.
        /// </summary>
        private static readonly LocalResManager _instance;

        /// <summary>
        /// 本地资源文件完整路径
        /// </summary>
        private string _localResFileFullPath;


        /// <summary>
        /// 最后登录的登录名
        /// </summary>
        private string _lastLandName;

        /// <summary>
        /// 最后登录的公司编号
        /// </summary>
        private string _lastCompanyId;

        /// <summary>
        /// 分辨率调整系数
        /// </summary>
        private string _resolutionFactor;


        static LocalResManager()
        {
            _instance = new LocalResManager();
        }

        private LocalResManager()
        {
        }

        public static LocalResManager Instance
        {
            get { return _instance; }
        }

        public string LocalResFileFullPath
        {
            get { return _localResFileFullPath; }
        }

        public string LastLandName
        {
            get { return _lastLandName; }
            set { _lastLandName = value; }
        }

        public string LastCompanyId
        {
            get { return _lastCompanyId; }
            set { _lastCompanyId = value; }
        }

        public string ResolutionFactor
        {
            get { return _resolutionFactor; }
            set { _resolutionFactor = value; }
        }

        public void Init(string localResDir)
        {
            // Every other method uses this path, so `Init` must run before any read or save.
            _localResFileFullPath = Path.Combine(localResDir, ResDefine.LocalResFileName);

            // On first run, or after the file was deleted, the embedded template becomes the
            // starting content.
            if (!File.Exists(_localResFileFullPath))
            {
                CreateLocalFile();
            }
            ReadLocalData();
        }

        private void ReadLocalData()
        {
           LogHelper.Debug("读取本地配置文件");
            var xmlUtil = new XmlUtil(_localResFileFullPath, true);

            LogHelper.Debug("开始载入配置文件--代理服务器信息配置");
            ProxyServerInfo proxyInfo = new ProxyServerInfo();
          string enableStr =  xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.enable));

          // The match ignores case, so "true" or "TRUE" enables the proxy and any other text
          // disables it.
          proxyInfo.Enable = enableStr.ToUpper().Equals("TRUE") ; 
          proxyInfo.Host = xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.host));
            proxyInfo.ConnType = xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.connectType));
              
            proxyInfo.Host= xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.host));
            proxyInfo.Port= xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.port));
            proxyInfo.UserId= xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.userName));
            proxyInfo.Password= xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.ProxInfo.password));
            // These are the values that `WriteProxyInfo` writes directly under the root element.
            ServerManager.Instance.PutProxyServerInfo(proxyInfo);
            LogHelper.Debug("载入配置文件--代理服务器信息配置完成");

            LogHelper.Debug("开始载入配置文件--上次登录信息配置");
            _lastLandName = xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.LastLoginInfo.lastLandName));
            _lastCompanyId = xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.LastLoginInfo.lastCompanyId));
            LogHelper.Debug("载入配置文件--上次登录信息配置");


            LogHelper.Debug("开始载入配置文件--界面信息配置");
            var resLanguage = xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.UI.language));
            // An empty value or the exact name of `Chinese` selects Chinese, and any other text
            // selects English.
            if (string.IsNullOrEmpty(resLanguage) || resLanguage.Equals(Enum.GetName(typeof(LanguageManager.LanguageEnum), LanguageManager.LanguageEnum.Chinese)))
            {
                LanguageManager.Instance.CurLanguage = LanguageManager.LanguageEnum.Chinese;

            }
            else{
                LanguageManager.Instance.CurLanguage = LanguageManager.LanguageEnum.English;
            }
            LogHelper.Debug("载入配置文件--界面信息配置完成");

            LogHelper.Debug("开始载入配置文件--皮肤信息配置");
            // The path is joined by plain concatenation rather than `CombineXPath`, so any
            // separator must come from the constants themselves.
            var resSkin= xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.Local.rootNode+ResDefine.XmlConfig.Local.UI.skin);
            // Only the exact enum name `White` selects that skin, and anything else, empty
            // included, falls back to `DarkBlue`.
            if (!string.IsNullOrEmpty(resSkin) && resSkin.Equals(Enum.GetName(typeof(SkinEnum), SkinEnum.White)))
            {
                ThemeManager.Instance.LastSkin = SkinEnum.White;
            }
            else
            {
                ThemeManager.Instance.LastSkin = SkinEnum.DarkBlue;
            }
           LogHelper.Debug("载入配置文件--皮肤信息配置完成");


            LogHelper.Debug("开始载入配置文件--分辨率调整系数配置");
            // This reads the same element that `SaveResolution` writes under the login parent tag.
            // The stored text is kept as is, for example "150", and is not divided back.
            ResolutionFactor = xmlUtil.GetNodeInnerText(XmlUtil.CombineXPath(ResDefine.XmlConfig.Local.rootNode, ResDefine.XmlConfig.Local.LastLoginInfo.parentTag + "/" + ResDefine.XmlConfig.Local.resolutionFactor));
            LogHelper.Debug("载入配置文件--分辨率调整系数信息配置");

           LogHelper.Debug("读取配置文件完成");
        }

        private void CreateLocalFile()
        {
            LogHelper.Debug("开始创建配置文件");
            string xmlRes = ResDefine.XmlConfig.Local.Res;
            // The source must contain the separator before it is split at "|" into an assembly
            // name and a manifest resource name.
            if (string.IsNullOrWhiteSpace(xmlRes) || !xmlRes.Contains(ResDefine.AssemblyInfo.Split))
            {
                throw new PlatformException("创建本地资源文件的源为空");
            }
            try
            {
                string[] assInfo = xmlRes.Split('|');
                // The template text is copied unchanged into the new local file.
                Stream stream = Assembly.Load(assInfo[0]).GetManifestResourceStream(assInfo[1]);
                using (var sw = new StreamWriter(_localResFileFullPath))
                {
                    using (var sr = new StreamReader(stream))
                    {
                        string content = sr.ReadToEnd();
                        sw.Write(content);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading the assembly, reading the resource or writing the file
                // is rethrown as a `PlatformException`.
                throw new PlatformException("读取服务器信息资的源为空", ex);
            }
            LogHelper.Debug("创建配置文件完成");
        }

        /// <summary>
        ///保存参数列表
        /// </summary>
        /// <param name="cacheInfoDict"></param>
        public void SaveLoadData(Dictionary<string, string> cacheInfoDict)
        {
            // A missing file is recreated from the template before writing, so saving after a
            // deletion still works.
            if (!File.Exists(_localResFileFullPath))
            {
                CreateLocalFile();
            }
            var xmlUtil = new XmlUtil(_localResFileFullPath, true);
            var rootXmlEle = xmlUtil.GetNode(ResDefine.XmlConfig.Local.rootNode) as XmlElement;
            // `PutElement` returns the login parent element under the root. When it is null,
            // nothing is written or saved.
            XmlElement parentEle = xmlUtil.PutElement(rootXmlEle, ResDefine.XmlConfig.Local.LastLoginInfo.parentTag);
            if (parentEle != null)
            {
                if (cacheInfoDict != null)
                {
                    var sb = new System.Text.StringBuilder("将以下配置信息写入文件:");
                    // Each pair becomes a child element named by its key. The log line lists them
                    // as "key=value," in dictionary order.
                    foreach (var entry in cacheInfoDict)
                    {
                        sb.AppendFormat("{0}={1},", entry.Key, entry.Value);
                        xmlUtil.PutElement(parentEle, entry.Key, true, entry.Value);
                    }
                    LogHelper.Info(sb.ToString());
                }
                // A null dictionary still saves the document, leaving its content unchanged.
                xmlUtil.SaveDocument(_localResFileFullPath);
            }
        }

        /// <summary>
        ///保存代理服务器信息
        /// </summary>
        /// <param name="proxyInfo"></param>
        public void WriteProxyInfo(ProxyServerInfo proxyInfo)
        {
            // Unlike the other save methods, this one does not recreate a missing file. Proxy
            // values sit directly under the root element, where ReadLocalData reads them. A null
            // proxyInfo still saves the document unchanged.
            var xmlUtil = new XmlUtil(_localResFileFullPath, true);
            var rootXmlEle = xmlUtil.GetNode(ResDefine.XmlConfig.Local.rootNode) as XmlElement;
            XmlElement childEle = rootXmlEle;
            if (proxyInfo != null)
            {
                xmlUtil.PutElement(childEle, ResDefine.XmlConfig.Local.ProxInfo.enable, true, proxyInfo.Enable.ToString());
                xmlUtil.PutElement(childEle, ResDefine.XmlConfig.Local.ProxInfo.connectType, true, proxyInfo.ConnType.ToString());
                xmlUtil.PutElement(childEle, ResDefine.XmlConfig.Local.ProxInfo.host, true, proxyInfo.Host);
                xmlUtil.PutElement(childEle, ResDefine.XmlConfig.Local.ProxInfo.port, true, proxyInfo.Port);
                xmlUtil.PutElement(childEle, ResDefine.XmlConfig.Local.ProxInfo.userName, true, proxyInfo.UserId);
                xmlUtil.PutElement(childEle, ResDefine.XmlConfig.Local.ProxInfo.password, true, proxyInfo.Password);
            }
            xmlUtil.SaveDocument(_localResFileFullPath);
        }

        /// <summary>
        /// Unlike `CreateLocalFile` callers elsewhere, this method swallows every error and only
        /// logs it.
        /// </summary>
        public void SaveResolution(double factor)
        {
            try
            {
                if (!File.Exists(_localResFileFullPath))
                {
                    CreateLocalFile();
                }
                // The factor is stored as a percentage, so 1.5 becomes "150".
                var resolution = (factor * 100).ToString();
                var xmlUtil = new XmlUtil(_localResFileFullPath, true);
                var rootXmlEle = xmlUtil.GetNode(ResDefine.XmlConfig.Local.rootNode) as XmlElement;
                XmlElement parentEle = xmlUtil.PutElement(rootXmlEle, ResDefine.XmlConfig.Local.LastLoginInfo.parentTag);
                if (parentEle != null)
                {
                    xmlUtil.PutElement(parentEle, ResDefine.XmlConfig.Local.resolutionFactor, true, resolution);
                }
                xmlUtil.SaveDocument(_localResFileFullPath);
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }
    }
}
