/*
 * Caches the standard tenors each currency pair supports, loading a pair only the first time it is
 * asked for. The constructor reads the full standard tenor list once, without SW and TN. On a
 * miss, LoadCcyPairTerms requests the pair's term data and keeps the standard tenors found in its
 * description. LoadData is empty, so timer refreshes change nothing and a loaded pair keeps its
 * list for the process lifetime.
 */
using Allemex.Common.Cache.Interface;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541T142;
using Allemex.Core.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Allemex.Core.Logger;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 币对标准期限缓存
    /// </summary>
    [Export("CcyPairTermCache", typeof(ICacheComponent))]
    public class CcyPairTermCache : ICacheComponent, ICcyPairTermCache
    {
        private object lockobj;

        private static readonly CcyPairTermCache instance;

        /// <summary>
        /// 单例
        /// </summary>
        public static CcyPairTermCache Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// 币对标准期限集合
        /// </summary>
        private List<Param> allStantardTerm;
        /// <summary>
        /// Keyed by currency pair short name; an entry is added once per pair and never replaced.
        /// </summary>
        public ConcurrentDictionary<string,List<Param>> CcyPairTermDict {
            get;set;
        }
        
        static CcyPairTermCache()
        {
            instance = new CcyPairTermCache();
        }

        private CcyPairTermCache()
        {
            lockobj = new object();
            CcyPairTermDict = new ConcurrentDictionary<string, List<Param>>();
            List<string> shtTermCds = new List<string>() { "SW", "TN" }; //短期常规期限
            allStantardTerm = ParamHandler.Instance.GetParamBySrcEntId("TbnggGrpTrmCdData");
            // SW and TN are removed here, yet ON and ow still match by those codes in
            // LoadCcyPairTerms.
            allStantardTerm.RemoveAll(p => shtTermCds.Contains(p.ParVal));
        }

        /// <summary>
        /// 获取币对标准期限
        /// </summary>
        /// <param name="ccyPairEngShtNm">币对英文简称</param>
        /// <returns>标准期限</returns>
        public List<Param> GetStantardTerm(string ccyPairEngShtNm)
        {
            // A blank name returns an empty list without calling the service.
            if (string.IsNullOrWhiteSpace(ccyPairEngShtNm))
            {
                return new List<Param>();
            }
            this.LoadDataIfNull(ccyPairEngShtNm);
            if (CcyPairTermDict.ContainsKey(ccyPairEngShtNm))
            {
                // Returns the cached list itself, so a caller that changes it changes what later
                // callers get.
                return CcyPairTermDict[ccyPairEngShtNm];
            }
            else
            {
                return new List<Param>();
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
        }

        public void LoadDataIfNull(string ccyPairEngShtNm)
        {
            //币对短期标准期限
            lock (lockobj)
            {
                // Checked inside the lock, so concurrent misses on one pair send a single request.
                // A request that throws adds no entry, and a later call tries again. An empty
                // result is stored and not requested again.
                if (!CcyPairTermDict.ContainsKey(ccyPairEngShtNm))
                {
                    List<Param> items = LoadCcyPairTerms(ccyPairEngShtNm);
                    CcyPairTermDict.AddOrUpdate(ccyPairEngShtNm, items, (k, v) =>
                    {
                        return items;
                    });
                }
            }
        }
        private List<Param> LoadCcyPairTerms(string ccyPairEngShtNm)
        {
            var memberResponse = CommonService.Request<ResponseA0541T142>(new RequestA0541T142() { OfrGrpgID = "20000200100", CcyPairEngShtNm = ccyPairEngShtNm }, "2190");
            List<Param> ccyPairTerms = new List<Param>();
            
            if (memberResponse.CcyPairTrmCdGRP != null && memberResponse.CcyPairTrmCdGRP.Count > 0)
            {
                // Only the first group's Dsc1 is used; matching is a plain substring test.
                string dsc1 = memberResponse.CcyPairTrmCdGRP[0].Dsc1;
                foreach (var item in allStantardTerm)
                {
                    string termcd = item.ParVal;
                    // The mapped code is used for matching only; the cloned item keeps its
                    // original ParVal.
                    if (termcd == "ON")
                    {
                        termcd = "TN";
                    }
                    else if (termcd == "ow")
                    {
                        termcd = "SW";
                    }
                    // OM, SP and SN are always kept. For example, if Dsc1 is "TN 1M", then ON
                    // (tested as TN) and 1M are kept, while 3M is dropped.
                    if (termcd == "OM" || termcd == "SP" || termcd == "SN" || dsc1.Contains(termcd))
                    {
                        // Clones are stored so the shared allStantardTerm items are never handed
                        // out.
                        ccyPairTerms.Add(ParamHelper.Clone(item, true));
                    }
                }
            }
            return ccyPairTerms;
        }
    }
}
