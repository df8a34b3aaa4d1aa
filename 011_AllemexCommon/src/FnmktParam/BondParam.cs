/*
 * Serves bond-type groupings of issue instruments from a shared cache entry through one
 * process-wide instance. Each public lookup first calls InitData, which pulls the A0541H018
 * response from DataCacheHandle and, when it holds type groups, rebuilds the type-to-instruments
 * map and overwrites instrument-to-type entries. List lookups return new List objects, so callers
 * may add or remove items without touching stored groups, though the IssueIns objects themselves
 * are shared.
 */
namespace Allemex.Common.FnmktParam
{
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    using Allemex.Common.Handle;
    using Allemex.Communication.VO.P8.A0541H018;

    /// <summary>
    /// 债券品种参数
    /// </summary>
    public class BondParam
    {
        #region <单实例处理>

        /// <summary>
        /// 单实例
        /// </summary>
        private static readonly BondParam _Instance;

        static BondParam()
        {
            _Instance = new BondParam();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private BondParam()
        {
            this._BondTpCode2IssueInsModels = new ConcurrentDictionary<string, List<IssueIns>>();
            this._IssueInsId2BondTpCode = new ConcurrentDictionary<string, string>();
        }

        /// <summary>
        /// 单实例
        /// </summary>
        public static BondParam Instance
        {
            get { return _Instance; }
        }

        #endregion
        #region <成员变量>

        /// <summary>
        /// 债券品种-组
        /// </summary>
        private ConcurrentDictionary<string, List<IssueIns>> _BondTpCode2IssueInsModels;

        /// <summary>
        /// 债券工具-债券品种
        /// </summary>
        private ConcurrentDictionary<string, string> _IssueInsId2BondTpCode;

        /// <summary>
        /// 重新加载与查询的同步对象
        /// </summary>
        private readonly object _SyncRoot = new object();

        #endregion                

        #region <操作数据>

        /// <summary>
        /// 清空数据
        /// </summary>
        private void CleanData()
        {
            // Only the type-to-instruments map is emptied; entries in the id map are overwritten
            // as groups are re-added.
            this._BondTpCode2IssueInsModels.Clear();
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="bondTpCode"></param>
        /// <param name="issueInsModels"></param>
        private void AddData(string bondTpCode, List<IssueIns> issueInsModels)
        {
            if (string.IsNullOrWhiteSpace(bondTpCode))
            {
                return;
            }

            // The given list object itself is stored on both insert and update, so changes made to
            // that list later show through the map.
            this._BondTpCode2IssueInsModels.AddOrUpdate(bondTpCode, issueInsModels, (b, i) => { return issueInsModels; });

            foreach (var issueInModel in issueInsModels)
            {
                // If one instrument id appears in several groups, the group added last wins; for
                // example id X listed under type A and then type B maps to B.
                this._IssueInsId2BondTpCode.AddOrUpdate(issueInModel.IssuInsId, bondTpCode, (z, y) => { return bondTpCode; });
            }
        }

        /// <summary>
        /// 获取综合债券品种分组
        /// </summary>
        public List<IssueIns> GetIssueInsByBondTpCd(string bondTpCd)
        {
            lock (this._SyncRoot)
            {
                this.InitData();

                // Checked after the reload, so a blank code still triggers InitData but gets an
                // empty list, never null.
                if (string.IsNullOrWhiteSpace(bondTpCd))
                {
                    return new List<IssueIns>();
                }

                List<IssueIns> storedModels;
                if (!this._BondTpCode2IssueInsModels.TryGetValue(bondTpCd, out storedModels))
                {
                    return new List<IssueIns>();
                }

                var issueInsModels = new List<IssueIns>();

                // Copies references into a fresh list so the caller cannot alter the stored group.
                storedModels.ForEach(m => issueInsModels.Add(m));

                return issueInsModels;
            }
        }

        /// <summary>
        /// 查询品种分组.未输入品种则查询全部
        /// </summary>
        /// <param name="bondTpCd"></param>
        /// <returns></returns>
        public List<IssueIns> GetIssueInsByBondTpCdIfWhiteSpaceAllIssueIns(List<string> bondTpCd)
        {
            lock (this._SyncRoot)
            {
                this.InitData();

                // No codes given means all instruments. Otherwise groups are appended in input
                // order; codes not in the map add nothing, and a code listed twice adds its group
                // twice, so [A, A] with A holding 3 instruments yields 6.
                if (bondTpCd == null || bondTpCd.Count == 0)
                {
                    // GetAllIssueIns takes _SyncRoot again on this same thread, which C# lock
                    // allows because it is re-entrant.
                    return this.GetAllIssueIns();
                }

                var issueInsModels = new List<IssueIns>();

                foreach (var bondTpCode in bondTpCd)
                {
                    if (this._BondTpCode2IssueInsModels.ContainsKey(bondTpCode))
                    {
                        issueInsModels.AddRange(this._BondTpCode2IssueInsModels[bondTpCode]);
                    }
                }
            
                return issueInsModels;
            }
        }

        /// <summary>
        /// 获取品种
        /// </summary>
        public string GetBondTpCdByIssueIns(string issueInsId)
        {
            this.InitData();

            // Returns null, not an empty string, for a blank or unknown id, so callers must
            // null-check the result.
            if (string.IsNullOrWhiteSpace(issueInsId))
            {
                return null;
            }

            if(!this._IssueInsId2BondTpCode.ContainsKey(issueInsId))
            {
                return null;
            }

            return this._IssueInsId2BondTpCode[issueInsId];
        }

        /// <summary>
        /// 获取所有工具
        /// </summary>
        /// <returns></returns>
        public List<IssueIns> GetAllIssueIns()
        {
            lock (this._SyncRoot)
            {
                this.InitData();

                List<IssueIns> lstRet = new List<IssueIns>();

                // Groups are appended in the dictionary's enumeration order, which
                // ConcurrentDictionary does not guarantee, so result order may differ between
                // loads.
                foreach (var bondTpCode in this._BondTpCode2IssueInsModels.Keys)
                {
                    lstRet.AddRange(this._BondTpCode2IssueInsModels[bondTpCode]);
                }

                return lstRet;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            lock (this._SyncRoot)
            {
                object cacheData = null;
                // On a cache miss nothing is cleared, so the maps keep whatever the last
                // successful load stored, which is empty at startup.
                if (Allemex.Common.Handle.DataCacheHandle.Instance.TryGetDataCache(CacheTables.A0541H018, ref cacheData))
                {
                    var cacheObj = cacheData as ResponseA0541H018;

                    // A payload of another type becomes null through as; in that case, or when
                    // there are no groups, the existing data is left untouched.
                    if (cacheObj == null || cacheObj.TpGrp == null)
                    {
                        return;
                    }

                    this.CleanData();

                    foreach (var group in cacheObj.TpGrp)
                    {
                        this.AddData(group.BondTpCd, group.GGrp);
                    }
                }
            }
        }

        #endregion
    }
}
