/*
 * Keeps a bounded set of chart request configurations and, once per calendar day, refreshes a CSV
 * cache of chart data for each one. LoadData rereads settings from AppConfig.xml and the request
 * list from AppConfig.txt, and stops if today already matches the stored cache date. Otherwise it
 * records the date, clears the Symbol cache folder, requests each configuration synchronously over
 * the message queue and writes each reply to a CSV file. GetOhlcCache serves those files and
 * registers unknown keys through UpdateConfig, which evicts an entry when the list is full and
 * rewrites AppConfig.txt so the next daily run fetches the new key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections;
using Allemex.Common.TradingView.Model;
using Allemex.Common.TradingView;
using Allemex.Core.Logger;
using Allemex.Core.Extension;
using System.IO;
using Allemex.Core.Utils;
using Allemex.MQ.Manager;
using System.Reflection;
using System.Diagnostics;
using System.Xml;
using System.Linq;
using System.Globalization;

namespace Allemex.Common.Cache
{
    public class TradingViewCache : ICacheComponent
    {
        private readonly object _thisLock = new object();
        private static readonly TradingViewCache _instance = null;
        /// <summary>
        /// AppConfig.txt is read from the application base directory, while AppConfig.xml is looked
        /// up beside the entry assembly.
        /// </summary>
        private static string APP_CONFIG_PATH = AppDomain.CurrentDomain.BaseDirectory + "AppConfig.txt";
        private static string APP_CACHE_PATH = AppDomain.CurrentDomain.BaseDirectory + @"cache\";
        /// <summary>
        /// Keyed by Key_Resolution_TermCn, the same form built by __cacheFileLoad, UpdateConfig and
        /// GetOhlcCache; for example Key ABCDEF, Resolution 60 and TermCn 1D give ABCDEF_60_1D.
        /// </summary>
        private ConcurrentDictionary<string, CacheConfig> cacheConfigList = new ConcurrentDictionary<string, CacheConfig>();
        /// <summary>
        /// Upper bound that UpdateConfig applies when adding keys; a positive CacheLength in
        /// AppConfig.xml replaces this default of 16.
        /// </summary>
        private int maxCacheConfigListCount = 16;
        /// <summary>
        /// Date of the last refresh in yyyyMMdd form. LoadData compares it with today so it runs at
        /// most once per day, and the CacheDateTime setting restores it after a restart.
        /// </summary>
        private string chartCacheTime; //chart OK! 수신 시간 정보

        private TradingViewCache()
        {
        }

        /// <summary>
        /// The static constructor creates the single instance; the private constructor keeps other
        /// code from creating more.
        /// </summary>
        static TradingViewCache()
        {
            _instance = new TradingViewCache();
        }

        public static TradingViewCache Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// PDS에서 parsing 직후 호출됨.
        /// </summary>
        public void LoadData()
        {
            // _thisLock is held for the whole refresh, including every message-queue request, so
            // concurrent LoadData calls run one after another. UpdateConfig and GetOhlcCache do
            // not take this lock.
            lock (_thisLock)
            {
                try
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    // app config Load
                    LoadConfig();

                    // 현재 날짜 확인, 캐시 시간 정보와 다르면
                    if (DateTime.Now.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) == chartCacheTime)
                    {
                        // The configuration was already reloaded above, so the in-memory list
                        // reflects AppConfig.txt even on this early return; no elapsed time is
                        // logged on this path.
                        return;
                    }
                    // The date is updated before any request is made, so a day whose requests all
                    // fail still counts as done and is not retried until the date changes.
                    chartCacheTime = DateTime.Now.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

                    // Persists the new date to AppConfig.xml, so a restart on the same day also
                    // skips the refresh.
                    this.__SetChartCacheTime();

                    // 캐시 폴더 정리
                    this.__DeleteCacheFile(TradingEnum.Symbol);

                    // get   설정정보가 있으면
                    if (cacheConfigList.Count > 0)
                    {
                        // 캐시 요청 설정정보 처리하여 캐시데이터(csv)파일 생성, 파일 선택
                        foreach (var config in cacheConfigList)
                        {
                            // UpdateConfig is called with isLoaded true here, so AppConfig.txt is
                            // not rewritten for each item; the single __Write after the loop saves
                            // the list once.
                            try
                            {
                                var cacheConfig = config.Value;

                                // 캐시(csv)파일에 넣기 위해 메세지큐로 데이터 요청
                                var chartData = this.__Request(cacheConfig);

                                // Empty replies and replies containing the text null anywhere are
                                // skipped. Because the folder was cleared above, that
                                // configuration then has no CSV file for the day.
                                if (!string.IsNullOrEmpty(chartData) && !chartData.Contains("null"))
                                {
                                    // 캐시 파일에 쓰기
                                    this.__WriteFile(chartData, cacheConfig);

                                    // 캐시 요청정보 갱신
                                    UpdateConfig(cacheConfig, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure in one configuration, such as a Symbol key shorter
                                // than six characters in __Request, is logged and the loop moves
                                // on to the next.
                                LogHelper.Error(ex);
                            }
                        }

                        //set
                        this.__Write();
                    }
                    else
                    {
                        LogHelper.Info("캐시 정보(AppConfig.txt)에 데이터 수집 대상이 없습니다! PDS-관리단말기 정보 전문을 확인 해 주세요!");
                    }

                    sw.Stop();

                    LogHelper.Debug("캐시 정보 수집 완료! 소요시간 : " + sw.ElapsedMilliseconds);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }

        #region From And To

        /// <summary>
        /// Empty: this cache is filled only through LoadData.
        /// </summary>
        public void LoadDataIfNull(string companyId = null)
        {
        }

        #endregion

        /// <summary>
        /// Settings are read before the request list, so chartCacheTime comes from AppConfig.xml
        /// before LoadData compares it with today.
        /// </summary>
        private void LoadConfig() //key, resolution, records
        {
            __applicationSettingLoad();
            __cacheFileLoad();
        }

        /// <summary>
        /// Reads CacheLength and CacheDateTime from AppConfig.xml beside the entry assembly. A
        /// missing file leaves both fields unchanged, and any error is only logged.
        /// </summary>
        private void __applicationSettingLoad()
        {
            try
            {
                string currentPath = Assembly.GetEntryAssembly().Location;
                string configPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentPath), "AppConfig.xml");

                // app config가 존재하면
                if (File.Exists(configPath))
                {
                    XmlUtil xmlUtil = new XmlUtil(File.ReadAllText(configPath), false, "");
                    string cacheLength = xmlUtil.GetNodeInnerText("CacheLength");
                    string cacheDateTime = xmlUtil.GetNodeInnerText("CacheDateTime");
                    int maxCount = cacheLength.ToInit();
                    if (maxCount > 0)
                    {
                        maxCacheConfigListCount = maxCount;
                    }

                    // A non-empty CacheDateTime overwrites the in-memory date every time LoadData
                    // runs.
                    if (!string.IsNullOrEmpty(cacheDateTime))
                    {
                        chartCacheTime = cacheDateTime;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Parses AppConfig.txt as one dash-separated record per line. Only lines whose first part
        /// equals the Symbol enum name are used, and a later line with the same key replaces an
        /// earlier one. For example, Symbol-ABCDEF-60-0900-1500-1D gives Key ABCDEF, Resolution 60,
        /// StTm 0900, EdTm 1500 and the key ABCDEF_60_1D. Entries already in memory are kept, and
        /// maxCacheConfigListCount is not applied here.
        /// </summary>
        private void __cacheFileLoad()
        {
            try
            {
                if (File.Exists(APP_CONFIG_PATH))
                {
                    StreamReader sr = new StreamReader(APP_CONFIG_PATH, System.Text.Encoding.UTF8);

                    while (!sr.EndOfStream)
                    {
                        var parts = sr.ReadLine().Split('-');
                        // Split never returns an empty array, so this never skips. A line with
                        // fewer than three parts throws on parts[2], and the catch then stops
                        // reading the rest of the file.
                        if (parts.Length <= 0) { continue; }

                        if (TradingEnum.Symbol.ToString() == parts[0])
                        {
                            var configInfo = new CacheConfig()
                            {
                                Type = TradingEnum.Symbol,
                                Key = parts[1],
                                Resolution = parts[2],
                                StTm = parts.Length >= 4 ? parts[3] : null,
                                EdTm = parts.Length >= 5 ? parts[4] : null,
                                TermCn = parts.Length >= 6 ? parts[5] : "1D"
                            };

                            // A sixth part that is present but blank also falls back to the 1D
                            // default.
                            if (string.IsNullOrWhiteSpace(configInfo.TermCn))
                            {
                                configInfo.TermCn = "1D";
                            }

                            var key = parts[1] + "_" + parts[2] + "_" + configInfo.TermCn;
                            this.cacheConfigList.AddOrUpdate(key, configInfo, (o, n) => { return configInfo; });
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Rewrites AppConfig.txt from the in-memory list in the format __cacheFileLoad parses.
        /// Cmdty entries are left out of the file, and a null StTm or EdTm is written as an empty
        /// part.
        /// </summary>
        private void __Write()
        {
            // This suffix follows TermCn on every record. "C-28800;" also contains '-', so on
            // reload it gives more than six parts, and parts[5] picks up only the TermCn before it.
            string readLine = "C" + "-" + "28800;";
            string dataLine = "";
            foreach (var item in cacheConfigList.Keys)
            {
                var cacheConfig = cacheConfigList[item];

                switch (cacheConfig.Type)
                {
                    case TradingEnum.Symbol:
                        dataLine += string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}{7}", cacheConfig.Type, cacheConfig.Key, cacheConfig.Resolution,
                            cacheConfig.StTm, cacheConfig.EdTm, cacheConfig.TermCn, readLine, Environment.NewLine);
                        break;

                    case TradingEnum.Cmdty:
                        break;
                }
            }
            try
            {
                // append is false, so the file is replaced rather than extended.
                using (StreamWriter sw = new StreamWriter(APP_CONFIG_PATH, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(dataLine);
                    sw.Close();

                    LogHelper.Debug("캐시 정보 수집 AppConfig파일에  저장 완료! ");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Saves chartCacheTime as the CacheDateTime element under the ApplicationSetting root of
        /// AppConfig.xml, where __applicationSettingLoad reads it back.
        /// </summary>
        private void __SetChartCacheTime()
        {
            try
            {
                string currentPath = Assembly.GetEntryAssembly().Location;
                string configPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentPath), "AppConfig.xml");

                XmlUtil xmlUtil = new XmlUtil(configPath, true, "ApplicationSetting");
                XmlNode root = xmlUtil.GetNode("ApplicationSetting");
                xmlUtil.PutElementWithAttr(root as XmlElement, "CacheDateTime", null, null, chartCacheTime);
                xmlUtil.SaveDocument(configPath);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Deletes every file matching *.csv* in the cache folder for the given type, which
        /// includes names that continue after .csv; a missing folder is skipped.
        /// </summary>
        private void __DeleteCacheFile(TradingEnum type)
        {
            try
            {
                string tmpCachePath = TradingViewCache.APP_CACHE_PATH + type.ToString();
                if (Directory.Exists(tmpCachePath))
                {
                    DirectoryInfo di = new DirectoryInfo(tmpCachePath);

                    foreach (FileInfo file in di.GetFiles("*.csv*"))
                    {
                        LogHelper.Debug("캐시 파일 삭제 :" + file.FullName);
                        file.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Only Symbol data is written: the raw reply is converted by TopicHelper.ExchangeResponse
        /// and then stored by CsvHelper under the Symbol cache folder.
        /// </summary>
        private void __WriteFile(string data, CacheConfig cacheConfig)
        {
            string tmpCachePath = TradingViewCache.APP_CACHE_PATH + cacheConfig.Type.ToString();
            if ((int)cacheConfig.Type == (int)TradingEnum.Symbol)
            {
                CsvHelper.WriteText(TopicHelper.ExchangeResponse(data, cacheConfig.Type), tmpCachePath, cacheConfig);
            }
        }

        /// <summary>
        /// Sends one synchronous message-queue request built from the configuration and returns the
        /// raw reply string.
        /// </summary>
        private string __Request(CacheConfig cacheConfig)
        {
            string keyInfo = cacheConfig.Key;
            if ((int)cacheConfig.Type == (int)TradingEnum.Symbol)
            {
                // Symbol keys are stored without a slash and are turned back into a pair here, so
                // ABCDEF becomes ABC/DEF; a key shorter than six characters makes Substring throw.
                keyInfo = keyInfo.Substring(0, 3) + "/" + keyInfo.Substring(3, 3);
            }

            string topicHead = TopicHelper.GetRequestTopic(cacheConfig.Type);
            string body = TopicHelper.GetRequestBody(cacheConfig.Type, keyInfo, cacheConfig.Resolution, cacheConfig.StTm, cacheConfig.EdTm, cacheConfig.TermCn);
            return MQManager.Instance.MQSynRequest(new string[] { topicHead }, body);
        }

        /// <summary>
        /// 요청키 추가 및 발생시각 갱신
        /// </summary>
        public void UpdateConfig(CacheConfig cacheConfig, bool isLoaded = false)
        {
            // Eviction happens only for a key not yet present, and only once the list has reached
            // its limit; it removes whichever key the dictionary enumerates first. An existing key
            // is replaced in place.
            string key = string.Format("{0}_{1}_{2}", cacheConfig.Key, cacheConfig.Resolution, cacheConfig.TermCn);
            try
            {
                if (!cacheConfigList.ContainsKey(key) && this.maxCacheConfigListCount != 0)
                {
                    if (cacheConfigList.Count >= this.maxCacheConfigListCount)
                    {
                        var removeCacheConfig = new CacheConfig();
                        string firstKey = cacheConfigList.Keys.First();
                        cacheConfigList.TryRemove(firstKey, out removeCacheConfig);
                    }
                }
                cacheConfigList.AddOrUpdate(key, cacheConfig, (o, n) => { return cacheConfig; });
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
            // Callers outside LoadData leave isLoaded false, so a new key is saved to
            // AppConfig.txt at once and picked up by the next daily refresh.
            if (!isLoaded)
            {
                __Write();
            }
        }

        /// <summary>
        /// 차트 캐시 데이터 조회
        /// </summary>
        public ArrayList GetOhlcCache(string key, TradingEnum tEnum, string termCn)
        {
            // The key is expected as pair_resolution; ABC/DEF_60 with termCn 1D becomes
            // ABCDEF_60_1D, matching both the list keys and the CSV file names.
            key = key.Replace("/", "") + "_" + termCn;

            if (cacheConfigList.ContainsKey(key))
            {
                DirectoryInfo dif = new DirectoryInfo(TradingViewCache.APP_CACHE_PATH + tEnum ?? "");
                if (dif.Exists)
                {
                    var fileInfo = dif.GetFiles(string.Format("{0}.csv*", key));
                    // Exactly one matching file is required; no match or several matches fall
                    // through to the null return.
                    if (fileInfo.Length == 1)
                    {
                        return CsvHelper.GetOhlcContent(fileInfo[0].FullName);
                    }
                }
            }
            else
            {
                // An unknown key is registered for the next refresh and this call returns null. If
                // the incoming key had no underscore, Resolution receives the termCn part instead.
                var cacheConfig = new CacheConfig();
                cacheConfig.Type = tEnum;
                cacheConfig.Key = key.Split('_')[0];
                cacheConfig.Resolution = key.Split('_')[1];
                cacheConfig.TermCn = termCn;
                this.UpdateConfig(cacheConfig);
            }

            return null;
        }

        /// <summary>
        /// Writes the given data straight to a cache file without registering the key, so
        /// GetOhlcCache returns it only if the key is already in the list. StTm and EdTm are left
        /// unset on the config passed to CsvHelper.
        /// </summary>
        public void AddFile(string data, string pair, string resolution, TradingEnum tEnum, string termCn)
        {
            pair = pair.Replace("/", "");
            var cacheConfig = new CacheConfig();
            cacheConfig.Type = tEnum;
            cacheConfig.Key = pair;
            cacheConfig.Resolution = resolution;
            cacheConfig.TermCn = termCn;
            this.__WriteFile(data, cacheConfig);
        }
    }
}
