/*
 * Caches, per company id, the product groups the current user is authorised for, fetched with the
 * "A0541ET89" request. The first lookup for a company loads its list under _lock. Each product
 * name is then replaced with the second-level name from ProductCache. LoadData refreshes every
 * company already cached, or only the current company if none are cached.
 */
using Allemex.Common.Cache.Interface;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P8.A0541ET89;
using Allemex.Common.Env;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Allemex.Common.Service;
using Allemex.Common.Cache.Model;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 业务授权产品缓存
    /// </summary>
    [Export("SignOwnerPdCache", typeof(ICacheComponent))]
    public class SignOwnerPdCache : ICacheComponent, ISignOwnerPdCache, ICache
    {
        /// <summary>
        /// Keyed by company id alone, although each request also sends the current user's login
        /// name.
        /// </summary>
        private ConcurrentDictionary<string, List<ProcessPdGrp>> _signPds;
        private static readonly ISignOwnerPdCache _instance = new SignOwnerPdCache();
        /// <summary>
        /// Set by LoadDataIfNull; LoadData returns early until it is true.
        /// </summary>
        private bool needinit = false;
        private object _lock;

        private SignOwnerPdCache()
        {
            _signPds = new ConcurrentDictionary<string, List<ProcessPdGrp>>();
            _lock = new object();
        }

        public static ISignOwnerPdCache Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// 从缓存里根据公司代码得到当前用户能够拥有权限的产品
        /// </summary>
        /// <param name="companyId">公司代码</param>
        /// <returns></returns>
        public List<ProcessPdGrp> GetSignOwnerPds(string companyId)
        {
            this.LoadDataIfNull(companyId);
            // companyId must not be null, because ConcurrentDictionary throws
            // ArgumentNullException for a null key.
            if (_signPds.ContainsKey(companyId)) return _signPds[companyId];
            return null;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            lock (_lock)
            {
                if (!needinit) return;
                try
                {
                    // An empty cache loads the current company from Environments. Otherwise each
                    // cached company is requested again, and the Keys snapshot keeps this loop
                    // stable while entries are replaced.
                    if (_signPds.Keys.Count == 0)
                    {
                        var companyId = Environments.Instance.CurCompany.CompanyId;
                        var pds = this.GetStaffProdures(companyId);
                        _signPds.AddOrUpdate(companyId, pds, (d, e) => pds);
                    }
                    else
                    {
                        foreach (var key in _signPds.Keys)
                        {
                            var pds = this.GetStaffProdures(key);
                            _signPds.AddOrUpdate(key, pds, (d, e) => pds);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged and swallowed; entries not yet refreshed keep their old
                    // lists.
                    LogHelper.Error("查询业务授权产品目录失败", e);
                }
            }
        }

        /// <summary>
        /// 加载数据如果不存在
        /// </summary>
        public void LoadDataIfNull(string companyId = null)
        {
            lock (_lock)
            {
                // A company whose request returned nothing stores an empty list, so it is not
                // requested again until LoadData runs.
                if (!_signPds.ContainsKey(companyId))
                {
                    this.needinit = true;
                    // This runs inside _lock and calls into ProductCache, so ProductCache's lock
                    // is taken while this one is held.
                    var pds = this.GetStaffProdures(companyId);
                    _signPds.AddOrUpdate(companyId, pds, (d, e) => pds);
                }
            }
        }

        /// <summary>
        /// 获取授权产品
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        private List<ProcessPdGrp> GetStaffProdures(string companyId)
        {
            var request = new RequestA0541ET89()
            {
                CstID = companyId,
                EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm
            };
            var data = Allemex.Common.Service.CommonService.Request<ResponseA0541ET89>(request, "A0541ET89")?.PDGRP;

            if (data != null && data.Count > 0)
            {
                // Sorted by PDID, and each PDNm is overwritten in place on the response objects.
                // It is kept only when ProductCache has no second-level product with that id.
                var products = data.OrderBy(p => p.PDID).ToList();

                foreach (var product in products)
                {
                    var p = ProductCache.Instance.GetProductByPdId(ProductHierEnum.Second, product.PDID);

                    if (p != null)
                    {
                        product.PDNm = p.PdNm;
                    }
                }
                return products;
            }
            else return new List<ProcessPdGrp>();
        }
    }
}
