/*
 * Keeps one process-wide copy of the business date record and two lookups built on it, the
 * trade-date group and settlement dates, all fetched through CommonService requests and held in
 * memory. The static constructor builds the singleton and starts an hourly DispatcherTimer; when
 * the calendar day advances, the tick calls LoadData to refresh the record. Each date getter first
 * calls LoadDataIfNull, so the first read loads the record and throws if that fails. Trade-date
 * groups are cached per business date, and settlement dates per currency pair and code, with the
 * latter cache emptied whenever the business date changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allemex.Common.Cache.Interface;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0551EA27;
using Allemex.Communication.VO.P8.A0551PD01;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Core.Logger;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace Allemex.Common.Cache
{
    [Export("BusinessDateCache", typeof(ICacheComponent))]
    public class BusinessDateCache : ICacheComponent, IBusinessDateCache, ICache
    {
        #region 属性

        /// <summary>
        /// Assigned in the static constructor instead of here, so that _timer exists before the
        /// private constructor subscribes to it.
        /// </summary>
        private static readonly BusinessDateCache _instance = null;

        /// <summary>
        /// Set only after LoadDataIfNull has loaded the record; until then LoadData does nothing,
        /// so the hourly refresh never performs the first load.
        /// </summary>
        private bool _isNullData = false;

        /// <summary>
        /// Guards loading of the business date record and the miss path of the trade-date group
        /// cache.
        /// </summary>
        private object _lockObj = null;

        /// <summary>
        /// Calendar day, time stripped, on which the data was last treated as current; Timer_Tick
        /// compares today against it.
        /// </summary>
        private DateTime _currentDate;

        private static DispatcherTimer _timer;

        private BusinessDateInfo _businessDateInfo;

        /// <summary>
        /// Keyed by business date; entries are never removed, so one list stays for every business
        /// date seen.
        /// </summary>
        private Dictionary<string, List<string>> _tradeDateCache;

        /// <summary>
        /// Business date for which _forTargetDateDictionary was filled; a different value triggers
        /// a clear.
        /// </summary>
        private string _currentBusinessDate;

        /// <summary>
        /// Serialises only the remote settlement-date request; the dictionary update after it runs
        /// outside this lock.
        /// </summary>
        private object _lockObject2 = null;

        /// <summary>
        /// Settlement dates keyed "currencyPair_code"; a cached empty value is treated as a miss
        /// and requested again.
        /// </summary>
        private Dictionary<string, string> _forTargetDateDictionary;

        /// <summary>
        /// 业务日期缓存单例
        /// </summary>
        public static BusinessDateCache Instance
        {
            get { return _instance; }
        }

        #endregion

        #region 静态构造函数

        static BusinessDateCache()
        {
            // Must run before the instance is created, because the private constructor attaches
            // Timer_Tick to this timer and starts it.
            _timer = new DispatcherTimer();
            _instance = new BusinessDateCache();
        }

        #endregion

        #region 构造函数

        private BusinessDateCache()
        {
            _lockObj = new object();
            _lockObject2 = new object();
            _tradeDateCache = new Dictionary<string, List<string>>();
            _forTargetDateDictionary = new Dictionary<string, string>();
            //每隔1个小时检查一下日期
            _timer.Tick += Timer_Tick;
            // Days 0, hours 1, minutes 0, seconds 0, so the timer ticks once an hour.
            _timer.Interval = new TimeSpan(0, 1, 0, 0);
            _timer.Start();
            // Seeded with today so the first reload happens only on a tick after midnight.
            _currentDate = DateTime.Now.Date;
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 每隔1个小时，检查日期是否变化，如果变化则重新加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Only the date part is compared, so repeated ticks on one day do nothing; the first
            // tick on a later day reloads and then advances _currentDate.
            if (DateTime.Now.Date > _currentDate)
            {
                this.LoadData();
                _currentDate = DateTime.Now.Date;
            }
        }

        /// <summary>
        /// 取得业务日期
        /// </summary>
        /// <returns></returns>
        public string GetBusnDate()
        {
            // Loads the record on first use and throws if that load fails.
            this.LoadDataIfNull();
            return _businessDateInfo?.BUSNDATE;
        }

        /// <summary>
        /// 获取业务日期时间
        /// </summary>
        /// <returns></returns>
        public string GetBusnDateTime()
        {
            this.LoadDataIfNull();
            // In "yyyyMMddHHmmss" the hour starts at index 8, so Substring(8, 6) yields HHmmss,
            // e.g. 14:05:09 gives "140509"; if the record is null, the concatenation yields only
            // the time.
            var time = TimeUtil.GetCurrentTime().ToString("yyyyMMddHHmmss").Substring(8, 6);
            return  _businessDateInfo?.BUSNDATE + time;
        }

        /// <summary>
        /// 获取T-1有效操作日
        /// </summary>
        /// <returns></returns>
        public string GetBfr1OprgDayPrd()
        {
            this.LoadDataIfNull();
            return _businessDateInfo?.Bfr1OprgDayPrd;
        }

        /// <summary>
        /// 获取基于Booking日期的交易日集团
        /// </summary>
        /// <returns></returns>
        public List<string> GetTradeDateGrp()
        {
            // Going through GetBusnDate makes sure the record is loaded before its date is used as
            // the cache key.
            var busnDate = this.GetBusnDate();
            if (string.IsNullOrWhiteSpace(busnDate))
            {
                return new List<string>();
            }

            //基于Booking取得交易日集团
            if (_tradeDateCache.ContainsKey(busnDate))
            {
                return _tradeDateCache[busnDate];
            }

            lock (_lockObj)
            {
                // The request is sent before the second key check, so callers that all missed each
                // make one request; only the first result is stored and the others return their
                // own lists.
                var tradeDateGrp = this.Req4A0551EA27();
                if (!_tradeDateCache.ContainsKey(busnDate))
                    _tradeDateCache[busnDate] = tradeDateGrp;
                return tradeDateGrp;
            }
        }

        /// <summary>
        /// 取得起始日（Spot日/Forward日/Swap日）
        /// </summary>
        /// <param name="currencyPair"></param>
        /// <param name="dstlTxnDdlnCd"></param>
        /// <returns></returns>
        public string GetSetlDt(string currencyPair, string dstlTxnDdlnCd)
        {
            string setlDt = string.Empty;
            // A blank pair or code returns an empty string without touching the cache or the
            // service.
            if (string.IsNullOrWhiteSpace(currencyPair) || string.IsNullOrWhiteSpace(dstlTxnDdlnCd))
            {
                return setlDt;
            }

            try
            {
                var buts = this.GetBusnDate();
                // A new business date empties every cached settlement date, since each was
                // requested with the old date.
                if (buts != _currentBusinessDate)
                {
                    _forTargetDateDictionary.Clear();
                    _currentBusinessDate = buts;
                }

                // For example "USDJPY" and "SP" give the key "USDJPY_SP".
                var key = currencyPair + "_" + dstlTxnDdlnCd;

                if (_forTargetDateDictionary.ContainsKey(key))
                {
                    setlDt = _forTargetDateDictionary[key];
                }
                // Covers both a missing key and a cached empty string, so an empty answer is
                // requested again on every call.
                if (setlDt == string.Empty)
                {
                    lock (_lockObject2)
                    {
                        setlDt = GetSetlDt(buts, currencyPair, dstlTxnDdlnCd);
                    }

                    // Overwrites on a hit instead of calling Add, because Add throws for a key
                    // that already holds an empty value.
                    if (_forTargetDateDictionary.ContainsKey(key))
                    {
                        _forTargetDateDictionary[key] = setlDt;
                    }
                    else
                    {
                        _forTargetDateDictionary.Add(key, setlDt);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed; the caller gets whatever setlDt held at
                // that point, usually empty.
                LogHelper.Error(e);
            }

            return setlDt;
        }
        /// <summary>
        /// 取得起始日
        /// </summary>
        /// <param name="txnDt"></param>
        /// <param name="ccyPairEngShtNm"></param>
        /// <param name="fxSwapStdDdlnCd"></param>
        /// <returns></returns>
        private string GetSetlDt(string txnDt,string ccyPairEngShtNm,string fxSwapStdDdlnCd)
        {
            // Sends the trade date, currency pair and deadline code as request A0551PW02 and
            // returns SDDt, or an empty string when the response or SDDt is missing.
            var result=string.Empty;

            var request = new RequestA0551PW02()
            {
                TxnDt = txnDt,
                CcyPairEngShtNm = ccyPairEngShtNm,
                FxSwapStdDdlnCd = fxSwapStdDdlnCd
            };

            var response =
                CommonService.Request<ResponseA0551PW02>(request, CommonService.GetFMFEUseId("A0551PW02"));

            if (response != null && !string.IsNullOrEmpty(response.SDDt))
            {
                result = response.SDDt;
            }

            return result;
        }

        #endregion

        #region I接口成员

        /// <summary>
        /// 确保数据已经加载
        /// </summary>
        public void LoadDataIfNull(string companyId = null)
        {
            // Same lock as LoadData and the trade-date miss path, so two loads of the record
            // cannot run at once.
            lock (this._lockObj)
            {
                // An empty BUSNDATE counts as not loaded, so a record returned without a date is
                // requested again on the next call.
                if (this._businessDateInfo == null || string.IsNullOrEmpty(this._businessDateInfo.BUSNDATE))
                {
                    try
                    {
                        this.Req4A0551PD01();
                        // Marks that a load has happened, which turns on the refreshes in
                        // LoadData.
                        this._isNullData = true;
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error(e);
                        // The caught exception is logged and replaced by a generic one whose
                        // message calls the business date load failure a startup failure.
                        throw new Exception("加载业务日期失败，应用系统启动失败");
                    }
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            lock (this._lockObj)
            {
                // Stays false until LoadDataIfNull has loaded once, so before that the call does
                // nothing.
                if (this._isNullData == true)
                {
                    try
                    {
                        this.Req4A0551PD01();
                    }
                    catch (Exception e)
                    {
                        // Refresh errors are only logged; the record is kept because Req4A0551PD01
                        // replaces it only after the request returns.
                        LogHelper.Error(e);
                    }
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 获取交易日集团
        /// </summary>
        private List<string> Req4A0551EA27()
        {
            var bandLedgrTxnDateGroup = new List<string>();
            // Reads the cached record directly without loading it, so callers such as
            // GetTradeDateGrp load it first.
            var busnDate = _businessDateInfo?.BUSNDATE;
            if (string.IsNullOrWhiteSpace(busnDate))
            {
                return bandLedgrTxnDateGroup;
            }

            var request = new RequestA0551EA27()
            {
                TxnDt = busnDate //取得中心Booking日期
            };

            var response =
                CommonService.Request<ResponseA0551EA27>(request, CommonService.GetFMFEUseId("A0551EA27"));

            if (response?.DtGroup != null && response.DtGroup.Count > 0)
            {
                // Keeps only the TxnDt of each group entry, in response order.
                bandLedgrTxnDateGroup = response.DtGroup.Select(d => d.TxnDt).ToList();
            }

            return bandLedgrTxnDateGroup;
        }


        /// <summary>
        /// 获取业务日期
        /// </summary>
        private void Req4A0551PD01()
        {
            var requestA551PD01 = new RequestA0551PD01();
            var result = CommonService.Request<ResponseA0551PD01>(requestA551PD01, CommonService.GetFMFEUseId("A0551PD01"));
            // Replaces the cached record with a new one holding only Bfr1OprgDayPrd, BUSNDATE and
            // PrmtInd from the response.
            this._businessDateInfo = new BusinessDateInfo();
            this._businessDateInfo.Bfr1OprgDayPrd = result.Bfr1OprgDayPrd;
            this._businessDateInfo.BUSNDATE = result.BUSNDATE;
            this._businessDateInfo.PrmtInd = result.PrmtInd;
        }

        #endregion
    }
}
