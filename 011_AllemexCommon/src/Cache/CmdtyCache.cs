/*
 * Keeps one shared, lazily filled list of ContractInfo records. The records are parsed from a
 * local comma-separated dictionary file, which is refreshed from the A0551C445 service when
 * needed. GetARrtyName and GetAllContractInfo call LoadDataIfNull, which enables loading and runs
 * LoadData under the dataSync lock. LoadData asks NeedToDownload whether the server's FileActrte
 * value differs from the one stored in a per-user ProductConfig XML. If so, it downloads and
 * parses the file, then records the new value with UpdateARVrtyDoc. A failed download or server
 * query falls back to the existing local file; the error reaches the caller only when no local
 * file exists.
 */
using Allemex.Common.Cache.Interface;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using Allemex.Core.Utils.Json;
using Allemex.Communication.VO.P8.A0551C445;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.ComponentModel.Composition;
using System.IO;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 标的物缓存
    /// </summary>
    [Export("CmdtyCache", typeof(ICacheComponent))]
    public class CmdtyCache : ICacheComponent, ICmdtyCache, ICache
    {
        /// <summary>
        /// Created once by the static constructor, so every caller shares this instance and its
        /// contractInfos.
        /// </summary>
        private static readonly CmdtyCache instance;
        /// <summary>
        /// Replaced by a new list on each parse. While it is null or empty, the next LoadDataIfNull
        /// loads again, and ClearCach empties it to force that.
        /// </summary>
        private List<ContractInfo> contractInfos;

        /// <summary>
        /// 文件完整路径
        /// </summary>
        private string filePath = AppDomain.CurrentDomain.BaseDirectory + @"DataProcess\Config\ARVrtyDic.txt";

        /// <summary>
        /// 初始化和更新为false表示不可以读取数据，为true表示可以读取数据
        /// </summary>
        bool isCanLoad = false;

        /// <summary>
        /// Guards loading. Monitor locks are reentrant, so LoadDataIfNull can hold this lock while
        /// LoadData takes it again without deadlocking.
        /// </summary>
        private object dataSync;

        static CmdtyCache()
        {
            instance = new CmdtyCache();
        }

        CmdtyCache()
        {
            dataSync = new object();
        }

        public static CmdtyCache Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 通过代码获取标的物名称
        /// </summary>
        /// <param name="aRVrtyID"></param>
        /// <returns></returns>
        public string GetARrtyName(string aRVrtyID)
        {
            // 检查数据
            if (string.IsNullOrWhiteSpace(aRVrtyID))
            {
                return null;
            }

            // Defaults to the ID itself, so an unknown ID or a failed load returns the input
            // rather than null.
            string temp = aRVrtyID;
            try
            {
                LoadDataIfNull();
                if (null != contractInfos && contractInfos.Count > 0)
                {
                    // The match is exact and case-sensitive. LoadData keeps CmdtyARVrtyID in the
                    // file's casing, unlike the other fields, which it uppercases; for example, a
                    // cell "ab12" stays "ab12".
                    ContractInfo info = contractInfos.FirstOrDefault(a => a.CmdtyARVrtyID == aRVrtyID);
                    if (null != info && !string.IsNullOrWhiteSpace(aRVrtyID))
                    {
                        temp = info.VrtyNm;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here, including a missing file that could not be downloaded, are only
                // logged, and the caller still gets the ID back.
                LogHelper.Error(ex);
            }
            return temp;
        }

        /// <summary>
        /// 获取所有合约信息
        /// </summary>
        /// <returns></returns>
        public List<ContractInfo> GetAllContractInfo()
        {
            LoadDataIfNull();
            // Returns the cached list itself, not a copy, so any change the caller makes alters
            // the cache.
            return contractInfos;
        }

        /// <summary>
        /// 当缓存数据为空时，加载数据
        /// </summary>
        /// <param name="companyId">机构Id，没有用到</param>
        public void LoadDataIfNull(string companyId = null)
        {
            lock (dataSync)
            {
                if (null == contractInfos || contractInfos.Count == 0)
                {
                    // isCanLoad only ever goes from false to true. LoadData does nothing until
                    // some call has passed through here.
                    isCanLoad = true;
                    LoadData();
                }
            }
        }
        /// <summary>
        /// 清缓存
        /// </summary>
        public void ClearCach()
        {
            // Clears without taking dataSync. The emptied list makes the next LoadDataIfNull
            // reload from the file or the server.
            if (null != contractInfos)
            {
                contractInfos.Clear();
            }
        }

        /// <summary>
        /// 判断是否需要下载
        /// </summary>
        /// <param name="reMsg">本地数据的ActrtzOcrDt</param>
        /// <returns>true:需要下载，false:不需要下载</returns>
        private bool NeedToDownload(out string reMsg)
        {
            //从服务端请求出  服务端出具日期
            RequestA0551C445 request = new RequestA0551C445();
            request.OutbndCallSvcTxnCd = "A0551C445";
            // The request carries today's date as yyyyMMdd, so it is built afresh on each call.
            string arExdat = DateTime.Now.ToString("yyyyMMdd");
            request.RqsCndCntnt = JsonUtil.Serializer<RequestContent>(new RequestContent() { aspdTpcd = "1", arExdat = arExdat });
            XmlNode reNode;
            try
            {
                ResponseA0551C445 response = CommonService.Request<ResponseA0551C445>(request, "A0551C445");
                reMsg = response.FileActrte;
            }
            catch(Exception ex)
            {
                // reMsg is an out parameter, so it must be assigned before the early return.
                reMsg = "";
                ExManager.ProcessException(ex, "", false);
                //查询不了，就不认为需要下载了
                return false;
            }
            //从本地文件中获得
            XmlUtil xmlUtil = new XmlUtil(string.Format(@"{0}DataProcess\Config\ProductConfig_{1}.xml", AppDomain.CurrentDomain.BaseDirectory, Environments.Instance.CurUser.UserId), true, "");
            reNode = xmlUtil.GetNode("/ProductConfig/ClientConfig_ARVrty");
            if (null == reNode)
            {
                // With no stored value, the local file's version is unknown, so a download is
                // requested.
                return true;
            }
            if (string.IsNullOrWhiteSpace(reNode.InnerText))
            {
                return true;
            }

            // A blank server value gives nothing to compare against, so the local file is kept.
            if (string.IsNullOrWhiteSpace(reMsg))
            {
                return false;
            }
            // Equal values mean the local file is current. Any difference, such as stored "A"
            // against server "B", forces a download.
            if(reNode.InnerText.Equals(reMsg))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 将数据加载至缓存
        /// </summary>
        /// <param name="datedir"></param>
        private void LoadData(string datedir)
        {
            List<string> linesArray = new List<string>();
            string line;
            if (string.IsNullOrWhiteSpace(datedir))
                datedir = AppDomain.CurrentDomain.BaseDirectory + @"DataProcess\Config\ARVrtyDic.txt";
            using (var fs = File.OpenRead(datedir))
            {
                var sr = new StreamReader(fs, Encoding.GetEncoding("UTF-8"));

                // Reading stops at end of file or at the first empty line, so rows after a blank
                // line are never parsed.
                while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                {
                    linesArray.Add(line);
                }
                sr.Close();
            }
            //数组的第一行是标题
            contractInfos = new List<ContractInfo>();
            // Maps each header cell to its column index. A duplicate header makes Dictionary.Add
            // throw.
            Dictionary<string, int> dicTitel = new Dictionary<string, int>();
            for (var i = 0; i < linesArray.Count; i++)
            {
                string[] newLine = linesArray[i].Split(',');//数据行数组
                if (0 == i)
                {
                    for (int j = 0; j < newLine.Length; j++)
                    {
                        dicTitel.Add(newLine[j], j);
                    }
                }
                else
                {
                    ContractInfo contractInfo = new ContractInfo();
                    System.Reflection.PropertyInfo[] propertyInfos = contractInfo.GetType().GetProperties();
                    foreach (string key in dicTitel.Keys)
                    {
                        foreach (var p in propertyInfos)
                        {
                            // Each header is matched to a property by uppercased name after
                            // PropertyConverter. For example, header "n:VrtyNm" becomes "VRTYNM"
                            // and fills VrtyNm. Headers with no matching property are skipped.
                            if (p.Name.ToUpper() == PropertyConverter(key))
                            {
                                if (p.Name.ToUpper() == "CmdtyARVrtyID".ToUpper())
                                {
                                    // The cell is taken by the header's column index, so a row
                                    // with fewer fields than the header throws
                                    // IndexOutOfRangeException. Split(',') does not treat quoted
                                    // commas specially.
                                    p.SetValue(contractInfo, StringEx(newLine[dicTitel[key]], false));
                                }
                                else
                                {
                                    // Every field except the ID is uppercased after = and " are
                                    // removed; for example, ="ab" becomes AB.
                                    p.SetValue(contractInfo, StringEx(newLine[dicTitel[key]], true));
                                }
                            }
                        }
                    }
                    //新的ARVrtyDic.txt包含了CmdtyLrgClssCd
                    //ARVrtyDic中存储的CmdtyLrgClssCd是代码，需要转换才能得到界面上能看到的VALUE
                    //这里得到的是转换后的CmdtyLrgClssCd
                    if (!string.IsNullOrEmpty(contractInfo.CmdtyLrgClssCd))
                    {
                        // The display text comes from the parameter table under "ComdtyLrgClssCd".
                        // Rows without a code leave CmdtyLrgClssCdasShow unset.
                        contractInfo.CmdtyLrgClssCdasShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("ComdtyLrgClssCd", contractInfo.CmdtyLrgClssCd);
                    }                    
                    contractInfos.Add(contractInfo);
                }
            }
        }

        /// <summary>
        /// 重新下载ARVrtyDic.txt
        /// </summary>
        private void DownloadARVrty(string datedir)
        {
            RequestA0551C445 rq = new RequestA0551C445() { OutbndCallSvcTxnCd = "A0551C445" };
    
            string arExdat = DateTime.Now.ToString("yyyyMMdd");
            rq.RqsCndCntnt = JsonUtil.Serializer<RequestContent>(new RequestContent() { aspdTpcd = "1", arExdat = arExdat });
            if (string.IsNullOrWhiteSpace(datedir))
                datedir = AppDomain.CurrentDomain.BaseDirectory + @"DataProcess\Config\ARVrtyDic.txt";
            // Writes to datedir, the same path that LoadData(string) reads next.
            CommonService.Download(rq, "A0551C445", datedir);
        }

        public void LoadData()
        {
            lock (dataSync)
            {
                // Calls made before any LoadDataIfNull return here without loading.
                if (!isCanLoad)
                {
                    return;
                }
                string reValue = "";
                //如果文件不存在或者需要下载
                if (!File.Exists(filePath) || NeedToDownload(out reValue) )
                {
                    try
                    {
                        //重新下载
                        DownloadARVrty(filePath);
                        //加载进来
                        LoadData(filePath);
                        //更新本地文件标记
                        UpdateARVrtyDoc(reValue);
                        // UpdateARVrtyDoc runs only after the download and parse succeed. A
                        // failure leaves the stored value unchanged, so the next check asks for a
                        // download again.
                        return;
                    }
                    catch (Exception ex)
                    {                        
                        // Without a local file there is nothing to fall back on, so the exception
                        // passes to the caller of LoadDataIfNull.
                        if (!File.Exists(filePath))
                        {
                            throw ex;
                        }
                        //下载出现问题，没关系，使用本地文件中的数据                       
                        LoadData(filePath);
                        return;
                    }                    
                }
                //使用本地文件中的数据
                LoadData(filePath);
            }
        }

        /// <summary>
        /// 更新标记
        /// </summary>
        /// <param name="flag"></param>
        private void UpdateARVrtyDoc(string flag)
        {
            string configDoc = string.Format(@"{0}DataProcess\Config\ProductConfig_{1}.xml", AppDomain.CurrentDomain.BaseDirectory, Environments.Instance.CurUser.UserId);
            XmlUtil xmlUtil = new XmlUtil(configDoc, true, "ProductConfig");
            XmlNode node = xmlUtil.GetNode("ProductConfig");
            // Stores flag under ClientConfig_ARVrty in the per-user file that NeedToDownload
            // reads, so later checks compare the server value against it.
            xmlUtil.PutElementWithAttr(node as XmlElement, "ClientConfig_ARVrty", null, null, flag);
            xmlUtil.SaveDocument(configDoc);
        }

        /// <summary>
        /// 更新日期
        /// </summary>
        /// <param name="flag"></param>
        private void UpdateARVrtyDate(string flag)
        {
            string configDoc = string.Format(@"{0}\DataProcess\Config\ProductConfig_{1}.xml", AppDomain.CurrentDomain.BaseDirectory, Environments.Instance.CurUser.UserId);
            XmlUtil xmlUtil = new XmlUtil(configDoc, true, "ProductConfig");
            XmlNode node = xmlUtil.GetNode("ProductConfig");
            xmlUtil.PutElementWithAttr(node as XmlElement, "ClientConfig_ARVrty", "modiDate", flag, "");
            xmlUtil.SaveDocument(configDoc);
        }

        #region 辅助方法
        /// <summary>
        /// 处理标题
        /// </summary>
        /// <param name="tile"></param>
        /// <returns></returns>
        private string PropertyConverter(string tile)
        {
            string value = tile;
            // Every "n:" is removed from the header; StringEx then strips = and " and uppercases
            // the result.
            if (tile.Contains("n:"))
            {
                value = tile.Replace("n:", "");
            }
            value = StringEx(value, true);
            return value;
        }

        /// <summary>
        /// 去除字段串中的"="和"
        /// </summary>
        /// <param name="tile"></param>
        /// <returns></returns>
        private string StringEx(string tile, bool isUpper)
        {
            // Removes every = and " anywhere in the text and trims it. The text is uppercased only
            // when isUpper is true.
            string value = tile;
            if (value.Contains("="))
            {
                value = value.Replace("=", "");
            }
            if (value.Contains("\""))
            {
                value = value.Replace("\"", "");
            }
            if (isUpper)
            {
                value = value.ToUpper().Trim();
            }
            return value.Trim();
        }
        #endregion
    }
}
