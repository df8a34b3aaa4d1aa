/*
 * Caches bond issuers grouped by bond type code, loading them once from a service request and
 * answering lookups from memory. Every public lookup first calls LoadDataIfNull, which fetches
 * under a lock only while either dictionary is still null. LoadData turns each type group of the
 * response into AddData calls. AddData fills a forward map from type code to issuer list and a
 * reverse map from issuer id to type code. Both maps are built together, so they describe the same
 * response.
 */
using Allemex.Common.Cache.Interface;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541H018;
using Allemex.Core.Logger;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 交易所债项简称缓存
    /// </summary>
    [Export("BondCache", typeof(ICacheComponent))]
    public class BondCache : ICacheComponent, IBondCache
    {
        private static readonly BondCache instance;
        /// <summary>
        /// 单例
        /// </summary>
        public static BondCache Instance {
            get {

                return instance;
            }
        }

        /// <summary>
        /// Set only by LoadDataIfNull, so LoadData, for example from a timer refresh, fetches
        /// nothing until a lookup has triggered the first load.
        /// </summary>
        private bool hasData;

        /// <summary>
        /// Stays null until a load yields at least one non-blank type code; LoadDataIfNull uses
        /// that null to decide whether to fetch.
        /// </summary>
        private ConcurrentDictionary<string, List<IssueIns>> BondCacheDict;

        /// <summary>
        /// Reverse map from issuer id to type code; if one id is listed under codes A then B, it
        /// ends up mapped to B because the last write wins.
        /// </summary>
        private ConcurrentDictionary<string, string> BondCodeCacheDict;
        
        static BondCache()
        {
            instance = new BondCache();
        }

        private BondCache()
        {
            lockobj = new object();
        }

        private object lockobj;
        private void AddData(string code, List<IssueIns> issueins) {
            #region 债项简称
            // Blank codes are dropped before either map is touched, so their issuers are reachable
            // through neither lookup.
            if (string.IsNullOrWhiteSpace(code))
            {
                return;
            }
            if (BondCacheDict == null)
            {
                BondCacheDict = new ConcurrentDictionary<string, List<IssueIns>>();
            }
            // An existing code's list is replaced, not merged with the old one.
            BondCacheDict.AddOrUpdate(code, issueins, (k, v) =>
            {
                return issueins;
            });

            #endregion
            if (BondCodeCacheDict == null)
            {
                BondCodeCacheDict = new ConcurrentDictionary<string, string>();
            }
            foreach (var item in issueins)
            {
                BondCodeCacheDict.AddOrUpdate(item.IssuInsId, code, (k, v) =>
                {
                    return code;
                });
            }
        }
        public List<IssueIns> GetIssueInsByBondTpCd(string bondTpCd)
        {
            LoadDataIfNull();
            if (string.IsNullOrWhiteSpace(bondTpCd) || BondCacheDict == null || !BondCacheDict.ContainsKey(bondTpCd))
            { 
                return new List<IssueIns>();
            }
            // Copies the cached list so callers can add or remove entries without changing the
            // cache; the IssueIns objects themselves are shared.
            List<IssueIns> resultList = new List<IssueIns>();
            BondCacheDict[bondTpCd].ForEach(p => resultList.Add(p));
            return resultList;
        }
        public List<IssueIns> GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(List<string> bondTpCd)
        {
            LoadDataIfNull();
            if (bondTpCd == null || bondTpCd.Count == 0) //查全部
            {
                return GetAllIssueIns();
            }
            List<IssueIns> resultList = new List<IssueIns>();
            // Unknown codes are skipped and repeated codes add their list again, so the input [A,
            // A] returns A's issuers twice.
            foreach (var code in bondTpCd)
            {
                if (BondCacheDict != null && BondCacheDict.ContainsKey(code))
                {
                    resultList.AddRange(BondCacheDict[code]);
                }
            }
            return resultList;
        }

        public string GetBondTpCdByIssueIns(string issueInsId)
        {
            LoadDataIfNull();
            // Returns null, not an empty string, for a blank or unknown issuer id.
            if (string.IsNullOrWhiteSpace(issueInsId) || BondCodeCacheDict == null || !BondCodeCacheDict.ContainsKey(issueInsId))
            {
                return null;
            }
            return BondCodeCacheDict[issueInsId];
        }

        public List<IssueIns> GetAllIssueIns()
        {
            LoadDataIfNull();
            List<IssueIns> resultList = new List<IssueIns>();
            if (BondCacheDict == null)
            {
                return resultList;
            }
            // The result order follows dictionary enumeration, not the order of the service
            // response.
            foreach (var key in BondCacheDict.Keys)
            {
                resultList.AddRange(BondCacheDict[key]);
            }
            return resultList;
        }

        public void LoadDataIfNull(string companyId = null)
        {
            if (BondCacheDict == null || BondCodeCacheDict == null)
            {
                lock (lockobj)
                {
                    // Checked again inside the lock so that concurrent first callers fetch only
                    // once. If the fetch fails or returns no groups, the maps stay null and the
                    // next lookup tries again. LoadData re-enters the same lock on this thread,
                    // which Monitor allows.
                    if (BondCacheDict == null || BondCodeCacheDict == null)
                    {
                        hasData = true;
                        LoadData();
                    }
                }
            }
        }
        public void LoadData() {
            lock (lockobj)
            {
                 if (!hasData)
                    return;

                ResponseA0541H018 dictModel = null;


                try
                {
                    // The request is built from the current company and user in Environments, so
                    // their values must be set before the first lookup.
                    dictModel =
                        CommonService.Request<ResponseA0541H018>(new RequestA0541H018() { CstID = Environments.Instance.CurCompany.CompanyId, CstNm = Environments.Instance.CurCompany.CompanyNm, EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm}, "2189");

                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed, leaving both maps as they were.
                    LogHelper.Error(ex);
                    return;
                }
                if (dictModel == null || dictModel.TpGrp == null)
                {
                    return;
                }

                foreach (var item in dictModel.TpGrp)
                {
                    // Readers do not take the lock, so during a refresh they may see some codes
                    // already replaced and others not yet.
                    AddData(item.BondTpCd, item.GGrp);
                } 
            }
        }
    }
}
