/*
 * Keeps an in-process cache of reference tables keyed by table name, filled on demand through
 * service requests or, for the "Other" key, a local CSV file. TryGetDataCache is the entry point:
 * it looks at the entry's age, its fail flag and the failTables list to decide whether to refetch
 * through getCacheDataFromNetwork. That method goes through getTableReq to one fetch method per
 * key. Each request-based fetch method logs any exception, parks it in errorCache and returns
 * null, and TryGetDataCache rethrows a parked exception once to its caller. A one-minute timer,
 * switched on by a local XML config, refreshes stale entries that are flagged for timed update.
 */
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using Allemex.Communication.Msg;
using Allemex.MQ.Constants;
using Allemex.Communication;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.Linq;
using System.Windows.Threading;
using System.IO;
using System.Reflection;
using System.Xml;
using Allemex.Communication.VO.P8.A0541ET53;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Utils;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0541ET62;
using Allemex.Communication.VO.P8.A0541ET26;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551PD01;
using Allemex.Communication.VO.P8.A0541ET19;
using Allemex.Communication.VO.P8.A0551EA27;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H018;
using Allemex.Communication.VO.P1;

namespace Allemex.Common.Handle
{
    /// <summary>
    /// 本地缓存处理类
    /// </summary>
    public class DataCacheHandle
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static DataCacheHandle singleton = null;

        /// <summary>
        /// 默认超过2小时需要重新获取缓存
        /// </summary>
        private static int cacheTimeOut = 120;
        /// <summary>
        /// 配置文件
        /// </summary>
        private Dictionary<string, string> appCfgs = new Dictionary<string, string>();
        /// <summary>
        /// 缓存
        /// </summary>
        private ConcurrentDictionary<String, StaticData> memCache = new ConcurrentDictionary<string, StaticData>();
        /// <summary>
        /// 缓存获取失败信息
        /// </summary>
        private ConcurrentDictionary<String, Exception> errorCache = new ConcurrentDictionary<string, Exception>();
        /// <summary>
        /// 存放更新失败的数据
        /// </summary>
        private ArrayList failTables = new ArrayList();

        /// <summary>
        /// 定时检测缓存数据
        /// </summary>
        private DispatcherTimer cacheTimer = new DispatcherTimer();

