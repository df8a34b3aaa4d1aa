/*
 * Keeps a three-level product catalogue in memory, built from the "A0541ET53" service request. The
 * data is held as two dictionaries: one maps each hierarchy level to its list of products, and the
 * other maps each PdId to its product across all levels. Every public lookup first calls
 * LoadDataIfNull, which builds both dictionaries under _lock if either is still null. That first
 * call also sets needinit, so later LoadData calls refresh the catalogue. LoadProductsCache builds
 * fresh dictionaries and only then swaps them into the fields. Callers reach the single shared
 * object through Instance or ComponentInstance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Allemex.Common.Service;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P8.A0541ET53;
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0541ET18;
using System.ComponentModel.Composition;
using Allemex.Common.Cache.Interface;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// Exported to MEF under the contract name "ProductCache" as an ICacheComponent.
    /// </summary>
    [Export("ProductCache", typeof(ICacheComponent))]
    public class ProductCache : ICacheComponent, IProductCache, ICache
    {
        /// <summary>
        /// Level to product list. It stays null until a response has been loaded, and it is
        /// replaced as a whole rather than edited in place.
        /// </summary>
        private ConcurrentDictionary<ProductHierEnum, List<ProductInfo>> _data;
        /// <summary>
        /// Flat PdId index over all three levels. When one PdId appears more than once, the entry
        /// saved last wins: Third overrides Second, which overrides First.
        /// </summary>
        private ConcurrentDictionary<string, ProductInfo> _pdCache;

        private static readonly ProductCache _instance = new ProductCache();
        /// <summary>
        /// Set only by LoadDataIfNull, so LoadData does nothing until a first load has been tried.
        /// </summary>
        private bool needinit = false;
        /// <summary>
        /// Only loading takes this lock; readers never do, and they depend on the dictionaries
        /// being assigned only after they are fully built.
        /// </summary>
        private object _lock;

        private ProductCache()
        {
            _lock = new object();
        }

        public static IProductCache Instance
        {
            get
            {
                return _instance;
            }
        }

        public static ICacheComponent ComponentInstance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// 通过类别和业务条线ID获取产品信息
        /// </summary>
        /// <param name="pdId"></param>
        /// <returns></returns>
        public ProductInfo GetProductByPdId(ProductHierEnum hier, string pdId)
        {
            this.LoadDataIfNull();

            if (_data == null || !_data.ContainsKey(hier)) return null;

            // A level missing from _data, or an unknown id, gives null. The match is a linear
            // search that returns the first product with that PdId.
            var productes = _data[hier];

            if (productes != null) return productes.FirstOrDefault(d => d.PdId == pdId);

            return null;
        }

        /// <summary>
        /// 获取hire的产品列表
        /// </summary>
        /// <param name="hire"></param>
        /// <returns></returns>
        public List<ProductInfo> GetProductByHire(ProductHierEnum hire)
        {
            this.LoadDataIfNull();

            // Returns the very list object held in _data, so any change a caller makes to it also
            // changes the cache.
            if (this._data != null && this._data.ContainsKey(hire)) return _data[hire];

            return null;
        }

        /// <summary>
        /// 通过条线id获取产品信息
        /// </summary>
        /// <param name="pdId"></param>
        /// <returns></returns>
        public ProductInfo GetProductByPdId(string pdId)
        {
            this.LoadDataIfNull();

            ProductInfo found;
            // Direct key lookup in the flat index. It gives null if nothing is loaded or the id is
            // absent.
            if (_pdCache == null || !_pdCache.TryGetValue(pdId, out found)) return null;

            return found;
        }

        /// <summary>
        /// 通过产品ID列表得到产品信息列表
        /// </summary>
        /// <param name="voList">产品Id列表</param>
        /// <returns></returns>
        public List<ProductInfo> GetProductByPdId(List<ProductLimitVO> voList)
        {
            this.LoadDataIfNull();

            List<ProductInfo> findproducts = null;

            // The result is null, not empty, when voList is null or empty or the index is not
            // loaded. Otherwise it follows voList order, skips blank ids, and adds a product again
            // for each repeated id.
            if (voList != null && voList.Count > 0 && this._pdCache != null)
            {
                findproducts = new List<ProductInfo>();
                foreach (var vo in voList)
                {
                    var pid = vo.PdId;
                    if (string.IsNullOrWhiteSpace(pid)) continue;
                    ProductInfo found;
                    if (this._pdCache.TryGetValue(pid, out found))
                        findproducts.Add(found);
                }
            }
            return findproducts;
        }
        /// <summary>
        /// Null if the level is missing. With ids given, matches follow the level list's order, and
        /// one is added per matching vo, so a repeated id repeats the product. With no ids,
        /// seachall returns the cached list itself; without seachall the result is an empty list.
        /// </summary>
        public List<ProductInfo> GetProductByPdId(ProductHierEnum hier, List<ProductLimitVO> voList, bool seachall = false)
        {
            this.LoadDataIfNull();
            List<ProductInfo> findproducts = new List<ProductInfo>();

            if (_data == null || !_data.ContainsKey(hier)) return null;
            var parents = _data[hier];
            if (voList != null && voList.Count > 0)
            {               
                foreach (var p in parents)
                {
                    foreach (var vo in voList)
                    {
                        if (vo.PdId == p.PdId)
                        {
                            findproducts.Add(p);
                        }
                    }
                }
            }
            else if (seachall)
                findproducts = parents;
            return findproducts;
        }


        /// <summary>
        /// 通过类别和父条线id获取子产品
        /// </summary>
        /// <param name="parentPdId">父条线id</param>
        /// <returns></returns>
        public List<ProductInfo> GetChildByPdId(ProductHierEnum hier, string parentPdId)
        {
            this.LoadDataIfNull();

            List<ProductInfo> products = new List<ProductInfo>();

            if (_data != null && _data.ContainsKey(hier))
            {
                // The parent is looked up only within the given level, so the children of a
                // first-level id need ProductHierEnum.First.
                var parent = _data[hier].FirstOrDefault(d => d.PdId == parentPdId);

                if (parent != null)
                {
                    var childs = parent.ChildPdGrp;

                    if (childs != null && childs.Count > 0)
                    {
                        foreach (var child in childs)
                        {
                            // The list holds the result of Clone() for each child. An unknown
                            // parent, or one without children, yields an empty list, never null.
                            var product = child.Clone();

                            products.Add(product);
                        }
                    }
                }
            }
            return products;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            lock (_lock)
            {
                // Nothing happens until a first load has been tried. After that, every call
                // requests again and replaces both dictionaries, even when they are already
                // filled.
                if (!needinit) return;
                try
                {
                    var resp = CommonService.Request<ResponseA0541ET53>(null, "A0541ET53");

                    if (resp != null)
                    {
                        LoadProductsCache(resp.FstPdGRP);
                    }
                }
                catch (Exception e)
                {
                    // The failure is logged and swallowed, so the dictionaries keep their previous
                    // contents.
                    LogHelper.Error("查询产品目录失败", e);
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
                // There is no catch here, unlike in LoadData, so a request exception reaches the
                // lookup that triggered it. A null response leaves both fields null, so the next
                // lookup requests again.
                if (_data == null || _pdCache == null)
                {
                    this.needinit = true;
                    //加载产品目录
                    var resp = CommonService.Request<ResponseA0541ET53>(null, "A0541ET53");

                    if (resp != null)
                    {
                        LoadProductsCache(resp.FstPdGRP);
                    }
                }
            }
        }

        /// <summary>
        /// 加载产品目录值
        /// </summary>
        private void LoadProductsCache(List<FstPd> reps)
        {
            if (reps != null)
            {
                var data = new ConcurrentDictionary<ProductHierEnum, List<ProductInfo>>();
                var pdCache = new ConcurrentDictionary<string, ProductInfo>();
                List<ProductInfo> first = new List<ProductInfo>();
                List<ProductInfo> second = new List<ProductInfo>();
                List<ProductInfo> third = new List<ProductInfo>();
                List<ProductInfo> orderFirst = new List<ProductInfo>();

                // Only the first level is sorted as a whole. For input groups B then A, first
                // becomes [A, B], while second holds B's sorted children followed by A's sorted
                // children.
                foreach (var rep in reps)
                {
                    List<ProductInfo> realsecond = null;

                    if (rep.ScndPdGrp != null)
                    {
                        realsecond = new List<ProductInfo>();
                        foreach (var s in rep.ScndPdGrp)
                        {
                            //第三级目录处理
                            List<ProductInfo> subthird = null;
                            if (s.ThrdPdGrp != null)
                            {
                                subthird = new List<ProductInfo>();
                                foreach (var thirdvo in s.ThrdPdGrp)
                                {
                                    subthird.Add(new ProductInfo
                                    {
                                        PdId = thirdvo.PdId,
                                        PdNm = thirdvo.PdId.GetParamNm(),
                                        PdHierId = thirdvo.PdHierId,
                                        PdHierNm = thirdvo.PdHierNm,
                                        SmBsnInd = thirdvo.SmBsnInd
                                    });
                                }
                                // Sorts with ProductInfo's default comparer. The third-level list
                                // is appended per second-level entry in response order, before
                                // realsecond itself is sorted.
                                subthird.Sort();
                                third.AddRange(subthird);
                            }
                            realsecond.Add(new ProductInfo { PdId = s.PdId, PdNm = s.PdId.GetParamNm(), PdHierId = s.PdHierId, PdHierNm = s.PdHierNm, ChildPdGrp = subthird, SmBsnInd = s.SmBsnInd });
                        }
                        realsecond.Sort();
                        second.AddRange(realsecond);
                    }
                    orderFirst.Add(new ProductInfo { PdId = rep.PdId, PdNm = rep.PdId.GetParamNm(), PdHierId = rep.PdHierId, PdHierNm = rep.PdHierNm, ChildPdGrp = realsecond, SmBsnInd = rep.SmBsnInd });
                }
                orderFirst.Sort();
                first.AddRange(orderFirst);
                SaveToCache(ProductHierEnum.First, first, data, pdCache);
                SaveToCache(ProductHierEnum.Second, second, data, pdCache);
                SaveToCache(ProductHierEnum.Third, third, data, pdCache);
                // Both fields are assigned only after the new dictionaries are complete, so
                // readers never see a half-built one.
                _pdCache = pdCache;
                _data = data;
            }
        }

        /// <summary>
        /// 保存数据入缓存
        /// </summary>
        private void SaveToCache(ProductHierEnum hier, List<ProductInfo> products, ConcurrentDictionary<ProductHierEnum, List<ProductInfo>> data, ConcurrentDictionary<string, ProductInfo> pdCache)
        {
            // The list is stored even when it is empty, so the level key exists and level lookups
            // return an empty list rather than null.
            data.AddOrUpdate(hier, products, (d, e) => products);
            if (products != null && products.Count > 0)
            {
                foreach (var product in products)
                {
                    if (!String.IsNullOrWhiteSpace(product.PdId))
                    {
                        // Products with a blank PdId stay in the level list but are left out of
                        // the flat index.
                        pdCache.AddOrUpdate(product.PdId, product, (d, e) => product);
                    }
                }
            }
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        private void ClearCache()
        {
            _data?.Clear();
            _pdCache?.Clear();
        }
    }
}
