/*
 * Caches, per company id, the products and limit lists returned by request A0541ET62 for the
 * current user. LoadDataIfNull fetches the current company's entry when it is absent, and the
 * getters call it before reading the entry for Environments.Instance.CurCompany. LoadData
 * refreshes every company already cached, but only after LoadDataIfNull has run once. AddToDic
 * converts each response into a UserEmpowerInfo and stores it with AddOrUpdate, storing null when
 * the response has no product group.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.Cache.Interface;
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0541ET62;
using Allemex.Core.Logger;
using System.ComponentModel.Composition;

namespace Allemex.Common.Cache
{
    [Export("EmpowerCache", typeof(ICacheComponent))]
    public class EmpowerCache : ICacheComponent, IEmpowerCache, ICache
    {
        #region 属性
        /// <summary>
        /// Created eagerly by the static initializer; the private constructor only creates the
        /// lock.
        /// </summary>
        private static readonly EmpowerCache _instance = new EmpowerCache();

        public static EmpowerCache Instance
        {
            get { return _instance; }
        }

        #endregion

        #region 字段
        /// <summary>
        /// Keyed by company id and created lazily by AddToDic, so null means nothing has been
        /// stored yet.
        /// </summary>
        private ConcurrentDictionary<string,UserEmpowerInfo> _userEmpowerInfoDic = null;

        /// <summary>
        /// Turned on by LoadDataIfNull and never turned off; LoadData returns at once while it is
        /// false.
        /// </summary>
        private bool _isNullData = false;

        private object _lockObj = null;
        #endregion

        private EmpowerCache()
        {
            _lockObj = new object();
        }

        public void LoadData()
        {
            lock (_lockObj)
            {
                if (!_isNullData)
                {
                    return;
                }


                // If no entry was ever stored, only the current company is loaded.
                if (_userEmpowerInfoDic == null)
                {
                    var companyId = Environments.Instance.CurCompany.CompanyId;
                    try
                    {
                        var response = this.RequestA0541ET62(companyId);
                        this.AddToDic(companyId, response);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("加载权限失败", e);
                    }

                    return;
                }
                //已经加载权限的重新加载
                foreach (var key in _userEmpowerInfoDic.Keys)
                {
                    // Reloads each company cached so far; a failure for one key is logged and the
                    // loop moves on to the next.
                    try
                    {
                        var response = this.RequestA0541ET62(key);
                        this.AddToDic(key, response);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("加载权限失败", e);
                    }
                }
            }
        }

        public List<Limit> GetLimitGrp(string pdId = "20012001,20012002")
        {
            this.LoadDataIfNull();

            var entpOprID = Environments.Instance.CurCompany.CompanyId;

            // Thrown when no entry exists for the current company after the load.
            if (this._userEmpowerInfoDic == null || !this._userEmpowerInfoDic.ContainsKey(entpOprID))
            {
                throw new Exception("无此操作员");
            }

            // pdId.Contains(d.PdId) is a substring test on the whole string, so with the default
            // any product whose id appears in "20012001,20012002" matches, and the first such
            // product in PdList wins.
            var pdGp = this._userEmpowerInfoDic[entpOprID].PdList?.FirstOrDefault(d => pdId.Contains(d.PdId));   
            if (pdGp == null)
            {
                throw new Exception("没有此产品的权限");
            }

            return pdGp?.LimitList;
        }

        public List<string> GetEmpowerProductIds()
        {
            this.LoadDataIfNull();

            var entpOprID = Environments.Instance.CurCompany.CompanyId;

            // The indexer relies on LoadDataIfNull having stored the key; null is returned instead
            // of an empty list when there are no products.
            var pdGp = this._userEmpowerInfoDic[entpOprID]?.PdList;

            if (pdGp != null && pdGp.Count > 0)
            {
                return pdGp.Select(d => d.PdId).ToList();
            }

            return null;
        }

        #region I接口成员

        /// <summary>
        /// 确保数据已经加载
        /// </summary>
        public void LoadDataIfNull(string companyId=null)
        {
            lock (_lockObj)
            {
                var entpOprID = Environments.Instance.CurCompany.CompanyId;
                // Loads only when the current company's key is absent; a key that holds null
                // counts as loaded and is not fetched again.
                if (this._userEmpowerInfoDic == null || !this._userEmpowerInfoDic.ContainsKey(entpOprID))
                {
                    // Set before the request, so refreshes are turned on even if this request
                    // throws; the exception is not caught here and reaches the caller.
                    _isNullData = true;
                    var response = this.RequestA0541ET62(entpOprID);
                    this.AddToDic(entpOprID, response);
                }
            }

        }

        #endregion
        private void AddToDic(string entpOprId, ResponseA0541ET62 response)
        {
            if (_userEmpowerInfoDic == null)
            {
                this._userEmpowerInfoDic = new ConcurrentDictionary<string, UserEmpowerInfo>();
            }

            if (response == null || response.PDGRP == null)
            {
                // Stores null under the key, so later lookups treat the company as loaded.
                this._userEmpowerInfoDic.AddOrUpdate(entpOprId, (UserEmpowerInfo)null, (key, value) => null);
                return;
            }


            var pdList = new List<PdGrp>();
            foreach (var item in response.PDGRP)
            {
                var pdGrp = new PdGrp();
                pdGrp.PdId = item.PDID;
                pdGrp.PdNm = item.PDNm;
                var list = new List<Limit>();
                // Copies the four fields of each limit into a new Limit, keeping response order.
                foreach (var li in item.LIMITGRP)
                {
                    var limit = new Limit();
                    limit.AprsUnitID = li.AprsUnitID;
                    limit.ArgNval = li.ArgNval;
                    limit.MnpltRlNm = li.MnpltRlNm;
                    limit.OprRlID = li.OprRlID;
                    list.Add(limit);
                }
                pdGrp.LimitList = list;
                pdList.Add(pdGrp);
            }

            var userEmpowerInfo = new UserEmpowerInfo()
            {
                PdList = pdList
            };
            // Replaces any earlier entry for the company with the newly built object.
            this._userEmpowerInfoDic.AddOrUpdate(entpOprId, userEmpowerInfo, (key, value) => userEmpowerInfo);
        }

        private ResponseA0541ET62 RequestA0541ET62(string companyId)
        {
            // The company id goes into CstID, while EntpOprID comes from the current user, even
            // though callers name the company id entpOprID.
            var request = new RequestA0541ET62()
            {
                CstID = companyId,
                EntpOprID = Environments.Instance.CurUser.EntpOprId
            };
            return CommonService.Request<ResponseA0541ET62>(request, CommonService.GetFMFEUseId("A0541ET62"));
        }
    }
}