        /// <summary>
        /// 类构造函数
        /// </summary>
        static DataCacheHandle()
        {
            // The static constructor runs once, before Instance is first read, so reading the
            // config and starting the timer in the private constructor happen on first access.
            singleton = new DataCacheHandle();
        }
        /// <summary>
        /// 单实例
        /// </summary>
        public static DataCacheHandle Instance
        {
            get
            {
                return singleton;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        private DataCacheHandle()
        {
            // Config must be loaded first, because the timeout parse below and the timer's enable
            // check both read appCfgs.
            readAppCfg();

            if(appCfgs.ContainsKey("cacheupdatetime"))
            {
                // TryParse writes 0 when the text is not a valid integer, so an unparsable value
                // sets the timeout to 0 minutes and every entry counts as stale. Without the key,
                // the 120-minute default stays.
                int.TryParse(appCfgs["cacheupdatetime"], out cacheTimeOut);
            }

            // DispatcherTimer raises Tick on the dispatcher of the thread that created the
            // singleton, so checkCacheTime runs on that thread and only fires while its dispatcher
            // is running.
            cacheTimer.Tick += new EventHandler(checkCacheTime);
            cacheTimer.Interval = new TimeSpan(0, 0, 1, 0);
            cacheTimer.Start();
        }

        /// <summary>
        /// 定时查看缓存数据，看是否需要更新
        /// </summary>
        private void checkCacheTime(Object d, EventArgs e)
        {
            // Any non-blank value turns timed refresh on, whatever the text says. If the config
            // file is absent the key is missing and the handler does nothing.
            if (appCfgs.ContainsKey("istimerupdate") && !string.IsNullOrWhiteSpace(appCfgs["istimerupdate"]))
            {
                foreach (string key in memCache.Keys)
                {
                    if (memCache[key].TimingUpdate)
                    {
                        // Example: with CacheTime 10:00 and a timeout of 120, the entry becomes
                        // stale after 12:00 and the next tick refetches it.
                        if (memCache[key].CacheTime.AddMinutes(cacheTimeOut) < TimeUtil.GetCurrentTime())
                        {
                            getCacheDataFromNetwork(key);
                            // Every timed refresh marks the key, whether or not it succeeded. The
                            // next TryGetDataCache call for that key then takes the failTables
                            // branch, hands back the data and any parked error once, and clears
                            // the mark.
                            if (!failTables.Contains(key))
                            {
                                failTables.Add(key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 读取本地配置文件
        /// </summary>
        private void readAppCfg()
        {
            try
            {
                // The config file is looked up beside the entry assembly, not in the current
                // working directory.
                string AppCfgPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "MB010160.xml");
                if (File.Exists(AppCfgPath))
                {
                    XmlUtil parserAppXml = new XmlUtil(File.ReadAllText(AppCfgPath), false, "");
                    // If one of these reads throws, the catch below logs it, and any keys already
                    // added stay in appCfgs.
                    appCfgs.Add("cacheupdatetime", parserAppXml.GetNodeInnerText("cacheupdatetime"));
                    appCfgs.Add("checkcyclebasedata", parserAppXml.GetNodeInnerText("checkcyclebasedata"));
                    appCfgs.Add("istimerupdate", parserAppXml.GetNodeInnerText("istimerupdate"));
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("获取APP配置文件失败,exception:" + e);
            }
        }

        /// <summary>
        /// 根据缓存类型取不同的缓存数据
        /// </summary>
        /// <param name="table">缓存类型</param>
        /// <param name="obj">缓存数据</param>
        public bool TryGetDataCache(CacheTables table, ref Object obj)
        {
            // The enum name is used as the cache key, so it must match a case label in
            // getTableReq.
            string t = table.ToString();
            if (memCache.ContainsKey(t))
            {
                // A lazy entry older than the timeout is refetched and then drops through to the
                // shared tail below, which returns the new data.
                if (memCache[t].LazyUpdate && memCache[t].CacheTime.AddMinutes(cacheTimeOut) < TimeUtil.GetCurrentTime())
                {
                    getCacheDataFromNetwork(t);
                }
                else if (failTables.Contains(t))
                {
                    // The mark is consumed here, so the next call for a fresh, healthy entry
                    // returns false.
                    failTables.Remove(t);
                    obj = memCache[t].Data;
                    if(errorCache.ContainsKey(table.ToString()))
                    {
                        // The placeholder is replaced by TryRemove's out value. obj is a ref
                        // parameter and is already assigned, so the caller keeps the data even
                        // when the exception is thrown, and each parked error is reported only
                        // once.
                        Exception ex = new Exception();
                        errorCache.TryRemove(t, out ex);
                        throw ex;
                    }
                    return true;
                }
                else if (memCache[t].IsFail)
                {
                    // An entry whose last fetch failed is refetched on every read until a fetch
                    // succeeds.
                    getCacheDataFromNetwork(t);
                    obj = memCache[t].Data;
                    if (errorCache.ContainsKey(table.ToString()))
                    {
                        Exception ex = new Exception();
                        errorCache.TryRemove(t, out ex);
                        throw ex;
                    }
                    return true;
                }
                else
                {
                    // For a fresh entry that is neither failed nor marked, the method returns
                    // false and leaves obj unchanged.
                    return false;
                }
            }
            else
            {
                // On first access the entry is created here. Data is null if that fetch failed.
                getCacheDataFromNetwork(t);
            }
            obj = memCache[t].Data;
            if (errorCache.ContainsKey(table.ToString()))
            {
                Exception ex = new Exception();
                errorCache.TryRemove(t, out ex);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// 根据缓存类型联网获取表数据
        /// </summary>
        /// <param name="CacheType">缓存类型</param>
        private void getCacheDataFromNetwork(string CacheType)
        {
            object req = null;
            // Makes up to three attempts; setting i to 3 ends the loop after the first non-null
            // result.
            for(int i = 0 ; i<3; i++)
            {
                req = getTableReq(CacheType);
                if (req != null) 
                {
                    i = 3;
                    Exception staleError;
                    // A success drops any exception parked by an earlier failed attempt in this
                    // loop, so a later success is not reported to the caller as an error.
                    errorCache.TryRemove(CacheType, out staleError);
                }
            }
            StaticData data = new StaticData();
            // CacheTime is reset even when every attempt failed, so the age checks wait a full
            // timeout before retrying. The IsFail flag still makes TryGetDataCache retry on the
            // next read.
            data.CacheTime = TimeUtil.GetCurrentTime();
            data.Data = req;
            data.IsFail = false;
            if (memCache.ContainsKey(CacheType)) 
            {
                if(req == null)
                {
                    // On failure the previous data is kept, so readers still get the last good
                    // value, with IsFail set.
                    data.Data = memCache[CacheType].Data;
                    data.IsFail = true;
                }
                // TryUpdate succeeds only if the stored value is still the one just read. The
                // indexer assignment then stores the new entry in either case.
                memCache.TryUpdate(CacheType, data, memCache[CacheType]);
                memCache[CacheType] = data;
            }
            else
            {
                if (req == null)
                {
                    data.IsFail = true;
                }
                memCache.TryAdd(CacheType, data);
            }
        }

        /// <summary>
        /// 根据缓存类型联网获取不同的缓存数据
        /// </summary>
        /// <param name="CacheType">缓存类型</param>
        private Object getTableReq(string CacheType)
        {
            Object obj = null;
            // An unknown key yields null, so all three attempts fail and an IsFail entry with null
            // data is stored, with no exception parked.
            switch (CacheType.ToString())
            {
                case "A0541ET53": obj = EntConttrInfo(); break;
                case "A0541ET62": obj = SiteInfo(); break;
                case "A0541ET04": obj = VehicleInfo(); break;
                case "A0541ET26": obj = employee(); break;
                case "A0551PD01": obj = SysName(); break;
                case "A0541ET19": obj = Organization(); break;
                case "A0551EA27": obj = OrganizationJson(); break;
                case "A0551EA21": obj = ProvinceAndDistrict(); break;
                case "P1030C005": obj = EntIdConv(); break;
                case "A0541H018": obj = GetGardenInfor(); break;
                // "Other" is loaded from a local CSV file instead of a service request.
                case "Other":    obj = GetContarctInfo(); break;
                default: break;
            }
            return obj;
        }

        /// <summary>
        /// A0541ET53 获取合同信息
        /// </summary>
        private Object EntConttrInfo()
        {
            ResponseA0541ET53 respA0541ET53 = null;
            try
            {
                respA0541ET53 = CommonService.Request<ResponseA0541ET53>(null, "A0541ET53");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                // The update factory replaces any older exception for this key, so only the latest
                // failure is kept. The null response signals failure to getCacheDataFromNetwork.
                errorCache.AddOrUpdate(CacheTables.A0541ET53.ToString(), e, (d, f) => { return e; });
                
            }
            return respA0541ET53;
        }

        /// <summary>
        /// A0541ET62 获取客户站点信息
        /// </summary>
        private Object SiteInfo()
        {
            ResponseA0541ET62 respA0541ET62 = null;
            RequestA0541ET62 request = new RequestA0541ET62();
           // Request fields come from Environments' current company and user at fetch time, so a
           // refetch uses whoever is current then.
           request.CstID = Environments.Instance.CurCompany.CompanyId;
           request.EntpOprID = Environments.Instance.CurUser.EntpOprId;
            try
            {
                respA0541ET62 = CommonService.Request<ResponseA0541ET62>(request, "A0541ET62");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0541ET62.ToString(), e, (d, f) => { return e; });
            }
            return respA0541ET62;
        }

        /// <summary>
        /// A0541ET04 获取车辆信息
        /// </summary>
        private Object VehicleInfo()
        {
            ResponseA0541ET04 respA0541ET04 = null;
            RequestA0541ET04 request = new RequestA0541ET04();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
          
            try
            {
                respA0541ET04 = CommonService.Request<ResponseA0541ET04>(request, "A0541ET04");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0541ET04.ToString(), e, (d, f) => { return e; });
            }
            return respA0541ET04;
        }

        /// <summary>
        /// A0541ET26 获取员工信息
        /// </summary>
        private Object employee()
        {
            ResponseA0541ET26 respA0541ET26 = null;
            RequestA0541ET26 request = new RequestA0541ET26();
            request.CstId = Environments.Instance.CurCompany.CompanyId;
            request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
            try
            {
                respA0541ET26 = CommonService.Request<ResponseA0541ET26>(request, "A0541ET26");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0541ET26.ToString(), e, (d, f) => { return e; });
            }
            return respA0541ET26;
        }

        /// <summary>
        /// A0551PD01 组织类型名称查询
        /// </summary>
        private Object SysName()
        {
            ResponseA0551PD01 respA0551PD01 = null;
            try
            {
                // This request is the only one whose function code comes from a shared constant
                // instead of a literal.
                respA0551PD01 = CommonService.Request<ResponseA0551PD01>(new RequestA0551PD01(), Allemex.MQ.Constants.Function.SysName);
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0551PD01.ToString(), e, (d, f) => { return e; });
            }
            return respA0551PD01;
        }

        /// <summary>
        /// A0541ET19 取归属员组织机构信息
        /// </summary>
        private Object Organization()
        {
            ResponseA0541ET19 respA0541ET19 = null;
            try
            {
                respA0541ET19 = CommonService.Request<ResponseA0541ET19>(new RequestA0541ET19() 
                { EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm }, 
                "A0541ET19");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0541ET19.ToString(), e, (d, f) => { return e; });
            }
            return respA0541ET19;
        }

        /// <summary>
        /// A0551EA27 业务组织机构配置查询接口
        /// </summary>
        private Object OrganizationJson()
        {
            ResponseA0551EA27 respA0551EA27 = null;
            RequestA0551EA27 request = new RequestA0551EA27();
            // The business date is read from BusinessDateCache each time the table is fetched, not
            // when the cache was created.
            request.TxnDt = BusinessDateCache.Instance.GetBusnDate();
            try
            {
                respA0551EA27 = CommonService.Request<ResponseA0551EA27>(request, "A0551EA27");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0551EA27.ToString(), e, (d, f) => { return e; });
            }
            return respA0551EA27;
        }

        /// <summary>
        /// A0551EA21 取省和区域信息
        /// </summary>
        private Object ProvinceAndDistrict()
        {
            ResponseA0551EA21 respA0551EA21 = null;
            RequestA0551EA21 request = new RequestA0551EA21();
            request.MnpltInd = "0";
            try
            {
                respA0551EA21 = CommonService.Request<ResponseA0551EA21>(request, "A0551EA21");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0551EA21.ToString(), e, (d, f) => { return e; });
            }
            return respA0551EA21;
        }

        /// <summary>
        /// P1030C005 执行方互转
        /// </summary>
        private Object EntIdConv()
        {
            ResponseP1030C005 respP1030C005 = null;
            string data = "<toaBody><cir></cir></toaBody>";
            if (string.IsNullOrWhiteSpace(data))
            {
                LogHelper.Warn("获取公共配置文件中，指定的需要循环获取更新的数据");
                return respP1030C005;
            }
            List<EntIdGrp> entIds = new List<EntIdGrp>();
            XmlUtil changeData = new XmlUtil(data, false, "");
            // The XPath selects cit elements under cir. The literal above holds an empty cir, so
            // the list is empty and the request is sent with an empty EntIdGrp list.
            XmlNodeList datas = changeData.GetNodeList("/toaBody/cir/cit");
            for (int i = 0; i < datas.Count; i++)
            {
                XmlNode node = datas.Item(i);
                EntIdGrp entId = new EntIdGrp()
                {
                    SrcEntId = node.InnerText
                };
                entIds.Add(entId);
            }
            RequestP1030C005 request = new RequestP1030C005();
            request.EntIdGrp = entIds;
          
            try
            {
                respP1030C005 = CommonService.Request<ResponseP1030C005>(request, "P1030C005");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.P1030C005.ToString(), e, (d, f) => { return e; });
            }
            return respP1030C005;
        }

        /// <summary>
        /// A0541H018 获取卡口信息
        /// </summary>
        private Object GetGardenInfor()
        {
            ResponseA0541H018 respA0541H018 = null;
            try
            {
                respA0541H018 = CommonService.Request<ResponseA0541H018>(new RequestA0541H018()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    CstNm = Environments.Instance.CurCompany.CompanyNm,
                    EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm
                }, "A0541H018");
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                errorCache.AddOrUpdate(CacheTables.A0541H018.ToString(), e, (d, f) => { return e; });
            }
            return respA0541H018;
        }

        /// <summary>
        /// 获取本地的合同信息
        /// </summary>
        private Object GetContarctInfo()
        {
            string contactsFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\contract.csv";
            if (!File.Exists(contactsFilePath))
            {
                LogHelper.Warn("用户目录合同文件不存在，我们用默认的合同文件版本吧！");
                // A null result counts as a failed fetch, so the "Other" entry gets IsFail and is
                // refetched on every read. No exception is parked in this case.
                return null;
            }
            List<string> lines = new List<string>();
            string line;
            using (FileStream fsRead = File.OpenRead(contactsFilePath))
            {
                StreamReader sr = new StreamReader(fsRead, Encoding.GetEncoding("GB2312"));
                // Reading stops at the first empty line, so any rows after a blank line are
                // ignored.
                while ((line = sr.ReadLine()) != null && line != "")
                {
                    lines.Add(line);
                }
                sr.Close();
            }

            Dictionary<string, int> colums = new Dictionary<string, int>();
            List<ContractInfo> infoList = new List<ContractInfo>();

            for (int index = 0; index < lines.Count; index++)
            {
                // Split on plain commas, so a quoted field that contains a comma shifts the
                // columns that follow it.
                string[] row = lines[index].Split(',');
                if (index == 0)
                {
                    for (int i = 0; i < row.Length; i++)
                    {
                        // The first row is the header, mapping each column name to its index. A
                        // duplicate header name makes Add throw; nothing here catches it, so it
                        // reaches the caller of TryGetDataCache.
                        colums.Add(row[i], i);
                    }
                }
                else
                {
                    ContractInfo contractInfo = new ContractInfo();
                    PropertyInfo[] propertyInfos = contractInfo.GetType().GetProperties();
                    foreach (string s in colums.Keys)
                    {
                        foreach (PropertyInfo propInfo in propertyInfos)
                        {
                            // Each header, with the Chinese prefix removed, is compared to
                            // property names ignoring case. For example, header "cmdtylrgclsscd"
                            // fills the CmdtyLrgClssCd property.
                            if (propInfo.Name.ToUpper() == s.Replace("合同", "").ToUpper())
                            {
                                // A string, or null for a short row, is assigned, so a matched
                                // property that is not string-typed makes SetValue throw.
                                propInfo.SetValue(contractInfo, GetColumnsRow(s, colums, row));
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(contractInfo.CmdtyLrgClssCd))
                    {
                        // The display name is looked up only when the code is non-empty. Rows
                        // without a code leave it unset.
                        contractInfo.CmdtyLrgClssCdasShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamHandler.SRC_TONN7128, contractInfo.CmdtyLrgClssCd);
                    }
                    infoList.Add(contractInfo);
                }
            }
            return infoList;
        }

        /// <summary>
        /// 获取CSV中行信息
        /// </summary>
        /// <param name="s">列名</param>
        /// <param name="colums">列名与列序号</param>
        /// <param name="row">行数据</param>
        private string GetColumnsRow(string s, Dictionary<string, int> colums, string[] row)
        {
            // This guards against short rows. If a header has 5 columns and a row has 3 fields, a
            // column at index 4 returns null instead of throwing.
            if (colums.ContainsKey(s) && row.Length > colums[s])
            {
                return row[colums[s]];
            }
            return null;
        }
    }
}
