/*
 * Keeps a process-wide, hard-coded list of BRVo records behind one instance that is exported to
 * MEF as an ICacheComponent. Callers use GetBRVoList or GetBRVoName, and both first call
 * LoadDataIfNull. When no load has succeeded yet, LoadDataIfNull sets the force flag and calls
 * LoadData, which replaces the cached list with a fresh one built by LoadBRVoList. The load flags
 * and the list are shared instance state guarded by _sysLock, but reads of the list after loading
 * take no lock.
 */
using Allemex.Common;
using Allemex.Communication.VO.P8.A0651S031;
using Allemex.Core.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 机构区域信息缓存
    /// </summary>
    [Export("OrgInstRgonInfoCache", typeof(ICacheComponent))]
    public class OrgInstRgonInfoCache : ICacheComponent
    {
        #region 变量

        /// <summary>
        /// 单例
        /// </summary>
        private static readonly OrgInstRgonInfoCache _instance;

        /// <summary>
        /// 是否强制加载
        /// </summary>
        private bool _isForceLoad;

        /// <summary>
        /// 锁定
        /// </summary>
        private object _sysLock;

        /// <summary>
        /// 是否加载缓存成功
        /// </summary>
        private bool _LoadSuccess;

        /// <summary>
        /// 机构条线机构区域信息
        /// </summary>
        private List<BRVo> _bRVoList;
        #endregion

        #region 静态构造器

        /// <summary>
        /// 静态构造器
        /// </summary>
        static OrgInstRgonInfoCache()
        {
            // The static constructor runs once per AppDomain before the type is first used, so
            // Instance returns this one object, and the private constructor keeps other code from
            // creating more.
            _instance = new OrgInstRgonInfoCache();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private OrgInstRgonInfoCache()
        {
            //初始化锁
            _sysLock = new object();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取当前程序集定义的单例对象
        /// </summary>
        public static OrgInstRgonInfoCache Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// 机构条线机构区域信息集合
        /// </summary>
        public List<BRVo> BRVoList
        {
            get
            {
                // 如果尚未初始化，则先初始化
                if (_bRVoList == null)
                {
                    // The list is created lazily so readers never get null before a load. A null
                    // assigned through the setter is likewise replaced by an empty list on the
                    // next read.
                    _bRVoList = new List<BRVo>();
                }
                return _bRVoList;
            }
            set
            {
                // Replacing the list here is how LoadData publishes a reload, and callers that
                // already hold the old list keep it.
                _bRVoList = value;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 加载机构条线机构区域信息到缓存
        /// </summary>
        /// <returns></returns>
        public List<BRVo> LoadBRVoList()
        {
            // A new list is built on every call, so the cached list is swapped as a whole rather
            // than changed in place.
            List<BRVo> temp = new List<BRVo>();
            try
            {
                // Success is flagged before any entry is added. If an Add throws, the catch clears
                // the flag and the partly filled list is still returned, so LoadDataIfNull will
                // try again on its next call.
                _LoadSuccess = true;

                //四川
                temp.Add(new BRVo("", "", "", "", ""));
                temp.Add(new BRVo("01000000", "0", "510000000", "四川省", ""));
                temp.Add(new BRVo("01005000", "0", "015130000", "四川自贡分行", ""));
                temp.Add(new BRVo("01006000", "0", "016110000", "四川凉山州行", ""));
                temp.Add(new BRVo("01007000", "0", "017510000", "四川攀枝花分行", ""));
                temp.Add(new BRVo("01008000", "0", "018510000", "四川泸州分行", ""));
                temp.Add(new BRVo("01009000", "0", "019510000", "四川绵阳分行", ""));
                temp.Add(new BRVo("01010000", "0", "020510000", "四川广元分行", ""));
                temp.Add(new BRVo("01011000", "0", "021510000", "四川遂宁分行", ""));
                temp.Add(new BRVo("01012000", "0", "022510000", "四川内江分行", ""));
                temp.Add(new BRVo("01013000", "0", "023510000", "四川乐山分行", ""));
                temp.Add(new BRVo("01014000", "0", "024510000", "四川南充分行", ""));
                temp.Add(new BRVo("01015000", "0", "025510000", "四川宜宾分行", ""));
                temp.Add(new BRVo("01016000", "0", "026510000", "四川广安分行", ""));
                temp.Add(new BRVo("01017000", "0", "027510000", "四川达州分行", ""));
                temp.Add(new BRVo("01018000", "0", "028510000", "四川雅安分行", ""));
                temp.Add(new BRVo("01019000", "0", "029510000", "四川眉山分行", ""));
                temp.Add(new BRVo("01020000", "0", "080510000", "四川资阳分行", ""));
                temp.Add(new BRVo("01021000", "0", "031510000", "四川德阳分行", ""));
                temp.Add(new BRVo("01022000", "0", "032510000", "四川巴中分行", ""));
                temp.Add(new BRVo("01023000", "0", "081510000", "四川马尔康分行", ""));
                temp.Add(new BRVo("01024000", "0", "033510000", "四川甘孜州行", ""));
                temp.Add(new BRVo("01025000", "0", "034510000", "四川阿坝州行", ""));
                temp.Add(new BRVo("01026000", "0", "039110000", "四川营管二部", ""));
                temp.Add(new BRVo("01027000", "0", "038100000", "四川营管一部", ""));
                temp.Add(new BRVo("02095000", "0", "580000000", "西藏自治区", ""));
                temp.Add(new BRVo("02096000", "0", "058510000", "西藏拉萨分行", ""));
                temp.Add(new BRVo("02097000", "0", "058108000", "西藏营管部", ""));
                temp.Add(new BRVo("12130000", "0", "510109000", "绵阳市分行", ""));
                temp.Add(new BRVo("12131000", "0", "510108000", "德阳市分行", ""));
                temp.Add(new BRVo("16420000", "0", "510109000", "样例金融机构绵阳市分行(除样例金融机构内部机构码外请勿使用)", ""));
                temp.Add(new BRVo("16421000", "0", "510108000", "样例金融机构德阳市分行(除样例金融机构内部机构码外请勿使用)", ""));
                temp.Add(new BRVo("16488000", "0", "510600000", "样例金融机构广元市分行(除样例金融机构内部机构码外请勿使用)", ""));
                temp.Add(new BRVo("2430000", "0", "240000017", "广科联银行", ""));
                temp.Add(new BRVo("33570000", "0", "240000006", "成都农村商业银行", ""));
                temp.Add(new BRVo("33573000", "0", "280000053", "绵阳市商业银行", ""));
                temp.Add(new BRVo("33576000", "0", "510903000", "绵阳安州区建设银行", ""));
                temp.Add(new BRVo("33577000", "0", "510122000", "成都市温江区建设银行", ""));
                temp.Add(new BRVo("33580000", "0", "510121000", "成都市金堂县建设银行", ""));
            }
            catch (Exception ex)
            {
                // 标志为加载缓存错误
                _LoadSuccess = false;

                LogHelper.Error(ex);
            }
            return temp;
        }

        /// <summary>
        /// 加载数据到缓存
        /// </summary>
        /// <returns></returns>
        public void LoadData()
        {
            // LoadDataIfNull already holds this lock when it calls in. Monitor locks are reentrant
            // for the same thread, so the nested lock does not deadlock.
            lock (_sysLock)
            {
                //不强制加载直接返回
                if (!_isForceLoad)
                {
                    // Without the force flag this call does nothing. LoadDataIfNull sets the flag
                    // before calling, and since nothing here clears it, any later direct call to
                    // LoadData also rebuilds the list.
                    return;
                }
                //加载机构条线机构区域信息
                BRVoList = LoadBRVoList();
            }
        }

        /// <summary>
        /// 如果缓存为null，则加载数据到缓存
        /// </summary>
        /// <param name="companyId">所属法人id</param>
        public void LoadDataIfNull(string companyId = null)
        {
            lock (_sysLock)
            {
                // _LoadSuccess starts false, so the first call loads the list. After a successful
                // load the list is kept, while a failed load makes the next call try again.
                if (_instance == null || !_LoadSuccess)
                {
                    _isForceLoad = true;
                    LoadData();
                }
            }
        }

        /// <summary>
        /// 获取机构条线机构区域信息
        /// </summary>
        /// <param name="removelist">要去除的 key数据为null时不去除</param>
        public List<BRVo> GetBRVoList(String[] removelist)
        {
            List<BRVo> result;
            LoadDataIfNull();
            // The list is read through the singleton rather than this instance. Without a filter
            // the cached list itself is returned, so any change a caller makes to it changes the
            // cache.
            result = OrgInstRgonInfoCache.Instance?.BRVoList;
            if (removelist != null && removelist.Length > 0)
            {
                // Filtering builds a new list. For example, with removelist ["A"], every item
                // whose BlngLv1BrInsID equals "A" is dropped and the rest keep their order.
                result = result.Where(d => !removelist.Contains(d.BlngLv1BrInsID)).ToList();
            }
            return result;
        }

        /// <summary>
        /// 获取机构条线机构区域信息
        /// </summary>
        public string GetBRVoName(string blngLv1BrInsID)
        {
            LoadDataIfNull();
            string result = string.Empty;
            // Null or empty input returns string.Empty without searching the list.
            if (!string.IsNullOrEmpty(blngLv1BrInsID))
            {
                result = blngLv1BrInsID;
                // Returns BlgLv1BrInsChnShtNm of the first item with an equal BlngLv1BrInsID. When
                // nothing matches, the null-conditional yields null, not the empty string.
                result = BRVoList.Where(d => d.BlngLv1BrInsID == blngLv1BrInsID).FirstOrDefault()?.BlgLv1BrInsChnShtNm;
            }
            return result;
        }
        #endregion
    }
}
