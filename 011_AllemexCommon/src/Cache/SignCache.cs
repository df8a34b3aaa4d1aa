/*
 * Caches per-company data fetched from the server: the sign response, a flat product list derived
 * from it, the handling-branch list and the cash-flow whitelist. Each public getter first calls a
 * lazy loader. Under one shared lock, that loader requests data only for a company not yet cached.
 * The getter then indexes the dictionary for the current company or the one passed in. Init parses
 * each sign response into ProductInfo entries, one loader per product group, each tagged with a
 * parent product id that GetSignPdsByFirstPdId filters on. LoadData re-reads every cached company,
 * but only once a lazy load has run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551EA01;
using Allemex.Communication.VO.P8.A0551Z021;
using Allemex.Core.Logger;

#pragma warning disable CS1587 // XML 注释未放置在有效语言元素上

namespace Allemex.Common.Cache
{
    /// <summary>交易中心签约缓存</summary>
    [Export("SignCache", typeof(ICacheComponent))]
    public class SignCache : ICacheComponent, ISignCache
    {
        /// <summary>
        /// Lock taken by LoadData, LoadDataIfNull, LoadBranchName and LoadCashFlowWhite; the
        /// getters index the dictionaries after the loader has released it.
        /// </summary>
        private object _locker;

        /// <summary>
        /// KEY 企业ID/柜员ID
        /// </summary>
        private ConcurrentDictionary<string, ResponseA0541ET04> _signDatas;

        /// <summary>
        /// KEY 企业ID/柜员ID
        /// </summary>
        private ConcurrentDictionary<string, List<ProductInfo>> _signProducts;

        /// <summary>
        /// KEY 企业ID
        /// </summary>
        private ConcurrentDictionary<string, List<Communication.VO.P8.A0551EA01.WtListGroup>> _signBranch;

        /// <summary>
        /// KEY 企业ID
        /// </summary>
        private ConcurrentDictionary<string, List<TransactionListGrpVO>> _cashFlowWhite;

        /// <summary>
        /// Starts false and only LoadDataIfNull sets it true, when it fetches; until then LoadData
        /// returns at once, so a refresh can never be the first load.
        /// </summary>
        private bool _allowCompanySwitch;

        /// <summary>
        /// Single instance exposed through Instance; every dictionary starts null and is created on
        /// first load.
        /// </summary>
        private static readonly SignCache _instance = new SignCache();

        private SignCache()
        {
            _locker = new object();
        }

        public static SignCache Instance
        {
            get { return _instance; }
        }

        /// <summary>获取客户签约产品缓存</summary>
        public List<ProductInfo> GetSignPdsByFirstPdId(string firstPdId)
        {
            // After this call _signProducts holds a key for the current company, because Init
            // always stores the bond list even when it is empty, so the indexer below finds it.
            LoadDataIfNull();

            List<ProductInfo> productInfos = null;

            var companyId = Environments.Instance.CurCompany.CompanyId;
            var list = _signProducts[companyId];
            // An empty or missing company list yields null, not an empty list. Otherwise only
            // products whose ParentPdId equals firstPdId are kept, e.g. passing the bond parent id
            // set in LoadBond returns just the bond entries.
            if (list != null && list.Count > 0)
            {
                productInfos = list.Where(o => o.ParentPdId == firstPdId).ToList();
            }

            return productInfos;
        }

        public ResponseA0541ET04 GetResponseA0541ET04()
        {
            LoadDataIfNull();

            // Init accepts a null server response and it is cached as is, so this can return null.
            return _signDatas[Environments.Instance.CurCompany.CompanyId];
        }

        public List<RTGRPInfo> GetRtGrpInfo()
        {
            LoadDataIfNull();

            var resp = _signDatas[Environments.Instance.CurCompany.CompanyId];

            // The null check covers a cached null response; the same pattern follows in
            // GetFXGRPInfo and GetIbncdGrpInfo.
            if (resp != null)
                return resp.RTGRP;

            return null;
        }

        public List<FXGRPInfo> GetFXGRPInfo()
        {
            LoadDataIfNull();

            var resp = _signDatas[Environments.Instance.CurCompany.CompanyId];

            if (resp != null)
                return resp.FXGRP;

            return null;
        }

        public List<IbncdGrp> GetIbncdGrpInfo()
        {
            LoadDataIfNull();

            var resp = _signDatas[Environments.Instance.CurCompany.CompanyId];

            if (resp != null)
                return resp.IBNCDGrp;

            return null;
        }

        public ResponseA0541ET04 GetResponseA0541ET04(string companyId)
        {
            // Loads the named company without touching the current company's entries, so several
            // companies can be cached side by side.
            LoadDataIfNull(companyId);

            return _signDatas[companyId];
        }

        public List<WtListGroup> GetBranchInfo()
        {
            // Branch lists are fetched once per company. GetResponseA0551EA01 returns an empty
            // list when the request fails, and that empty list is cached, so no new request is
            // made while the entry exists.
            LoadBranchName();

            return _signBranch[Environments.Instance.CurCompany.CompanyId];
        }

        public List<TransactionListGrpVO> GetCashFlow()
        {
            // The id is read once and passed to the loader so that the load and the lookup use the
            // same key.
            var companyId = Environments.Instance.CurCompany.CompanyId;

            LoadCashFlowWhite(companyId);

            return _cashFlowWhite[companyId];
        }

        /// <summary>获取经办行ID</summary>
        public string GetHdlInsID()
        {
            LoadDataIfNull();

            return _signDatas[Environments.Instance.CurCompany.CompanyId].HdlInsID;
        }

        /// <summary>
        /// 获取签约产品的列表
        /// </summary>
        public List<ProductInfo> GetSignProducts()
        {
            LoadDataIfNull();

            var companyId = Environments.Instance.CurCompany.CompanyId;

            // Returns the cached list object itself, so a caller's changes alter the cache until
            // Init replaces the entry.
            return _signProducts[companyId];
        }

        /// <summary>
        /// 获取签约产品的列表
        /// </summary>
        public List<ProductInfo> GetSignProducts(string companyId)
        {
            LoadDataIfNull(companyId);

            return _signProducts[companyId];
        }

        /// <summary>
        /// Each IsSign method loads the company if needed and reports whether the matching group of
        /// its sign response has at least one entry.
        /// </summary>
        public bool IsSignBond(string companyId)
        {
            LoadDataIfNull(companyId);

            var resp = _signDatas[companyId];

            return resp.BONDGRP != null && resp.BONDGRP.Count > 0;
        }

        public bool IsSignFX(string companyId)
        {
            LoadDataIfNull(companyId);

            var resp = _signDatas[companyId];

            return resp.FXGRP != null && resp.FXGRP.Count > 0;
        }

        public bool IsSignRate(string companyId)
        {
            LoadDataIfNull(companyId);

            var resp = _signDatas[companyId];

            return resp.RTGRP != null && resp.RTGRP.Count > 0;
        }

        public bool IsSignCmdty(string companyId)
        {
            LoadDataIfNull(companyId);

            var resp = _signDatas[companyId];

            return resp.CGGRP != null && resp.CGGRP.Count > 0;
        }

        public bool IsSignSmbsncd(string companyId)
        {
            LoadDataIfNull(companyId);

            var resp = _signDatas[companyId];

            return resp.IBNCDGrp != null && resp.IBNCDGrp.Count > 0;
        }

        public bool IsSignCcyMarket(string companyId)
        {
            LoadDataIfNull(companyId);

            var resp = _signDatas[companyId];

            // True when either IBNKLENDGrp or PLSTREPOGrp has entries; these are the two groups
            // Init files under the same parent id.
            return (resp.IBNKLENDGrp != null && resp.IBNKLENDGrp.Count > 0) || (resp.PLSTREPOGrp != null && resp.PLSTREPOGrp.Count > 0);
        }

        /// <summary>加载数据</summary>
        public void LoadData()
        {
            // Refresh path, unlike the lazy loaders: it re-requests data even for companies
            // already cached. The branch and cash-flow caches are not refreshed here.
            lock (_locker)
            {
                if (_allowCompanySwitch == false)
                    return;

                try
                {
                    // If either dictionary is still null, only the current company is fetched and
                    // a fresh _signDatas is created. Otherwise the else branch re-reads every
                    // company already present.
                    if (_signDatas == null || _signProducts == null)
                    {
                        var companyId = Environments.Instance.CurCompany.CompanyId;

                        var resp = ReadFromServer(companyId);

                        _signDatas = new ConcurrentDictionary<string, ResponseA0541ET04>();
                        _signDatas.AddOrUpdate(companyId, resp, (k, v) => resp);

                        Init(companyId);
                    }
                    else
                    {
                        // Keys returns a snapshot, so overwriting existing entries inside the loop
                        // is allowed.
                        foreach (var companyId in _signDatas.Keys)
                        {
                            var resp = ReadFromServer(companyId);
                            _signDatas.AddOrUpdate(companyId, resp, (k, v) => resp);

                            Init(companyId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed. Companies updated before the failure keep
                    // their new data; the failing one and later ones keep their old data, because
                    // ReadFromServer throws before AddOrUpdate.
                    LogHelper.Error("加载签约查询数据（交易中心）失败。", ex);
                }
            }
        }

        public void LoadDataIfNull(string companyId = null)
        {
            lock (_locker)
            {
                // A null or blank id means the current company.
                companyId = string.IsNullOrWhiteSpace(companyId) ? Environments.Instance.CurCompany.CompanyId : companyId;

                // A company is fetched when it is missing from either dictionary, so an entry
                // without a built product list is re-read too.
                if (_signDatas == null || !_signDatas.ContainsKey(companyId) || _signProducts == null || !_signProducts.ContainsKey(companyId))
                {
                    // Records that a first load happened, which enables later LoadData refreshes.
                    _allowCompanySwitch = true;
                    // Not wrapped in try, so a request failure reaches the getter's caller and
                    // nothing is cached for that company.
                    var resp = ReadFromServer(companyId);
                    if (_signDatas == null)
                        _signDatas = new ConcurrentDictionary<string, ResponseA0541ET04>();
                    // Overwrites any earlier response for the key; Init then rebuilds that
                    // company's products from it.
                    _signDatas.AddOrUpdate(companyId, resp, (k, v) => resp);

                    Init(companyId);
                }
            }
        }

        public void LoadBranchName(string companyId = null)
        {
            lock (_locker)
            {
                companyId = string.IsNullOrWhiteSpace(companyId) ? Environments.Instance.CurCompany.CompanyId : companyId;
                // A company is requested only when it has no entry yet; the fallback to the
                // current company matches LoadDataIfNull.
                if (_signBranch == null || !_signBranch.ContainsKey(companyId))
                {
                    if (_signBranch == null)
                        _signBranch = new ConcurrentDictionary<string, List<WtListGroup>>();
                    var list = GetResponseA0551EA01(companyId);
                    _signBranch.AddOrUpdate(companyId, list, (k, v) => list);
                }
            }
        }

        public void LoadCashFlowWhite(string companyId = null)
        {
            lock (_locker)
            {
                companyId = string.IsNullOrWhiteSpace(companyId) ? Environments.Instance.CurCompany.CompanyId : companyId;
                // Same once-per-company rule as LoadBranchName, using the cash-flow whitelist
                // request.
                if (_cashFlowWhite == null || !_cashFlowWhite.ContainsKey(companyId))
                {
                    if (_cashFlowWhite == null)
                        _cashFlowWhite = new ConcurrentDictionary<string, List<TransactionListGrpVO>>();
                    var list = GetResponseA0551Z021(companyId);
                    _cashFlowWhite.AddOrUpdate(companyId, list, (k, v) => list);
                }
            }
        }

        /// <summary>初始化签约数据</summary>
        private void Init(string companyId)
        {
            // Callers set _signDatas before calling, so this early return only guards direct
            // misuse.
            if (_signDatas == null)
                return;

            if (_signProducts == null)
                _signProducts = new ConcurrentDictionary<string, List<ProductInfo>>();

            List<ProductInfo> oldProducts;
            // Drops the old list first; otherwise AddOrUpdate below would append the new products
            // to the stale ones.
            _signProducts.TryRemove(companyId, out oldProducts);

            var resp = _signDatas[companyId];
            if (resp == null)
            {
                // Even for a null response an empty bond list is stored, so the company has a
                // _signProducts entry and the getters' indexers succeed.
                LoadBond(companyId, null);
                return;
            }

            // LoadBond must run first because it always creates the entry; the later loaders
            // append through AddOrUpdate only when their group is non-empty. For example, two
            // bonds and one FX product give a three-item list with the bonds first.
            LoadBond(companyId, resp.BONDGRP);
            LoadFX(companyId, resp.FXGRP);
            LoadRate(companyId, resp.RTGRP);
            LoadCmdty(companyId, resp.CGGRP);
            LoadSmbsncd(companyId, resp.IBNCDGrp, "200240000000000069");
            // One routine serves three groups through the parent id argument. The two
            // currency-market groups pass the same value, so filtering on it returns both
            // together.
            LoadSmbsncd(companyId, resp.IBNKLENDGrp, "<ccy-market-parent-pd-id>");
            LoadSmbsncd(companyId, resp.PLSTREPOGrp, "<ccy-market-parent-pd-id>");
        }

        /// <summary>加载债券</summary>
        private void LoadBond(string companyId, List<BondGrpInfo> bondProducts)
        {
            // Unlike the other group loaders, this one stores a list even when the group is null
            // or empty.
            var list = new List<ProductInfo>();
            if (bondProducts != null && bondProducts.Count > 0)
            {
                foreach (var item in bondProducts)
                {
                    if (string.IsNullOrWhiteSpace(item.PDID))
                        continue;

                    var pi = new ProductInfo
                    {
                        ParentPdId = "200240000000000008",
                        PdHierId = item.PDHierID,
                        PdId = item.PDID
                    };
                    // Names come from ProductCache and stay null for an id it does not know;
                    // SmBsnInd is taken from the response item instead.
                    var prod = ProductCache.Instance.GetProductByPdId(item.PDID);
                    pi.PdHierNm = prod?.PdHierNm;
                    pi.PdNm = prod?.PdNm;
                    pi.SmBsnInd = item.SmBsnInd;

                    list.Add(pi);
                }
            }
            AddOrUpdate(companyId, list);
        }

        /// <summary>[外汇]
        /// 1.遍历FXGRP，访问PdSignGroup，取每项中的pdId加入关联productIndo列表;
        /// 2.在ProductCache中查询pdId的productInfo相关信息;
        /// 3.存入该company产品列表。</summary>
        private void LoadFX(string companyId, List<FXGRPInfo> fxgrpInfos)
        {
            if (fxgrpInfos != null && fxgrpInfos.Count > 0)
            {
                var productInfos = new List<ProductInfo>();

                foreach (var fxgrpInfo in fxgrpInfos)
                {
                    var pdSignGroups = fxgrpInfo.PdSignGroup;
                    if (pdSignGroups != null && pdSignGroups.Count > 0)
                    {
                        // Only the first PdSignGroup entry of each FX group is used; later entries
                        // in the same group are ignored.
                        var pdId = pdSignGroups.FirstOrDefault().PdId;
                        // Duplicate ids are skipped, e.g. three FX groups whose first entries are
                        // A, A and B produce two products.
                        if (!string.IsNullOrEmpty(pdId) && !productInfos.Any(o => o.PdId == pdId))
                        {
                            var pi = new ProductInfo
                            {
                                ParentPdId = "200240000000000015",
                                PdId = pdId
                            };
                            var prod = ProductCache.Instance.GetProductByPdId(pdId);
                            // Falls back to the id itself as display name when ProductCache has no
                            // match. Here SmBsnInd comes from ProductCache, not from the response.
                            pi.PdNm = prod != null ? prod.PdNm : pdId;
                            pi.PdHierNm = prod?.PdHierNm;
                            pi.SmBsnInd = prod?.SmBsnInd;

                            productInfos.Add(pi);
                        }
                    }
                }

                AddOrUpdate(companyId, productInfos);
            }
        }

        /// <summary>[利率]</summary>
        private void LoadRate(string companyId, List<RTGRPInfo> rateGrpInfos)
        {
            if (rateGrpInfos != null && rateGrpInfos.Count > 0)
            {
                var productInfos = new List<ProductInfo>();
                foreach (var rateGrpInfo in rateGrpInfos)
                {
                    var pdId = rateGrpInfo.PDID;
                    if (string.IsNullOrWhiteSpace(pdId))
                        continue;

                    // PdHierId and SmBsnInd come from the rate group item; only the names are
                    // looked up in ProductCache.
                    var pi = new ProductInfo
                    {
                        ParentPdId = "200240000000000006",
                        PdHierId = rateGrpInfo.PDHierID,
                        PdId = rateGrpInfo.PDID
                    };
                    var prod = ProductCache.Instance.GetProductByPdId(pdId);
                    pi.PdHierNm = prod?.PdHierNm;
                    pi.PdNm = prod?.PdNm;
                    pi.SmBsnInd = rateGrpInfo.SmBsnInd;

                    productInfos.Add(pi);
                }

                AddOrUpdate(companyId, productInfos);
            }
        }

        /// <summary>[大宗商品]
        /// 1.遍历CGGRP，取PDID加入关联productInfo列表;
        /// 2.在ProductCache中查询pdId对应的productInfo相关信息;
        /// 3.加入该公司的管理列表。</summary>
        private void LoadCmdty(string companyId, List<CGVo> cmdtyGrpInfos)
        {
            if (cmdtyGrpInfos != null && cmdtyGrpInfos.Count > 0)
            {
                var productInfos = new List<ProductInfo>();
                foreach (var cmdtyGrpInfo in cmdtyGrpInfos)
                {
                    var pdId = cmdtyGrpInfo.PDID;
                    if (string.IsNullOrWhiteSpace(pdId)) continue;

                    var pi = new ProductInfo
                    {
                        ParentPdId = "200240000000000030",
                        PdId = pdId
                    };
                    var prod = ProductCache.Instance.GetProductByPdId(pdId);
                    // The commodity item supplies only PDID, so PdHierId also comes from
                    // ProductCache; SmBsnInd is left unset.
                    pi.PdHierId = prod?.PdHierId;
                    pi.PdHierNm = prod?.PdHierNm;
                    pi.PdNm = prod?.PdNm;

                    productInfos.Add(pi);
                }

                AddOrUpdate(companyId, productInfos);
            }
        }

        /// <summary>[同业存单、同业拆借/现金、质押式回购/现金]</summary>
        private void LoadSmbsncd(string companyId, List<IbncdGrp> smbsncdGrpInfos, string parentPdId)
        {
            if (smbsncdGrpInfos != null && smbsncdGrpInfos.Count > 0)
            {
                var productInfos = new List<ProductInfo>();
                foreach (var smbsncdGrpInfo in smbsncdGrpInfos)
                {
                    var pdId = smbsncdGrpInfo.PdId;
                    if (string.IsNullOrWhiteSpace(pdId)) continue;

                    var pi = new ProductInfo
                    {
                        ParentPdId = parentPdId,
                        PdId = pdId
                    };
                    var prod = ProductCache.Instance.GetProductByPdId(pdId);
                    // As in LoadCmdty, hierarchy and names come from ProductCache and SmBsnInd is
                    // not set.
                    pi.PdHierId = prod?.PdHierId;
                    pi.PdHierNm = prod?.PdHierNm;
                    pi.PdNm = prod?.PdNm;

                    productInfos.Add(pi);
                }

                AddOrUpdate(companyId, productInfos);
            }
        }

        /// <summary>
        /// 从RESPONSE中解析产品，保存在缓存中
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="signProducts"></param>
        private void AddOrUpdate(string companyId, List<ProductInfo> signProducts)
        {
            // Appending is how each group's products accumulate into the list LoadBond created; a
            // company with no entry takes the given list as its entry.
            if (_signProducts.ContainsKey(companyId))
                _signProducts[companyId].AddRange(signProducts);
            else
                _signProducts.AddOrUpdate(companyId, signProducts, (k, v) => signProducts);
        }

        private ResponseA0541ET04 ReadFromServer(string companyId)
        {
            // The company id goes in CstID. Exceptions are not caught here, so they reach
            // LoadData's catch or LoadDataIfNull's caller.
            var request = new RequestA0541ET04() { CstID = companyId };
            return CommonService.Request<ResponseA0541ET04>(request, "A0541ET04");
        }

        /// <summary>
        /// 获取经办分行信息
        /// </summary>
        public List<WtListGroup> GetResponseA0551EA01(string companyId)
        {
            try
            {
                var request = new Communication.VO.P8.A0551EA01.RequestA0551EA01
                {
                    CstID = companyId,
                    AprvStCd = "05"
                };
                var resp = CommonService.Request<Communication.VO.P8.A0551EA01.ResponseA0551EA01>(request, "A0551EA01");
                // A missing or empty wtListGroup and any exception, including a null response, all
                // end in a new empty list, so this method never returns null.
                if (resp.wtListGroup != null && resp.wtListGroup.Count > 0)
                {
                    return resp.wtListGroup;
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }

            return new List<WtListGroup>();
        }

        /// <summary>
        /// 获取现金流白名单
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        private List<TransactionListGrpVO> GetResponseA0551Z021(string companyId)
        {
            var rtn = new List<TransactionListGrpVO>();
            try
            {
                var request = new RequestA0551Z021
                {
                    CstID = companyId
                };

                ResponseMsgBodyComb resCommonBody = null;
                // Only page 1 with a page size of 5 is requested, so only the entries returned for
                // that single page are cached.
                var currentPage = 1;
                var pageSize = 5;
                var resp = CommonService.Request<ResponseA0551Z021>(request, "A0551Z021", currentPage, pageSize, ref resCommonBody);
                if (resp.Transactionlistgroup != null && resp.Transactionlistgroup.Count > 0)
                {
                    rtn = resp.Transactionlistgroup;
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }

            // When the call fails or yields no entries, this is the empty list created above,
            // never null.
            return rtn;
        }
    }
}
